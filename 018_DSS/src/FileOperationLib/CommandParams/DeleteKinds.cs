using System.Windows.Forms;
using System.Security.Cryptography;
using DSS.DssFormat;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.FolderXMLLib;
using DSS.FileOperationLib.CommandProc;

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
        Unknown,

        // Other name of the move to the recycle box
        Moveitem = MoveToRecycleBox
    }

}
