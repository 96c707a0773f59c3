/*
 * Orders the TreeNodes of a folder-design tree by a fixed rank per folder kind, for use as a
 * TreeView sorter. The constructor reads the module type once from UtilDataManager and fills a
 * rank table keyed by FolderType names. Compare maps each node's uint Tag to one of those names,
 * with every Tag of 1000 or more mapped to the single custom-folder key, and returns the
 * difference of the two ranks. Nodes of equal rank, such as two custom folders, fall back to
 * comparing their Text. The table is built only in the constructor, so the order it gives depends
 * on the module type at that moment.
 */
using System.Collections;

using System.Windows.Forms;

using OptionManagement;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// フォルダデザインTreeViewNodeソータのクラス
	/// </summary>
    public class FolderDesignTreeViewNodeSorter:IComparer
	{
		#region 定数定義
		/// <summary>
        /// カスタムフォルダ番号の下限
		/// </summary>
        private const uint cCUSTOMFOLDER = 1000;

        /// <summary>
        /// カスタムフォルダの文字列
        /// </summary>
        private const string cCUSTOMFOLDERNAME = "CustomFolder";
		#endregion

		#region プライベートメンバ変数
		/// <summary>
		/// ソートテーブル
		/// </summary>
		private Hashtable _hstSortTable = null;

        /// <summary>
        /// モジュールタイプ
        /// </summary>
        private OptionManagement.ModuleType _enumModuleType = OptionManagement.ModuleType.INVALID;
		#endregion

		#region コンストラクタ/デストラクタ
		/// <summary>
        /// フォルダデザインTreeViewNodeソータのコンストラクタ
		/// </summary>
        public FolderDesignTreeViewNodeSorter()
		{
            // The module type is read only here, and it selects which of the two rank tables is
            // built.
            this._enumModuleType = UtilDataManager.GetInstance().ModuleType;

            this.InitializeFolderDesignTreeViewNodeSorter();
		}
		#endregion

		#region プライベートメソッド
		
		/// <summary>
        /// フォルダデザインTreeViewNodeソータを初期化する
		/// </summary>
        private void InitializeFolderDesignTreeViewNodeSorter()
		{
			//ソートテーブルを初期化する
			this._hstSortTable = new Hashtable();

            // Ranks start at 1 and run without gaps, and custom folders sit at rank 10 in both
            // tables. Any other module type leaves the table empty, so Compare then treats every
            // pair as equal.
            switch (this._enumModuleType)
            {
                case ModuleType.DISCOVER:
                    this._hstSortTable.Add(FolderType.FOLDER_REALTIME.ToString(), (int)1);
                    this._hstSortTable.Add(FolderType.FOLDER_RECORD.ToString(), (int)2);
                    this._hstSortTable.Add(FolderType.FOLDER_CLASSIFY.ToString(), (int)3);
                    this._hstSortTable.Add(FolderType.FOLDER_AUTO_CLASSIFY.ToString(), (int)4);
                    this._hstSortTable.Add(FolderType.FOLDER_TRASH.ToString(), (int)5);
                    this._hstSortTable.Add(FolderType.FOLDER_SENT.ToString(), (int)6);
                    this._hstSortTable.Add(FolderType.FOLDER_DRAFT.ToString(), (int)7);
                    this._hstSortTable.Add(FolderType.FOLDER_COLLECT.ToString(), (int)8);
                    this._hstSortTable.Add(FolderType.FOLDER_STORED.ToString(), (int)9);
                    // All custom folders share one key rather than one entry each, because Compare
                    // collapses every Tag of 1000 or more into this name.
                    this._hstSortTable.Add(cCUSTOMFOLDERNAME, (int)10);
                    this._hstSortTable.Add(FolderType.FOLDER_MENU.ToString(), (int)11);
                    this._hstSortTable.Add(FolderType.FOLDER_ARTICLE.ToString(), (int)12);
                    this._hstSortTable.Add(FolderType.FOLDER_RECYCLE.ToString(), (int)13);
                    this._hstSortTable.Add(FolderType.FOLDER_REPORT_RECYCLE.ToString(), (int)14);
                    this._hstSortTable.Add(FolderType.FOLDER_REPORT_COMPLETE.ToString(), (int)15);
                    this._hstSortTable.Add(FolderType.FOLDER_REPORT_SCHEDULE.ToString(), (int)16);
                    this._hstSortTable.Add(FolderType.FOLDER_REPORT_DRAFT.ToString(), (int)17);
                    this._hstSortTable.Add(FolderType.FOLDER_REPORT_SENT.ToString(), (int)18);
                    this._hstSortTable.Add(FolderType.FOLDER_MIC_APPENDED.ToString(), (int)19);
                    this._hstSortTable.Add(FolderType.FOLDER_WKT_APPENDED.ToString(), (int)20);
                    break;

                // This table has 25 ranks against 20 for DISCOVER, built from its own FOLDER_AF_
                // kinds.
                case ModuleType.ANALYSE2:
                    this._hstSortTable.Add(FolderType.FOLDER_AF_RECORD.ToString(), (int)1);
                    this._hstSortTable.Add(FolderType.FOLDER_AF_VRASSORT.ToString(), (int)2);
                    this._hstSortTable.Add(FolderType.FOLDER_AF_VRASSORT_TESTED.ToString(), (int)3);
                    this._hstSortTable.Add(FolderType.FOLDER_AF_AUTO_CLASSIFY.ToString(), (int)4);
                    this._hstSortTable.Add(FolderType.FOLDER_AF_TRASH.ToString(), (int)5);
                    this._hstSortTable.Add(FolderType.FOLDER_AF_SENT.ToString(), (int)6);
                    this._hstSortTable.Add(FolderType.FOLDER_AF_DRAFT.ToString(), (int)7);
                    this._hstSortTable.Add(FolderType.FOLDER_AF_COLLECT.ToString(), (int)8);
                    this._hstSortTable.Add(FolderType.FOLDER_AF_STORED.ToString(), (int)9);
                    this._hstSortTable.Add(cCUSTOMFOLDERNAME, (int)10);
                    this._hstSortTable.Add(FolderType.FOLDER_AF_MENU.ToString(), (int)11);
                    this._hstSortTable.Add(FolderType.FOLDER_AF_ARTICLE.ToString(), (int)12);
                    this._hstSortTable.Add(FolderType.FOLDER_AF_RECYCLE.ToString(), (int)13);
                    this._hstSortTable.Add(FolderType.FOLDER_AF_REPORT_RECYCLE.ToString(), (int)14);
                    this._hstSortTable.Add(FolderType.FOLDER_AF_REPORT_COMPLETE.ToString(), (int)15);
                    this._hstSortTable.Add(FolderType.FOLDER_AF_REPORT_SCHEDULE.ToString(), (int)16);
                    this._hstSortTable.Add(FolderType.FOLDER_AF_REPORT_DRAFT.ToString(), (int)17);
                    this._hstSortTable.Add(FolderType.FOLDER_AF_REPORT_SENT.ToString(), (int)18);
                    this._hstSortTable.Add(FolderType.FOLDER_AF_HOLD.ToString(), (int)19);
                    this._hstSortTable.Add(FolderType.FOLDER_AF_CONTROL.ToString(), (int)20);
                    this._hstSortTable.Add(FolderType.FOLDER_AF_SET_HOLD.ToString(), (int)21);
                    this._hstSortTable.Add(FolderType.FOLDER_AF_CLIP_HOLD.ToString(), (int)22);
                    this._hstSortTable.Add(FolderType.FOLDER_AF_REPORT_CHECK.ToString(), (int)23);
                    this._hstSortTable.Add(FolderType.FOLDER_AF_DMQ_RECEIVED.ToString(), (int)24);
                    this._hstSortTable.Add(FolderType.FOLDER_AF_DMQ_TEST.ToString(), (int)25);
                    break;

                default:
                    break;
            }
		}
		#endregion

		#region パブリックメソッド
		/// <summary>
        /// フォルダデザインTreeViewNodeを比較する
		/// </summary>
		/// <param name="x">比較対象１</param>
		/// <param name="y">比較対象２</param>
		/// <returns></returns>
		public int Compare(object x, object y)
		{
			TreeNode tx = x as TreeNode;
			TreeNode ty = y as TreeNode;

			// Anything that is not a TreeNode compares equal to everything.
			if (tx == null || ty == null)
			{
				return 0;
			}

			string strX = "";
			string strY = "";

			if (tx.Tag != null)
			{
				// The Tag must be null or a boxed uint; a boxed int or any other type makes this
				// unboxing throw InvalidCastException.
				uint xtag = (uint)tx.Tag;
				// Example: Tags 1000 and 1005 both become "CustomFolder". A Tag below 1000 is cast
				// to FolderType and its enum name, e.g. FOLDER_TRASH, becomes the lookup key; a
				// value with no named member gives a numeric string that the table lacks.
				if (xtag >= cCUSTOMFOLDER)
				{
					//カスタムフォルダの場合
					strX = cCUSTOMFOLDERNAME;
				}
				else
				{
					//システムフォルダの場合
					strX = ((FolderType)xtag).ToString();
				}
			}

			if (ty.Tag != null)
			{
				uint ytag = (uint)ty.Tag;
				if (ytag >= cCUSTOMFOLDER)
				{
					//カスタムフォルダの場合
					strY = cCUSTOMFOLDERNAME;
				}
				else
				{
					//システムフォルダの場合
					strY = ((FolderType)ytag).ToString();
				}
			}

			// A node with no Tag keeps the empty key, and the Hashtable indexer yields null for
			// any name it lacks, so either case makes the pair compare equal.
			if (this._hstSortTable[strX] == null || this._hstSortTable[strY] == null)
			{
				return 0;
			}

			int intX = (int)this._hstSortTable[strX];
			int intY = (int)this._hstSortTable[strY];
			if (intX != intY)
			{
				// Ranks differ by at most 24, so the subtraction cannot overflow. Example for
				// DISCOVER: the trash folder (5) against a custom folder (10) returns -5, which
				// puts the trash folder first.
				return intX - intY;
			}

			// Nodes of the same rank, e.g. two custom folders, are ordered by culture-sensitive
			// string.Compare on their displayed text.
			return string.Compare(tx.Text, ty.Text);
		}
		#endregion
	}
}
