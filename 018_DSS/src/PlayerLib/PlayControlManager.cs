/*
 * Groups the player's file and format helpers. WindingSpeed holds four interval and rate pairs.
 * PlayerFilePath tracks a dictation's original, current and decrypted paths with two passwords,
 * and chooses the file to play by taking the decrypted path first, then the current one, then the
 * original. FileUtil builds temp paths and extensions, looks up instruction-comment files and
 * moves files. Every temp path sits in one folder under the system temp directory, split by the
 * running component type, and that folder is created again on each lookup if it is missing.
 * PlayerUtil gives per-file-type capacities and compares arrays element by element.
 */
using System;
using System.IO;

using DSS.DictationLib;

namespace DSS.PlayerLib
{
	#region WindingSpeed
    /// <summary>巻き戻し・早送りの速度</summary>
    public class WindingSpeed
    {
        /// <summary>レベル1早送りの間隔 Default = 3 second</summary>
        public UInt32 Level1second;
        /// <summary>レベル1早送りの倍率 Default = 1.5 倍速</summary>
        public Double Level1Rate;
        /// <summary>レベル2早送りの間隔 Default = 8 second</summary>
        public UInt32 Level2second;
        /// <summary>レベル2早送りの倍率 Default = 4 倍速</summary>
        public Double Level2Rate;
        /// <summary>レベル3早送りの間隔 Default = 15 second</summary>
        public UInt32 Level3second;
        /// <summary>レベル3早送りの倍率 Default = 8 倍速</summary>       
        public Double Level3Rate;
        /// <summary>レベル4早送りの間隔 Default = 60 second</summary>
        public UInt32 Level4second;
        /// <summary>レベル4早送りの倍率 Default = 32 倍速</summary>
        public Double Level4Rate;

        #region WindingSpeedコンストラクタ
        /// <summary>初期化</summary>
        public WindingSpeed()
        {
            Level1second = 3;
            Level1Rate = 1.5;
            Level2second = 8;
            Level2Rate = 4;
            Level3second = 15;
            Level3Rate = 8;
            Level4second = 60;
            Level4Rate = 32;
        }

        /// <summary>初期化</summary>
        /// <param name="sec1">レベル1早送りの間隔</param>
        /// <param name="rate1">レベル1早送りの倍率</param>
        /// <param name="sec2">レベル2早送りの間隔</param>
        /// <param name="rate2">レベル2早送りの倍率</param>
        /// <param name="sec3">レベル3早送りの間隔</param>
        /// <param name="rate3">レベル3早送りの倍率</param>
        /// <param name="sec4">レベル4早送りの間隔</param>
        /// <param name="rate4">レベル4早送りの倍率</param>
        public WindingSpeed(UInt32 sec1, Double rate1, UInt32 sec2, Double rate2, UInt32 sec3, Double rate3, UInt32 sec4, Double rate4)
        {
            // The values are stored as given, with no check on order or range.
            Level1second = sec1; 
            Level1Rate = rate1;
            Level2second = sec2;
            Level2Rate = rate2;
            Level3second = sec3;
            Level3Rate =  rate3;
            Level4second = sec4;
            Level4Rate = rate4;
        }
        #endregion //WindingSpeedコンストラクタ
    }
	#endregion 
	#region PlayerFilePath
	internal class PlayerFilePath
	{
		/// <summary>
		/// With the parameterless constructor, every path and password starts null.
		/// </summary>
		private string original; //Dictationで取得したパス
		private string current;
		private string decrypt;
		private string originalPassword;
		private string currentPassword;

		#region PlayerFilePath Constructers
		internal PlayerFilePath()
		{
			
		}
		
		internal PlayerFilePath(string origin)
		{
			// Both paths start as the same file. Setting CurrentPath later lets them differ.
			this.original = origin;
			this.current = origin;
		}
		#endregion
		
		// オリジナルファイル（テンポラリファイルが存在しない場合は、カレントファイル）
		internal string OriginalPath
		{
			set
			{
				original = value;
			}
			get
			{
				return original;
			}
		}
		/// <summary>オリジナルファイルのディレクトリ名(パス)</summary>
		internal string OriginalDirectory
		{
			set
			{
				// Only the directory part is replaced, and nothing happens while original is null.
				// For example, "C:\a\x.dss" with OriginalDirectory set to "D:\b" becomes
				// "D:\b\x.dss".
				if(original != null)
				{
					string filename = Path.GetFileName(original); 
					original = Path.Combine(value, filename); 
				}
			}
			get
			{
				string dir = null; 
				if(original != null)
				{
					dir = Path.GetDirectoryName(original); 
				}
				return dir;
			}
		}
		/// <summary>オリジナルファイル名</summary>
		internal string OriginalFileName
		{
			set
			{
				if(original != null)
				{
					// The directory is kept and only the file name is swapped. For example,
					// "C:\a\x.dss" with OriginalFileName set to "y.dss" becomes "C:\a\y.dss".
					string directory = Path.GetDirectoryName(original);
					original = Path.Combine(directory, value);
				}
			}
			get
			{
				string file = null;
				if(original != null)
				{
					file = Path.GetFileName(original); 
				}
				return file;
			}
		}


