using System.Xml;

namespace OptionManagement.dssstd
{
    // ユーザー情報クラス
    class StdCfgWfNotification : CfgWfNotification
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xmlDoc">XMLドキュメント</param>
        public StdCfgWfNotification(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }

        #region プロパティのオーバロード

        /// <summary>
        /// お知らせ：グループ情報
        /// </summary>
        public override string strNotificationGroup
        {
            // The notification group and user scope always read as empty.
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：ユーザー情報
        /// </summary>
        public override string strNotificationUser
        {
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：着信ディクテーションの通知
        /// </summary>
        public override uint uiNotificationNotifyNewDictation
        {
            // All the on/off flags in this class read as 0 and ignore writes, so notification is
            // always off.
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：通知間隔
        /// </summary>
        public override uint uiNotificationInterval
        {
            // The notification interval is fixed at 1.
            get { return 1; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：未処理ディクテーションがあることを通知する
        /// </summary>
        public override uint uiNotificationRemaindDictation
        {
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：処理期限が設定されたディクテーションの通知
        /// </summary>
        public override uint uiNotificationHighPriorityDictation
        {
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：ダイヤログでの通知
        /// </summary>
        public override uint uiNotificationDialogNotification
        {
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：音声での通知
        /// </summary>
        public override uint uiNotificationSoundNotification
        {
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：音データ
        /// </summary>
        public override string strNotificationSoundFile
        {
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：閉じるを押した時にも未処理ディクテーションの再通知する
        /// </summary>
        public override uint uiNotificationClosing
        {
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：優先度
        /// </summary>
        public override uint uiNotificationPriorityLevel
        {
            // Each flag in the next group reads as 0, while its paired Order property returns a
            // fixed slot.
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：優先度のオーダー
        /// </summary>
        public override uint uiNotificationPriorityLevelOrder
        {
            // The Order values run 1 to 17 in a fixed sequence: priority level 1, file name 2,
            // author ID 3, work type 4, folder 5, received 6, sender 7, then custom items 1 to 10
            // at 8 to 17.
            get { return 1; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：ファイル名
        /// </summary>
        public override uint uiNotificationFileName
        {
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：ファイル名のオーダー
        /// </summary>
        public override uint uiNotificationFileNameOrder
        {
            // File name sits at slot 2 in the fixed order.
            get { return 2; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：録音者ID
        /// </summary>
        public override uint uiNotificationAuthorID
        {
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：録音者IDのオーダー
        /// </summary>
        public override uint uiNotificationAuthorIDOrder
        {
            // Author ID sits at slot 3.
            get { return 3; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：ジョブタイプ
        /// </summary>
        public override uint uiNotificationWorkTypeID
        {
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：ジョブタイプのオーダー
        /// </summary>
        public override uint uiNotificationWorkTypeIDOrder
        {
            // Work type sits at slot 4.
            get { return 4; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：フォルダ
        /// </summary>
        public override uint uiNotificationFolder
        {
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：フォルダのオーダー
        /// </summary>
        public override uint uiNotificationFolderOrder
        {
            // Folder sits at slot 5.
            get { return 5; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：受信日時
        /// </summary>
        public override uint uiNotificationReceived
        {
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：受信日時のオーダー
        /// </summary>
        public override uint uiNotificationReceivedOrder
        {
            // Received date sits at slot 6.
            get { return 6; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：送信先
        /// </summary>
        public override uint uiNotificationSender
        {
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：送信先のオーダー
        /// </summary>
        public override uint uiNotificationSenderOrder
        {
            // Sender sits at slot 7.
            get { return 7; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：カスタム項目1
        /// </summary>
        public override uint uiNotificationOptionItem1
        {
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：カスタム項目1のオーダー
        /// </summary>
        public override uint uiNotificationOptionItem1Order
        {
            // Each custom item's Order is its item number plus 7, so item 1 is 8 and item 10 is
            // 17.
            get { return 8; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：カスタム項目2
        /// </summary>
        public override uint uiNotificationOptionItem2
        {
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：カスタム項目2のオーダー
        /// </summary>
        public override uint uiNotificationOptionItem2Order
        {
            get { return 9; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：カスタム項目3
        /// </summary>
        public override uint uiNotificationOptionItem3
        {
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：カスタム項目3のオーダー
        /// </summary>
        public override uint uiNotificationOptionItem3Order
        {
            get { return 10; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：カスタム項目4
        /// </summary>
        public override uint uiNotificationOptionItem4
        {
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：カスタム項目4のオーダー
        /// </summary>
        public override uint uiNotificationOptionItem4Order
        {
            get { return 11; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：カスタム項目5
        /// </summary>
        public override uint uiNotificationOptionItem5
        {
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：カスタム項目5のオーダー
        /// </summary>
        public override uint uiNotificationOptionItem5Order
        {
            get { return 12; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：カスタム項目6
        /// </summary>
        public override uint uiNotificationOptionItem6
        {
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：カスタム項目6のオーダー
        /// </summary>
        public override uint uiNotificationOptionItem6Order
        {
            get { return 13; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：カスタム項目7
        /// </summary>
        public override uint uiNotificationOptionItem7
        {
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：カスタム項目7のオーダー
        /// </summary>
        public override uint uiNotificationOptionItem7Order
        {
            get { return 14; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：カスタム項目8
        /// </summary>
        public override uint uiNotificationOptionItem8
        {
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：カスタム項目8のオーダー
        /// </summary>
        public override uint uiNotificationOptionItem8Order
        {
            get { return 15; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：カスタム項目9
        /// </summary>
        public override uint uiNotificationOptionItem9
        {
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：カスタム項目9のオーダー
        /// </summary>
        public override uint uiNotificationOptionItem9Order
        {
            get { return 16; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：カスタム項目10
        /// </summary>
        public override uint uiNotificationOptionItem10
        {
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：カスタム項目10のオーダー
        /// </summary>
        public override uint uiNotificationOptionItem10Order
        {
            // Custom item 10 gets 17, the last slot in the sequence.
            get { return 17; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：自動クローズ
        /// </summary>
        public override uint uiNotificationAutoClosing
        {
            // Auto close reads as 0, so the closing time below only serves as a fixed default.
            get { return 0; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// お知らせ：自動クローズ時間
        /// </summary>
        public override uint uiNotificationClosingTime
        {
            // The closing time always reads 10, whatever is written.
            get { return 10; }
            set { /* Dummy */ }
        }

        #endregion
    }
}
