/*
 * A property-grid editor for a dictation folder's password. A modal button is offered only when
 * the edited object is a DictationFolderProperty whose Encryption is not Yes. EditValue opens
 * EncryptionProPasswordDialog, prefilled with the folder's decrypted password and encryption
 * format. Unless the dialog is cancelled, it writes the new password and format both to the
 * property and to its underlying folder, then returns the new password. On cancel it returns the
 * original value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using DSS.Com;
using System.Reflection;

namespace DSS.App.FileDownloader
{
	/// <summary>
	/// 「一般タブ」内の[パスワード編集ボタン]押下時の動作クラス
	/// </summary>
	class PropertyPassword : UITypeEditor
	{
        #region メンバー変数、プロパティ

        /// <summary>
        /// パスワード(Dictation Folderで使用)
        /// </summary>
        private string passwordString;

		#endregion

        #region コンストラクタ

        /// <summary>
		/// コンストラクタ
		/// </summary>
		public PropertyPassword()
		{
            this.passwordString = string.Empty;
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
			// The edit style depends on the edited object, not on the property type.
			return CheckEnableEdit(context.Instance);
		}

		/// <summary>
		/// 暗号化されているかどうか
		/// </summary>
		/// <param name="instance"></param>
		/// <returns></returns>
		private UITypeEditorEditStyle CheckEnableEdit(object instance)
		{
			DictationFolderProperty folderProp = instance as DictationFolderProperty;

			// Another object type, or a folder with Encryption.Yes, gets style None, so the grid
			// shows no edit button.
			if(folderProp == null || folderProp.Encryption == Encryption.Yes)
			{
				return UITypeEditorEditStyle.None;
			}
			else
			{
				return UITypeEditorEditStyle.Modal;
			}
		}

		/// <summary>
		/// ダイアログ起動関数
		/// </summary>
		/// <param name="context">ITypeDescriptorContextインターフェイス(設定対象オブジェクト)</param>
		/// <param name="provider">IServiceProvider インターフェイス</param>
		/// <param name="value">EditValue</param>
		/// <returns>入力したパスワード</returns>
        /// <remarks>
		/// プロパティ値のテキストを編集するエディタを表示します。
		/// </remarks>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
            // Debugライン
            DebugLogWritter.Info(MethodInfo.GetCurrentMethod(), "IN");

            // The folder property is needed both to prefill the dialog and to store the result.
            DictationFolderProperty folderProp = context.Instance as DictationFolderProperty;

            // 更新時はnullにしておき、nullでない場合に値を更新する
            string updatedPassword = null;

            // ダイアログ表示
            using (EncryptionProPasswordDialog dialog = new EncryptionProPasswordDialog(true))
			{
                // 復号化したパスワードで初期化
                dialog.Password = folderProp.TruthPassword;

                // フォルダプロパティの暗号化形式を初期化
                dialog.EncryptionFormat = folderProp.EncryptionFormat;

                // Any result other than Cancel counts as accepting the dialog.
                if (dialog.ShowDialog() != DialogResult.Cancel)
				{
                    this.passwordString = dialog.Password;
					
					// A non-null updatedPassword marks that the dialog was accepted.
					updatedPassword = dialog.Password;

					// フォルダプロパティにも値を設定
					folderProp.TruthPassword = dialog.Password;

					// 暗号化形式が変わった場合
					folderProp.EncryptionFormat = dialog.EncryptionFormat;

					// フォルダに保持しているパスワードと
					// 新たに設定したパスワードをフォルダの設定値に保存
					folderProp.Folder.SetEncryptionPassword(dialog.Password);

					// 暗号化形式が変わった場合
					folderProp.Folder.SetEncryptionFormat(dialog.EncryptionFormat);
				}
			}

			// 更新時はnullにしておき、nullでない場合に値を更新する
            if (updatedPassword == null)
            {
                // On cancel the grid gets back the value it passed in, unchanged.
                return value;
            }

            return updatedPassword;
		}

		#endregion
	}
}