		/// <summary>Current ファイルパス</summary>
		internal string CurrentPath
		{
			set
			{
				current = value;
			}
			get
			{
				// While current is null this falls back to original, and so do the
				// CurrentDirectory and CurrentFileName getters. Their setters test the field
				// current and do nothing while it is null.
				if(current != null)
				{
					return current;
				}
				else
				{
					return original;
				}
			}
		}
		/// <summary>Current ファイルのディレクトリ名(パス)</summary>
		internal string CurrentDirectory
		{
			set
			{
				// This checks the field, not CurrentPath, so a directory cannot be set on a path
				// that is only inherited from original.
				if(current != null)
				{
					string file = Path.GetFileName(current);
					current = Path.Combine(value, file);
				}
			}
			get
			{
				string dir = null;
				
				if(CurrentPath != null)
				{
					dir = Path.GetDirectoryName(CurrentPath); 
				}
				
				return dir;
			}
		}
		/// <summary>Current ファイル名</summary>
		internal string CurrentFileName
		{
			set
			{
				if(current != null)
				{
					string directory = Path.GetDirectoryName(current);
					current = Path.Combine(directory, value);
				}
			}
			get
			{
				string file = null; 
				if(CurrentPath != null)
				{
					file = Path.GetFileName(CurrentPath);
				}
				return file;
			}
		}

		/// <summary>Discretion復号ファイル Original DSS->DecryptionDSS->MP3変換チェンジ時のみ</summary>
		internal string DecryptPath
		{
			set
			{
				decrypt = value;
			}
			get
			{
				return decrypt;
			}
		}
		/// <summary>Discretion復号ファイルのディレクトリ名(パス)</summary>
		internal string DecryptDirectory
		{
			set
			{
				if(decrypt != null)
				{
					string file = Path.GetFileName(decrypt);
					decrypt = Path.Combine(value, file); 
				}
			}
			get
			{
				string dir = null;
				if(DecryptPath != null)
				{
					dir = Path.GetDirectoryName(DecryptPath); 
				}
				return dir;
			}
		}
		/// <summary>Discretion復号ファイル名</summary>
		internal string DecryptFileName
		{
			set
			{
				if(decrypt != null)
				{
					string directory = Path.GetDirectoryName(decrypt); 
					decrypt = Path.Combine(directory, value); 
				}
			}
			get
			{
				string file = null;
				if(DecryptPath != null)	
				{
					file = Path.GetFileName(DecryptPath);
				}
				return file;
			}
		}

		/// <summary>原本ファイルのパスワード</summary>
		internal string OriginalPassword
		{
			set
			{
				this.originalPassword = value;
			}
			get
			{
				return this.originalPassword;
			}
		}

		/// <summary>現在ファイルのパスワード</summary>
		internal string CurrentPassword
		{
			set
			{
				this.currentPassword = value;
			}
			get
			{
				return this.currentPassword;
			}
		}

		/// <summary>再生するべきファイル</summary>
		internal string PlayPath
		{
			get
			{
				string file;
				// A decrypted copy takes priority over the current and original files.
				if(decrypt != null)
				{
					file = decrypt;
				}
				else if(current != null)
				{
					file = current;
				}
				else
				{
					file = original;
				}
				return file;
			}
		}
	}
	#endregion
	#region FileUtil
	/// <summary>ファイル処理の為のユーティリティ</summary>
	public class FileUtil
	{
        /// <summary>一時フォルダのパスを取得</summary>
		/// <returns>一時フォルダのパス</returns>
		public static string GetTempFolderPath()
		{
			// Uses the fixed maker-folder name under the system temp directory.
			return GetTempFolderPath("Minoza");
		}

