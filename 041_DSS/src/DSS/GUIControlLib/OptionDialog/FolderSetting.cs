using System;

using DSS.FolderLib;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// フォルダ設定情報クラス
    /// </summary>
    public class FolderSetting
    {
        #region アクション列挙型
        /// <summary>
        /// アクション列挙型
        /// </summary>
        public enum Action
        {
            /// <summary>
            /// 指定なし
            /// </summary>
            None,

            /// <summary>
            /// ダウンロード機能
            /// </summary>
            Download,

            /// <summary>
            /// 直接録音機能
            /// </summary>
            DirectRecording,

            /// <summary>
            /// 自動振分け機能
            /// </summary>
            AutoClassification,

            /// <summary>
            /// 自動集録機能
            /// </summary>
            AutoCollection,

            /// <summary>
            /// 配送設定
            /// </summary>
            Routing,

            /// <summary>
            /// 音声認識
            /// </summary>
            VoiceRecognition
        }
        #endregion

        /// <summary>
        /// フォルダ設定情報クラスのコンストラクタ
        /// </summary>
        public FolderSetting()
        {
            // A new setting has no action, no folder reference and an empty folder type string.
            this.action = Action.None;
            this.folder = null;
            this.folderType = "";
        }

        #region プロパティ

        /// <summary>
        /// アクションの種類
        /// </summary>
        public Action ActionType
        {
            get
            {
                return this.action;
            }
            set
            {
                this.action = value;
            }
        }

        /// <summary>
        /// フォルダ情報
        /// </summary>
        public FolderReference Folder
        {
            get
            {
                return this.folder;
            }
            set
            {
                this.folder = value;
            }
        }

        /// <summary>
        /// フォルダタイプ
        /// </summary>
        public string FolderType
        {
            get
            {
                return this.folderType;
            }
            set
            {
                this.folderType = value;
            }
        }
        #endregion

        #region プライベートメンバ変数

        /// <summary>
        /// アクション
        /// </summary>
        private Action action;

        /// <summary>
        /// フォルダ情報
        /// </summary>
        private FolderReference folder;

        /// <summary>
        /// フォルダタイプ
        /// </summary>
        private string folderType;

        #endregion
    }
}
