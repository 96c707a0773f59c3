/*
 * Defines a family of display-oriented pages. ViewableOptionsPropertyPage takes its folder type
 * from the caller and hides Enabled from the grid. Two subclasses add a Name override, store the
 * type in folderType and, once a name exists, run new names through
 * NameAndPathCheck.GetFolderNameCheckResut with a parent path derived from Path. They differ only
 * in grid attributes: one marks Name editable with the DIRECTORYNAME_RULE description, the other
 * ReadOnly(true). ReadOnly(true) stops grid edits but not assignments from code.
 */
using DSS.FileOperationLib;
using DSS.UtilityLib;
using System.ComponentModel;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.Property
{
    /// <summary>
    /// ファイルオプションの閲覧専用プロパティ画面。
    /// 管理対象フォルダごとのプロパティとは異なり、値の閲覧のみを行う。
    /// 名前編集可能クラスやプロパティ固定クラスが継承して用います。
    /// 本クラスでは名称の編集を行いません。
    /// </summary>
    public class ViewableOptionsPropertyPage : DictationFolderPropertyPage
    {
        /// <summary>
        /// プロパティ表への表示状態は常に固定です。
        /// </summary>
        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.FOLDER_ENABLEDSEND)]
        [Browsable(false)]        
        public override bool Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        /// <summary>
        /// The folder type comes from the caller rather than being fixed, so this one class can
        /// serve any FolderType.
        /// </summary>
        public ViewableOptionsPropertyPage(FolderType type)
            :base(type)
        {
        }
    }

    /// <summary>
    /// プロパティ表への表示状態は固定ですが、
    /// 名前のフォルダ名規則をチェックして編集ができます。
    /// </summary>
    public class ViewableOptionsNameEditablePropertyPage : ViewableOptionsPropertyPage
    {
        /// <summary>
        /// 規則違反名はセットできない。
        /// </summary>
        [ReadOnly(false)]
        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.DIRECTORYNAME_RULE)]
        public override string Name
        {
            get
            {
                return base.Name;
            }
            // The parent path is Path with the current name cut from its end. For example, Path
            // D:\Work\Box with Name Box gives Substring(0, 11 - 3) = D:\Work\. Once a name is set,
            // value must not be null and Path must end with the current name.
            set
            {
                // The first assignment is taken unchecked. After that, base.Name is non-null, so
                // the length arithmetic below can run.
                if (base.Name == null)
                {
                    base.Name = value; 
                    return;
                }
                //フォルダ名のチェックは、入力値チェックと、自動倍角化の2形態を用いる
                base.Name = NameAndPathCheck.GetFolderNameCheckResut(value.ToString(), base.Name, this.Path.Substring(0, this.Path.Length - base.Name.Length), this.folderType);
            }
        }

        public ViewableOptionsNameEditablePropertyPage(FolderType type)
            :base(type)
        {
            // folderType is the value the Name setter passes to GetFolderNameCheckResut.
            this.folderType = type;
        }
    }

    /// <summary>
    /// プロパティ固定表の設定値表示を目的としたクラスですが、
    /// 値編集の想定が無く、作成時に引数で指定された値のみの表示がされます。
    /// </summary>
    public class ViewableOptionsNameNonEditPropertyPage : ViewableOptionsPropertyPage
    {
        /// <summary>
        ///値編集不可とするため、
        /// 本設定値の全てが表示専用となります。
        /// </summary>
        [ReadOnly(true)]
        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.DIRECTORYNAME)]
        public override string Name
        {
            get
            {
                return base.Name;
            }
            // Runs the same check as the editable page when code assigns Name; ReadOnly(true) only
            // blocks edits from the grid.
            set
            {
                if (base.Name == null)
                {
                    base.Name = value; 
                    return;
                }
                //フォルダ名のチェックは、入力値チェックと、自動倍角化の2形態を用いる
                base.Name = NameAndPathCheck.GetFolderNameCheckResut(value.ToString(), base.Name, this.Path.Substring(0, this.Path.Length - base.Name.Length), this.folderType);
            }
        }




        /// <summary>
        /// クラスオブジェクト作成時に、
        /// 固定として表示すべき初期値を渡します。
        ///そのままの値がプロパティページには表示されます。
        /// </summary>
        /// <param name="type">管理対象フォルダ種類。</param>
        public ViewableOptionsNameNonEditPropertyPage(FolderType type)
            : base(type)
        {
            // Same folderType assignment as the editable page, used by the Name setter.
            this.folderType = type;        }
    }
}
