/*
 * Builds the list items and icon images for a list view of the currently selected dictations, or
 * of the selected documents when no dictation is selected. The constructor does all the work once,
 * and the properties then expose the result. Each item shows the file name, size and creation
 * date, and its image key is the file extension. A dictation that meets the exclamation-mark rule
 * in WorkItemPropertiesUtility gets an overlay drawn onto its icon and "_!?" appended to its key,
 * so it has its own image. IsDictation stays true when nothing is selected at all.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO ;

using DSS.DictationXMLLib;
using DSS.DictationLib;
using DSS.UtilityLib;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// Mail・FTP送信全般の設定を行うクラス
	/// </summary>
	internal class SubmitForMailFTPConfig
	{
		/// <summary>
		/// ListViewItemリスト
		/// </summary>
		private List<ListViewItem> _listviewItemList;
		/// <summary>
		/// ListViewItem格納用ImageListインスタンス
		/// </summary>
		private ImageList _imageList;
		/// <summary>
		/// Dictation選択しているかのチェック
		/// </summary>
		private bool _dictationCheck = true;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="con"></param>
		public SubmitForMailFTPConfig(ContentsListPane con)
		{
			_listviewItemList = new List<ListViewItem>();

			_imageList = new ImageList();
			// 32-bit depth keeps the alpha channel of the icons, including the composited overlay
			// icons.
			_imageList.ColorDepth = ColorDepth.Depth32Bit;

			// 情報作成
			CreateListViewItem(con);
		}

		#region プロパティ
		/// <summary>
		/// Dictationを選択しているかのフラグ
		/// trueはDictation，falseはDocument
		/// </summary>
		public bool IsDictation
		{
			// Starts as true and is only set to false when the document branch runs, so an empty
			// selection still reports true.
			get { return _dictationCheck; }
		}

		/// <summary>
		/// ListViewItem
		/// </summary>
		public ListViewItem[] ListViewItem
		{
			// ToArray hands out a new array on each call, so callers cannot add to or remove from
			// the internal list.
			get { return _listviewItemList.ToArray(); }
		}

		/// <summary>
		/// ImageList
		/// </summary>
		public ImageList ImageList
		{
			get { return _imageList; }
		}
		#endregion

		/// <summary>
		/// 画像登録用アイテムを取得する．
		/// リバルドマネージのExclamationマーク対象のDictationの場合にはキーを変換する
		/// （例 WORD　→　WORD_!?)
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		string GetImageKey(WorkItemProperties item)
		{
			string key = item.FileName;
			var rebuildManagefile = item.RebuildManagefile;

			// The key is the text after the last '.', for example "memo.DS2" gives "DS2". A name
			// with no dot yields the whole name.
			var filenameTokens = key.Split('.');
			var tailCountedFromZero = filenameTokens.Length - 1;
			var extention = filenameTokens[tailCountedFromZero];
			return extention;
		}

		/// <summary>
		/// リストビューアイテム作成
		/// </summary>
		/// <param name="ContentList">操作対象情報の保持クラス</param>
		private void CreateListViewItem(ContentsListPane ContentList)
		{
			// 複数の選択された場合の情報を保持
			if (ContentList.SelectedDictationsCount > 0)
			{
				// Path.GetExtension keeps the leading dot (".DS2"), and that string becomes the
				// image key.
				var extension = new ExtensionIcon();

				foreach (var dictation in ContentList.SelectedDictations)
				{
					// 拡張子の取得
					var file = Path.GetExtension(dictation.FileName);

					// リソースから対応したアイコンの取得
					Icon icon;
					extension.GetIconFromExtension(out icon, file, false);

					// リバルドマネージ対象であれば、「!?」アイコンを付加する．
					// ⇒アイコン・キー共に変更する
					if (WorkItemPropertiesUtility.IsExclamationmarkDictation(dictation))
					{
						// Both the icon and the key change together, so plain ".DS2" and flagged
						// ".DS2_!?" items of one extension use different images.
						icon = ConvRebuildManagefileItem(icon);
						file = ConvRebuildManagefileItem(file);
					}

					// リストへの登録はリバルドファイルアイコンを強創作してからにする
					if (!_imageList.Images.ContainsKey(file))
					{
						// Only the first icon for a key is stored. Later items with the same key
						// reuse that image.
						_imageList.Images.Add(file, icon);
					}

					var lv = WorkItemToListItem(dictation, file);
					_listviewItemList.Add(lv);
				}

				_dictationCheck = true;
			}

			// 複数選択されたものがなく，Document情報の保持クラスが初期化されていない状態
			else if (ContentList.SelectedDocuments != null && ContentList.SelectedDocuments.Count > 0)
			{
				var extension = new ExtensionIcon();

				foreach (DocumentReference document in ContentList.SelectedDocuments)
				{
					var file = Path.GetExtension(document.FileName);

					// リストへの登録はリバルドファイルアイコンを強創作してからにする
					if (!_imageList.Images.ContainsKey(file))
					{
						Icon icon;
						// Documents are never flagged, so the icon is only loaded when the
						// extension has not been seen yet.
						extension.GetIconFromExtension(out icon, file, false);
						_imageList.Images.Add(file, icon);
					}

					var lv = WorkItemToListItem(document, file);
					_listviewItemList.Add(lv);
				}

				_dictationCheck = false;
			}
		}

		/// <summary>
		/// 元となるアイコンの上に乗せたアイコンを作成する。
		/// </summary>
		/// <param name="iconBase">元になるアイコン</param>
		/// <param name="iconOn">baseの上に乗せるアイコン</param>
		/// <returns>合成したアイコン</returns>
		public static Icon IconOnIcon(Icon iconBase, Image iconOn)
		{
			// baseアイコンの複製
			Icon iconResult = (Icon) iconBase.Clone();
			// The overlay is drawn on a bitmap copy. The clone is only used for the target width
			// and height, so the overlay is scaled to the base icon's size at the top-left corner.
			Bitmap bmpResult = iconBase.ToBitmap();

			// 複製したアイコンに対してonアイコンを重ねる．
			Graphics g = Graphics.FromImage(bmpResult);
			g.DrawImage(iconOn, 0, 0, iconResult.Width, iconResult.Height);
			g.Dispose();

			// The drawn bitmap is turned back into an Icon through a new icon handle.
			return Icon.FromHandle(bmpResult.GetHicon());
		}

		/// <summary>
		/// 再構成テンプレート用リソースに差し替えて結果を得る。
		/// </summary>
		/// <param name="src">差し替え元アイコン</param>
		/// <returns>差し替え後の結果</returns>
		private static Icon ConvRebuildManagefileItem(Icon src)
		{
			var rebuild = GUIResourceLib.Accessor.GetImage("DM_TM_Icon_Sub_Rebuild_22");
			return IconOnIcon(src, rebuild);
		}

		/// <summary>
		/// ListViewのImageListKey文字列に対して「_!?」を付加する
		/// </summary>
		/// <param name="key">加工対象</param>
		/// <returns>加工後結果</returns>
		private static string ConvRebuildManagefileItem(string key)
		{
			// For example ".DS2" becomes ".DS2_!?", the same key the overlay icon is stored under.
			return key + "_!?";
		}

		/// <summary>
		/// WorkItemをListViewItemにする
		/// </summary>
		/// <param name="src">元</param>
		/// <param name="srciconkey">アイコンのキー情報</param>
		/// <returns>変換結果</returns>
		private ListViewItem WorkItemToListItem(WorkItemProperties src, string srciconkey)
		{
			// The item text is the file name, its image is looked up by the key, and the size and
			// creation date become sub-items through ToString.
			return new ListViewItem(src.FileName, srciconkey)
			{
				SubItems = { src.FileSize.ToString(), src.CreatedDate.ToString() }
			};
		}
	}
}
