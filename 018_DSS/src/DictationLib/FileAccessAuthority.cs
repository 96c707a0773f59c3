/*
 * Grants exclusive access to a dictation file by creating a sibling lock file (the path plus
 * ".xm_") opened with no sharing, so another opener fails until the holder closes and deletes it.
 * GetAuthority builds the object and, for a non-empty path, retries creation until it succeeds or
 * the timeout passes; IsAuthority reports the outcome. Dispose or the finalizer calls CloseFile,
 * which closes the stream and deletes the lock file this object created.
 */
using System;
using System.IO;
using System.Threading;

namespace DSS.DictationLib {
	/// <summary>
	/// ファイルアクセス権限オブジェクト
	/// </summary>
	sealed class FileAccessAuthority : IDisposable {
		/// <summary>
		/// 排他ファイルの拡張子
		/// </summary>
		private const string ExclusiveExt = ".xm_";
		/// <summary>
		/// タイムアウトのデフォルト値
		/// </summary>
		private const int DefaultTimeout = 5 * 1000;

		/// <summary>
		/// 排他用ファイルストリーム
		/// </summary>
		private FileStream fileStream = null;
		/// <summary>
		/// 排他用ファイルのパス
		/// </summary>
		private string exclusivePath;
		/// <summary>
		/// アクセス権限が得られているか
		/// </summary>
		private bool isAuthority = false;

		/// <summary>
		/// ファイルアクセス権限オブジェクトを取得する
		/// </summary>
		/// <param name="dictationPath">口述ファイルのフルパス</param>
		/// <returns>ファイルアクセス権限オブジェクト</returns>
		internal static FileAccessAuthority GetAuthority(string dictationPath) {
			// The default timeout is 5000 ms.
			return GetAuthority(dictationPath, DefaultTimeout);
		}

		/// <summary>
		/// ファイルアクセス権限オブジェクトを取得する
		/// </summary>
		/// <param name="dictationPath">口述ファイルのフルパス</param>
		/// <param name="timeout">タイムアウト</param>
		/// <returns>ファイルアクセス権限オブジェクト</returns>
		internal static FileAccessAuthority GetAuthority(string dictationPath, int timeout) {
			FileAccessAuthority authority = new FileAccessAuthority();
			// An empty path yields an object whose IsAuthority is false and whose FilePath stays
			// empty.
			if (string.IsNullOrEmpty(dictationPath)) {
				return authority;
			}
			authority.filePath = dictationPath;
			// The returned flag is ignored here; callers read IsAuthority instead.
			authority.CreateExclusiveFile(dictationPath, timeout);
			return authority;
		}
		/// <summary>
		/// 口述ファイルのフルパス
		/// </summary>
		private string filePath = string.Empty;

		#region コンストラクタ/デストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		private FileAccessAuthority() {
		}
		/// <summary>
		/// デストラクタ
		/// </summary>
		~FileAccessAuthority() {
			this.Dispose();
		}
		/// <summary>
		/// リソースを解放する
		/// </summary>
		public void Dispose() {
			this.CloseFile();
			// Stops the finalizer from running CloseFile a second time.
			GC.SuppressFinalize(this);
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// 口述ファイルのフルパスを取得する
		/// </summary>
		public string FilePath {
			get {
				return this.filePath;
			}
		}
		/// <summary>
		/// アクセス権限が得られているか
		/// </summary>
		public bool IsAuthority {
			get {
				return this.isAuthority;
			}
		}
		#endregion

		#region 排他用ファイル
		/// <summary>
		/// 排他用ファイルを作成する
		/// </summary>
		/// <param name="dictationPath">口述ファイルのフルパス</param>
		/// <param name="timeout">タイムアウト時間</param>
		/// <returns>アクセス権限が得られているか</returns>
		private bool CreateExclusiveFile(string dictationPath, int timeout) {
			if (string.IsNullOrEmpty(dictationPath)) {
				return false;
			}
			bool isTimeout = false;
			DateTime start = DateTime.Now;
			// The loop ends on success or timeout; a negative timeout skips both the timeout check
			// and the sleep, so attempts repeat until the file opens.
			while(!this.isAuthority) {
				try {
					// 排他用のファイルオブジェクトを作る
					this.exclusivePath = dictationPath + FileAccessAuthority.ExclusiveExt;
					// FileShare.None makes this constructor throw while another stream holds the
					// lock file, which sends control to the catch and a retry.
					this.fileStream = new FileStream(this.exclusivePath, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
					if(this.fileStream != null) {
						this.isAuthority = true;
						break;
					}
				}
				catch(Exception) {
					// 現在の状態で作れない場合、ファイルストリームを破棄する
					if(this.fileStream != null) {
						this.fileStream.Dispose();
						this.fileStream = null;
					}
				}
				if (timeout >= 0) {
					// With the default 5000 ms and 50 ms sleeps, this allows roughly one hundred
					// attempts.
					isTimeout = (DateTime.Now - start).TotalMilliseconds >= timeout;
					if (isTimeout) {
						break;
					} else {
						Thread.Sleep(50);
					}
				}
			}
			return this.isAuthority;
		}

		/// <summary>
		/// 排他用のファイルを閉じて削除する
		/// </summary>
		/// <returns>結果 true:成功 / false:失敗</returns>
		public bool CloseFile() {
			bool result = true;
			try {
				if(this.fileStream != null) {
					this.fileStream.Dispose();
					this.fileStream = null;
					// 自分のオブジェクトが作ったファイルは削除する
					File.Delete(this.exclusivePath);
					this.exclusivePath = null;
				}
			}
			catch(Exception) {
				// Any failure in closing or deleting returns false; if Delete throws,
				// exclusivePath keeps its value.
				result = false;
			}
			return result;
		}
		#endregion
	}
}
