/*
 * Represents one update module described by a small XML document (root, package and module
 * elements), and drives its download, persistence and installation. CreateList cuts a package list
 * into one document per module, while Load rebuilds a module from the "dat" file in its working
 * directory. BeginDownload hands paths and hash to a Downloader, and Downloader_StatusChanged maps
 * its callbacks to ModuleStatus, saving state after each change. Execute then runs the installer
 * on a background thread that holds a process-wide mutex. The status, total size, working
 * directory and current downloader are shared between caller threads, downloader callbacks and the
 * update thread.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Timers;
using System.Threading;

using SOLLATRA.UpdateManagerLibrary;

namespace DSS.UpdateManagerLibrary
{
	/// <summary>
	/// モジュールの情報を管理するクラスです。
	/// XML 形式で定義されたモジュール情報配列から、指定されたモジュール情報を取り出し、
	/// 必要な情報をプロパティで返します。
	/// </summary>
	public class ModuleInformation : XMLDataReader, IEquatable<ModuleInformation>, IEquatable<string>, IDisposable
	{
		//---------------------------------------------------------------------
		// Constants / Static Readonly Fields
		//---------------------------------------------------------------------

		protected const string cROOT				= "/*";
		/// <summary>
		/// The XPath templates with {0} take a package name or region code through string.Format;
		/// the others are fixed paths read or written through the base class's getValue and
		/// setValue.
		/// </summary>
		private const string cPACKAGE_FIND		= "//package[@name='{0}']";	// パッケージの検索XPath
		private const string cMODULE_FIND		= "//package[@name='{0}']/module";	// モジュールの検索XPath
		private const string cPACKAGE_NAME		= "//package/@name";
		private const string cBASE_URL			= "//package/@base_url";	// ファイルの取得元
		private const string cSite				= "//package/module/site[@region='{0}']";	// 取得元リージョン
		private const string cMODULE_NAME		= "//package/module/@name";
		private const string cMODULE_VERSION	= "//package/module/@version";
		private const string cMODULE_TYPE		= "//package/module/@type";	// exe か cab (圧縮ファイル)
		private const string cMODULE_PUBUSER	= "//package/module/@pubuser";
		private const string cREGTIME			= "//package/module/regtime";
		private const string cDESCRIPTION		= "//package/module/description";
		private const string cFILENAME			= "//package/module/filename";
		private const string cFILESIZE			= "//package/module/filesize";
		private const string cEXTNAME			= "//package/module/extname";
		private const string cHASH				= "//package/module/hash";
		private const string cMANAGER			= "//package/manager";
		protected const string cSTATUS			= "//package/manager/status";
		protected const string cTOTALSIZE		= "//package/manager/total_size";
		private const string cAPP_TYPE			= "//package/manager/app_type";
		private const string cMANAGEMENT_TYPE	= "//package/manager/management_type";
		public const string  NAME_PATCH			= "Patch";

		/// <summary>
		/// VersionStringToInt packs each dotted part into three decimal digits (base 1000) and pads
		/// the result to VERSION_MAX_DOT parts, so versions with different part counts compare as
		/// plain numbers.
		/// </summary>
		private const ulong VERSION_MAX_DIG		= 1000;
		private const int VERSION_MAX_DOT		= 4;

		private const string FIRMWARE_UPDATE	= "firmware_update";	// cROOT
		private const string SOFTWARE_DOWNLOAD	= "software_download";	// cROOT
		private const string SOFTWARE_UPDATE	= "software_update";	// cROOT

		private const string FILE_NAME_XML		= "dat";
		private const string FILE_NAME_TMP		= "tmp";
		private const string FILE_NAME_FIN		= "fin";

		/// <summary>
		/// Sentinel meaning "total size not yet known"; it is restored by CleanupFiles and keeps
		/// Progress near zero until the downloader reports a real size.
		/// </summary>
		private const long UNKNOWN_FILE_SIZE	= long.MaxValue;	// 9223372036854775807(単位：[バイト])

		private const string MODULE_NAME_ODMSR8DCP = "DORVETRO R8 DCP";

		/// <summary>
		/// Passed to LoadLibraryEx so the patch file is mapped only to read its resources, with
		/// none of its code run.
		/// </summary>
		private const int LOAD_LIBRARY_AS_DATAFILE = 0x00000002;

		//---------------------------------------------------------------------
		// Fields
		//---------------------------------------------------------------------

		private Downloader _downloader;
		/// <summary>
		/// Static, so every instance in the process shares it; UpdateThread takes it without
		/// waiting, which lets at most one installer run at a time.
		/// </summary>
		private static Mutex _updateMutex = new Mutex(false);
		private Thread _updateThread;
		/// <summary>
		/// Volatile because it is set by Dispose on the caller's thread and read by downloader
		/// callbacks and by the wait loop in UpdateThread.
		/// </summary>
		private volatile bool _isDisposing;

		/// <summary>
		/// Starts as the unknown-size sentinel; Initialize replaces it with the persisted
		/// total_size, and progress callbacks replace it with the downloader's figure.
		/// </summary>
		private long _totalSize = UNKNOWN_FILE_SIZE;
		private long _curSize;
		/// <summary>
		/// Last percentage sent to InProgress. The value -1 matches no real percentage, so after
		/// BeginDownload resets it the first progress report is always raised.
		/// </summary>
		private int _progress = -1;
		
		protected string _dir = string.Empty;

		protected string _destination;
		protected ModuleStatus _status;

		private StatusChangedEventHandler _statusChangedEventHandler;
		private InProgressEventHandler _inProgressEventHandler;
		private UpdateBeginEventHandler _updateBeginEventHandler;
		private UpdateEndEventHandler _updateEndEventHandler;

		private DownloaderStatusChangedEventHandler _downloaderStatusChanged;
		private DownloaderInProgressEventHandler _downloaderInProgress;

		//---------------------------------------------------------------------
		// Win32 API
		//---------------------------------------------------------------------

		[DllImport("kernel32", EntryPoint = "LoadLibraryEx", CharSet = CharSet.Auto)]
		private static extern IntPtr LoadLibraryEx([MarshalAs(UnmanagedType.LPTStr)] string lpLibFileName, IntPtr hFile, int dwFlags);

		[DllImport("kernel32", EntryPoint = "FreeLibrary")]
		private static extern int FreeLibrary(IntPtr hLibModule);

		[DllImport("kernel32", EntryPoint = "LoadResource")]
		private static extern IntPtr LoadResource(IntPtr hInstance, IntPtr hResInfo);

		[DllImport("kernel32", EntryPoint = "LockResource")]
		private static extern IntPtr LockResource(IntPtr hResData);

		[DllImport("kernel32", EntryPoint = "FindResource", CharSet = CharSet.Auto)]
		private static extern IntPtr FindResource(IntPtr hInstance, [MarshalAs(UnmanagedType.LPTStr)] string lpName, [MarshalAs(UnmanagedType.LPTStr)] string lpType);

		[DllImport("kernel32", EntryPoint = "FreeResource")]
		private static extern int FreeResource(IntPtr hResData);

		//---------------------------------------------------------------------
		// Properties
		//---------------------------------------------------------------------

		/// <summary>
		/// 外部ソフトウェアのパッケージ名を取得します。
		/// </summary>
		public string PackageName
		{
			get { return this.getValue(cPACKAGE_NAME); }
		}

		/// <summary>
		/// 外部ソフトウェアの種別を取得します。
		/// </summary>
		public string DeviceType
		{
			get { return this.getValue("//package/@type"); }
		}

		/// <summary>
		/// 外部ソフトウェアのベースＵＲＬを取得します。
		/// </summary>
		public virtual string BaseUrl
		{
			get
			{
				string url = string.Empty;

				// The root element's name picks the source. A download document looks up the site
				// for the culture-derived region in _destination, an update document uses the
				// package's base_url attribute, and any other root, including a firmware one,
				// yields an empty string.
				XmlNode node = XML.SelectSingleNode(cROOT);
				if (node != null)
				{
					if (node.Name.Equals(SOFTWARE_DOWNLOAD)) 
					{
						url = GetSiteUrl(_destination);
					}
					else if (node.Name.Equals(SOFTWARE_UPDATE))
					{
						url = getValue(cBASE_URL);
					}
				}

				return url;
			}
		}

		/// <summary>
		/// モジュール名を取得します。
		/// </summary>
		public string ModuleName
		{
			get	{ return getValue(cMODULE_NAME); }
		}

		/// <summary>
		/// モジュールのバージョン数値を取得します。
		/// </summary>
		public ulong ModuleVersion
		{
			get
			{
				// An empty version string gives 0, so a module without a version sorts below every
				// versioned one.
				if (string.IsNullOrEmpty(this.ModuleVersionString))
				{
					return 0;
				}

				return VersionStringToInt(this.ModuleVersionString);
			}
		}

		/// <summary>
		/// パッチバージョン数値を取得します。
		/// モジュールバージョン数値の末尾が4桁になっている場合には最後のビルド番号を切り捨てて返します。
		/// </summary>
		public ulong PatchVersion
		{
			get
			{
				string version = this.ModuleVersionString;
				if (version.Split('.').Length == VERSION_MAX_DOT)
				{
					version = version.Substring(0, version.LastIndexOf('.'));
				}

				return VersionStringToInt(version);
			}
		}

		/// <summary>
		/// モジュールのバージョン文字列を取得します
		/// </summary>
		public string ModuleVersionString
		{
			get
			{
				return getValue(cMODULE_VERSION);
			}
		}

		/// <summary>
		/// パッチバージョン文字列を取得します
		/// </summary>
		public string PatchVersionString
		{
			get
			{
				string version = this.ModuleVersionString;
				if (version.Split('.').Length == VERSION_MAX_DOT)
				{
					version = version.Substring(0, version.LastIndexOf('.'));
				}

				return version;
			}
		}
		/// <summary>
		/// モジュール種別を取得します。
		/// </summary>
		public string ModuleType
		{
			get	{ return getValue(cMODULE_TYPE); }
		}

		/// <summary>
		/// 公開ユーザーを取得します。
		/// </summary>
		public string ModulePublicUser
		{
			get	{ return getValue(cMODULE_PUBUSER); }
		}

		/// <summary>
		/// 登録日時を取得します。
		/// </summary>
		public DateTime ModuleRegisterTime
		{
			get
			{
				// Expects the compact form with a literal "T" between date and time. A missing or
				// malformed regtime throws here, and therefore also in ToString.
				return DateTime.ParseExact(this.getValue(cREGTIME), "yyyyMMddTHHmmss", null);
			}
		}

		/// <summary>
		/// アップデート内容を取得します。
		/// </summary>
		public string Description
		{
			get	{ return getValue(cDESCRIPTION); }
		}

		/// <summary>
		/// ファイル名(サイズ string) を取得します。
		/// </summary>
		public string FileName
		{
			get	{ return getValue(cFILENAME); }
		}

		/// <summary>
		/// ファイルサイズ(サイズ string) を取得します。
		/// </summary>
		public string FileSize
		{
			get	{ return getValue(cFILESIZE); }
		}

		/// <summary>
		/// 拡張子を取得します。
		/// </summary>
		public string ExtendName
		{
			get	{ return getValue(cEXTNAME); }
		}

		/// <summary>
		/// ハッシュを取得します。
		/// </summary>
		public string Hash
		{
			// Upper-cased so that Equals and the downloader's CorrectHash compare against one
			// fixed letter case.
			get	{ return getValue(cHASH).ToUpper(); }
		}

		/// <summary>
		/// 総ファイルサイズを取得します。
		/// </summary>
		public long TotalSize
		{
			get	{ return this._totalSize; }
		}

		/// <summary>
		/// 現在のファイルサイズを取得します。
		/// </summary>
		public long CurSize
		{
			get	{ return this._curSize; }
		}

		/// <summary>
		/// ソフトウェア管理の方法を取得します。
		/// </summary>
		public ManagementType ManagementType
		{
			get
			{
				ManagementType type = ManagementType.None;
				try
				{
					string value = getValue(cMANAGEMENT_TYPE);
					if (value.Length > 0)
					{
						// An empty value or a name that is not in the enum leaves the result at
						// None; the parse exception is swallowed.
						type = (ManagementType)Enum.Parse(typeof(ManagementType), value);
					}
				}
				catch(Exception)
				{
				}
				return type;
			}
		}
		
		#region		public virtual void Copy(ModuleInformation src)
		/// <summary>
		/// Replaces only the children of this document's package element with those of src's
		/// package; the package element's own attributes and the root element stay as they were.
		/// </summary>
		public virtual void Copy(ModuleInformation src)
		{
			XmlNode pn1, pn2;

			pn1 = this._xml.SelectSingleNode("//package");
			pn2 = src._xml.SelectSingleNode("//package");

			pn1.InnerXml = pn2.InnerXml;
		}
		#endregion

		/// <summary>
		/// このモジュールが有効かどうかの判定結果を取得します。
		/// アップデートに必要な情報が全て取得できるかを判断しています。
		/// </summary>
		public bool IsValid
		{
			get
			{
				// Any exception while reading a field counts as invalid, so callers only ever get
				// true or false.
				try
				{
                    //名称、バージョン、説明、ファイル名、ハッシュ、 ソフトウェア or ファームウェア
                    return (this.ModuleName.Length > 0
                         && this.ModuleVersionString.Length > 0
                         && this.Description.Length > 0
                         && this.FileName.Length > 0
                         && this.Hash.Length > 0
                         && (this.IsSoftwareUpdata || this.IsFirmwareUpdata));
				}
				catch(Exception)
				{
				}
				return false;
			}
		}

		/// <summary>
		/// 現在のステータスを取得します。
		/// </summary>
		public ModuleStatus Status
		{
			get{return this._status;}
		}

		/// <summary>
		/// ソフトウェアの配布を行っているかどうかを判定します。
		/// </summary>
		public bool IsSoftwareUpdata
		{
			get
			{
				bool bRet = false;
				XmlNode node = XML.SelectSingleNode(cROOT);
				if (node != null)
				{
					bRet = node.Name.Equals(SOFTWARE_DOWNLOAD) || node.Name.Equals(SOFTWARE_UPDATE);
				}

				return bRet;
			}
		}

        /// <summary>
        /// DCPの配布情報か判定
        /// </summary>
        public bool IsDCP
        {
            get
            {
                return this.ModuleName == MODULE_NAME_ODMSR8DCP;
            }
        }
		
		#region		public virtual bool IsFirmwareUpdata
		public virtual bool IsFirmwareUpdata
		{
			get
			{
				bool bRet = false;
				XmlNode node = XML.SelectSingleNode(cROOT);
				if (node != null)
				{
					bRet = node.Name.Equals(FIRMWARE_UPDATE);
				}

				return bRet;
			}
		}
		#endregion

		/// <summary>
		/// 現在の進捗を取得します。(0 - 100)
		/// </summary>
		public int Progress
		{
			get
			{
				// Completed always reports 100. Otherwise the ratio is scaled to 99, so a download
				// only shows 100 once it is complete. For example, 50 of 200 bytes gives 50*99/200
				// = 24, and a zero total gives 0 rather than dividing by zero.
				ModuleStatus status = this.Status;
				if (status == ModuleStatus.Completed)
				{
					return 100;
				}
				else if (this._totalSize == 0)
				{
					return 0;
				}
				return (int)(this._curSize * 99 / this._totalSize);
			}
		}
		

		#region		public virtual bool IsExecuting
		/// <summary>
		/// モジュールの実行が行われているかどうかを判定します
		/// </summary>
		public virtual bool IsExecuting
		{
			get
			{
				Thread thread = this._updateThread;
				// Join(0) returns at once and is false while the thread is still running, so a
				// finished or never-started thread reports false.
				return thread != null && thread.Join(0) == false;
			}
		}
		#endregion
		
		#region		public virtual bool IsExecutable
		/// <summary>
		/// モジュールが実行可能であるかどうかを判定します
		/// </summary>
		public virtual bool IsExecutable
		{
			get{return true;}
		}
		#endregion

		/// <summary>
		/// ステータス等の情報を格納しているディレクトリのパスを取得します
		/// </summary>
		public string DirPath
		{
			get{return _dir;}
		}

		/// <summary>
		/// ステータス等の情報を格納しているXMLファイルのパスを取得します
		/// </summary>
		public string XmlFilePath
		{
			get
			{
				// An empty _dir means no working directory has been assigned yet (a list entry
				// before Save), so every derived path is empty and ExistsFile treats it as absent.
				if (_dir.Length == 0)
				{
					return string.Empty;
				}
				return Path.Combine(_dir, FILE_NAME_XML);
			}
		}

		/// <summary>
		/// ダウンロード完了を示すファイルのパスを取得します
		/// </summary>
		public string FinFilePath
		{
			get
			{
				if (_dir.Length == 0)
				{
					return string.Empty;
				}
				return Path.Combine(_dir, FILE_NAME_FIN);
			}
		}

		#region		public string TmpFilePath
		public virtual string TmpFilePath
		{
			get
			{
				if (_dir.Length == 0)
				{
					return string.Empty;
				}
				return Path.Combine(_dir, FILE_NAME_TMP);
			}
		}
		#endregion
		
		/// <summary>
		/// モジュール本体のパスを取得します
		/// </summary>
		public string ExeFilePath
		{
			get
			{
				if (_dir.Length == 0)
				{
					return string.Empty;
				}
				// FileName comes from the module XML, so it is combined through the containment
				// check rather than directly.
				return CombineWithinDirectory(_dir, this.FileName);
			}
		}

		/// <summary>
		/// ディレクトリ配下に収まるパスを結合します
		/// </summary>
		private static string CombineWithinDirectory(string dir, string name)
		{
			// The combined path is resolved and must begin with the resolved directory plus a
			// trailing separator. For example, with dir "C:\a" the name "..\b" resolves to "C:\b"
			// and throws. The added separator also keeps a sibling such as "C:\ab" from matching.
			// The comparison ignores case.
			string path = Path.Combine(dir, name);
			string basePath = Path.GetFullPath(dir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string fullPath = Path.GetFullPath(path);
			if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
			{
				throw new ArgumentException("The path is outside of the directory.", "name");
			}
			return path;
		}

		/// <summary>
		/// パッチフォルダパスを取得します
		/// </summary>
		public string PatchFolder
		{
			get
			{
				return System.IO.Path.Combine( BaseUrl , "patch_" + this.PatchVersionString.Replace('.', '_'));
			}
		}

		//-------------------------------------------------------
		// Events
		//-------------------------------------------------------

		/// <summary>
		/// ステータス変更イベント
		/// </summary>
		public event StatusChangedEventHandler StatusChanged
		{
			// ハンドラを追加
			add { this._statusChangedEventHandler += value; }
			// ハンドラを削除
			remove { this._statusChangedEventHandler -= value; }
		}

		/// <summary>
		/// 進捗イベント
		/// </summary>
		public event InProgressEventHandler InProgress
		{
			// ハンドラを追加
			add { this._inProgressEventHandler += value; }
			// ハンドラを削除
			remove { this._inProgressEventHandler -= value; }
		}

		/// <summary>
		/// 更新開始イベント
		/// </summary>
		public event UpdateBeginEventHandler UpdateBegin
		{
			// ハンドラを追加
			add { this._updateBeginEventHandler += value; }
			// ハンドラを削除
			remove { this._updateBeginEventHandler -= value; }
		}

		/// <summary>
		/// 更新終了イベント
		/// </summary>
		public event UpdateEndEventHandler UpdateEnd
		{
			// ハンドラを追加
			add { this._updateEndEventHandler += value; }
			// ハンドラを削除
			remove { this._updateEndEventHandler -= value; }
		}

		//---------------------------------------------------------------------
		// Static Methods
		//---------------------------------------------------------------------

		#region		public static List<ModuleInformation> CreateList(XmlDocument xmlDoc, string packageName, string moduleName, string managementType, bool validation)
		public static List<ModuleInformation> CreateList(XmlDocument xmlDoc, string packageName, string moduleName, string managementType, bool validation)
		{
			//必要なノード情報取得(packageNameをキーに含める)
			List<ModuleInformation> list = new List<ModuleInformation>();
			// Returns an empty list when either the root element or the named package is missing.
			XmlNode rootNode = xmlDoc.SelectSingleNode(cROOT);
			XmlNode packageNode = xmlDoc.SelectSingleNode(string.Format(cPACKAGE_FIND, packageName));
			if ((rootNode == null) || (packageNode == null))
			{
				return list;
			}

			string strXPath = string.Format(cMODULE_FIND, packageName);

			//必要単位でXmlモジュールクラスを生成し、リストに格納
			XmlNodeList moduleNodeList = xmlDoc.SelectNodes(strXPath);
			foreach (XmlNode moduleNode in moduleNodeList)
			{
				// Each module gets a new document holding shallow copies of the root and package
				// elements (element names and attributes, no children) plus a deep copy of that
				// one module element. As a result, every cMODULE path in it refers to this module
				// alone.
				XmlDocument doc = new XmlDocument();
				XmlNode xd = doc.CreateXmlDeclaration("1.0", null, null);
				doc.PrependChild(xd);
				XmlNode root = doc.ImportNode(rootNode, false);
				doc.AppendChild(root);
				XmlNode package = doc.ImportNode(packageNode, false);
				root.AppendChild(package);
				XmlNode module = doc.ImportNode(moduleNode, true);
				package.AppendChild(module);

				ModuleInformation moduleInfomation = new ModuleInformation(doc);
				// Must come after construction: the constructor passes the management_type path to
				// initNode through AddManagerNodes. If the node is still absent, SelectSingleNode
				// returns null and this line throws.
				doc.SelectSingleNode(cMANAGEMENT_TYPE).InnerText = managementType;

				// An empty moduleName accepts every module. Otherwise the trimmed module name must
				// match exactly, and validation additionally drops modules that fail IsValid.
				if (moduleName.Length == 0 || moduleInfomation.ModuleName.Trim().Equals(moduleName))
				{
					if (!validation || moduleInfomation.IsValid)
					{
						list.Add(moduleInfomation);
					}
				}
			}

			return list;
		}
		#endregion

		#region		public static ModuleInformation Load(string dir)
		/// <summary>
		/// 指定されたディレクトリからXMLファイルを読み込み、ModuleInformationを作成します。
		/// </summary>
		/// <param name="dir">ディレクトリパス</param>
		/// <returns>XMLから取得した情報を格納したModuleInformationの参照。</returns>
		public static ModuleInformation Load(string dir)
		{
			try
			{
				// Reads "dat" from dir. Any failure (missing file, bad XML, invalid module)
				// returns null, as does a stored status of None.
				string xmlFilePath = Path.Combine(dir, FILE_NAME_XML);

				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.Load(xmlFilePath);
				ModuleInformation.AddManagerNodes(xmlDoc);

				ModuleInformation moduleInfomation = new ModuleInformation(xmlDoc);
				moduleInfomation.Initialize(dir);
				// A status of None is treated as no saved module, so such a directory yields null
				// even when its XML is complete.
				if (moduleInfomation.IsValid &&  (moduleInfomation.Status != ModuleStatus.None))
				{
					return moduleInfomation;
				}
			}
			catch (Exception)
			{
			}

			return null;
		}
		#endregion


		//---------------------------------------------------------------------
		// Constructors
		//---------------------------------------------------------------------

		#region	protected ModuleInformation( XmlDocument xmlDoc )
		protected ModuleInformation( XmlDocument xmlDoc ) : base( xmlDoc )
		{
			// Runs before the base class is read, so the manager paths (status, total size, app
			// type, management type) are passed to initNode on every document this class wraps.
			ModuleInformation.AddManagerNodes(xmlDoc);

			this._downloaderStatusChanged = new DownloaderStatusChangedEventHandler(Downloader_StatusChanged);
			this._downloaderInProgress    = new DownloaderInProgressEventHandler(Downloader_InProgress);

			// The region code is taken from the current thread's culture when the object is built;
			// it is not read from the saved file.
			this._destination = GetDestiNationCode();	// datには無い
	    }
		#endregion

		#region		protected void Initialize(string dir)
		protected void Initialize(string dir)
		{
			this._dir = dir;
			// A missing or unparsable total_size falls back to the unknown-size sentinel.
			this._totalSize = this.getLongValue(cTOTALSIZE, UNKNOWN_FILE_SIZE);
			this._status = this.GetStatus(cSTATUS);

			if (this._dir.Length > 0)
			{
				// A partial download's size is taken from the tmp file on disk. Without one, a
				// Completed module is counted as full.
				if (this.ExistsTmpFile())
				{
					FileInfo info = new FileInfo(this.TmpFilePath);
					this._curSize = info.Length;
				}
				else if (this._status == ModuleStatus.Completed) 
				{
					this._curSize = this.TotalSize;
				}

				// Completed is kept only if both the fin marker and the installer file exist;
				// otherwise the module is reloaded as Failed.
				if (this._status == ModuleStatus.Completed)
				{
					if (!ExistsFinFile() || !ExistsExeFile())
					{
						this._status = ModuleStatus.Failed;
					}
				}
			}
		}
		#endregion

		public string GetSiteUrl(string region)
		{
			string ret = "";

			// When several site elements match the region, the last one wins; no match gives an
			// empty string.
			string strXPath = string.Format(cSite, region);
			XmlNodeList nodelist = getXmlNodes(strXPath);
			foreach (XmlNode node in nodelist)
			{
				ret = node.InnerText;	
			}
		
			return ret;
		}

		#region		public static void NormalizeList(List<ModuleInformation> list)
		public static void NormalizeList(List<ModuleInformation> list)
		{
			// Only one module may stay Downloading. The first software module found keeps that
			// status, every later Downloading module becomes Suspended, and firmware modules are
			// checked only after all software ones.
			bool isExistDLItem = false;
			foreach(ModuleInformation module in list)
			{
				if (module.IsSoftwareUpdata && module.Status == ModuleStatus.Downloading)
				{
					if (!isExistDLItem)
					{
						isExistDLItem = true;
					}
					else
					{
						module._status = ModuleStatus.Suspended;
					}
				}
			}

			// Shares isExistDLItem with the first loop, so a firmware module keeps Downloading
			// only when no software module did. The changes are made in memory only; nothing is
			// saved here.
			foreach(ModuleInformation module in list)
			{
				if (module.IsFirmwareUpdata && module.Status == ModuleStatus.Downloading)
				{
					if (!isExistDLItem)
					{
						isExistDLItem = true;
					}
					else
					{
						module._status = ModuleStatus.Suspended;
					}
				}
			}
		}
		#endregion

		public virtual void Save(string dir)
		{
			this._dir = dir;
			// The in-memory status and total size are written into the manager nodes before the
			// document is saved to dir's "dat".
			this.setValue(cSTATUS, this.Status.ToString());
			this.setValue(cTOTALSIZE, this.TotalSize.ToString());

			// A status of None empties the directory first, so only the newly written "dat"
			// remains there.
			if (this._status == ModuleStatus.None)
			{
				CleanupFiles();
			}
			
			this.XML.Save(this.XmlFilePath);
		}

		public void Reset()
		{
			// Status is set before CleanupFiles resets the sizes, so the saved file records
			// Suspended with the unknown-size sentinel.
			this._status = ModuleStatus.Suspended;
			
			CleanupFiles();
			this.setValue(cSTATUS, this.Status.ToString());
			this.setValue(cTOTALSIZE, this.TotalSize.ToString());

			this.XML.Save(this.XmlFilePath);
		}

		public bool Delete()
		{
			CleanupFiles();
			// Removes the whole working directory, including subfolders such as an extracted cab
			// folder. Clearing _dir afterwards makes every derived path empty.
			Directory.Delete(_dir, true);
			this._dir = string.Empty;
			return true;
		}

		//---------------------------------------------------

		#region		private static string GetDestiNationCode()
		/// <summary>
		/// 現在モジュールがどこのデスティネーション用かを取得
		/// </summary>
		/// <returns></returns>
		private static string GetDestiNationCode()
		{
			string ret = "";
		
			// Culture identifiers are grouped into the region codes "U" and "G"; any identifier
			// not listed maps to "E". BaseUrl uses the code to choose a site element.
			int lcid = System.Threading.Thread.CurrentThread.CurrentCulture.LCID;
			switch (lcid)
			{
				case 1033:
				case 4105:
				case 3084:
					ret = "U";
					break;
				case 3081:
				case 5129:
					ret = "G";
					break;
				default:
					ret = "E";
					break;
			}
		
			return ret;
		}
		#endregion

		public void BeginDownload(Downloader downloader)
		{
			// BaseUrl and FileName are joined with no separator, so the base URL must already end
			// with one. The download is written to the tmp path and checked against the
			// upper-cased hash.
			downloader.URI = this.BaseUrl + this.FileName; 
			downloader.Path = this.TmpFilePath;
			downloader.CorrectHash = this.Hash;
			downloader.DownloaderStatusChanged += this._downloaderStatusChanged;
			downloader.DownloaderInProgress += this._downloaderInProgress;
			// A downloader is started only when none is active; the lock matches the hand-offs in
			// Dispose and Downloader_StatusChanged.
			lock (this)
			{
				if (this._downloader == null)
				{
					this._progress = -1;
					this._downloader = downloader;
					this._downloader.BeginDownload();
				}
			}
		}

		public void BeginSuspend()
		{
			lock (this)
			{
				if (this._downloader != null)
				{
					// Only asks the downloader to cancel. Its Canceled callback then sets the
					// status to Suspended, saves it and, when it signals the end, releases the
					// downloader.
					this._downloader.CancelDownload();
				}
			}
		}

		#region		public void Execute(string requestAppPath, string dssRestartSwitch)
		public void Execute(string requestAppPath, string dssRestartSwitch)
		{
			// The root element's name picks the path; a document that is neither software nor
			// firmware does nothing.
			if (this.IsSoftwareUpdata)
			{
				ExecuteSoftwareUpdata(requestAppPath, dssRestartSwitch);
			}
			else if (this.IsFirmwareUpdata)
			{
				ExecuteFirmwareUpdata();
			}
		}
		#endregion
		/// <summary>
		/// downloadManagerからのモジュール実行 
		/// </summary>
		/// <param name="requestAppPath">requestAppPath</param>
		/// <param name="dssRestartSwitch">dssRestartSwitch</param>
		/// <param name="localeID">LocaleID</param>
		public void ExecuteForDownloadManager(string requestAppPath, string dssRestartSwitch, string localeID)
		{
			// The UI flag removes the quiet-mode switch, and the locale replaces the silent switch
			// in the installer arguments.
			this.ExecuteSoftwareUpdata(requestAppPath, dssRestartSwitch, true, localeID);
		}
		#region		public void WaitForEndOfExecute(int timeout)
		public void WaitForEndOfExecute(int timeout)
		{
			Thread thread = this._updateThread;
			if (thread != null)
			{
				thread.Join(timeout);
			}
		}
		#endregion
		
		#region		public static ulong VersionStringToInt(string version)
		/// <summary>
		/// xxx.yyy.zzz.nnn形式のバージョン文字列からバージョン値を取得します
		/// </summary>
		/// <param name="version">バージョン文字列</param>
		/// <returns>バージョン値</returns>
		public static ulong VersionStringToInt(string version)
		{
			ulong ver = 0;
			try 
			{
				int n = 0;
				foreach (string s in version.Split('.')) 
				{
					// A part that fails to convert throws and ends the loop; the catch then
					// returns the value built so far, without the padding.
					ver = ver * VERSION_MAX_DIG + Convert.ToUInt32(s);
					n++;
				}

				for (; n < VERSION_MAX_DOT; n++) 
				{
					ver *= VERSION_MAX_DIG;
				}
			}
			catch (Exception) 
			{
			}
			return ver;
		}
		#endregion

		/// <summary>
		/// パッチファイルのタイトル情報から本来のファイル名を取得します
		/// </summary>
		/// <param name="patchFilePath">パッチファイルのパス</param>
		/// <param name="patchNumber">同日に複数のパッチファイルがあるときなどの追加番号</param>
		/// <returns>本来のファイル名</returns>
		public string GetOriginalPatchFileName(string patchFilePath, out int patchNumber)
		{
			//戻り値用
			patchNumber = 0;
			
			// An empty result means no usable name: an empty path, a missing file, no title
			// resource, or a title that fails the format check.
			if (string.IsNullOrEmpty(patchFilePath))
			{
				return "";
			}

			if (!File.Exists(patchFilePath))
			{
				return "";
			}
			
			// Reads the title string embedded as a resource in the patch file.
			string titleString = getTitleString(patchFilePath);
			if (string.IsNullOrEmpty(titleString))
			{
				return "";
			}
			
			string originalFileName = "";
			// The success flag is ignored here; an invalid title leaves originalFileName empty,
			// and that empty value is returned.
			isValidPatch(titleString, out originalFileName, out patchNumber);
			return originalFileName;
		}
		
		/// <summary>
		/// パッチファイルのＴＩＴＬＥ　情報を取得します　（"DORVETRO-6.2.3-buildnumber-redistribution-number"　等）
		/// </summary>
		/// <returns></returns>
		private string getTitleString(string patchFullPath)
		{
			string RetString = string.Empty;
			int lastError = 0;

			try
			{
				// リソースの取得データ格納変数
				IntPtr ipRes = IntPtr.Zero;
				IntPtr ipResData = IntPtr.Zero;
				IntPtr ipResInfo = IntPtr.Zero;

				// 実行イメージファイルのロード
				IntPtr ipDLL = UpdateManagerLibrary.ModuleInformation.LoadLibraryEx( patchFullPath, IntPtr.Zero, UpdateManagerLibrary.ModuleInformation.LOAD_LIBRARY_AS_DATAFILE );
				if ( ipDLL != IntPtr.Zero )
				{
					// 文字列取得用リソースのロケーション取得
					ipResInfo = FindResource( ipDLL, "TITLE", "#10" ); // = RT_RCDATA
					if ( ipResInfo != IntPtr.Zero )
					{
						// 文字列取得用リソースのロード
						ipResData = LoadResource( ipDLL, ipResInfo );
						if ( ipResData != IntPtr.Zero )
						{
							// 文字列取得用リソースのロック
							ipRes = LockResource( ipResData );
							if ( ipRes != IntPtr.Zero )
							{
								// 指定したリソースを文字列として取り出す
								RetString = Marshal.PtrToStringAnsi( ipRes );
							}
							else
							{
								lastError = 1;
							}

							// 文字列取得用リソースの開放
							FreeResource( ipResData );
						}
						else
						{
							lastError = 2;
						}
					}
					else
					{
						lastError = 3;
					}

					// 実行イメージファイルの開放
					FreeLibrary( ipDLL );
				}
				else
				{
					lastError = 4;
				}
			}
			catch (Exception ex)
			{
				lastError = 5;
				UpdateManagerCommon.Logger.Error("ModuleInformation", "getTitleString", lastError.ToString(), ex);
			}

			return RetString;
		}


		/// <summary>
		/// パッチファイルのタイトル情報からパッチファイルが正しいフォーマットかどうか。正しければ本来のファイル名、やパッチ番号を返す
		/// </summary>
		/// <param name="patchString">タイトル文字列</param>
		/// <returns>true:正しいパッチ false:不正</returns>
		private bool isValidPatch(string patchString, out string originalFileName, out int patchNumber)
		{
			//関数戻り値用
			originalFileName = "";

			//build情報抽出先頭位置用
			int titleStringPos = 0;

			//build情報抽出末尾位置用
			int titleStringTailPos = 0;

			//関数戻り値用
			patchNumber = 0;

			//戻り値用
			bool bRet = false;

			//build情報抽出開始　（()の中にあるデータ）
			titleStringPos = patchString.LastIndexOf('(');
			// Only the text between the last '(' and the last ')' is parsed. If ')' comes before
			// '(', Substring throws, the exception is logged, and the title is rejected.
			titleStringTailPos = patchString.LastIndexOf(')');
			
			//括弧が存在しない場合は不正ファイルと判断
			if (titleStringPos == -1 || titleStringTailPos == -1)
			{
				return false;
			}
			
			try
			{
				//抽出開始位置を正しいデータの先頭に合わせる
				titleStringPos += 1;

				//括弧内の文字列の中身を調査する
				string targetNum = patchString.Substring(titleStringPos, titleStringTailPos - titleStringPos);
				// The text must split on '-' into exactly three parts (product token, dotted
				// version, patch number), and the first part must equal the fixed product token.
				string[] arrNum = targetNum.Split('-');
				// "f-D-N" (f:製品名　D:バージョン　N:同日パッチ番号) の3つに分かれるはず
				if ( arrNum.Length == 3 )
				{
					int nVersionMajor = 0;
					int nVersionMinor = 0;
					int nVersionBuild = 0;

					if (arrNum[0] == "DORVETRO")
					{
						string[] arrVer = arrNum[1].Split('.');
						if (arrVer.Length == 3)
						{
							nVersionMajor = int.Parse(arrVer[0]);
							nVersionMinor = int.Parse(arrVer[1]);
							nVersionBuild = int.Parse(arrVer[2]);

							// Only DORVETRO 6.2.2 and later are accepted; older titles leave
							// originalFileName empty and bRet false.
							if ((nVersionMajor == 6 && nVersionMinor == 2 && nVersionBuild >= 2)
							    || ( nVersionMajor==6 && nVersionMinor >= 3 ) || ( nVersionMajor >= 7 ) )
							{
								// A non-numeric patch number throws and is logged; bRet then stays
								// false. For example, version 6.3.0 with number 2 builds
								// "R630Patch0002.EXE", because the number is zero-padded to four
								// digits.
								patchNumber = int.Parse(arrNum[2]);
								bRet = true;

								//本来のファイル名を作成
								originalFileName = string.Format("R{0}{1}{2}Patch{3:d4}.EXE", nVersionMajor, nVersionMinor, nVersionBuild, patchNumber);
							}
						}
					}
				}
			}
			catch ( Exception ex )
			{
				UpdateManagerCommon.Logger.Error( "ModuleInformation", "isValidPatch",
				                                string.Format("Exception caught![{0}]", patchString), ex );
			}

			return bRet;
		}

		//---------------------------------------------------------------------
		// Methods
		//---------------------------------------------------------------------

		public override string ToString()
		{
			return string.Format("Name = '{0}', Version = '{1}', Type = '{2}', PublicUser = '{3}', RegisterTime = '{4}', Description = '{5}', FileName = '{6}', ExtendName = '{7}', Hash = '{8}', BaseUrl = '{9}', Dir = '{10}'",
				this.ModuleName, this.ModuleVersionString, this.ModuleType, this.ModulePublicUser, this.ModuleRegisterTime, this.Description, this.FileName, this.ExtendName, this.Hash, this.BaseUrl, this._dir);
		}

		public bool Equals(ModuleInformation other)
		{
			// Modules count as equal when their upper-cased hashes match; other must be non-null
			// because its Hash is read directly.
			return this.Hash == other.Hash;
		}

		public bool Equals(string other)
		{
			// The string is compared as given against the upper-cased hash, so a lower-case hash
			// string never matches.
			return this.Hash == other;
		}

		public void Dispose()
		{
			// Set first, so the Canceled callback raised while the downloader is disposed leaves
			// the status unchanged. The flag also ends UpdateThread's wait loop.
			this._isDisposing = true;

			Downloader downloader = null;
			// The downloader is taken out under the lock and disposed outside it, which keeps the
			// lock short. The lock matches the hand-off in Downloader_StatusChanged, so only one
			// side disposes a given downloader.
			lock (this)
			{
				if (this._downloader != null)
				{
					downloader = this._downloader;
					this._downloader = null;
				}
			}
			if (downloader != null)
			{
				downloader.Dispose();
			}
			// Joins with no timeout. The wait loop stops on _isDisposing, but a wait for the
			// requesting application in UpdateThread can still hold this call for up to a minute.
			if (this._updateThread != null)
			{
				this._updateThread.Join();
				this._updateThread = null;
			}
		}

		private void Downloader_StatusChanged(Downloader sender, DownloaderStatus status, int failCount, bool end)
		{
			switch (status)
			{
				// A cancel during Dispose keeps the previous status, so a download interrupted by
				// shutdown is not saved as Suspended.
				case DownloaderStatus.Canceled:
					if (!this._isDisposing)
					{
						this._status = ModuleStatus.Suspended;
					}
					break;
				case DownloaderStatus.Failed:
					this._status = ModuleStatus.Failed;
					break;
				// The tmp file becomes the installer file and the fin marker is written before
				// Completed is set. Initialize later requires both files in order to keep
				// Completed.
				case DownloaderStatus.Finished:
					RenameTmpFile();
					CreateFinFile();
					this._status = ModuleStatus.Completed;
					break;
				case DownloaderStatus.Downloading:
					this._status = ModuleStatus.Downloading;
					break;
				case DownloaderStatus.HashError:
					this._status = ModuleStatus.Failed;
					break;
				// Any other downloader status skips the save, the events and the release of the
				// downloader.
				default:
					return;
			}

			// Every handled status change is written to "dat" at once, so a restart through Load
			// resumes from the last state.
			this.Save(this._dir);

			// The final sizes are reported on completion; Progress then reads 100 because the
			// status is already Completed.
			if (status == DownloaderStatus.Finished) 
			{
				RaiseInProgressEvent(sender.DownloadedSize, sender.TotalSize);
			}
			RaiseStatusChangedEvent(_status, failCount, end);

			// When the downloader signals the end of its run, it is detached from both handlers
			// and disposed. A later BeginDownload can then install a new one.
			if (end)
			{
				Downloader downloader = null;
				lock (this)
				{
					downloader = this._downloader;
					this._downloader = null;
				}
				if (downloader != null)
				{
					downloader.DownloaderInProgress -= this._downloaderInProgress;
					downloader.DownloaderStatusChanged -= this._downloaderStatusChanged;
					downloader.Dispose();
				}
			}
		}

		private void RaiseStatusChangedEvent(ModuleStatus status, int failCount, bool end)
		{
			if (this._statusChangedEventHandler != null)
			{
				this._statusChangedEventHandler(this, status, failCount, end);
			}
		}

		private void Downloader_InProgress(Downloader sender, long curSize, long totalSize)
		{
			RaiseInProgressEvent(curSize, totalSize);
		}

		private void RaiseInProgressEvent(long curSize, long totalSize)
		{
			// The sizes are stored before Progress is read, because Progress is computed from
			// these fields.
			this._curSize = curSize;
			this._totalSize = totalSize;
			
			int progress = this.Progress;
			// Raised only when the whole percentage changes and a handler exists; with no handler,
			// _progress is not updated.
			if (this._progress != progress)
			{
				if (this._inProgressEventHandler != null)
				{
					this._progress = progress;
					this._inProgressEventHandler(this, this.Progress, curSize, totalSize);
				}
			}
		}
		
		#region		private void ExecuteSoftwareUpdata(string requestAppPath, string dssRestartSwitch)
		private void ExecuteSoftwareUpdata(string requestAppPath, string dssRestartSwitch)
		{
			this.ExecuteSoftwareUpdata(requestAppPath, dssRestartSwitch, false, string.Empty);
		}
		/// <summary>
		/// ソフトウェアの更新を行います。
		/// </summary>
		/// <param name="requestAppPath">呼び出し元実行ファイルのパスを渡します。
		/// 空文字を渡した場合はパラメータに追加されません。</param>
		/// <param name="dssRestartSwitch">再実行オプションを渡します。
		/// StringEmptyもしくは、nullを渡した場合はパラメータに追加されません。</param>
		private void ExecuteSoftwareUpdata(string requestAppPath, string dssRestartSwitch, bool uiInstallFlag, string localeID) 
		{
			// 指定引数
			string updateArg1 = "/s /v\"SYSTEM={0} /qb\"";
			// For example, Standalone with restart switch "R" gives /s /v"SYSTEM=STANDALONE
			// DSSRESTART=R /qb". With no switch, the first template is used without DSSRESTART.
			string updateArg2 = "/s /v\"SYSTEM={0} DSSRESTART={1} /qb\"";
			//UIのInstallの場合
			if (uiInstallFlag)
			{
				// For an installation shown to the user, the quiet-mode switch is removed; the
				// space before the closing quote stays.
				updateArg1 = updateArg1.Replace("/qb", "");
				updateArg2 = updateArg2.Replace("/qb", "");
			}

			//Localeの指定が有る場合
			if (!string.IsNullOrEmpty(localeID))
			{
                // A locale "X" replaces the silent switch, so the template begins with "/lX"
                // instead of "/s".
                string InstallerLocale = string.Format("/l{0}", localeID);
                updateArg1 = updateArg1.Replace("/s", InstallerLocale);
                updateArg2 = updateArg2.Replace("/s", InstallerLocale);
            }
            // A finished thread is cleared so a new one can start; while the previous update is
            // still running, the call returns without doing anything.
            if (this._updateThread != null)
			{
				if (this._updateThread.Join(0)) 
				{
					this._updateThread = null;
				}
				else
				{
					return;
				}
			}

            // With no management type, no installer thread is started at all.
            if (this.ManagementType != ManagementType.None)
            {
			string arg = string.Empty;
            switch (this.ManagementType) 
			{
				case ManagementType.Standalone:
					if (string.IsNullOrEmpty(dssRestartSwitch)) 
					{
							arg = string.Format(updateArg1, "STANDALONE");
					}
					else
					{
							arg = string.Format(updateArg2, "STANDALONE", dssRestartSwitch);
					}
					break;
				case ManagementType.Workgroup:
					if (string.IsNullOrEmpty(dssRestartSwitch)) 
					{
							arg = string.Format(updateArg1, "WORKGROUP");
					}
					else
					{
							arg = string.Format(updateArg2, "WORKGROUP", dssRestartSwitch);
					}
					break;
			}
			// The software installer is launched without waiting for it to exit (the last argument
			// is false).
			this._updateThread = new Thread(UpdateThread);
			this._updateThread.Name = "ModuleInformation - UpdateThread";
			this._updateThread.Start(new UpdateThreadParam(arg, requestAppPath, false));
            }
		}
		#endregion
		
		#region		private void ExecuteFirmwareUpdata()
		private void ExecuteFirmwareUpdata() 
		{
			if (this._updateThread != null)
			{
				if (this._updateThread.Join(0)) 
				{
					this._updateThread = null;
				}
				else
				{
					return;
				}
			}

			// Every management type, including the default, gives the same firmware arguments.
			string arg = string.Empty;
			switch (this.ManagementType) 
			{
				case ManagementType.Standalone:
					arg = "-dm -silent";
					break;
				case ManagementType.Workgroup:
					arg = "-dm -silent";
					break;
				default:
					arg = "-dm -silent";
					break;
			}

			// The firmware updater is waited for (the last argument is true), so its exit code is
			// reported in UpdateEnd.
			this._updateThread = new Thread(UpdateThread);
			this._updateThread.Name = "ModuleInformation - UpdateThread";
			this._updateThread.Start(new UpdateThreadParam(arg, string.Empty, true));
		}
		#endregion

		#region		private void UpdateThread(object objParam) 
		private void UpdateThread(object objParam) 
		{
			bool mutexFlag = false;
			UpdateThreadParam param = (UpdateThreadParam) objParam;

			int nExitCode = 0;

			try 
			{
				// 更新開始を伝える
				if (_updateBeginEventHandler != null)
				{
					// UpdateBegin fires before the mutex is tried, so it is raised even when
					// another update blocks this one.
					_updateBeginEventHandler.Invoke(this, param._requestPath);
				}
				
				// ミューテックスを要求する
				mutexFlag = _updateMutex.WaitOne(0, false);

				// With the mutex already held elsewhere, the thread returns at once; the finally
				// block still raises UpdateEnd with exit code 0.
				if (!mutexFlag)
				{
					return;
				}

				// インストーラを用意する
				string setup = PrepareSetupFile();

				// Quotes are added for the log line only; they are trimmed again before
				// Process.Start.
				if (setup.Length > 0 && setup[0] != '"')
				{
					setup = "\"" + setup + "\"";
				}

				if (param._requestPath.Length > 0 && param._requestPath[0] != '"')
				{
					param._requestPath = "\"" + param._requestPath + "\"";
				}

				if (param._requestPath.Length > 0)
				{
					// Waits up to 60 seconds for the first process with the requesting
					// application's name to exit. If it has not exited by then, every matching
					// process is asked to close its main window, and all the handles are released.
					Process[] procs = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(param._requestPath.Trim('"')));
					if (procs.Length > 0)
					{
						if (procs[0].WaitForExit(60000) == false)
						{
							foreach (Process p in procs)
							{
								p.CloseMainWindow();
							}
						}
						
						foreach (Process p in procs)
						{
							p.Close();
							p.Dispose();
						}
					}
				}

				// アップデータプロセスを起動する
				UpdateManagerCommon.Logger.Info("ModuleInformation", "UpdateThread", "Updater process start：" + setup);
				Process process = null;
				// Mono starts the file as named, with no shell to take the quotes off.
				if (param._updataArg.Length == 0)
				{
					process = Process.Start(setup.Trim('"'));
				}
				else
				{
					process = Process.Start(setup.Trim('"'), param._updataArg);
				}

				// Process.Start can return null when no new process is started; no exit code is
				// read in that case.
				if (process == null)
				{
					return;
				}

				if (param._isWaitUpdataProcess)
				{
					// アップデータプロセスが終了するのを待つ
					while (!process.WaitForExit(100) && !this._isDisposing);
				}

				// The exit code is read only if the process has ended; a running installer is
				// reported with code 0.
				if (process.HasExited)
				{
					nExitCode = process.ExitCode;
				}
				UpdateManagerCommon.Logger.Info("ModuleInformation", "UpdateThread", 
				                                "Updater process started or finished. ExitCode is " + nExitCode.ToString());

				process.Dispose();
			}
			catch (Exception ex) 
			{
				UpdateManagerCommon.Logger.Fatal("ModuleInformation", "UpdateThread", string.Empty, ex);
			}
			finally
			{
				// The mutex is released only if this thread acquired it. Release happens in
				// finally, so an exception cannot leave the mutex held.
				if (mutexFlag)
				{
					_updateMutex.ReleaseMutex();
				}
	
				// 更新完了を伝える
				if (_updateEndEventHandler != null)
				{
					_updateEndEventHandler.Invoke(this, param._requestPath, nExitCode);
				}
			}
		}
		#endregion

		#region		private string PrepareSetupFile()
		private string PrepareSetupFile() 
		{
			// A "cab" module is extracted next to its archive. Every other type runs the
			// downloaded file as it is.
			string type = this.ModuleType;	// exe or cab or ...
			string pre = this.ExeFilePath;
			string ext = this.ExtendName;
			string setup = string.Empty;
			 
			if (type == "cab") 
			{
				// The extraction folder is named after the archive without its extension. For
				// example, "dir\pkg.cab" extracts into "dir\pkg", or into "dir\pkg\pkg" when the
				// archive holds a folder of that name.
				string parent = Path.GetDirectoryName(pre);
				string self = Path.GetFileNameWithoutExtension(pre);
				setup = Path.Combine(parent, self);

				if (!Directory.Exists(setup)) 
				{
					Directory.CreateDirectory(setup);
				}
				com.pelnotia.Update.Utility.DoUncompress(pre, setup);

				string post = Path.Combine(setup, self);
				if (Directory.Exists(post)) 
				{
					setup = post;
				}

				// ExtendName names the installer inside the extracted folder and must stay within
				// it.
				setup = CombineWithinDirectory(setup, ext);
			} 
			else 
			{
				setup = pre;
			}

			return setup;
		}
		#endregion

		//---------------------------------------------------------------------
		// Protected Methods
		//---------------------------------------------------------------------

		#region		private static void AddManagerNodes(XmlDocument xmlDoc)
		private static void AddManagerNodes(XmlDocument xmlDoc)
		{
			// Exceptions from initNode are swallowed, so a document lacking the package element is
			// still wrapped.
			try 
			{
				ModuleInformation.initNode(xmlDoc, cSTATUS);
				ModuleInformation.initNode(xmlDoc, cTOTALSIZE);
				ModuleInformation.initNode(xmlDoc, cAPP_TYPE);
				ModuleInformation.initNode(xmlDoc, cMANAGEMENT_TYPE);
			} 
			catch (Exception) 
			{
			}
		}
		#endregion

		protected ModuleStatus GetStatus(string xpath)
		{
			// An empty or unrecognised value gives None, which Load treats as no saved module.
			ModuleStatus status = ModuleStatus.None;

			string value = this.getValue(xpath);
			if (value.Length > 0)
			{
				try 
				{
					status = (ModuleStatus)Enum.Parse(typeof(ModuleStatus), value);
				}
				catch (Exception) 
				{
				}
			}

			return status;
		}

		protected void CleanupFiles()
		{
			// The sizes are reset even when the directory does not exist.
			this._totalSize = UNKNOWN_FILE_SIZE;
			this._curSize = 0;
				
			if (Directory.Exists(this._dir))
			{
				// Only files directly in the directory are deleted, and each failure is ignored.
				// Subfolders such as an extracted cab folder remain.
				foreach (string file in Directory.GetFiles(this._dir))
				{
					try
					{
						File.Delete(file);
					}
					catch (Exception)
					{
					}
				}
			}
		}
		
		private void RenameTmpFile()
		{
			string exeFilePath = this.ExeFilePath;
			if (File.Exists(exeFilePath))
			{
				// An existing installer is removed first, since File.Move fails if the destination
				// exists.
				File.Delete(exeFilePath);
			}
			File.Move(this.TmpFilePath, exeFilePath);
		}

		private void CreateFinFile()
		{
			string filePath = this.FinFilePath;
			if (!File.Exists(filePath))
			{
				// Creates an empty marker file; the using block closes the stream at once.
				using (File.Create(filePath))
				{
				}
			}
		}

		/// <summary>
		/// ファイルの存在チェック
		/// </summary>
		private bool ExistsXmlFile()
		{
			return this.ExistsFile(this.XmlFilePath);
		}
		
		/// <summary>
		/// ファイルの存在チェック
		/// </summary>
		private bool ExistsFinFile()
		{
			return this.ExistsFile(this.FinFilePath);
		}
		
		/// <summary>
		/// ファイルの存在チェック
		/// </summary>
		private bool ExistsTmpFile()
		{
			return this.ExistsFile(this.TmpFilePath);
		}

		/// <summary>
		/// ファイルの存在チェック
		/// </summary>
		private bool ExistsExeFile()
		{
			return this.ExistsFile(this.ExeFilePath);
		}

		/// <summary>
		/// ファイルの存在チェック
		/// </summary>
		private bool ExistsFile(string path)
		{
			// An empty path (no working directory yet) and any exception from File.Exists both
			// count as missing.
			if (path.Length > 0)
			{
				try 
				{
					return File.Exists(path);
				}
				catch (Exception)
				{
				}
			}
			return false;
		}

		//---------------------------------------------------------------------
		// Internal Classes
		//---------------------------------------------------------------------

		private class UpdateThreadParam
		{
			/// <summary>
			/// Carried to UpdateThread through Thread.Start: the installer arguments, the
			/// requesting application path (quoted in place on the thread), and whether to wait for
			/// the installer to exit.
			/// </summary>
			public string _updataArg;
			public string _requestPath;
			public bool _isWaitUpdataProcess;

			public UpdateThreadParam(string updataArg, string requestPath, bool isWaitUpdataProcess)
			{
				this._updataArg			  = updataArg;
				this._requestPath		  = requestPath;
				this._isWaitUpdataProcess = isWaitUpdataProcess;
			}
		}
	}
}
