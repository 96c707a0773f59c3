/*
 * Property-grid editor for a dictation folder's password, offered as a modal edit only when the
 * folder property has Encryption set to Yes. EditValue preloads the encryption dialog with the
 * stored password and format, and unless it is cancelled writes the result both into the property
 * object and into its folder. It returns the new password, or the original value after a cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;

namespace DSS.App.FileDownloader
{
	/// <summary>
	///   Property「Encryption」編集クラス
	/// </summary>
	internal class PropertyPassword : UITypeEditor
	{
		string passwordString;

		/// <summary>
		///   コンストラクタ
		/// </summary>
		public PropertyPassword()
		{
			passwordString = String.Empty;
		}

		/// <summary>
		///   編集スタイルを取得
		/// </summary>
		/// <param name="context">コンテキストを提供する ITypeDescriptorContext インターフェイス</param>
		/// <returns>UITypeEditorEditStyle列挙体</returns>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return (CheckEnableEdit(context.Instance));
		}

		/// <summary>
		///   Edit可能判定
		/// </summary>
		/// <param name="instance">DictationFolderProperty</param>
		/// <returns>判定結果</returns>
		private UITypeEditorEditStyle CheckEnableEdit(object instance)
		{
			// Any other instance type, or Encryption not Yes, gives None so the grid shows no edit
			// button.
			if (instance is DictationFolderProperty && (instance as DictationFolderProperty).Encryption == PropertyBase.YesNo.Yes)
			{
				return UITypeEditorEditStyle.Modal;
			}
			else
			{
				return UITypeEditorEditStyle.None;
			}
		}

		/// <summary>
		///   Dialog呼出
		/// </summary>
		/// <param name="context">コンテキストを提供する ITypeDescriptorContext インターフェイス</param>
		/// <param name="provider">選択したオーナー値を取得するプロバイダーを提供する IServiceProvider インターフェイス</param>
		/// <param name="value">編集中のオブジェクト</param>
		/// <returns>編集された値</returns>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

			DictationFolderProperty dictProp = context.Instance as DictationFolderProperty;
			
			string password = null;
			using (EncryptionProPasswordDialog encryptionPasswordDialog = new EncryptionProPasswordDialog(true))
			{
				encryptionPasswordDialog.Password = dictProp.TruthPassword;
				encryptionPasswordDialog.EncryptionFormat = dictProp.EncryptionFormat;
				// Any result other than Cancel counts as acceptance, not only OK.
				if (DialogResult.Cancel !=
					encryptionPasswordDialog.ShowDialog())
				{
					passwordString = encryptionPasswordDialog.Password;
					password = encryptionPasswordDialog.Password;
					// The property object and its underlying folder both receive the password and
					// format, keeping the two in step.
					dictProp.TruthPassword = encryptionPasswordDialog.Password;
					dictProp.EncryptionFormat = encryptionPasswordDialog.EncryptionFormat;
					dictProp.Folder.SetEncryptionPassword(encryptionPasswordDialog.Password);
					dictProp.Folder.SetEncryptionFormat(encryptionPasswordDialog.EncryptionFormat);
				}
			}
			// Still null only when the dialog was cancelled, so the grid keeps its old value.
			if (null == password)
			{
				return value;
			}
			return password;
		}
	}
}
