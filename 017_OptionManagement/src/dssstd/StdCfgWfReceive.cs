/*
 * Provides fixed received-document, notification, overdue transcription and rename settings.
 * String entries read as empty, numeric flags and hours read as zero, and the extension filter
 * reads as a new empty list each time. The rename format list differs: it is built once, on first
 * read, as nineteen CfgWfRenameFormat entries and then kept in a private field, so later reads
 * return the same list. Both constructor arguments are passed to the base class, and every setter
 * discards its argument.
 */
using System.Xml;
using System.Collections;

namespace OptionManagement.dssstd
{
    // ユーザー情報クラス
    class StdCfgWfReceive : CfgWfReceive
    {
        /// <summary>
        /// This field is null until the rename format getter first runs, and after that it holds
        /// the list that getter returns on every call.
        /// </summary>
        private ArrayList _arrDummy;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xmlDoc">XMLドキュメント</param>
        /// <param name="emType">主装置の種類(一体型/分離型)</param>
        public StdCfgWfReceive(XmlDocument xmlDoc, ModuleType emType)
            : base(xmlDoc, emType)
        {
        }

        #region プロパティのオーバロード

        /// <summary>
        /// 着信ドキュメント：グループ情報
        /// </summary>
        public override string strReceivedDocumentGroup
        {
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 着信ドキュメント：ユーザー情報
        /// </summary>
        public override string strReceivedDocumentUser
        {
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 着信ドキュメント：Eメール
        /// </summary>
        public override uint uiReceivedDocumentEmail
        {
            // The email and FTP receive flags both read as zero and cannot be changed through
            // their setters.
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 着信ドキュメント：FTP
        /// </summary>
        public override uint uiReceivedDocumentFTP
        {
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 着信ドキュメント：フィルタ
        /// </summary>
        public override ArrayList cntReceivedDocumentExtensionList
        {
            // Each read creates a new list, so additions made by a caller are not kept.
            get { return new ArrayList(); }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 着信ドキュメント：お知らせ
        /// </summary>
        public override uint uiNotification
        {
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 着信ドキュメント：お知らせグループ情報
        /// </summary>
        public override string strNotificationGroup
        {
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 着信ドキュメント：お知らせユーザー情報
        /// </summary>
        public override string strNotificationUser
        {
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 着信ドキュメント：お知らせ音
        /// </summary>
        public override uint uiNotificationSound
        {
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 着信ドキュメント：音データ
        /// </summary>
        public override string strNotificationSoundFile
        {
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 着信ドキュメント：ポップアップ
        /// </summary>
        public override uint uiNotificationPopup
        {
            // The popup notification is zero, like the sound notification above.
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 文字起こし期限切れ警告：文字起こし期限切れ警告
        /// </summary>
        public override uint uiOverdueTranscription
        {
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 文字起こし期限切れ警告：グループ情報
        /// </summary>
        public override string strOverdueTranscriptionGroup
        {
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 文字起こし期限切れ警告：ユーザー情報
        /// </summary>
        public override string strOverdueTranscriptionUser
        {
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 文字起こし期限切れ警告：警告開始時間
        /// </summary>
        public override uint uiOverdueTranscriptionHours
        {
            // The warning start time is zero hours, a constant not taken from the document.
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// リネーム
        /// </summary>
        public override uint uiRename
        {
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// リネーム：グループ情報
        /// </summary>
        public override string strRenameGroup
        {
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// リネーム：ユーザー情報
        /// </summary>
        public override string strRenameUser
        {
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// リネーム：整形ファイル名
        /// </summary>
        public override ArrayList arrRenameFormat
        {
            get
            {
                // The null check makes the list lazy and cached: it is filled only on the first
                // read, and later edits that callers make to that list remain visible.
                if (this._arrDummy == null)
                {
                    this._arrDummy = new ArrayList();
                    // This builds nineteen entries, with i running from 0 to 18 and each entry's
                    // order and type equal to i + 1, giving values 1 to 19. The first entry has
                    // order 1 and type 1, and the last has order 19 and type 19.
                    for (uint i = 0; i < 19; i++)
                    {
                        CfgWfRenameFormat cls = new CfgWfRenameFormat();
                        cls.uiOrder = i + 1;
                        cls.uiType = i + 1;
                        this._arrDummy.Add(cls);
                    }
                }
                return this._arrDummy;
            }
            // Assigning a new format list does not replace the cached one.
            set { /* Dummy */ }
        }

        /// <summary>
        /// リネーム：区切り文字
        /// </summary>
        public override uint uiRenameFormatSeparator
        {
            // The separator setting reads as zero.
            get { return 0; }
            set { /* Dummy */ }
        }

        #endregion
    }
}