		/// <summary>指定メーカー名を考慮し、一時フォルダのパスを取得</summary>
		/// <param name="makerName">メーカー名</param>
		/// <returns>一時フォルダのパス</returns>
		public static string GetTempFolderPath(string makerName)
		{
			// For example, the transcription module gets the system temp path plus makerName plus
			// "TM", and any other component gets "DM" instead of "TM". CreateDirectory does
			// nothing when the folder already exists.
			string tempPath = Path.Combine( Path.GetTempPath(), makerName);

			DSS.UtilityLib.ComponentType	type;
			type = DSS.UtilityLib.AppEnvironment.GetComponentType();

			switch(type)
			{
				case DSS.UtilityLib.ComponentType.TranscriptionModule:
					tempPath = Path.Combine(tempPath, "TM");
					break;
				default:
					tempPath = Path.Combine(tempPath, "DM");
					break;
			}
			Directory.CreateDirectory(tempPath); 		
			return tempPath; 
		}

		/// <summary>ユニークな一時ファイルパスを取得する</summary>
		/// <param name="type">一時ファイルに使用するファイルの拡張子を決定</param>
		/// <param name="count">一時ファイルパスの数</param>
		/// <returns>ユニークなファイルパス</returns>
		internal static string[] GetTempPath(FileType type, int count)
		{
			string extension = GetExtension(type);
			// count 0 returns an empty array at once. A negative count fails here when the array
			// is created.
			string[] filepath = new string[count];	
			
			int target, i;			
			
			target = 0;

			while( target < count )
			{				
				// A random name prefixed with "tmp". Its extension is then replaced by the one for
				// type, or removed when type has no extension.
				string tempfile = string.Format( "tmp{0}", Path.GetRandomFileName() );
				
				filepath[target] = Path.Combine(GetTempFolderPath(), tempfile);
				filepath[target] = Path.ChangeExtension( filepath[target], extension); 

				// The candidate is checked against the paths already accepted in this call. i only
				// reaches target when no duplicate is found.
				for( i=0; i < target; i++ )
				{
					if( filepath[target] == filepath[i] )
					{
						break; 
					}
				}

				// A candidate is kept only if it is unique in the array and no file exists at that
				// path. Otherwise the same slot is drawn again, with no limit on retries.
				if( i >= target && !File.Exists(filepath[target]) )
				{	
					target ++; 
				}
			}
			
			return filepath;
		}
        /// <summary>ユニークな一時ファイルパスを取得する</summary>
        /// <param name="type">一時ファイルに使用するファイルの拡張子を決定</param>
        /// <returns>ユニークなファイルパス</returns>
        internal static string GetTempPath(FileType type)
		{
			return GetTempPath(type, 1)[0];
		}

        /// <summary>指定したファイルタイプの拡張子を取得する</summary>
        /// <param name="type"></param>
        /// <returns></returns>
		public static string GetExtension(FileType type)
		{
			return GetExtension(type, false);
		}
		/// <summary>指定したファイルタイプの拡張子を取得する</summary>
		/// <param name="type">ファイルタイプ</param>
		/// <param name="encrypt">暗号化状態</param>
		/// <returns>拡張子</returns>
		public static string GetExtension(FileType type, bool encrypt)
		{
			string extension = string.Empty;
			switch(type)
			{
				case FileType.DSS:
					// Encrypted forms insert "$" after the dot. For example, DSS with encrypt
					// gives ".$dss". DS2 has no encrypted form, and unlisted types give the empty
					// string.
					extension = encrypt ? ".$dss" : ".dss";
					break;
				case FileType.DS2:
					extension = ".ds2";
					break;
				case FileType.WMA_DSS:
				case FileType.WMA_DRM:
				case FileType.WMA:
					extension = encrypt ? ".$wma" : ".wma";
					break;
				case FileType.MP3:
					extension = encrypt ? ".$mp3" : ".mp3";
					break;
				case FileType.WAV:
					extension = encrypt ? ".$wav" : ".wav";
					break;
			}
            return extension;
		}
		
		/// <summary>指定ファイルパスの拡張子を変更する。(拡張子は非暗号化状態)</summary>
		/// <param name="filepath">対象となるファイルパス</param>
		/// <param name="type">拡張子</param>
		/// <returns>拡張子変更後のファイルパス</returns>
		internal static string ChangeExtension(string filepath, FileType type)
		{
			if(filepath == null)
			{
				return null;
			}
			// Always uses the unencrypted extension for type.
			return ChangeExtension(filepath, GetExtension(type));
		}
		/// <summary>指定ファイルパスの拡張子を変更する。</summary>
		/// <param name="filepath">対象となるファイルパス</param>
		/// <param name="type">>拡張子</param>
		/// <param name="encrypt">暗号化状態</param>
		/// <returns>拡張子変更後のファイルパス</returns>
		internal static string ChangeExtension(string filepath, FileType type, bool encrypt)
		{
			if(filepath == null)
			{
				return null;
			}
			return ChangeExtension(filepath, GetExtension(type, encrypt));
		}
		/// <summary>指定ファイルパスの拡張子を変更する。</summary>
		/// <param name="filepath">対象となるファイルパス</param>
		/// <param name="ext">拡張子文字列</param>
		/// <returns>拡張子変更後のファイルパス</returns>
		public static string ChangeExtension(string filepath, string ext)
		{
			if(filepath == null)
			{
				return null;
			}
			if(ext == null)
			{
				return filepath;
			}
			string newFilepath = filepath;

			// The comparison ignores case, so "a.DSS" with ".dss" is returned unchanged, while
			// "a.wav" with ".dss" becomes "a.dss".
			if(Path.GetExtension(filepath).ToLower() != ext.ToLower())
			{
				newFilepath = Path.ChangeExtension(filepath, ext);
			}
			return newFilepath;
		}
		
