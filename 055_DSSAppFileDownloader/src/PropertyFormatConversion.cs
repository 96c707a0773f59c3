/*
 * A property-grid editor with two modes, chosen by the edited property. A FormatConversionProperty
 * is edited modally in a ConvertDictationDialog, and its yes/no fields are converted to checkbox
 * bools and back. A property whose converter is AudioFormatConverter or FileFormatConverter gets a
 * drop-down list of that converter's standard values. For the drop-down, EditValue stores the
 * editor service and the current value in fields. The list's click and key handlers then close the
 * drop-down and overwrite the stored selection, which EditValue reads back once DropDownControl
 * returns.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DSS.Com;
using System.Reflection;

namespace DSS.App.FileDownloader
{
	/// <summary>
	/// PropertyFormatConversion のクラス概要の説明です
	/// 変換形式エディットを司る
	/// </summary>
	class PropertyFormatConversion : UITypeEditor
	{
        #region メンバ変数定義

		/// <summary>
		/// This is used as the list item height.
		/// </summary>
		private const int IconHeight = 16; //アイコンの高さ

        /// <summary>
        /// サービスプロバイダー
        /// </summary>
        private IWindowsFormsEditorService editorService;

		
        /// <summary>
        /// 選択されたオブジェクト
        /// </summary>
        private object selectItem;

		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PropertyFormatConversion()
		{
		}

		#region SubFunc EditorOverloadFunc

		/// <summary>
		/// PropertyGridへのイベントドリブン設定
		/// ここで入力スタイルを設定する。グリットIインターフェイスを記載する
		/// </summary>
		/// <param name="context">Type description context(インターフェイスの呼び出し元)</param>
		/// <returns>UITypeEditorEditStyle</returns>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// When there is no context or the property is of another type, the editor reports a
			// drop-down style.
			UITypeEditorEditStyle editstyle = UITypeEditorEditStyle.DropDown;

			if(context != null)
			{
				// プロパティの型判定
				if(context.PropertyDescriptor.PropertyType == typeof(FormatConversionProperty))
				{
					// Only FormatConversionProperty gets a modal, button-style editor.
					editstyle = UITypeEditorEditStyle.Modal;
				}
			}

			return editstyle;
		}

		/// <summary>
		/// PropertyGridへのイベントドリブン設定
		/// ここで入力スタイルを設定する。エディタインターフェイスを記載する
		/// </summary>
		/// <param name="context">Type description context(インターフェイスの呼び出し元)</param>
		/// <param name="provider">Service provider(サービス提供インターフェイス)</param>
		/// <param name="value">Edit value(編集中値)</param>
		/// <returns>Object(編集後値)</returns>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
            // Debugライン
            DebugLogWritter.Info(MethodInfo.GetCurrentMethod(), "IN");
			
            // A property that matches neither branch gets null back.
            object returnValue = null;

			if(context.PropertyDescriptor.PropertyType == typeof(FormatConversionProperty))
			{
				FormatConversionProperty formatConversionProperty = value as FormatConversionProperty;

				ConvertDictationDialog convertDictationDialog = new ConvertDictationDialog();

				#region 変換いろいろ

				// 削除オプションの変換
				convertDictationDialog.DeleteCheck = PropertyBase.YesNoToBool(formatConversionProperty.OriginalDeletion);

				// 自動変換オプションの変換
				convertDictationDialog.AutoConvertCheck = PropertyBase.YesNoToBool(formatConversionProperty.FormatConversionEnabled);

				// データフォーマットオプションの変換
				convertDictationDialog.AudioFormat = formatConversionProperty.FormatAttributeValue;

				#endregion

				// The dialog is centred on the property grid's window.
				convertDictationDialog.StartPosition = FormStartPosition.CenterParent;

                convertDictationDialog.Setting = ConvertDictationDialog.SettingOption.FullSetting;

                // Only OK copies the dialog values back; on cancel the property keeps its old
                // values.
                if (convertDictationDialog.ShowDialog() == DialogResult.OK)
					{

					#region 逆変換

					// 削除オプションの逆変換
					formatConversionProperty.OriginalDeletion = PropertyBase.BoolToYesNo(convertDictationDialog.DeleteCheck);

					// 自動変換オプションの逆変換
					formatConversionProperty.FormatConversionEnabled = PropertyBase.BoolToYesNo(convertDictationDialog.AutoConvertCheck);

					// データフォーマットオプションの逆変換
					formatConversionProperty.FormatAttributeValue = convertDictationDialog.AudioFormat;
		
					#endregion
					
				}

				// A clone is returned in both the OK and cancel cases.
				returnValue = formatConversionProperty.Clone();
			}
			else if(context.PropertyDescriptor.Converter is AudioFormatConverter || context.PropertyDescriptor.Converter is FileFormatConverter)
			{
				// If the service is unavailable, no list is shown and the method returns null.
				this.editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				if(this.editorService != null)
				{
					// The standard values are copied into a string array, so the converter must
					// supply strings or CopyTo throws.
					ICollection stdValueCol = context.PropertyDescriptor.Converter.GetStandardValues();

					// The array size equals the number of standard values, so CopyTo fills it
					// exactly from index 0.
					string[] strValueArray = new string[stdValueCol.Count];

					stdValueCol.CopyTo(strValueArray, 0);

					ListBox listBox = new ListBox();

					listBox.DrawMode = DrawMode.Normal;
					listBox.BorderStyle = BorderStyle.None;
					listBox.SelectionMode = SelectionMode.One;
					// Items are drawn normally at a fixed height of IconHeight pixels.
					listBox.ItemHeight = IconHeight;

					listBox.Items.AddRange(strValueArray);

					// PreferredHeight sizes the list to show every item without scrolling.
					listBox.Height = listBox.PreferredHeight;
				
					// The current value is highlighted when it is one of the listed items.
					listBox.SelectedItem = value;
				
					listBox.Click += new EventHandler(list_Click);
					listBox.KeyDown += new KeyEventHandler(this.list_KeyDown);

					// The selection starts as the incoming value, so closing the list without
					// choosing keeps the original.
					this.selectItem = value;

					// This blocks until a handler calls CloseDropDown or the drop-down is
					// dismissed.
					this.editorService.DropDownControl(listBox);

                    // Whatever the handlers last stored in selectItem is the edited value.
                    returnValue = this.selectItem;
		
				}

				// The service is cleared so that it is not kept after this edit.
				this.editorService = null;
			}

            return returnValue;
            
		}

		/// <summary>
		/// PropertyGridのkeydownイベント
		/// </summary>
		/// <param name="sender">Listboxの呼び出し元</param>
		/// <param name="e">KeyEventArgs</param>
		/// <returns>なし</returns>
		private void list_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter or Space confirms the highlighted item.
			if(e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
			{
				this.editorService.CloseDropDown();
				ListBox listBox = (ListBox)sender;
				// SelectedIndex is -1 when nothing is highlighted; in that case the previous
				// selection is kept.
				if(listBox.SelectedIndex >= 0)
				{
					this.selectItem = listBox.SelectedItem;
				}
			}
			else if(e.KeyCode == Keys.Escape )
			{
				// Escape closes the list without touching selectItem, so the original value is
				// returned.
				this.editorService.CloseDropDown();
			}
		}

		/// <summary>
		/// PropertyGridのclickイベント
		/// </summary>
		/// <param name="sender">Listboxの呼び出し元</param>
		/// <param name="e">EventArgs</param>
		/// <returns>なし</returns>
		private void list_Click(object sender, EventArgs e)
		{
			// A click closes the list and takes the clicked item, if any.
			editorService.CloseDropDown();

			ListBox listBox = (ListBox)sender;

			if(listBox.SelectedIndex >= 0)
			{
					this.selectItem = listBox.SelectedItem;
			}

		}

		#endregion
	}
}
