using System.Runtime.InteropServices;

namespace QuartzTypeLib
{
    /// <summary>
    /// The graph's event interface that IMediaEventEx extends; none of its own members are called.
    /// </summary>
    [ComImport]
    [Guid("56A868B6-0AD4-11CE-B03A-0020AF0BA770")]
    [TypeIdentifier]
    public interface IMediaEvent
    {
    }
}
