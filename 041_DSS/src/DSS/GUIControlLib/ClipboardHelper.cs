/*
 * Reads and writes a file list on the clipboard together with the shell's Preferred DropEffect
 * value, which marks the files as copied or cut; every clipboard call is wrapped so that failures
 * are logged rather than thrown.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// クリップボードの読み書きを行うクラスです。
	/// </summary>
	public static class ClipboardHelper
	{
		/// <summary>ファイルの操作（コピー/移動）を表すクリップボード形式</summary>
		private const string cPREFERRED_DROP_EFFECT = "Preferred DropEffect";
		/// <summary>DROPEFFECT_MOVE</summary>
		private const int cDROPEFFECT_MOVE = 2;

		/// <summary>
		/// クリップボードのファイルの一覧と、コピーか切り取りかを取得します。
		/// </summary>
		/// <param name="paths">ファイルのパス</param>
		/// <param name="effect">コピーか切り取りか</param>
		/// <returns>ファイルがなければ NoData</returns>
		public static DssResult GetFileList(ref string[] paths, ref ClipboardEffect effect)
		{
			// The outputs are reset first, so an early NoData leaves an empty list and none.
			paths = new string[0];
			effect = ClipboardEffect.none;
			try
			{
				if (!Clipboard.ContainsFileDropList())
				{
					return DssResult.NoData;
				}
				StringCollection files = Clipboard.GetFileDropList();
				paths = new string[files.Count];
				files.CopyTo(paths, 0);

				effect = ClipboardEffect.copy;
				MemoryStream dropEffect = Clipboard.GetData(cPREFERRED_DROP_EFFECT) as MemoryStream;
				// With fewer than four bytes, or no such data, the effect stays copy.
				if (dropEffect != null && dropEffect.Length >= 4)
				{
					byte[] value = new byte[4];
					dropEffect.Read(value, 0, 4);
					// Only the move bit is tested: a stored 2 or 3 gives move, and 1 gives copy.
					if ((BitConverter.ToInt32(value, 0) & cDROPEFFECT_MOVE) != 0)
					{
						effect = ClipboardEffect.move;
					}
				}
				return DssResult.Success;
			}
			catch (Exception ex)
			{
				// An exception raised after the paths were copied still returns NoData, but paths
				// keeps the list it already holds.
				Log.Output(Log.LogType.Warn, "ClipboardHelper", "GetFileList", "クリップボードが読めない", ex);
				return DssResult.NoData;
			}
		}

		/// <summary>
		/// ファイルの一覧を、コピーか切り取りかとともにクリップボードに設定します（GetFileList が読む形式）。
		/// </summary>
		public static void SetFileList(string[] paths, ClipboardEffect effect)
		{
			try
			{
				StringCollection files = new StringCollection();
				files.AddRange(paths);
				DataObject data = new DataObject();
				data.SetFileDropList(files);
				// Anything other than move is written as 1, which has no move bit, so GetFileList
				// reads it back as copy.
				data.SetData(cPREFERRED_DROP_EFFECT, new MemoryStream(BitConverter.GetBytes(effect == ClipboardEffect.move ? cDROPEFFECT_MOVE : 1)));
				// Passing true keeps the data on the clipboard after the application exits.
				Clipboard.SetDataObject(data, true);
			}
			catch (Exception ex)
			{
				Log.Output(Log.LogType.Warn, "ClipboardHelper", "SetFileList", "クリップボードに書けない", ex);
			}
		}

		/// <summary>
		/// 文字列をクリップボードに設定します。
		/// </summary>
		public static void SetText(string text)
		{
			try
			{
				Clipboard.SetText(text);
			}
			catch (Exception ex)
			{
				Log.Output(Log.LogType.Warn, "ClipboardHelper", "SetText", "クリップボードに書けない", ex);
			}
		}
	}
}
