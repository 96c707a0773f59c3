/*
 * Carries a category switch in an option dialog: the main and sub category selected before, the
 * ones to select after, the name of a control to focus after the tab change, and the folder type
 * selected in the tree. The values are plain fields with getters and setters and no checks, so any
 * of them may be null or empty. The four-argument constructor fills only the category strings,
 * leaving the focus control name null and the folder type 0 until a caller sets them.
 */
using System;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// カテゴリー変更情報を保持したEventArgsクラスです。
    /// </summary>
    public class CategoryChangeEventArgs : EventArgs
    {
        /// <summary>
        /// 変更前の選択されていたメインカテゴリー
        /// </summary>
        private string _strSourceCategory;

        /// <summary>
        /// 変更前の選択されていたサブカテゴリー
        /// </summary>
        private string _strSourceSubCategory;

        /// <summary>
        /// 変更後に選択するメインカテゴリー
        /// </summary>
        private string _strDestinationCategory;

        /// <summary>
        /// 変更後に選択するサブカテゴリー
        /// </summary>
        private string _strDestinationSubCategory;

        /// <summary>
        /// タブ切替えに伴うフォーカス設定対象のコントロール名
        /// </summary>
        private string _strFocusControlName;

        /// <summary>
        /// 選択されているツリー上のフォルダタイプ
        /// </summary>
        private UInt32 _uintFolderType;

        /// <summary>
        /// 変更前の選択されていたメインカテゴリーの取得/設定を行います。
        /// </summary>
        public string SourceCategory
        {
            get { return _strSourceCategory; }
            set { _strSourceCategory = value; }
        }

        /// <summary>
        /// 変更前の選択されていたサブカテゴリーの取得/設定を行います。
        /// </summary>
        public string SourceSubCategory
        {
            get { return _strSourceSubCategory; }
            set { _strSourceSubCategory = value; }
        }

        /// <summary>
        /// 変更後に選択するメインカテゴリーの取得/設定を行います。
        /// </summary>
        public string DestinationCategory
        {
            get { return _strDestinationCategory; }
            set { _strDestinationCategory = value; }

        }

        /// <summary>
        /// 変更後に選択するサブカテゴリーの取得/設定を行います。
        /// </summary>
        public string DestinationSubCategory
        {
            // Together with DestinationCategory, this names the target page; either may be null
            // when the parameterless constructor is used.
            get { return _strDestinationSubCategory; }
            set { _strDestinationSubCategory = value; }
        }

        /// <summary>
        /// 変更後に選択してフォーカス設定するコントロール名の取得/設定を行います。
        /// </summary>
        public string FocusControlName
        {
            // Null unless a caller assigns it; neither constructor sets it.
            get { return _strFocusControlName; }
            set { _strFocusControlName = value; }
        }

        /// <summary>
        /// 選択されているツリー上のフォルダタイプの取得/設定を行います。
        /// </summary>
        public UInt32 FolderType
        {
            // Defaults to 0 when no caller assigns it.
            get { return _uintFolderType; }
            set { _uintFolderType = value; }
        }

        /// <summary>
        /// CategoryChangeEventArgsクラスの規定コンストラクタです。
        /// </summary>
        public CategoryChangeEventArgs()
        {

        }

        /// <summary>
        /// カテゴリー情報を指定したCategoryChangeEventArgsクラスのオーバーロードコンストラクタです。
        /// </summary>
        /// <param name="strSourceCategory">変更前の選択されていたメインカテゴリー</param>
        /// <param name="strSourceSubCategory">変更前の選択されていたサブカテゴリー</param>
        /// <param name="strDestinationCategory">変更後に選択するメインカテゴリー</param>
        /// <param name="strDestinationSubCategory">変更後に選択するサブカテゴリー</param>
        public CategoryChangeEventArgs(string strSourceCategory ,string strSourceSubCategory, string strDestinationCategory, string strDestinationSubCategory)
        {
            // Stored as given, with no null or equality check, so a source equal to the
            // destination is kept as is.
            _strSourceCategory = strSourceCategory;
            _strSourceSubCategory = strSourceSubCategory;
            _strDestinationCategory = strDestinationCategory;
            _strDestinationSubCategory = strDestinationSubCategory;
        }
    }
}
