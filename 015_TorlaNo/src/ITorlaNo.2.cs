using System;
using System.Runtime;
using System.Runtime.InteropServices;

namespace TorlaNo
{
    /// <summary>
    /// Initializes and stops the vocabulary tools.
    /// </summary>
    [Guid("15F00C4C-FD14-4BCC-A203-79FB2B7848D0"), ComImport, TypeLibType(4160)]
    public interface ITorlaNo
    {
        /// <summary>
        /// Initializes the tools
        /// </summary>
        /// <param name="Speaker">Speaker filename.</param>
        /// <param name="Vocabulary">Vocabulary filename, can be empty.</param>
        [DispId(1610743808)]
        void Initialize([In, MarshalAs(UnmanagedType.BStr)] string Speaker = "", [In, MarshalAs(UnmanagedType.BStr)] string Vocabulary = "");

        /// <summary>
        /// Initializes the tools
        /// </summary>
        /// <param name="Speaker">Speaker filename.</param>
        /// <param name="Vocabulary">Vocabulary filename.</param>
        /// <param name="BaseVocabulary">Base vocabulary name, can be empty.</param>
        [DispId(1610743809)]
        void Initialize2([In, MarshalAs(UnmanagedType.BStr)] string Speaker, [In, MarshalAs(UnmanagedType.BStr)] string Vocabulary, [In, MarshalAs(UnmanagedType.BStr)] string BaseVocabulary = "");

        /// <summary>
        /// Initializes the tools with a user interface
        /// </summary>
        /// <param name="ParentWindow">OLE_HANDLE of the parent window.</param>
        [DispId(1610743810)]
        bool InitializeWithUI([In, ComAliasName("stdole.OLE_HANDLE")] int ParentWindow = 0);

        /// <summary>
        /// Uninitializes the tools
        /// </summary>
        [DispId(1610743811)]
        void Uninitialize();

        /// <summary>
        /// Gets the IUnknown interface of the underlying ZalmeroSP object.
        /// </summary>
        [DispId(1610743820), TypeLibFunc(65)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetZalmeroSP();

        /// <summary>
        /// Stops execution.
        /// </summary>
        [DispId(1610743824)]
        void Stop();
    }
}
