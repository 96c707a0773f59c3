/*
 * Serves as a base Windows Forms dialog that holds an untyped option value, with overridable
 * validation hooks and helpers converting between uint flags and booleans. Static helpers build a
 * folder's option-type string: the file-operation module is asked about the folder itself, and
 * failing that, ancestors are found by recursive search through the root trees until one has a
 * type, whose string gets the folder's path remainder below that ancestor appended. The descendant
 * helper collects these strings depth-first over a folder's subtree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DSS;
using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.GUIControlLib;
using DSS.GUIControlLib.OptionDialog;

namespace SOLLATRA.GUIControlLib.OptionDialog
{
    /// <summary>
    /// オプションダイアログフォームクラス
    /// </summary>
    public class DialogForm : CommonForm
    {
        /// <summary>プロパティの値</summary>
        private object valueObject;

        /// <summary>コンポーネントコンテナ</summary>
        private IContainer components;

        /// <summary>
        /// プロパティの値
        /// </summary>
        public object Value
        {
            set
            {
                valueObject = value;
            }
            get
            {
                return valueObject;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DialogForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 入力欠如検査を行います
        /// </summary>
        /// <returns>true:入力欠如あり、false:入力欠如なし</returns>
        protected virtual bool CheckForLack()
        {
            // Base returns true; derived dialogs override this with their own checks.
            return true;
        }

        /// <summary>
        /// 値検査を行います
        /// </summary>
        /// <returns>true:検査OK、false:検査NG</returns>
        protected virtual bool CheckValue()
        {
            return true;
        }

        /// <summary>
        /// uint値変数から真偽変数に変換します
        /// </summary>
        /// <remarks>値が1の場合はtrueを返し、それ以外はfalseを返します</remarks>
        /// <param name="value">変換元値変数</param>
        /// <returns>真偽値を格納した変数</returns>
        protected bool UintToBool(uint value)
        {
            // Only exactly 1 maps to true; 0, 2 or any other value gives false.
            return (1 == value ? true : false);
        }

        /// <summary>
        /// 真偽変数からuint値変数に変換します
        /// </summary>
        /// <param name="value">変換元値変数</param>
        /// <returns>
        /// 真偽値を格納したuint型変数
        /// （falseなら0、trueなら1を格納したuint型変数を返します）
        /// </returns>
        protected uint BoolToUint(bool value)
        {
            return (value ? 1u : 0u);
        }

        /// <summary>
        /// 親フォルダーを取得する
        /// </summary>
        private static FolderReference GetParentFolder(FolderReference root, FolderReference folder)
        {
            // Depth-first search that returns the first node whose direct subfolders contain the
            // folder, or null when no tree holds it.
            if (root.SubFolders == null)
            {
                return null;
            }
            foreach (var subfolder in root.SubFolders)
            {
                if (subfolder == folder)
                {
                    return root;
                }
                if (subfolder.SubFolders != null)
                {
                    FolderReference ret = GetParentFolder(subfolder, folder);
                    if (ret != null)
                    {
                        return ret;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// フォルダ種別を取得する
        /// </summary>
        public static string GetFolderType(List<FolderReference> roots, FolderReference folder)
        {
            var fileOperationModule = AppCoreModule.GetFileOperation();
            if (fileOperationModule == null)
            {
                // An empty string means no type; callers treat it as no result.
                return "";
            }
            if (folder.TargetPath == null)
            {
                return "";
            }
            UInt32 optionType = 0;
            string OptionResult = "";
            // A type registered on the folder itself is returned as the bare number, with no path
            // suffix.
            if (fileOperationModule.GetOptionFolderType(out optionType, folder) == ResultCode.Success)
            {
                OptionResult = optionType.ToString();
                return OptionResult;
            }

            // Otherwise look for the nearest ancestor with a registered type, searching each root
            // tree in turn.
            foreach (var root in roots)
            {
                FolderReference parent = GetParentFolder(root, folder);
                if (parent != null)
                {
                    FolderType folderType = FolderType.SubFolder;
                    // Climbing stops after an ancestor whose own FolderType is not SubFolder,
                    // though that ancestor is still queried first.
                    while ((parent != null) && (folderType == FolderType.SubFolder))
                    {
                        folderType = parent.FolderType;
                        if (fileOperationModule.GetOptionFolderType(out optionType, parent) == ResultCode.Success)
                        {
                            OptionResult = optionType.ToString();
                            // The ancestor's path must be strictly shorter so that the Substring
                            // below has a non-empty remainder; for example, parent "C:\A" (4
                            // chars), folder "C:\A\B" (6 chars) and type 3 give "3\B".
                            if ((parent.TargetPath == null)
                                || (parent.TargetPath.PathIs.Length >= folder.TargetPath.PathIs.Length))
                            {
                                return "";
                            }
                            OptionResult += folder.TargetPath.PathIs.Substring(
                                parent.TargetPath.PathIs.Length,
                                folder.TargetPath.PathIs.Length - parent.TargetPath.PathIs.Length);
                            return OptionResult;
                        }
                        parent = GetParentFolder(root, parent);
                    }
                    // Once the folder is found in one root tree, the remaining roots are not
                    // searched.
                    return "";
                }
            }
            return "";
        }

        /// <summary>
        /// 子孫 フォルダ種別リストを取得する
        /// </summary>
        public static List<string> GetAllDescendantFolderType(List<FolderReference> roots, FolderReference folder)
        {
            List<String> lsts = new List<String>();
            string fodertype = GetFolderType(roots, folder);
            // A folder without a type ends this branch, so its descendants are not visited either.
            if (fodertype == "")
            {
                return lsts;
            }
            lsts.Add(fodertype);
            if (folder.SubFolders == null || folder.SubFolders.Count == 0)
            {
                return lsts;
            }
            foreach (var folderref in folder.SubFolders)
            {
                // Results of each child subtree follow the parent's entry, keeping depth-first
                // order.
                List<String> temp = GetAllDescendantFolderType(roots, folderref);
                if (temp.Count > 0)
                {
                    lsts.AddRange(temp);
                }
            }
            return lsts;

        }

        private void CloseForm()
        {
        }

        /// <summary>
        /// ダイアログが閉じられたときに呼ばれます<para/>
        /// 不要なオブジェクトを解放します
        /// </summary>
        /// <param name="disposing">マネージオブジェクト解放フラグ</param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on explicit disposal, not during finalization.
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コントロールを初期化します
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new Size(292, 266);
            this.HelpButton = false;
            this.Name = "DialogForm";
            this.ShowIcon = false;
            this.ResumeLayout(false);
        }
    }
}
