/*
 * Lets the user pick the export format for recognized text when a dictation is finished, with
 * Undefined meaning no export. The combo box holds the six enum values themselves, with Undefined
 * first. The initial choice comes from the voice recognition text correction options read through
 * the option manager. With no manager or no options, the dialog starts on Undefined. After OK,
 * SelectedFormat gives the choice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSS.DeviceOperation;
using Glossary = DSS.GUIResourceLib.Glossary;
using OptionManagement;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 音声認識したディクテーションを完了にするときに、認識した文章を書き出す形式を選ぶダイアログです。
	/// 最初は文字校正のオプション（書き出し形式）の形式を選んでいます。
	/// </summary>
	public class TCWFinishedDialog : Form
	{
		private readonly ComboBox formatComboBox = new ComboBox();

		public TCWFinishedDialog(OptionManager optionManager)
		{
			Text = Glossary.GetString(Glossary.DLG_FINISH_TITLE);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(320, 110);

			Label formatLabel = new Label();
			formatLabel.Text = Glossary.GetString(Glossary.DLG_EXPORT_FORMAT);
			formatLabel.SetBounds(12, 12, 296, 20);
			// DropDownList allows only the listed values, so SelectedItem is always one of the
			// enum entries or nothing.
			formatComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			formatComboBox.SetBounds(12, 36, 296, 22);
			foreach (VoiceRecognitionOutputFormat format in new VoiceRecognitionOutputFormat[] { VoiceRecognitionOutputFormat.Undefined, VoiceRecognitionOutputFormat.MSWordDoc, VoiceRecognitionOutputFormat.MSWordDocx, VoiceRecognitionOutputFormat.WordPerfectWpd, VoiceRecognitionOutputFormat.PlainText, VoiceRecognitionOutputFormat.RichText })
			{
				formatComboBox.Items.Add(format);
			}
			formatComboBox.Format += delegate(object sender, ListControlConvertEventArgs e)
			{
				if ((VoiceRecognitionOutputFormat)e.ListItem == VoiceRecognitionOutputFormat.Undefined)
				{
					e.Value = Glossary.GetString(Glossary.DLG_DO_NOT_EXPORT);
				}
			};
			Button okButton = new Button();
			okButton.Text = Glossary.GetString(1001);
			okButton.DialogResult = DialogResult.OK;
			okButton.SetBounds(137, 72, 80, 26);
			Button cancelButton = new Button();
			cancelButton.Text = Glossary.GetString(1002);
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.SetBounds(228, 72, 80, 26);
			Controls.AddRange(new Control[] { formatLabel, formatComboBox, okButton, cancelButton });
			// Enter accepts and Escape cancels.
			AcceptButton = okButton;
			CancelButton = cancelButton;

			CfgWfVRTextCorrection textCorrection = null;
			if (optionManager != null)
			{
				((IOptionManager)optionManager).GetCfgWfVRTextCorrection(out textCorrection);
			}
			// The stored number is cast to the enum; the SelectedFormat setter turns any value not
			// in the list into Undefined.
			SelectedFormat = (textCorrection != null) ? (VoiceRecognitionOutputFormat)textCorrection.uiExportFormat : VoiceRecognitionOutputFormat.Undefined;
		}

		/// <summary>書き出す形式（Undefined は書き出さない）</summary>
		public VoiceRecognitionOutputFormat SelectedFormat
		{
			// With nothing selected, the getter returns Undefined.
			get { return (formatComboBox.SelectedItem is VoiceRecognitionOutputFormat) ? (VoiceRecognitionOutputFormat)formatComboBox.SelectedItem : VoiceRecognitionOutputFormat.Undefined; }
			// A value outside the six listed formats selects Undefined instead. The object cast
			// lets both branches of the conditional share one type.
			set { formatComboBox.SelectedItem = formatComboBox.Items.Contains(value) ? (object)value : VoiceRecognitionOutputFormat.Undefined; }
		}

		/// <summary>録音機</summary>
		public Device Device { get; set; }

		/// <summary>フットスイッチ</summary>
		public List<Device> FootSwitchList { get; set; }
	}
}
