using System.Runtime.InteropServices;

namespace DShowNet
{
    /// <summary>
    /// The error log a property bag read may be given; none of its members are called.
    /// </summary>
    [ComImport]
    [Guid("3127CA40-446E-11CE-8135-00AA004BB851")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeIdentifier]
    public interface IErrorLog
    {
    }
}
