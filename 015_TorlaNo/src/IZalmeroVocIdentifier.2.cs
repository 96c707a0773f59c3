using System;
using System.Runtime;
using System.Runtime.InteropServices;

namespace TorlaNo
{
    /// <summary>
    /// Identifies a vocabulary.
    /// </summary>
    [ComImport, TypeLibType(4160), Guid("FD046342-D23F-4E7D-925D-E3F16EDE0770")]
    public interface IZalmeroVocIdentifier
    {
        /// <summary>
        /// Identifies the vocabulary
        /// </summary>
        /// <param name="FileList">List of files</param>
        [DispId(1610743809)]
        string IdentifyVocabulary([In, MarshalAs(UnmanagedType.Interface)] DNSTools.ZalmeroStrings FileList);
        #region Published members

        /// <summary>
        /// Suspends IdentifyVocabulary.
        /// </summary>
        [DispId(1610743810)]
        void Stop();

        #endregion
    }
}
