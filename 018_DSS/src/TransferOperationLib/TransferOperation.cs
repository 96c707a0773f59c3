/*
 * Wraps TransferOperationExec: initialize, start, stop and terminate calls are forwarded with
 * their arguments and the executor's results are returned unchanged. The constructor builds the
 * executor and an address-list accessor from the given OptionManager and subscribes CfgFdFolder to
 * its data-change event, so option changes reach the executor as they are raised. IsProcessing
 * combines the executor's send and receive flags.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;

using Microsoft.Win32;

using OptionManagement;
using enumSystemType = DSS.FileOperationLib.SystemType;

namespace DSS.TransferOperationLib
{
//-----------------------------------------------------------------------
// ファイル転送
//-----------------------------------------------------------------------
    public class TransferOperation
    {
        private TransferOperationExec m_TransferOperation;
        private AddressListAccess     m_AddressListAccess;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TransferOperation(OptionManager optionManger)
        {
            m_TransferOperation = new TransferOperationExec();
            m_AddressListAccess = new AddressListAccess(optionManger);
            // From here on, each data-change event raised by this OptionManager calls CfgFdFolder
            // on this instance.
            optionManger.evtDataChangeEvent += new OptionManager.DataChangeEventHandler(CfgFdFolder);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public TransferResult Initialize(ModuleType moduleType, enumSystemType systemType, OptionManager optionManager, out TransferOperationExec transferopeInstance)
        {
            // The executor hands itself back through transferopeInstance, giving callers direct
            // access to it.
            return m_TransferOperation.Initialize(moduleType, systemType, optionManager, out transferopeInstance);
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        public TransferResult Terminate(TransferMode mode)
        {
            return m_TransferOperation.Terminate(mode);
        }

        /// <summary>
        /// 転送開始
        /// </summary>
        public TransferResult StartTransferOperation(TransferMode mode)
        {
            return m_TransferOperation.StartTransferOperation(mode);
        }

        /// <summary>
        /// 転送停止
        /// </summary>
        public TransferResult StopTransferOperation(TransferMode mode)
        {
            return m_TransferOperation.StopTransferOperation(mode);
        }

        /// <summary>
        /// 送信中または受信中かどうか
        /// </summary>
        public bool IsProcessing
        {
            get
            {
                bool isProcessing = false;
                // True if either a send or a receive is in progress.
                if (m_TransferOperation.IsSendStatus || m_TransferOperation.IsReceiveStatus)
                {
                    isProcessing = true;
                }
                return isProcessing;
            }
        }

        /// <summary>
        /// オプション変更通知
        /// </summary>
        public void CfgFdFolder(object sender, OptionManagerEventArgs e)
        {
            // The event arguments are passed to the executor as received.
            m_TransferOperation.SetNewProperty(e);
        }
    }
}
