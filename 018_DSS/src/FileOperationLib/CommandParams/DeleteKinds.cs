using System.Windows.Forms;
using System.Security.Cryptography;
using DSS.DssFormat;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.ResourceLib;
using DSS.FolderXMLLib;
using DSS.FolderXMLLib.Transactions;
using DSS.FileOperationLib.CommandProc;
using DSS.FileOperationLib.TransactionEntries;

namespace DSS.FileOperationLib.CommandParams
{
    ////////////////////////////////////////////////////////////////////
    //// enum DeleteKinds
    public enum DeleteKinds
    {
        /// <summary>
        /// Default value is permanent deletion, so an uninitialised field deletes instead of
        /// recycling.
        /// </summary>
        Deletecompletely,
        MoveToRecycleBox,
        Unknown
    }

}