		/// <summary>音声コメントファイルのパスを取得する</summary>
		/// <param name="dictation">対象の操作</param>
		/// <returns>音声コメントファイルのパス</returns>
		internal static string GetInstructionCommentPath(DictationReference dictation)
		{
            if (dictation == null)
            {
                return null;
            }
            string CommentFilePath = null;
 			// The comment file is looked for in the dictation's folder. The path is returned only
 			// if the name is non-empty and the file exists, and null otherwise.
 			if (dictation.InstructionCommentName != null && dictation.InstructionCommentName.Length > 0)
            {
                CommentFilePath = Path.Combine(dictation.FolderPath, dictation.InstructionCommentName);
                if (!File.Exists(CommentFilePath))
                    CommentFilePath = null;
            }
            return CommentFilePath;
        }
		
		/// <summary>新たに登録される音声コメントファイルのパスを取得する</summary>
		/// <param name="dictationPath">対象の操作</param>
		/// <returns>>新たに登録される音声コメントファイルのパス</returns>
		internal static string GetNewInstructionCommentPath(string dictationPath)
		{
			if (dictationPath == null || dictationPath.Length == 0)
			{
				return null;
			}
            // The name is derived by FileOperationUtilities from the dictation's path.
            return DSS.FileOperationLib.FileOperationUtilities.GetInstructionCommentFileName(dictationPath);
		}

		/// <summary>ファイルを移動する</summary>
		/// <param name="dest">移動先のファイル</param>
		/// <param name="source">移動元のファイル</param>
		/// <returns>処理結果</returns>
		internal static ResultCode FileMove(string dest, string source)
		{
			// A null or empty path on either side is refused before any file is touched.
			if( (dest == null || source == null) ||
				(dest.Length == 0 || source.Length == 0) )
			{
				return ResultCode.ARGUMENT_ILLEGAL;
			}
			ResultCode result = ResultCode.SYSTEM_ERROR;
			try
			{
				// A move is tried first. On any failure it falls back to copying with overwrite
				// and then deleting the source. If the copy succeeds but the delete throws, the
				// result stays SYSTEM_ERROR and the copy remains at dest.
				File.Move(source, dest);
				result = ResultCode.SUCCESS;
			}
			catch(Exception)
			{
			}
			if(result != ResultCode.SUCCESS)
			{
				try
				{
					File.Copy(source, dest, true);
					File.Delete(source);
					result = ResultCode.SUCCESS;
				}
				catch(Exception)
				{
				}
			}
			return result;
		}
	}
	#endregion
	#region PlayerUtil
	///<summary>オーディオファイル処理の為のユーティリティ</summary>
	public class PlayerUtil
	{
		/// <summary>
		/// Per-type limits returned by the capacity methods below.
		/// </summary>
		internal const int MaxIndexMarkForDss = 16;
		internal const int MaxIndexMarkForDssPro = 32;
		internal const int MaxIndexMarkForOther = 32;
		internal const int MaxVerbalCommentForDss = 0;
		internal const int MaxVerbalCommentForDssPro = 32;
		internal const int MaxVerbalCommentForOther = 0;
		internal const int MaxOptionItemForDss = 3; 
		internal const int MaxOptionItemForDssPro = 10;
		internal const int MaxOptionItemForOther = 0;
		
