/*
 * Declares a private int-backed enum nested in MainWindow that lists three wait states, which take
 * the default values 0, 1 and 2 in declared order.
 */
using System.Resources;
using System.Windows.Forms;
using Microsoft.Win32;

using DSS.DSSLogger;
using DSS.GUIControlLib;
using DSS.GUIResourceLib;
using OptionManagement;
using DSS.WorkflowLib;
using DSS.UtilityLib;

namespace DSS.App.DictationModule
{
    public partial class MainWindow : Form
    {
        #region private enum

        /// <summary>
        /// 待機状態の列挙体
        /// </summary>
        private enum WaitProcess : int
        {
            SendAndReceiving,
            Uploading,
            NonProcess
        }

        #endregion
    }
}
