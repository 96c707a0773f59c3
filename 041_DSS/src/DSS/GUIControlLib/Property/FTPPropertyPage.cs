/*
 * Presents the system FTP folder's display flag, name and path in a property grid. The overrides
 * forward both accessors to DictationFolderPropertyPage and exist to attach category and
 * description attributes, plus the PathSettingConverter type converter on EditPath. Only EditPath
 * changes the value, passing it through a path helper first. The folder type comes from the
 * caller.
 */
namespace DSS.GUIControlLib.Property
{
    using System.ComponentModel;
    using System.Windows.Forms.Design;
    using DSS.FileOperationLib;
    using DSS.UtilityLib;

    #region FTPPropertyPage

    /// <summary>
    /// FTPのプロパティページクラス
    /// </summary>
    public class FTPPropertyPage : DictationFolderPropertyPage
    {
        #region 変換メソッド

        #region フォルダ名表示
        /// <summary>
        /// フォルダ名表示
        /// </summary>
        [ResourceCategory(Constants.ID.PropCategory_Basic)]//現在の設定
        [ResourceDescription(Constants.ID.PropDescFTPDisplay)]//システムFTPフォルダの表示、非表示の設定をします。非表示を指定した場合、システムFTPフォルダには一切アクセスできなくなります。
        public override bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                // Stored as given; the override carries the FTP display category and description.
                base.Enabled = value;
            }
        }
        #endregion


        #region フォルダ名
        /// <summary>
        /// フォルダ名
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
                // No rename validation on this page.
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
                // The stored path is the helper's result rather than the raw input.
                base.EditPath = NameAndPathCheck.RemoveContinuedSlashOrBackSlash(value);
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// The caller's folder type is passed to the base unchanged.
        /// </summary>
        public FTPPropertyPage(FolderType type)
            : base(type)
        {
        }
    }

    #endregion
}
