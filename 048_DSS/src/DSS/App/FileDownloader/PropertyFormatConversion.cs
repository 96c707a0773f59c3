/*
 * Property-grid editor that edits format-conversion settings in a modal dialog and picks audio or
 * file format values from a drop-down list. GetEditStyle chooses Modal for
 * FormatConversionProperty and DropDown otherwise, and EditValue branches the same way. In the
 * drop-down path the editor service and the chosen item are held in fields so the list's Click and
 * KeyDown handlers can close the drop-down and record the pick; EditValue reads that field once
 * DropDownControl returns.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Collections;
using System.Drawing.Design;

namespace DSS.App.FileDownloader
{
	internal class PropertyFormatConversion : UITypeEditor
	{
		/// <summary>
		/// List item height in pixels.
		/// </summary>
		private const int IconHeight = 16;

		// Windows Forms のスタイルのドロップダウンの表示に使用する IWindowsFormsEditorService。
		private IWindowsFormsEditorService editorService;

		// ドロップダウンリストボックスで選択された項目を追跡するために使用するメッセージ。
		private object selectItem;

		// 構築
		public PropertyFormatConversion()
		{
		}

		/// <summary>
		///   編集スタイルを取得
		/// </summary>
		/// <param name="context">コンテキストを提供する ITypeDescriptorContext インターフェイス</param>
		/// <returns>UITypeEditorEditStyle列挙体</returns>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			UITypeEditorEditStyle editStyle = UITypeEditorEditStyle.DropDown;

			// With a null context the style stays DropDown.
			if ((context != null) && (typeof(FormatConversionProperty) == context.PropertyDescriptor.PropertyType))
			{
				editStyle = UITypeEditorEditStyle.Modal;
			}

			return editStyle;
		}

		/// <summary>
		///   Dialog呼出
		/// </summary>
		/// <param name="context">コンテキストを提供する ITypeDescriptorContext インターフェイス</param>
		/// <param name="provider">選択したオーナー値を取得するプロバイダーを提供する IServiceProvider インターフェイス</param>
		/// <param name="value">編集中のオブジェクト</param>
		/// <returns>編集された値</returns>
		public override object EditValue(ITypeDescriptorContext context,
													  IServiceProvider provider,
													  object value)
		{
			DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

			object newValue = null;

			// The dialog is filled from the current value, and its results are written back only
			// when it returns OK.
			if (typeof(FormatConversionProperty) == context.PropertyDescriptor.PropertyType)
			{
				FormatConversionProperty format = value as FormatConversionProperty;
				ConvertDictationDialog dlg = new ConvertDictationDialog();
				dlg.DeleteCheck = PropertyBase.YesNoToBool(format.OriginalDeletion);
				dlg.AutoConvertCheck = PropertyBase.YesNoToBool(format.FormatConversionEnabled);
				dlg.AudioFormat = format.FormatAttributeValue;
				dlg.StartPosition = FormStartPosition.CenterParent;
				dlg.Setting = ConvertDictationDialog.SettingOption.FullSetting;
				if (DialogResult.OK == dlg.ShowDialog())
				{
					format.OriginalDeletion = PropertyBase.BoolToYesNo(dlg.DeleteCheck);
					format.FormatConversionEnabled = PropertyBase.BoolToYesNo(dlg.AutoConvertCheck);
					format.FormatAttributeValue = dlg.AudioFormat;
				}
				// A clone is returned even on cancel; in that case it simply carries the unchanged
				// settings.
				newValue = format.Clone();
			}
			else if ((context.PropertyDescriptor.Converter is AudioFormatConverter) ||
				(context.PropertyDescriptor.Converter is FileFormatConverter))
			{
				editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				if (editorService != null)
				{
					// プレーンテキスト上の PropertyGrid で簡単なドロップダウン選択スタイル
					// 表示するドロップダウンリストボックスを作成。
					ICollection standardValues = context.PropertyDescriptor.Converter.GetStandardValues();
					// CopyTo into a string array requires every standard value to be a string.
					string[] strArray = new string[standardValues.Count];
					standardValues.CopyTo(strArray, 0);

					ListBox lb = new ListBox();
					lb.DrawMode = DrawMode.Normal;
					lb.BorderStyle = BorderStyle.None;
					lb.SelectionMode = SelectionMode.One;
					lb.ItemHeight = IconHeight;
					lb.Items.AddRange(strArray);
					lb.Height = lb.PreferredHeight;
					lb.SelectedItem = value;
					lb.Click += new EventHandler(this.list_Click);
					lb.KeyDown += new KeyEventHandler(this.list_KeyDown);
					// Seeded with the current value so that closing the list without a pick
					// returns the value unchanged.
					this.selectItem = value;

					// Blocks until a handler calls CloseDropDown or the drop-down is otherwise
					// dismissed.
					editorService.DropDownControl(lb);
					newValue = this.selectItem;
				}

				editorService = null;
			}

			// Null is returned when neither branch applies or no editor service was available.
			return newValue;
		}

		/// ドロップダウンリストボックスに KeyDown が起きたときに呼び出されます。
		private void list_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter and Space commit the highlighted item; with no selection (index -1) the
			// earlier value is kept.
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
			{
				// すぐにドロップダウンを閉じるのではなく、KeyDown を消費します
				// （これによって、WindowsFormsEditorVirtualDropDown.KeyPressHandler が
				// KeyDown によってトリガーされたキー入力を受け取らなくなります）。
				editorService.CloseDropDown();
				ListBox listBox = (ListBox)sender;
				if (listBox.SelectedIndex >= 0)
				{
					this.selectItem = listBox.SelectedItem;
				}
				return;
			}
			else if (e.KeyCode == Keys.Escape)
			{
				// Escape closes without touching selectItem, so the original value comes back.
				editorService.CloseDropDown();
				return;
			}
		}

		/// ドロップダウンリストボックスに Click が起きたときに呼び出されます。
		private void list_Click(object sender, EventArgs e)
		{
			// A click commits the selection at once.
			editorService.CloseDropDown();
			ListBox listBox = (ListBox)sender;
			if (listBox.SelectedIndex >= 0)
			{
				this.selectItem = listBox.SelectedItem;
			}
		}
	}
}