		internal static int GetIndexMarkCapacity(FileType type)
		{
			int capicacity = 0;
			// DSS and WMA_DSS share the DSS limit of 16, DS2 gets 32, and Unknown gives 0. For
			// example, MP3 reaches the default and gets 32.
			switch(type)
			{
				case FileType.DSS:
				case FileType.WMA_DSS:
					capicacity = PlayerUtil.MaxIndexMarkForDss;
					break;
				case FileType.DS2:
					capicacity = PlayerUtil.MaxIndexMarkForDssPro;
					break;
				case FileType.Unknown:
					break;
				default:
					capicacity = PlayerUtil.MaxIndexMarkForOther;
					break;
			}
			return capicacity;
		}
		internal static int GetVerbalCommentCapacity(FileType type)
		{
			int capacity = 0;
			// DS2, MP3 and WAV get 32, DSS and WMA_DSS get 0, and any other type, Unknown
			// included, gets 0.
			switch(type)
			{
				case FileType.DSS:
				case FileType.WMA_DSS:
					capacity = PlayerUtil.MaxVerbalCommentForDss;
					break;
				case FileType.DS2:
				case FileType.MP3:
				case FileType.WAV:
					capacity = PlayerUtil.MaxVerbalCommentForDssPro;
					break;
				case FileType.Unknown:
					break;
				default:
					capacity = PlayerUtil.MaxVerbalCommentForOther;
					break;
			}
			return capacity;
		}
		/// <summary>オプションフィールドの保存可能数を取得</summary>
		internal static int GetOptionItemCapacity(FileType type)
		{
			int capacity = 0;

			// For example, DSS gives 3, DS2, MP3 and WAV give 10, and WMA and Unknown give 0.
			switch(type)
			{
				case FileType.DSS:
				case FileType.WMA_DSS:
					capacity = PlayerUtil.MaxOptionItemForDss;
					break;
				case FileType.DS2:
				case FileType.MP3:
				case FileType.WAV:
					capacity = PlayerUtil.MaxOptionItemForDssPro;
					break;
				case FileType.Unknown:
					break;
				default:
					capacity = PlayerUtil.MaxOptionItemForOther;
					break;
			}
			return capacity;
		}

		/// <summary>
		/// Two nulls are equal and a single null is not. Otherwise the arrays must have the same
		/// length and equal elements in the same order, so {1,2} and {2,1} differ.
		/// </summary>
		internal static bool Compare(int[] target1, int[] target2)
		{
			if(target1 == null && target2 == null)
			{
				return true;
			}
			if(target1 == null || target2 == null)
			{
				return false;
			}
			bool result = true;
			if(target1.Length == target2.Length)
			{
				for(int i=0; i<target1.Length; i++)
				{
					if(target1[i] != target2[i])
					{
						result = false;
						break;
					}
				}
			}
			else
			{
				result = false;
			}
			
			return result;
		}

		internal static bool Compare(string[] target1, string[] target2)
		{
			if(target1 == null && target2 == null)
			{
				return true;
			}
			if(target1 == null || target2 == null)
			{
				return false;
			}
			bool result = true;
			if(target1.Length == target2.Length)
			{
				for(int i=0; i<target1.Length; i++)
				{
					// String != compares by value and is case-sensitive, so "A" and "a" differ.
					if(target1[i] != target2[i])
					{
						result = false;
						break;
					}
				}
			}
			else
			{
				result = false;
			}
			
			return result;
		}

		/// <summary>オプションフィールドの配列同士を比較する</summary>
		public static bool Compare(DSS.DssFormat.DssOptionItem[] target1, DSS.DssFormat.DssOptionItem[] target2)
		{
			if(target1 == null && target2 == null)
			{
				return true;
			}
			if(target1 == null || target2 == null)
			{
				return false;
			}
			bool result = true;
			if(target1.Length == target2.Length)
			{
				for(int i=0; i<target1.Length; i++)
				{
					// Two items count as equal when both Id and Name match. No other member is
					// compared.
					if(target1[i].Id != target2[i].Id ||
						target1[i].Name != target2[i].Name)
					{
						result = false;
						break;
					}
				}
			}
			else
			{
				result = false;
			}
			
			return result;
		}

		/// <summary>音声コメントマークの配列同士を比較する</summary>
		internal static bool Compare(DSS.DssFormat.DssVerbalComment[] target1, DSS.DssFormat.DssVerbalComment[] target2)
		{
			if(target1 == null && target2 == null)
			{
				return true;
			}
			if(target1 == null || target2 == null)
			{
				return false;
			}
			bool result = true;
			if(target1.Length == target2.Length)
			{
				for(int i=0; i<target1.Length; i++)
				{
					// Only the start and end times are compared. Two comments with the same span
					// count as equal.
					if(target1[i].StartTime != target2[i].StartTime ||
						target1[i].EndTime != target2[i].EndTime)
					{
						result = false;
						break;
					}
				}
			}
			else
			{
				result = false;
			}
			
			return result;
		}
	}
	#endregion 
}
