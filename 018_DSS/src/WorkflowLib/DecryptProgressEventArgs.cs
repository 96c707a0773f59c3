/*
 * Carries a decryption progress report for an event: the source and destination file paths and a
 * progress value, all fixed at construction and exposed read-only.
 */
using System;
using System.Security.Cryptography;

using DSS.FileOperationLib.Log;

namespace DSS.WorkflowLib
{
	/// <summary>
	/// 復号進捗イベント引数クラス
	/// </summary>
	public class DecryptProgressEventArgs : System.EventArgs {
		// フィールド
		private int progress;
		private string source = "";
		private string dest = "";
		// コンストラクタ
		public DecryptProgressEventArgs(string source, string dest, int progress) {
			this.source = source;
			this.dest = dest;
			this.progress = progress;
		}
		// プロパティ
		public string SourceFile {
			get {return source;}
		}
		public string DestFile {
			get {return dest;}
		}
		public int Progress {
			get {return progress;}
		}
	}

}
