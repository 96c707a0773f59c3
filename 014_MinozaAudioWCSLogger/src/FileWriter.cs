/*
 * Appends log text to a file named at construction, opening and closing the file on each call
 * rather than holding it open. If the target directory is missing, it creates it once and retries
 * the write. Any other failure drops the text without notice.
 */
using System;
using Minoza.Audio.WCSLogger.Util;
using System.IO;
using System.Collections;

namespace Minoza.Audio.WCSLogger {
	/// <summary>
	/// FileWriter の概要の説明です。
	/// </summary>
	internal class FileWriter : ILogWriter, IDisposable {
		private String outputFileName;
		/// <summary>
		/// streamは現在使われていません
		/// </summary>
		private StreamWriter stream;

		internal FileWriter(String outputFileName) {
			this.outputFileName = outputFileName;
		}

		~FileWriter() {
			Dispose();
		}

		#region ILogWriter メンバ

		public void WriteLine(String line) {
			// The loop runs at most twice: retryflag turns true after the first
			// DirectoryNotFoundException, so a second one ends the loop without writing.
			for (bool retryflag = false; true; ) {
				try {
					using (StreamWriter scanFile = File.AppendText(this.outputFileName)) {
						scanFile.WriteLine(line);
						// Leaving through break still disposes scanFile, so the line is flushed
						// and the file closed before the method returns.
						break;
					}
				} catch(DirectoryNotFoundException) {
					// ファイル書き込み先のディレクトリが存在しないときにはフォルダ
					// を作成してみる
					try {
						if(retryflag)
							break;
						else {
							retryflag = true;
						}

						String directoryName =
							Path.GetDirectoryName(this.outputFileName);
						// After the directory is created, the loop tries the append again; if
						// creating it throws, the catch below gives up.
						if(!Directory.Exists(directoryName))
							Directory.CreateDirectory(directoryName);
					} catch {
						break;
					}
				} catch {
					// Any other exception, such as a locked file, discards the line silently.
					break;
				}
			}
		}

		public void WriteLines(ArrayList list) {
			for (bool retryflag = false; true; ) {
				try {
					using(StreamWriter scanFile = File.AppendText(this.outputFileName)) {
						// Each element must be a String; a non-string element makes the cast
						// throw, and the outer catch then stops, keeping the lines already
						// written.
						foreach(String line in list) {
							scanFile.WriteLine(line);
						}
						break;
					}
				} catch(DirectoryNotFoundException) {
					// ファイル書き込み先のディレクトリが存在しないときにはフォルダ
					// を作成してみる
					try {
						if(retryflag)
							break;
						else {
							retryflag = true;
						}

						String directoryName =
							Path.GetDirectoryName(this.outputFileName);
						if(!Directory.Exists(directoryName))
							Directory.CreateDirectory(directoryName);
					} catch {
						break;
					}
				} catch {
					break;
				}
			}
		}

		#endregion

		#region IDisposable メンバ

		public void Dispose() {
			if(stream != null)
				this.stream.Close();
		}

		#endregion
	}
}
