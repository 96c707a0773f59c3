using System;
using DSS.TransferOperationLib;

namespace DSS.TransferOperationLib
{
    /// <summary>
    /// Class responsible for statusbar configuration
    /// </summary>
    public class ChangeStatusbarSettingEventArgs : EventArgs
    {
        // allows the declaration of the different statuses
        private TransferStatusId status;
        private int progress;
        private string dialogMessage;
        private bool _IsExecAutomatic = false;
        // Mail or FTP cannot be determined by the status, because the status can be REDIRECTING, and with that it is not possible to determine if it's FTP or Mail
        private bool _isMail;
        // Send status cannot be determined by the status either, because the status can be REDIRECTING, which can be send and receive status
        private TransferMode _eSendAndRecv;
        /// <summary>
        /// Stays false until set through IsAllSuccess. None of the constructors or UpdatedEventArgs
        /// change it.
        /// </summary>
        private bool _isAllSuccess = false; // whether the operation that displayed the window is successful the whole time

        private uint _extendstatus = 0;
        /// <summary>
        /// Constructor
        /// </summary>
        public ChangeStatusbarSettingEventArgs(bool isExecAutomatic, TransferMode eSendAndRecv)
        {
            // statuses laid out in the enumaration
            status = TransferStatusId.SEND_INIT;

            // the integer referring to the progress bar
            progress = 0;

            // the string containing the messages for the statusbar content
            dialogMessage = string.Empty;

            IsExecAutomatic = isExecAutomatic;
            _eSendAndRecv = eSendAndRecv;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public ChangeStatusbarSettingEventArgs()
        {
            // statuses laid out in the enumaration
            status = TransferStatusId.SEND_INIT;

            // the integer referring to the progress bar
            progress = 0;

            // the string containing the messages for the statusbar content
            dialogMessage = string.Empty;
        }
        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="changeStatus">状態</param>
        /// <param name="changeProgress">プログレス</param>
        /// <param name="changeDialogMessage">ダイアログメッセージ</param>
        /// <param name="isExecAutomatic">自動通信かどうか</param>
        /// <param name="isMail">メールかどうか</param>
        /// <param name="eMode">通信モード(送受信)</param>
        public void UpdatedEventArgs(TransferStatusId changeStatus, int changeProgress, string changeDialogMessage, bool isExecAutomatic, TransferMode eMode, bool isMail)
        {
            // statuses laid out in the enumaration
            status = changeStatus;

            // the integer referring to the progress bar
            progress = changeProgress;

            // the string containing the messages for the statusbar content
            dialogMessage = changeDialogMessage;

            IsExecAutomatic = isExecAutomatic;
            _eSendAndRecv = eMode;
            _isMail = isMail;
        }
        /// <summary>
        /// Change the status value 
        /// </summary>
        public TransferStatusId changeStatus // encapsuladed field 
        {
            set
            {
                this.status = value;                
            }
            get
            {
                return this.status;
            }
        }
        /// <summary>
        /// Change the value of the progress bar
        /// </summary>
        public int changeProgress // encapsuladed field
        {
            set
            {
                this.progress = value;
            }
            get
            {
                return this.progress;
            }
        }
        /// <summary>
        /// Change the content that will be displayed in the statusbar
        /// </summary>
        public string changeDialogMessage //encapsuladed field
        {
            set
            {
                this.dialogMessage = value;
            }
            get
            {
                return this.dialogMessage;
            }
        }
        /// <summary>
        /// 自動送受信かどうか
        /// </summary>
        public bool IsExecAutomatic
        {
            set { _IsExecAutomatic = value; }
            get{ return _IsExecAutomatic;}
        }
        /// <summary>
        /// 送受信モードのプロパティ
        /// </summary>
        public TransferMode eSendAndRecv
        {
            set { _eSendAndRecv = value; }
            get { return _eSendAndRecv; }
        }
        /// <summary>
        /// メールかどうかのプロパティ
        /// </summary>
        public bool IsMail
        {
            set { _isMail = value; }
            get { return _isMail; }
        }
        /// <summary>
        /// 自動送受信が成功かどうか
        /// </summary>
        public bool IsAllSuccess
        {
            set { _isAllSuccess = value; }
            get { return _isAllSuccess; }
        }

        /// <summary>
        /// 送信失敗時の詳細状態
        /// </summary>
        public uint extendstatus
        {
            get { return _extendstatus; }
            set { _extendstatus = value; }
        }
    }
}
