/*
 * Runs the vocabulary extension as an asynchronous file operation while a marquee bar spins, and
 * closes itself when the operation reports completion. The start waits for OnShown so that the
 * window exists before work begins. The completion handler is attached before the start call and
 * removed in OnFormClosed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSS.FileOperationLib;
using DSS.UtilityLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 単語を語彙に追加（語彙の拡張）し、終わるまで進行を表示するダイアログです。
	/// </summary>
	public class VocAdaptProgressDialog : Form
	{
		private readonly List<vocAdaptWord> words;
		private FileOperation fileOperation;

		public VocAdaptProgressDialog(List<vocAdaptWord> words)
		{
			this.words = words ?? new List<vocAdaptWord>();
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(300, 44);
			ProgressBar progressBar = new ProgressBar();
			progressBar.Style = ProgressBarStyle.Marquee;
			progressBar.SetBounds(12, 12, 276, 20);
			Controls.Add(progressBar);
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			fileOperation = AppCoreModule.GetFileOperation();
			CommandSpecification commandSpec;
			// With no file operation or no words there is nothing to run, so the dialog closes at
			// once.
			if (fileOperation == null || words.Count == 0)
			{
				Close();
				return;
			}
			fileOperation.AsyncCommandConmpleted += FileOperation_AsyncCommandConmpleted;
			if (fileOperation.StartVocExtention(words, out commandSpec) != ResultCode.SUCCESS)
			{
				Close();
			}
		}

		private void FileOperation_AsyncCommandConmpleted(object sender, AsyncCommandCompletedEventArgs e)
		{
			if (e.CommandKind != AsyncCommand.StartVocExtention)
			{
				return;
			}
			// Completion may be raised on another thread, so BeginInvoke moves Close onto the UI
			// thread.
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(Close));
			}
			else
			{
				Close();
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (fileOperation != null)
			{
				fileOperation.AsyncCommandConmpleted -= FileOperation_AsyncCommandConmpleted;
			}
			base.OnFormClosed(e);
		}
	}
}
