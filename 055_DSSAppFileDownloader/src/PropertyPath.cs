/*
 * A property-grid editor for a dictation folder's path. It always offers a modal button. EditValue
 * opens a folder browser at the folder's current path, then writes the browser's selected path
 * into the folder and returns it as the new value.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using DSS.App.FileDownloader;

namespace DSS.App.FileDownloader
{
	/// <summary>
	/// 「一般タブ」内の[場所取得ボタン]押下時の動作クラス
	/// </summary>
	class PropertyPath : UITypeEditor
	{
        #region コンストラクタ

        /// <summary>
		/// コンストラクタ
		/// </summary>
		public PropertyPath()
		{
		}

		#endregion

		#region 継承関数定義

		/// <summary>
		/// ボタンタイプ判定
		/// </summary>
		/// <param name="context">ITypeDescriptorContextインターフェイス(設定対象オブジェクト)</param>
		/// <returns>判定結果</returns>
		/// <remarks>
		/// プロパティの編集スタイルを取得します。
		/// </remarks>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// The button is offered for every object; the check for the object's type happens in
			// EditValue.
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// ダイアログ起動関数
		/// </summary>
		/// <param name="context">ITypeDescriptorContextインターフェイス(設定対象オブジェクト)</param>
		/// <param name="provider">IServiceProvider インターフェイス</param>
		/// <param name="value">EditValue</param>
		/// <returns>選択したパス</returns>
        /// <remarks>
		/// プロパティ値のテキストを編集するエディタを表示します。
		/// </remarks>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			DictationFolderProperty folderProp = context.Instance as DictationFolderProperty;

			if(folderProp == null)
			{
				// For an object that is not a DictationFolderProperty, the value is returned
				// unchanged and no dialog is shown.
				return value;
			}

			string path = string.Empty;

			using(FolderBrowserDialog fbd = new FolderBrowserDialog())
			{
				// The browser opens at the folder's current path.
				fbd.SelectedPath = folderProp.Path;

				fbd.ShowDialog();

				// The folder itself is updated, not only the value returned to the grid.
				folderProp.Folder.SetFolderPath(fbd.SelectedPath);
				
				path = fbd.SelectedPath;
				
			}

			return path;
		}

		#endregion
	}
}
