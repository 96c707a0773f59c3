/*
 * Declares an internal interface with two read-only folder flags, and an enum whose default value
 * is its first member, Supported.
 */
using System.Windows.Forms;
using DSS.DictationXMLLib;
using DSS.DssFormat;

namespace DSS.FileOperationLib
{
    ////////////////////////////////////////////////////////////////////
    //// interface IFolderAttribute
    interface IFolderAttribute
    {
        bool Encryption { get; }
        bool Ownership { get; }
    }
}

namespace DSS.FileOperationLib.FolderAttributes
{
    internal enum SupportKind
    {
        Supported,
        NotSupported
    }
}
