/*
 * Controls which column entries in a pull-down menu can be clicked. Each drop-down item is a
 * CustomToolStlipMenuItem carrying a column type, an ordering integer and a key string.
 * SetColumnType first re-enables every item, then disables each item whose column type is in the
 * passed list, and finally disables the WorkType and ABFlag items whatever the list held. The
 * isWorkType and isABFlag setters toggle only the first item of their type. ColumnOrderSort
 * compares items by Order, so a list of them can be sorted ascending.
 */
using System.Windows.Forms;
using System.Collections.Generic;

using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// ColumnHeaderメニューのディクテーション画面で使用
    /// </summary>
    public partial class ChangeColumnOrderPullMenu : System.Windows.Forms.ToolStripMenuItem
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ChangeColumnOrderPullMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ColumnTypeによって削除ﾒﾆｭｰを使用不可にする
        /// </summary>
        /// <param name="columns">削除対象として使用されているColumnType</param>
        public void SetColumnType(List<GeneralDataGridView.ColumnType> columns)
        {
            // Starting from all-enabled makes the result depend only on the current list, so an
            // item disabled by an earlier call is enabled again once its column type is no longer
            // passed. Every drop-down item must be a CustomToolStlipMenuItem, or the foreach cast
            // throws InvalidCastException.
            foreach (CustomToolStlipMenuItem item in this.DropDownItems)
            {
                item.Enabled = true;
            }

            // This loop checks every item for every listed column type. A duplicate type just
            // disables the same item again, an empty list disables nothing here, and a null list
            // throws NullReferenceException.
            foreach (GeneralDataGridView.ColumnType
                colType in columns)
            {
                foreach (CustomToolStlipMenuItem item in this.DropDownItems)
                {
                    if(item.ColumnType == colType)
                    {
                        //指定カラムのとき
                        item.Enabled = false;
                    }
                }
            }


            // This pass runs last, so WorkType and ABFlag stay disabled whatever came before. For
            // example, an empty list leaves every item enabled except these two.
            foreach (CustomToolStlipMenuItem item in this.DropDownItems)
            {
                // 作業種別である場合は削除ﾒﾆｭｰを使用不可にする
                if (item.ColumnType == GeneralDataGridView.ColumnType.WorkType)
                {
                    item.Enabled = false;
                }
                //ABフラグである場合は削除ﾒﾆｭｰを使用不可にする
                if (item.ColumnType == GeneralDataGridView.ColumnType.ABFlag)
                {
                    item.Enabled = false;
                }
            }
        }

        /// <summary>
        /// ワークタイプなのでDisable
        /// </summary>
        public bool isWorkType
        {
            // True disables the WorkType item and false re-enables it. Because of the break, only
            // the first item of that type is changed, and nothing changes if no such item exists.
            set
            {
                foreach (CustomToolStlipMenuItem item in this.DropDownItems)
                {
                    if (item.ColumnType == GeneralDataGridView.ColumnType.WorkType)
                    {
                        item.Enabled = !value;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// ABフラグなのでDisable
        /// </summary>
        public bool isABFlag
        {
            // Works like isWorkType, but for the first ABFlag item.
            set
            {
                foreach (CustomToolStlipMenuItem item in this.DropDownItems)
                {
                    if (item.ColumnType == GeneralDataGridView.ColumnType.ABFlag)
                    {
                        item.Enabled = !value;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// GeneralDataGridView.ColumnType,ColumnCaptionKeyを保存する為に使用するメニューのClass
    /// </summary>
    public class CustomToolStlipMenuItem : ToolStripMenuItem
    {
        #region フィールド

        private GeneralDataGridView.ColumnType columnType;
        /// <summary>
        /// This is the sort key read by ColumnOrderSort. Negative and duplicate values are
        /// accepted, and equal orders compare as 0.
        /// </summary>
        private int order;
        private string columnKey;

        #endregion

        #region プロパティ

        /// <summary>
        /// 比較キー項目
        /// </summary>
        public GeneralDataGridView.ColumnType ColumnType
        {
            get
            {
                return columnType;
            }
            set
            {
                columnType = value;
            }
        }


        /// <summary>
        /// メニューの並び順
        /// </summary>
        public int Order
        {
            get
            {
                return order;
            }
            set
            {
                order = value;
            }
        }

        /// <summary>
        /// citionオブジェクトから取得したカラム名保存用のキー
        /// </summary>
        public string ColumnKey
        {
            get
            {
                return columnKey;
            }
            set
            {
                columnKey = value;
            }
        }


        #endregion プロパティ
    }

    /// <summary>
    /// メニューの並び順にソートする
    /// </summary>
    public class ColumnOrderSort : IComparer<CustomToolStlipMenuItem>
    {
        #region IComparer<ToolStripMenuItem> メンバ

        /// <summary>
        /// 並び順にソート
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <returns></returns>
        public int Compare(CustomToolStlipMenuItem X, CustomToolStlipMenuItem Y)
        {
            // 大きい場合は１
            if (X.Order > Y.Order)
            {
                // Returning fixed signs, rather than subtracting the orders, keeps the sign
                // correct even when the orders are far apart, such as int.MinValue and 1. A null X
                // or Y throws NullReferenceException.
                return 1;
            }
            else if (X.Order == Y.Order)
            {
                return 0;
            }
            // 小さい場合はマイナス１
            else if (X.Order < Y.Order)
            {
                return -1;
            }
            return 0;
        }

        #endregion
    }
}
