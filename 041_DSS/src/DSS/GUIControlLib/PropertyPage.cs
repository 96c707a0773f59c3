/*
 * Holds the state shared by property grid pages: display flags, the target folder, and the change
 * notification that owners subscribe to. Derived pages call OnPropertyChanged from their setters.
 * OnFolderNameChanged and OnFolderPathChanged stay silent while SetFolderData is true, so a
 * folder's values can be loaded without sending change notices. The Edit and ChangeFileName
 * helpers pass an edited item to the shared FileOperation and show an error dialog for any result
 * other than Success. PropertyChangedDelagete lets Clone implementations attach the same
 * subscribers to a copy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DSS.DictationLib;
using DSS.FileOperationLib;
using DSS.FolderLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// プロパティグリッド（PropertyPane、InformationWindow）に表示するページの基底クラスです。
	/// 読み取り専用などの表示の状態と、値が変更されたことの通知を持ちます。
	/// </summary>
	public class PropertyPage
	{
		/// <summary>
		/// ページの値が変更されたことを通知するデリゲート
		/// </summary>
		public delegate void PropertyChangedEventHandler();

		/// <summary>
		/// ページの設定の有効・無効が切り替わったことを通知するデリゲート
		/// </summary>
		public delegate void EnabledChangecdEventHandler(object sender, EnabledChangedEventArgs e);

		/// <summary>読み取り専用か（ReadOnly の値）</summary>
		protected bool readOnlyValue;
		private bool edit;
		private bool selectableViewValue;
		private bool fileNameReadOnly;
		private bool lockReadOnly;
		/// <summary>
		/// Starts true, so the process and status settings can be changed unless an owner turns
		/// this off.
		/// </summary>
		private bool processStatusEnable = true;
		private PropertySort propertySort = PropertySort.Categorized;
		/// <summary>対象のフォルダ（Folder の値）</summary>
		protected FolderReference folder;
		/// <summary>ファイルがロックされているか</summary>
		protected bool locked;
		/// <summary>ファイル操作</summary>
		protected FileOperation fileOperation = AppCoreModule.GetFileOperation();
		private string clipboardData;
		private bool setFolderData;
		/// <summary>
		/// Starts true, so a new page is editable unless ReadOnly is set.
		/// </summary>
		private bool parentEnabled = true;

		/// <summary>
		/// ページの値が変更されたときに発生します。
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// 読み取り専用か（親の設定が無効のときも読み取り専用）
		/// </summary>
		[Browsable(false)]
		public virtual bool ReadOnly
		{
			// The stored flag and the parent state are combined with OR: after ReadOnly is set to
			// false it still reads true while ParentEnabled is false, and the setter never changes
			// parentEnabled.
			get { return readOnlyValue || !parentEnabled; }
			set { readOnlyValue = value; }
		}

		/// <summary>
		/// 編集中か（値を編集できる状態で開かれたか）
		/// </summary>
		[Browsable(false)]
		public virtual bool Edit
		{
			get { return edit; }
			set { edit = value; }
		}

		/// <summary>
		/// 表示する値を選べるか
		/// </summary>
		[Browsable(false)]
		public virtual bool SelectableViewValue
		{
			get { return selectableViewValue; }
			set { selectableViewValue = value; }
		}

		/// <summary>
		/// ファイル名を読み取り専用にするか
		/// </summary>
		[Browsable(false)]
		public bool FileNameReadOnly
		{
			get { return fileNameReadOnly; }
			set { fileNameReadOnly = value; }
		}

		/// <summary>
		/// ロックの項目を読み取り専用にするか
		/// </summary>
		[Browsable(false)]
		public bool LockReadOnly
		{
			get { return lockReadOnly; }
			set { lockReadOnly = value; }
		}

		/// <summary>
		/// 処理・状態を変更できるか
		/// </summary>
		[Browsable(false)]
		public bool ProcessStatusEnable
		{
			get { return processStatusEnable; }
			set { processStatusEnable = value; }
		}

		/// <summary>
		/// プロパティグリッドの並べ方
		/// </summary>
		[Browsable(false)]
		public virtual PropertySort PropertySort
		{
			get { return propertySort; }
			set { propertySort = value; }
		}

		/// <summary>
		/// 対象のフォルダ
		/// </summary>
		[Browsable(false)]
		public virtual FolderReference Folder
		{
			get { return folder; }
			set { folder = value; }
		}

		/// <summary>
		/// コピーでクリップボードに入れる文字列（表示している項目と値）
		/// </summary>
		[Browsable(false)]
		public string ClipboardData
		{
			get { return clipboardData; }
			set { clipboardData = value; }
		}

		/// <summary>
		/// フォルダの値を読み込み中か。読み込み中は名前・パスの変更を通知しません。
		/// </summary>
		[Browsable(false)]
		public bool SetFolderData
		{
			get { return setFolderData; }
			set { setFolderData = value; }
		}

		/// <summary>
		/// 親（フォルダ）の設定が有効か。無効のときこのページは読み取り専用です。
		/// </summary>
		[Browsable(false)]
		public bool ParentEnabled
		{
			get { return parentEnabled; }
			set { parentEnabled = value; }
		}

		/// <summary>
		/// PropertyChanged に登録されているハンドラ（複製したページに引き継ぐため）
		/// </summary>
		protected IEnumerable<PropertyChangedEventHandler> PropertyChangedDelagete
		{
			get
			{
				// A new list is built on each read, so adding these handlers to another page does
				// not share this page's invocation list. With no subscribers the list is empty.
				List<PropertyChangedEventHandler> handlers = new List<PropertyChangedEventHandler>();
				if (PropertyChanged != null)
				{
					foreach (Delegate d in PropertyChanged.GetInvocationList())
					{
						handlers.Add((PropertyChangedEventHandler)d);
					}
				}
				return handlers;
			}
		}

		/// <summary>
		/// ページで変更したディクテーションの値をファイルに書き込みます。失敗したときはエラーを表示します。
		/// </summary>
		protected void EditDictationMethod(DictationReference dictation, out CommandSpecification commandSpec)
		{
			// The out value is set to null first, so callers get null when the method returns
			// early.
			commandSpec = null;
			if (fileOperation == null || dictation == null)
			{
				return;
			}
			// A non-Success result only shows the error; the command specification from
			// FileOperation is still handed back to the caller.
			ShowResult(fileOperation.EditDictation(dictation, out commandSpec, false));
		}

		/// <summary>
		/// ページで変更した文書の値をファイルに書き込みます。失敗したときはエラーを表示します。
		/// </summary>
		protected void EditDocumentMethod(DocumentReference document, out CommandSpecification commandSpec)
		{
			commandSpec = null;
			if (fileOperation == null || document == null)
			{
				return;
			}
			ShowResult(fileOperation.EditDocument(document, out commandSpec));
		}

		/// <summary>
		/// 文書のファイル名を変更します（FileName に設定した名前へ）。失敗したときはエラーを表示します。
		/// </summary>
		protected void ChangeFileName(DocumentReference document, out CommandSpecification commandSpec)
		{
			commandSpec = null;
			if (fileOperation == null || document == null)
			{
				return;
			}
			ShowResult(fileOperation.ChangeFileName(document, out commandSpec));
		}

		/// <summary>
		/// はい・いいえの表示文字列
		/// </summary>
		protected static string GetYesNoText(bool value)
		{
			return DSS.GUIResourceLib.Glossary.GetString(value ? 1270 : 1271);
		}

		private static void ShowResult(ResultCode result)
		{
			if (result != ResultCode.Success)
			{
				CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, result);
			}
		}

		/// <summary>
		/// PropertyChanged を発生させます。
		/// </summary>
		protected void OnPropertyChanged()
		{
			// An event with no subscribers is null, so it is checked before the call.
			if (PropertyChanged != null)
			{
				PropertyChanged();
			}
		}

		/// <summary>
		/// フォルダ名が変更されたことを通知します（読み込み中を除く）。
		/// </summary>
		protected void OnFolderNameChanged()
		{
			// Suppressed while SetFolderData is true.
			if (!setFolderData)
			{
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// フォルダのパスが変更されたことを通知します（読み込み中を除く）。
		/// </summary>
		protected void OnFolderPathChanged()
		{
			if (!setFolderData)
			{
				OnPropertyChanged();
			}
		}
	}
}
