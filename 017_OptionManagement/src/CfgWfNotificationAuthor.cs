/*
 * Gives read-only access to the author-side notification settings in one XmlDocument. No property
 * has a setter, so this class only reads and never changes the document. Every property reads the
 * document again through the base class helpers, and only the sound file path comes back as a
 * string. The pop-up's display items come in pairs: one value saying whether the column is shown
 * and an order attribute on the same element. There are ten option items, each with its own pair.
 */
using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Class object of the notification of the author (/Notification): the author's own dictations
    /// whose transcription is finished, read by the notifier (050) as the notification section of
    /// the transcription side (CfgWfNotification) is, with the display columns of its pop-up
    /// </summary>
    public class CfgWfNotificationAuthor : CfgElementBase
    {
        /// <summary>
        /// Ends in a slash so that a property can add an element name directly. For example,
        /// "Enabled" gives "/Notification/Notification/Enabled" and "Pop-up" gives
        /// "/Notification/Notification/Pop-up". The doubled Notification is needed: the section
        /// element sits inside a root of the same name, and both levels must be in the path for any
        /// property to find its node.
        /// </summary>
        private const string strNotificationXPath = "/Notification/Notification/";
        private const string strDisplayItemsXPath = strNotificationXPath + "DisplayItems/";

        /// <summary>
        /// Constructor
        /// </summary>
        public CfgWfNotificationAuthor(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }

        /// <summary>通知する</summary>
        public uint uiNotificationEnabled { get { return getUintValue(strNotificationXPath + "Enabled"); } }
        /// <summary>通知間隔（分）</summary>
        public uint uiNotificationInterval { get { return getUintValue(strNotificationXPath + "Interval"); } }
        /// <summary>高優先度のみ</summary>
        public uint uiNotificationHighPriorityOnly { get { return getUintValue(strNotificationXPath + "HighPriorityOnly"); } }
        /// <summary>ポップアップ表示</summary>
        public uint uiNotificationPopup { get { return getUintValue(strNotificationXPath + "Pop-up"); } }
        /// <summary>通知音</summary>
        public uint uiNotificationSound { get { return getUintValue(strNotificationXPath + "Sound"); } }
        /// <summary>通知音ファイル</summary>
        public string strNotificationSoundFile { get { return getValue(strNotificationXPath + "SoundFile"); } }
        /// <summary>DM終了中も通知する</summary>
        public uint uiNotificationBackground { get { return getUintValue(strNotificationXPath + "Background"); } }
        /// <summary>自動で閉じる</summary>
        public uint uiNotificationAutoClosing { get { return getUintValue(strDisplayItemsXPath + "AutoClosing"); } }
        /// <summary>表示時間（秒）</summary>
        public uint uiNotificationClosingTime { get { return getUintValue(strDisplayItemsXPath + "ClosingTime"); } }
        /// <summary>表示項目：優先度</summary>
        public uint uiDispPriorityLevel { get { return getUintValue(strDisplayItemsXPath + "PriorityLevel"); } }
        /// <summary>表示項目：優先度の順序</summary>
        public uint uiDispPriorityLevelOrder { get { return getUintValue(strDisplayItemsXPath + "PriorityLevel/@order"); } }
        /// <summary>表示項目：ファイル名</summary>
        public uint uiDispFileName { get { return getUintValue(strDisplayItemsXPath + "FileName"); } }
        /// <summary>表示項目：ファイル名の順序</summary>
        public uint uiDispFileNameOrder { get { return getUintValue(strDisplayItemsXPath + "FileName/@order"); } }
        /// <summary>表示項目：フォルダー</summary>
        public uint uiDispFolder { get { return getUintValue(strDisplayItemsXPath + "Folder"); } }
        /// <summary>表示項目：フォルダーの順序</summary>
        public uint uiDispFolderOrder { get { return getUintValue(strDisplayItemsXPath + "Folder/@order"); } }
        /// <summary>表示項目：転記者</summary>
        public uint uiDispTranscriptionist { get { return getUintValue(strDisplayItemsXPath + "Transcriptionist"); } }
        /// <summary>表示項目：転記者の順序</summary>
        public uint uiDispTranscriptionistOrder { get { return getUintValue(strDisplayItemsXPath + "Transcriptionist/@order"); } }
        /// <summary>表示項目：転記完了</summary>
        public uint uiDispTranscriptionCompleted { get { return getUintValue(strDisplayItemsXPath + "TranscriptionCompleted"); } }
        /// <summary>表示項目：転記完了の順序</summary>
        public uint uiDispTranscriptionCompletedOrder { get { return getUintValue(strDisplayItemsXPath + "TranscriptionCompleted/@order"); } }
        /// <summary>表示項目：ドキュメント</summary>
        public uint uiDispDocument { get { return getUintValue(strDisplayItemsXPath + "Document"); } }
        /// <summary>表示項目：ドキュメントの順序</summary>
        public uint uiDispDocumentOrder { get { return getUintValue(strDisplayItemsXPath + "Document/@order"); } }
        /// <summary>表示項目：コメント</summary>
        public uint uiDispComment { get { return getUintValue(strDisplayItemsXPath + "Comment"); } }
        /// <summary>表示項目：コメントの順序</summary>
        public uint uiDispCommentOrder { get { return getUintValue(strDisplayItemsXPath + "Comment/@order"); } }
        /// <summary>表示項目：送信日時</summary>
        public uint uiDispSentDate { get { return getUintValue(strDisplayItemsXPath + "SentDate"); } }
        /// <summary>表示項目：送信日時の順序</summary>
        public uint uiDispSentDateOrder { get { return getUintValue(strDisplayItemsXPath + "SentDate/@order"); } }
        /// <summary>表示項目：作成者ID</summary>
        public uint uiDispAuthorID { get { return getUintValue(strDisplayItemsXPath + "AuthorID"); } }
        /// <summary>表示項目：作成者IDの順序</summary>
        public uint uiDispAuthorIDOrder { get { return getUintValue(strDisplayItemsXPath + "AuthorID/@order"); } }
        /// <summary>表示項目：ワークタイプID</summary>
        public uint uiDispWorkTypeID { get { return getUintValue(strDisplayItemsXPath + "WorkTypeID"); } }
        /// <summary>表示項目：ワークタイプIDの順序</summary>
        public uint uiDispWorkTypeIDOrder { get { return getUintValue(strDisplayItemsXPath + "WorkTypeID/@order"); } }
        /// <summary>表示項目：オプションアイテム1</summary>
        public uint uiDispOptionItem1 { get { return getUintValue(strDisplayItemsXPath + "OptionItem1"); } }
        /// <summary>表示項目：オプションアイテム1の順序</summary>
        public uint uiDispOptionItem1Order { get { return getUintValue(strDisplayItemsXPath + "OptionItem1/@order"); } }
        /// <summary>表示項目：オプションアイテム2</summary>
        public uint uiDispOptionItem2 { get { return getUintValue(strDisplayItemsXPath + "OptionItem2"); } }
        /// <summary>表示項目：オプションアイテム2の順序</summary>
        public uint uiDispOptionItem2Order { get { return getUintValue(strDisplayItemsXPath + "OptionItem2/@order"); } }
        /// <summary>表示項目：オプションアイテム3</summary>
        public uint uiDispOptionItem3 { get { return getUintValue(strDisplayItemsXPath + "OptionItem3"); } }
        /// <summary>表示項目：オプションアイテム3の順序</summary>
        public uint uiDispOptionItem3Order { get { return getUintValue(strDisplayItemsXPath + "OptionItem3/@order"); } }
        /// <summary>表示項目：オプションアイテム4</summary>
        public uint uiDispOptionItem4 { get { return getUintValue(strDisplayItemsXPath + "OptionItem4"); } }
        /// <summary>表示項目：オプションアイテム4の順序</summary>
        public uint uiDispOptionItem4Order { get { return getUintValue(strDisplayItemsXPath + "OptionItem4/@order"); } }
        /// <summary>表示項目：オプションアイテム5</summary>
        public uint uiDispOptionItem5 { get { return getUintValue(strDisplayItemsXPath + "OptionItem5"); } }
        /// <summary>表示項目：オプションアイテム5の順序</summary>
        public uint uiDispOptionItem5Order { get { return getUintValue(strDisplayItemsXPath + "OptionItem5/@order"); } }
        /// <summary>表示項目：オプションアイテム6</summary>
        public uint uiDispOptionItem6 { get { return getUintValue(strDisplayItemsXPath + "OptionItem6"); } }
        /// <summary>表示項目：オプションアイテム6の順序</summary>
        public uint uiDispOptionItem6Order { get { return getUintValue(strDisplayItemsXPath + "OptionItem6/@order"); } }
        /// <summary>表示項目：オプションアイテム7</summary>
        public uint uiDispOptionItem7 { get { return getUintValue(strDisplayItemsXPath + "OptionItem7"); } }
        /// <summary>表示項目：オプションアイテム7の順序</summary>
        public uint uiDispOptionItem7Order { get { return getUintValue(strDisplayItemsXPath + "OptionItem7/@order"); } }
        /// <summary>表示項目：オプションアイテム8</summary>
        public uint uiDispOptionItem8 { get { return getUintValue(strDisplayItemsXPath + "OptionItem8"); } }
        /// <summary>表示項目：オプションアイテム8の順序</summary>
        public uint uiDispOptionItem8Order { get { return getUintValue(strDisplayItemsXPath + "OptionItem8/@order"); } }
        /// <summary>表示項目：オプションアイテム9</summary>
        public uint uiDispOptionItem9 { get { return getUintValue(strDisplayItemsXPath + "OptionItem9"); } }
        /// <summary>表示項目：オプションアイテム9の順序</summary>
        public uint uiDispOptionItem9Order { get { return getUintValue(strDisplayItemsXPath + "OptionItem9/@order"); } }
        /// <summary>表示項目：オプションアイテム10</summary>
        public uint uiDispOptionItem10 { get { return getUintValue(strDisplayItemsXPath + "OptionItem10"); } }
        /// <summary>表示項目：オプションアイテム10の順序</summary>
        public uint uiDispOptionItem10Order { get { return getUintValue(strDisplayItemsXPath + "OptionItem10/@order"); } }
    }
}
