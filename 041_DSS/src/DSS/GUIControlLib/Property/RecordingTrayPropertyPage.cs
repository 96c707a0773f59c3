/*
 * Presents the recording tray's name and path in a property grid. Both overrides forward to
 * DictationFolderPropertyPage, adding category and description attributes, plus the
 * PathSettingConverter type converter on EditPath. EditPath's setter passes the value through a
 * path helper before storing it. The constructor fixes the folder type as
 * FolderType.RecordingTray.
 */
namespace DSS.GUIControlLib.Property
{
    using System.ComponentModel;
    using System.Windows.Forms.Design;
    using DSS.FileOperationLib;
    using DSS.UtilityLib;

    #region RecordingTrayPropertyPage

    /// <summary>
    /// RecordingTrayのプロパティページクラス
    /// </summary>
    public class RecordingTrayPropertyPage : DictationFolderPropertyPage
    {
        #region 変換メソッド

        #region フォルダ名
        /// <summary>
        /// フォルダ名表示
        /// </summary>
        [ResourceCategory(Constants.ID.PropCategory_Basic)]//現在の設定
        [ResourceDescription(Constants.ID.PropDescFolderName)]
        public override string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                // Stored without validation; this page has no Enabled override, so the display
                // flag is not exposed here.
                base.Name = value;
            }
        }
        #endregion
        #region パス
        /// <summary>
        /// フォルダパス
        /// </summary>
        [ResourceCategory(Constants.ID.PropCategory_Basic)]//現在の設定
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
                // The helper's result, not the raw input, is stored.
                base.EditPath = NameAndPathCheck.RemoveContinuedSlashOrBackSlash(value);
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Unlike the Outbox, E-mail and FTP pages, the type is fixed here rather than passed in.
        /// </summary>
        public RecordingTrayPropertyPage()
            : base(FolderType.RecordingTray)
        {
        }
    }

    #endregion
}
