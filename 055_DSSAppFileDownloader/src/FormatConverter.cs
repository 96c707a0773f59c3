/*
 * Converts a dictation file into the target format and attribute of its destination folder,
 * optionally encrypting the result. The constructor copies the source format, quality, destination
 * settings and encryption choice out of the DictationFile. StartConvert first checks feasibility
 * through IsConvertPossible if that has not already succeeded. It then moves the source aside when
 * its path collides with the computed destination. Next it starts an asynchronous
 * AudioProcFormatConverter and polls it until completion, honouring the CancelsConvert flag. The
 * destination path is returned.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using DSS.DssFormat;

namespace DSS.App.FileDownloader
{
	/// <summary>
	/// DictationFileの内部処理で使用する
	/// </summary>
	public class FormatConverter
	{
		string sourceFilePath;

		// 変換元のフォーマット情報
		DssFileFormat sourceFormat;

		// 変換元のDSSファイルの品質
		DssQuality sourceDssQuality;

		// 変換先のフォーマット情報
		DssFileFormat destinationFileFormat;
		DictationFile.FormatAttribute destinationAtteribute;

		// 復号する場合のパスワード
		string decryptionPassword;

		// 暗号化をするかどうか
		bool enablesEncryption;

		string encryptionPassword;

		// 変換時に使用するフォルダパス
		string tempFolderPath;

		/// <summary>
		/// Set to true only by a successful IsConvertPossible, which lets StartConvert skip a
		/// second check.
		/// </summary>
		bool isConvertPossible;

		/// <summary>
		/// StartConvert blocks its caller while polling, so this flag only takes effect
		/// mid-conversion when set from another thread.
		/// </summary>
		bool cancelsConvert;
		public bool CancelsConvert
		{
			set { cancelsConvert = value; }
		}

		// 暗号化バージョン
		Encrypter.DssProEncryptionFormat encryptionVersion = Encrypter.DssProEncryptionFormat.Standard;

		public FormatConverter(DictationFile dictationFile, string sourceFilePath, string decryptionPassword, string tempFolderPath)
		{
			this.sourceFilePath = sourceFilePath;
			sourceFormat = dictationFile.FileFormat;
			sourceDssQuality = dictationFile.DssFormatQuality;
			destinationFileFormat = dictationFile.DestinationFolder.TargetFormat;
			destinationAtteribute = dictationFile.DestinationFolder.TargetFormatAttribute;
			this.decryptionPassword = decryptionPassword;	//復号する場合のパスワード
			this.tempFolderPath = tempFolderPath;

			// A supplied decryption password is reused to re-encrypt the output with the file's
			// encryption version; without one, the file's own encryption settings decide.
			if (!string.IsNullOrEmpty(this.decryptionPassword))
			{
				// encryptionPasswordを指定しているということは暗号化をするため「EncryptionPassword」に値を設定する。
				enablesEncryption = true;
				encryptionPassword = this.decryptionPassword;

				// 暗号化バージョンを取得
				encryptionVersion = dictationFile.EncryptionVersion;
			}
			else
			{
				// DictationFileの値で設定する。
				if (dictationFile.EnablesEncryption)
				{
					enablesEncryption = true;
					encryptionPassword = dictationFile.EncryptionPassword;

					// 暗号化バージョンを取得
					encryptionVersion = dictationFile.EncryptionVersion;
				}
				else
				{
					enablesEncryption = false;
				}
			}
		}

		/// <summary>
		/// 変換可能かどうかを状態を返す
		/// </summary>
		/// <returns></returns>
		public bool IsConvertPossible()
		{
			// 6.3 kbit/s 8 kHz Mono法を選択しているが、変換元のファイル形式がその品質で作られている
			// StandardかProのみ
			if (this.destinationAtteribute == DictationFile.FormatAttribute.DSS63kbps8kHzMonoLP ||
				this.destinationAtteribute == DictationFile.FormatAttribute.DSSPro63kbps8kHzMonoLP)
			{
				// Example: destination DSS63kbps8kHzMonoLP with a Pro source at LongPlayMono
				// passes, but a Pro source at any other quality returns false and leaves
				// isConvertPossible unchanged.
				if ((sourceFormat != DssFileFormat.Standard && sourceFormat != DssFileFormat.Pro) ||
					(sourceDssQuality != DssQuality.LongPlayMono && sourceDssQuality != DssQuality.LongPlayMonoIndex))
				{
					// 6.3 kbit/s 8 kHz Mono法によるDSSファイルはStandardまたはPro以外のフォーマットからは作成できないため、
					// 変換処理が実行できない
					return false;
				}
			}

			isConvertPossible = true;
			return true;
		}

		/// <summary>
		/// 変換を開始する
		/// </summary>
		public string StartConvert()
		{
			// 使用可能かをチェックしていないときは実行する
			if (!isConvertPossible)
			{
				isConvertPossible = IsConvertPossible();
				if (!isConvertPossible)
				{
					// Reached only when the format check fails, so no file is touched before this
					// throw.
					throw new System.ArgumentException("isConvertPossible = " + isConvertPossible);
				}
			}

			// 処理先のファイルパスを出す
			string destinationFilePath = DictationFile.ConvertFilePath(sourceFilePath, destinationFileFormat, enablesEncryption);

			// 変換元と変換先のファイルパスが重複したら、名前の末尾に "-(数字)" をくっつける
			if (sourceFilePath.Equals(destinationFilePath, StringComparison.CurrentCultureIgnoreCase))
			{
				// The moved path replaces the field, so the converter below and any later call use
				// the renamed file.
				sourceFilePath = this.RenameAvoidDuplicationFilePath(sourceFilePath);
			}

			string password = null;
			// An empty decryption password is handed to the converter as null.
			if (string.IsNullOrEmpty(this.decryptionPassword))
			{
				password = null;
			}
			else
			{
				password = this.decryptionPassword;
			}

			using (AudioProcFormatConverter audioProcFormatConverter =
				new AudioProcFormatConverter(sourceFilePath, destinationFilePath, password, destinationAtteribute))
			{
				if (this.enablesEncryption)
				{
					audioProcFormatConverter.SetEncryptionPassword(destinationFilePath, this.encryptionPassword);
					audioProcFormatConverter.SetEncryptVersion(this.encryptionVersion);
				}

				// テンプレートファイルの親フォルダを指定する
				DirectoryInfo tempFolder = new DirectoryInfo(tempFolderPath);
				if (!tempFolder.Exists)
				{
					tempFolder.Create();
				}
				audioProcFormatConverter.SetTempFolderPath(tempFolderPath);

				audioProcFormatConverter.ConvertAsync();

				// 変換処理の終了を待つ
				while (true)
				{
					// Polls every 50 ms. StopConvert is called on every pass while the flag stays
					// set, and the loop exits only on Complete or through the exception thrown for
					// any state other than Processing.
					if (cancelsConvert)
					{
						audioProcFormatConverter.StopConvert();
					}
					AudioProcFormatConverter.ConvertState state = audioProcFormatConverter.GetState();
					if (state == AudioProcFormatConverter.ConvertState.Complete)
					{
						break;
					}
					else if (state != AudioProcFormatConverter.ConvertState.Processing)
					{
						throw new System.ApplicationException("AudioProcFormatConverter.GetState = " + state);
					}
					Thread.Sleep(50);
				}
			}

			// This path was computed before any rename of the source, so it reflects the original
			// name.
			return destinationFilePath;
		}

		/// <summary>
		/// 変換元と変換先のファイルパスが重複した場合のファイル名を作り
		/// ファイルリネームをし、新しいパスを返す
		/// </summary>
		/// <returns></returns>
		private string RenameAvoidDuplicationFilePath(string sourceFilePath)
		{
			// An empty result throws before any file is moved. File.Move throws if the new path
			// already exists.
			string newSourceFilePath = DictationFile.GetAvoidDuplicationFilePath(sourceFilePath);
			if (string.IsNullOrEmpty(newSourceFilePath))
			{
				throw new ApplicationException("DictationFile.GetAvoidDuplicationFilePath is String.Empty");
			}

			File.Move(sourceFilePath, newSourceFilePath);
			return newSourceFilePath;
		}
	}
}
