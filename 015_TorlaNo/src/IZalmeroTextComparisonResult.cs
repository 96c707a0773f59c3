using System;
using System.Collections;

using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TorlaNo
{
    /// <summary>
    /// The result of a text comparison.
    /// </summary>
    [Guid("C4061D10-D5F0-421E-8D2F-08B967AED246"), TypeLibType(4160), ComImport]
    public interface IZalmeroTextComparisonResult : IEnumerable
    {
         /// <summary>
        /// The number of substitutions found during text comparison
        /// </summary>
        [DispId(1610743808)]
        int NumberOfSubstitutions { get; }

        /// <summary>
        /// The number of deletions found during text comparison
        /// </summary>
        [DispId(1610743809)]
        int NumberOfDeletions { get; }

        /// <summary>
        /// The number of insertions found during text comparison
        /// </summary>
        [DispId(1610743810)]
        int NumberOfInsertions { get; }

        /// <summary>
        /// The number of words in the reference text
        /// </summary>
        [DispId(1610743811)]
        int ReferenceWordCount { get; }

        /// <summary>
        /// The number of differences found during comparison
        /// </summary>
        [DispId(1610743812)]
        int DifferenceCount { get; }

        /// <summary>
        /// Returns the indexed difference object encountered during comparison
        /// </summary>
        /// <param name="Index">index of the difference</param>
        [IndexerName("Difference"), DispId(0)]
        global::TorlaNo.IZalmeroTextDifference this[[In] int Index] { [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Gets an enumerator over the IZalmeroTextDifference objects
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }
}
