/*
 * Presents the Outbox folder's display flag, name and path in a property grid. Each override
 * forwards both accessors to DictationFolderPropertyPage and exists to attach category and
 * description attributes, plus the PathSettingConverter type converter on EditPath. Only EditPath
 * modifies the value, via a path helper, before storage. The folder type comes from the caller.
 */
namespace DSS.GUIControlLib.Property
{
    using System.ComponentModel;
    using System.Windows.Forms.Design;
    using DSS.FileOperationLib;
    using DSS.UtilityLib;

    #region OutboxPropertyPage

    /// <summary>
    /// Outboxのプロパティページクラス
    /// </summary>
    public class OutboxPropertyPage : DictationFolderPropertyPage
    {
        #region 変換メソッド

        #region パス
        /// <summary>
        /// Outbox表示設定
        /// </summary>
        [ResourceCategory(Constants.ID.PropCategory_Basic)]//現在の設定
        [ResourceDescription(Constants.ID.PropDescOutboxDisplay)]//Outboxフォルダの表示、非表示の設定をします。非表示を指定した場合、Outboxには一切アクセスできなくなります。
        public override bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                // Stored as given; the override carries the Outbox display category and
                // description.
                base.Enabled = value;
            }
        }

        #endregion
        #region フォルダ名
        /// <summary>
        /// フォルダ名
        /// </summary>
        [ResourceCategory(Constants.ID.PropCategory_Basic)]//現在の設定
        [ResourceDescription(Constants.ID.PropDescFolderName)]//”Name”
        public override string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                // Renames are not validated on this page.
                base.Name = value;
            }
        }
        #endregion
        #region パス
        /// <summary>
        /// フォルダパス
        /// </summary>
        [ResourceCategory(Constants.ID.PropCategory_Basic)] //現在の設定
        [ResourceDescription(Constants.ID.PropDescFolderPath)]//このフォルダのパスを表示します。変更はできません。
        [TypeConverter(typeof(PathSettingConverter))]
        [Browsable(true)]
        public override string EditPath
        {
            get
            {
                return base.EditPath;
            }
            set
            {
                // The value stored is the helper's output, which can differ from the input.
                base.EditPath = NameAndPathCheck.RemoveContinuedSlashOrBackSlash(value);
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// The caller's folder type is handed to the base unchanged.
        /// </summary>
        public OutboxPropertyPage(FolderType type)
            : base(type)
        {
        }
    }

    #endregion
}
