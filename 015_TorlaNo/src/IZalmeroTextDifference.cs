using System;
using System.Runtime;
using System.Runtime.InteropServices;

namespace TorlaNo
{
    /// <summary>
    /// A difference found during text comparison.
    /// </summary>
    [Guid("9B43C91F-3A20-43D2-9920-C3E6A4C93275"), TypeLibType(4160), ComImport]
    public interface IZalmeroTextDifference
    {
        /// <summary>
        /// The starting word position of the reference difference.
        /// </summary>
        [DispId(1610743808)]
        int ReferenceStart { get; }

        /// <summary>
        /// The ending word position of the reference difference.
        /// </summary>
        [DispId(1610743809)]
        int ReferenceEnd { get; }

        /// <summary>
        /// The starting word position of the draft difference.
        /// </summary>
        [DispId(1610743810)]
        int DraftStart { get; }

        /// <summary>
        /// The ending word position of the draft difference.
        /// </summary>
        [DispId(1610743811)]
        int DraftEnd { get; }
    }
}
