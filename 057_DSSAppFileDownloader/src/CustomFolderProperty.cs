/*
 * Wraps a CustomFolder for display and editing in a property grid, overriding the inherited Name,
 * SynchronizeFolderName and Path so they become visible or editable, and so new values pass
 * through FolderNameAndPathChecker before reaching the base class.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;


namespace DSS.App.FileDownloader
{
    /// <summary>
    /// プロパティグリッドに表示するCustomFolderのプロパティ
    /// </summary>
    public class CustomFolderProperty : DictationFolderProperty
    {

        #region プロパティ(ソース)

        [ReadOnly(false)]
        public override string Name
        {
            get { return base.Name; }
            set
            {
                // The first assignment, made while no name is stored yet, is kept as given. Later
                // edits go through GetAdjustedFolderName with the current name and the folder
                // type, and a null value then throws at ToString.
                if (base.Name == null)
                {
                    base.Name = (string)value;
                }
                else
                {
                    base.Name =
                        FolderNameAndPathChecker.GetAdjustedFolderName(value.ToString(), base.Name, null, this.Folder.Type);
                }
            }
        }

        [Browsable(true)]
        public override YesNo SynchronizeFolderName
        {
            get { return base.SynchronizeFolderName; }
            set { base.SynchronizeFolderName = value; }
        }

        [Browsable(true)]
        public override string Path
        {
            get { return base.Path; }
            set { base.Path = FolderNameAndPathChecker.RemoveContinuedSlashOrBackSlash((string)value); }
        }
        #endregion

        /// <summary>
        /// コンストラクタ。
        /// CustomFolderのインスタンスとプロパティの関連付けを行います。
        /// </summary>
        /// <param name="folder">フォルダ</param>
        public CustomFolderProperty(CustomFolder folder) : base(folder) { }
    }
}
