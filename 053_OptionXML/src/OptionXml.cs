/*
 * Loads and saves one XML options file whose path is fixed at construction, and every open goes
 * through a helper that retries with short sleeps. A save writes the document to a temporary file
 * beside the target, copies those bytes over the target in place, then deletes the temporary file.
 * The constructor tags the path as the user profile or user preference file, using a management
 * mode read once from the registry and cached in a static field. Those two files get a
 * reload-and-compare check and a backup of the old content. FileSelectRead and FileSelectWrite sit
 * on FileLoad and FileSave to get or set the first text child of the node an XPath selects, and
 * most failures are logged and returned as false.
 */
using DSS.DSSLogger;
using Microsoft.Win32;
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;

namespace OptionXML
{
    public class OptionXml
    {
        #region const

        /// <summary>
        /// Class and method names passed as the first two arguments of every logger call, so log
        /// lines can be filtered by origin.
        /// </summary>
        private const string cstrClassNameOptionXml             = "OptionXml";
        private const string cstrMethodNameFileLoad             = "FileLoad";
        private const string cstrMethodNameFileSave             = "FileSave";
        private const string cstrMethodNameFileSelectWrite      = "FileSelectWrite";
        private const string cstrMethodNameTryToLoad            = "TryToLoad";
        private const string cstrMethodNameTryToSave            = "TryToSave";
        private const string cstrInfoMethodStart                = "Method_Start";
        private const string cstrInfoMethodEnd                  = "Method_End";
        private const string cstrErrorInvalidValuestrFilePath   = "_strFilePath invalid value";
        private const string cstrErrorTooLogFileName            = "filePath too Long";
        private const string cstrErrorOverRetryTmpFileCreate    = "TmpFile Create over count";
        private const string cstrErrorFailedLoadFile            = "File.Load failed";
        private const string cstrErrorNullXnode                 = "Xnode is null";
        private const string cstrErrorXMLFailToSave             = "fail to save xml file";
        private const string cstrFatalXmlException              = "exception:XmlException";
        private const string cstrFatalUnauthorizedAccessException = "exception:UnauthorizedAccessException";
        private const string cstrFatalException                 = "exception:Exception";
        private const string cstrFatalIoException               = "exception:IOException";
        private const string cstrFatalXPathException            = "exception:XPathException";
        private const string cstrFatalFileNotFoundException     = "exception:FileNotFoundException";
        private const string cstrFatalArgumentException         = "exception:ArgumentException";
        private const string cstrFatalNotSupportedException     = "exception:NotSupportedException";
        private const string cstrFatalDirectoryNotFoundException = "exception:DirectoryNotFoundException";
        private const string cstrFatalUriFormatException        = "exception:UriFormatException";

        /// <summary>
        /// Suffix for the temporary save file, e.g. "C:\data\opt.xml" becomes
        /// "C:\data\opt.xml.OptionXML"; its length also enters the path-length check in FileSave.
        /// </summary>
        private const string strTmpExtension                    = ".OptionXML";
        /// <summary>
        /// Attempt count for TryToOpenFileStream: ten attempts with a 20 ms sleep between failures,
        /// so at most nine sleeps (about 180 ms) before giving up.
        /// </summary>
        private const int intRetryTmpFileCreate                 = 10;
        /// <summary>
        /// FileSave rejects a path when path length plus the 10-character temporary suffix exceeds
        /// this, so targets longer than 249 characters cannot be saved.
        /// </summary>
        private const int intFileMaxPath                        = 259;
        #endregion
        #region field

        /// <summary>
        /// システム管理方法
        /// </summary>
        public enum SystemManagementType
        {
            /// <summary>
            /// スタンドアロン型 全員用 
            /// </summary>
            StandaloneSystemAllUser = 1,

            /// <summary>
            /// スタンドアロン型 個人用 
            /// </summary>
            StandaloneSystemIndividual = 2,

            /// <summary>
            /// ワークグループ型 全員用 
            /// </summary>
            WorkgroupSystemAllUser = 3,

            /// <summary>
            /// ワークグループ型 個人用 
            /// </summary>
            WorkgroupSystemIndividual = 4,

            /// <summary>
            /// SCPManagement
            /// </summary>
            SCPManagement = 5,

            /// <summary>
            /// 不明
            /// </summary>
            Unknown = 10,

            /// <summary>
            /// Set by GetSystemManagementType before it reads the registry, and left there when the
            /// key or values are missing or the combination matches no case; because it differs
            /// from Unknown, the registry is then not read again.
            /// </summary>
            None = 99,
        }

        /// <summary>
        /// Members share numeric values (0 and 1 each appear twice), so a value only has meaning
        /// next to the registry value named in the member; casting a raw number back to this enum
        /// cannot tell them apart.
        /// </summary>
        public enum RegistryValue : int
        {
            /// <summary>
            /// InstallMode - スタンドアロン
            /// </summary>
            InstallMode_Standalone = 0,

            /// <summary>
            /// InstallMode - ワークグループ
            /// </summary>
            InstallMode_Workgroup = 1,

            /// <summary>
            /// ConfigManagementMode - 個人設定
            /// </summary>
            ConfigManagementMode_Individual = 0,

            /// <summary>
            /// ConfigManagementMode - 全員設定
            /// </summary>
            ConfigManagementMode_AllUser = 1,

            /// <summary>
            /// InstallMode=1 and ConfigManagementMode=20 - SCP運用
            /// </summary>
            ConfigManagementMode_SCPManagement = 20,

            /// <summary>
            /// OLEType - OLEが埋め込みオブジェクト
            /// </summary>
            OLEType_Embedded = 1,

            /// <summary>
            /// OLEType - OLEがリンクオブジェクト（対象無し）
            /// </summary>
            OLEType_Linked = 2,
        };

        public string strBackupExtension
        {
            get { return _strBackupExtension; }
        }

        public string strFilePath
        {
            get { return _strFilePath; }
        }

        public string strErrorExtension
        {
            get { return _strErrorExtension; }
        }

        public string strErrorExtension2
        {
            get { return _strErrorExtension2; }
        }

        /// <summary>
        /// Equals the temporary file path plus ".Error", e.g. "opt.xml.OptionXML.Error";
        /// CheckProfileError copies an unreadable temporary file here.
        /// </summary>
        public string strErrorFilePath
        {
            get { return _strFilePath + ".OptionXML.Error"; }
        }

        /// <summary>
        /// Differs from strErrorFilePath: "opt.xml.Error" rather than "opt.xml.OptionXML.Error".
        /// </summary>
        public string strErrorFilePathMesDone
        {
            get { return _strFilePath + _strErrorExtension; }
        }

        /// <summary>
        /// システム管理方法
        /// </summary>
        private static SystemManagementType managementType = SystemManagementType.Unknown;

        /// <summary>
        /// TryToFileSave copies the previous target content to path + ".BackupXML" before
        /// overwriting, but only in the checked save mode.
        /// </summary>
        private const string _strBackupExtension = ".BackupXML";
        private const string _strErrorExtension = ".Error";
        private const string _strErrorExtension2 = ".Error2";

        /// <summary>
        /// オブジェクトログ
        /// </summary>
        private IDssLog logging = LogManager.GetFileLogger(ComponentType.Service);

        /// <summary>
        /// ファイルパス
        /// </summary>
        private string _strFilePath = string.Empty;

        /// <summary>
        /// Both flags are fixed in the constructor and decide whether FileSave(XmlDocument) uses
        /// the checked save with backup.
        /// </summary>
        private bool isUserProfile = false;
        private bool isUserPreference = false;

        /// <summary>
        /// XMLファイルを保存する前にエラーチェックをする
        /// </summary>
        public enum XMLFileSaveOption : uint
        {
            None = 0,
            NeedErrorCheck = 1,
            Indent = 2,
        }

        #endregion

        #region method

        public OptionXml(string strFilePath)
        {
            // Inserts a missing separator after a drive letter, e.g. "C:data\opt.xml" becomes
            // "C:\data\opt.xml"; "C:\opt.xml", UNC and relative paths pass unchanged. A null or
            // empty argument is stored as is, and load and save then fail.
            if (!string.IsNullOrEmpty(strFilePath)
                && (3 <= strFilePath.Length)
                && (Path.VolumeSeparatorChar == strFilePath[1])
                && (Path.DirectorySeparatorChar != strFilePath[2]))
            {
                _strFilePath = strFilePath.Insert(2, Path.DirectorySeparatorChar.ToString());
            }
            else
            {
                _strFilePath = strFilePath;
            }
            // The profile and preference checks compare the argument as passed, not the normalized
            // _strFilePath.
            isUserProfile = IsUserProfile(strFilePath);
            if(!isUserProfile)
            {
                // The preference check is skipped once the profile matched, since either flag
                // alone selects the same checked save.
                isUserPreference = IsUserPreference(strFilePath);
            }
        }

        /// <summary>
        /// Resolves the management mode on first use. It then builds the expected profile path for
        /// that mode and compares with ordinal, case-sensitive string equality. SCP, None and
        /// Unknown modes never match.
        /// </summary>
        public bool IsUserProfile(string strFilePath)
        {
            // ユーザープロファイルはビルド時の設定にかかわらず所定配置とする
            //配置ディレクトリ	　　%APPDATA%\Minoza\ODMSR8\DMTM\<user name>.xml	(Standalone System Individual)
            //配置ディレクトリ	　　%ALLUSERSPROFILE%\Minoza\ODMSR8\DMTM\<computer name>.xml	(Standalone System AllUser)

            if (managementType == SystemManagementType.Unknown)
                GetSystemManagementType(out managementType);
            // Any exception from the environment lookups is swallowed and the path is treated as
            // not being the profile.
            try
            {
                if ((managementType == SystemManagementType.StandaloneSystemIndividual) || (managementType == SystemManagementType.WorkgroupSystemIndividual))
                {
                    // Individual modes: roaming application data (with trailing separator) + fixed
                    // subfolder + user name + ".xml".
                    StringBuilder path_temp = new StringBuilder();
                    path_temp.Append(GetUserProfilePath());
                    path_temp.Append(@"Minoza\ODMSR8\DMTM\");
                    path_temp.Append(Environment.UserName);
                    path_temp.Append(".xml");

                    if (strFilePath == path_temp.ToString())
                        return true;
                }
                else if ((managementType == SystemManagementType.StandaloneSystemAllUser) || (managementType == SystemManagementType.WorkgroupSystemAllUser))
                {
                    // All-user modes use the common application data folder as returned, so the
                    // suffix here starts with its own backslash, followed by the machine name and
                    // ".xml".
                    StringBuilder path_temp = new StringBuilder();
                    path_temp.Append(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
                    path_temp.Append(@"\Minoza\ODMSR8\DMTM\");
                    path_temp.Append(Environment.MachineName);
                    path_temp.Append(".xml");

                    if (strFilePath == path_temp.ToString())
                        return true;
                }
            }
            catch (Exception)
            {

            }

            return false;
        }

        /// <summary>
        /// Unlike IsUserProfile, this ignores the management mode: the preference file always sits
        /// at one fixed name under roaming application data.
        /// </summary>
        public bool IsUserPreference(string strFilePath)
        {
            // ユーザー設定はビルド時の設定にかかわらず所定配置とする
            //配置ディレクトリ	　　%APPDATA%\Minoza\ODMSR8\DMTM\Preference.xml	

            try
            {
                StringBuilder path_temp = new StringBuilder();
                path_temp.Append(GetUserProfilePath());
                path_temp.Append(@"Minoza\ODMSR8\DMTM\Preference.xml");

                if (strFilePath == path_temp.ToString())
                    return true;
            }
            catch (Exception)
            {

            }

            return false;
        }

        /// <summary>
        /// Guarantees a trailing backslash so relative suffixes like the ones in IsUserProfile and
        /// IsUserPreference append without a doubled or missing separator.
        /// </summary>
        private string GetUserProfilePath()
        {
            string strPath;
            strPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            if (!strPath.EndsWith(@"\"))
            {
                strPath += @"\";
            }

            return strPath;
        }

        /// <summary>
        /// Maps two machine-wide registry values to a mode. ConfigManagementMode 0 gives individual
        /// and 1 gives all-user, each as standalone when InstallMode is 0 and workgroup for any
        /// other InstallMode. Mode 20 with InstallMode 1 gives SCP, and anything else leaves None.
        /// The bool result is ignored by IsUserProfile.
        /// </summary>
        private bool GetSystemManagementType(out SystemManagementType emSysMgt)
        {
            emSysMgt = SystemManagementType.None;

            try
            {
                // A missing key yields false with None; a missing value makes ToString throw on
                // null, which the catch also turns into false.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Minoza\ODMSR8\Install");
                if (key == null)
                    return false;
                uint iInstallMode;
                if (!uint.TryParse(key.GetValue("InstallMode").ToString(), out iInstallMode))
                    return false;
                uint iConfigManMode;
                if (!uint.TryParse(key.GetValue("ConfigManagementMode").ToString(), out iConfigManMode))
                    return false;

                // システム管理方法の判定
                if (iConfigManMode == (uint)RegistryValue.ConfigManagementMode_Individual)
                {
                    // スタンドアロン型 or ワークグループ型 なら、個人用用での運用となる
                    emSysMgt = (iInstallMode == (uint)RegistryValue.InstallMode_Standalone) ? SystemManagementType.StandaloneSystemIndividual : SystemManagementType.WorkgroupSystemIndividual;
                }
                else if (iConfigManMode == (uint)RegistryValue.ConfigManagementMode_AllUser)
                {
                    // スタンドアロン型 or ワークグループ型 なら、全員用での運用となる
                    emSysMgt = (iInstallMode == (uint)RegistryValue.InstallMode_Standalone) ? SystemManagementType.StandaloneSystemAllUser : SystemManagementType.WorkgroupSystemAllUser;
                }
                else if ((iInstallMode == (uint)RegistryValue.InstallMode_Workgroup) && (iConfigManMode == (uint)RegistryValue.ConfigManagementMode_SCPManagement))
                {
                    // IsUserProfile has no branch for this mode, so under SCP management no path
                    // counts as the user profile.
                    emSysMgt = SystemManagementType.SCPManagement;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// XMLファイルを読み込む。
        /// </summary>
        /// <param name="xmlDoc">ファイルから読み込む値の格納先。XmlDocumentクラスNew直後に入ります。</param>
        /// <returns>読み出し成功/失敗</returns>
        public bool FileLoad(out XmlDocument xmlDoc)
        {
            // The out document is always a fresh non-null instance, left empty when loading fails.
            xmlDoc = new XmlDocument();

            if (string.IsNullOrEmpty(_strFilePath))
            {
                return false;
            }

            // Opens with FileShare.Read so other readers may coexist but writers are blocked
            // during the load; the using closes the file once parsing ends.
            using (FileStream fs = TryToOpenFileStream(_strFilePath, FileMode.Open, FileAccess.Read, FileShare.Read, intRetryTmpFileCreate))
            {
                if (fs != null)
                {
                    return TryToLoad(xmlDoc, fs);
                }
                else
                {
                    this.logging.Error(cstrClassNameOptionXml, cstrMethodNameFileLoad, "排他Openに失敗 : {0}", _strFilePath);
                    return false;
                }
            }
        }

        /// <summary>
        /// XMLファイルを書き込む
        /// </summary>
        /// <param name="xmlDoc">ファイル書き込み対象</param>
        /// <returns>保存成功/失敗</returns>
        public bool FileSave(XmlDocument xmlDoc)
        {
            if (isUserProfile || isUserPreference)
            {
                // Profile and preference files are saved from a clone with the error check and
                // backup; other files go straight through without checking.
                xmlDoc = (XmlDocument)(xmlDoc.Clone());
                return FileSave(ref xmlDoc, XMLFileSaveOption.NeedErrorCheck);
            }
            else
            {
                return FileSave(ref xmlDoc, XMLFileSaveOption.None);
            }
        }

        /// <summary>
        /// The option is compared with == NeedErrorCheck further down, so only that exact value
        /// enables the check; a combined value such as NeedErrorCheck|Indent behaves like None.
        /// </summary>
        public bool FileSave(XmlDocument xmlDoc, XMLFileSaveOption option)
        {
            return FileSave(ref xmlDoc, option);
        }

        /// <summary>
        /// Validates the path, writes through a temporary file and always tries to delete it
        /// afterwards. Only the target, the backup and the error copy remain on disk.
        /// </summary>
        private bool FileSave(ref XmlDocument xmlDoc, XMLFileSaveOption option)
        {
            if (string.IsNullOrEmpty(_strFilePath))
            {
                logging.Error(cstrClassNameOptionXml, cstrMethodNameFileSave, cstrErrorInvalidValuestrFilePath);
                return false;
            }

            // パスの長さが上限を超える→エラーとする、	xmlDoc == nullならアウト
            if (_strFilePath.Length + strTmpExtension.Length > intFileMaxPath || xmlDoc == null)
            {
                // This message is logged both for an overlong path and for a null document.
                logging.Error(cstrClassNameOptionXml, cstrMethodNameFileSave, cstrErrorTooLogFileName);
                return false;
            }

            //テンポラリファイルの作成
            string strTmpPath= _strFilePath + strTmpExtension;

            // The result is kept, and the temporary file is deleted whether the save succeeded or
            // not; a failed delete is only logged and does not change the result.
            bool bTmpRet = TryToFileSave(ref xmlDoc, option, strTmpPath);
            try
            {
                if (File.Exists(strTmpPath))
                    File.Delete(strTmpPath);
            }
            catch(Exception ex)
            {
                logging.Error(cstrClassNameOptionXml, cstrMethodNameFileSave, "Temporaryファイルの削除に失敗", ex);
            }
            return bTmpRet;
        }

        /// <summary>
        /// 特定の値をファイルから読み出す。
        /// </summary>
        /// <param name="strXPath">読み出したい値を指すXPath</param>
        /// <param name="strValue">ファイルから読み込む値の格納先。</param>
        /// <returns>読み出し成功/失敗</returns>
        public bool FileSelectRead(string strXPath, out string strValue)
        {
            // A selected node with no text child returns true with an empty string, so true does
            // not mean a value was present.
            strValue = string.Empty;
            // This instance is replaced by the one FileLoad creates through its out parameter.
            XmlDocument xmlDoc = new XmlDocument();
            if (!FileLoad(out xmlDoc))
            {
                return false;
            }

            try
            {
                // SelectSingleNode returns the first match in document order, so an XPath matching
                // several nodes reads only the first.
                XmlNode selectNode = xmlDoc.SelectSingleNode(strXPath);

                if (selectNode == null)
                {
                    return false;
                }
                if (selectNode.FirstChild != null)
                {
                    // Takes only the first child of type Text, e.g. <a>x<b/>y</a> yields "x";
                    // CDATA and whitespace children are of other node types and are skipped.
                    for (int i = 0; i < selectNode.ChildNodes.Count; i++)
                    {
                        if (selectNode.ChildNodes[i].NodeType == XmlNodeType.Text)
                        {
                            strValue = selectNode.ChildNodes[i].Value;

                            break;
                        }
                    }
                }
            }
            catch (System.Xml.XPath.XPathException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 特定の値をファイルに書き込む
        /// </summary>
        /// <param name="strXPath">書き込みたい値を指すXPath</param>
        /// <param name="strValue">書き込む値</param>
        /// <returns>保存成功/失敗</returns>
        public bool FileSelectWrite(string strXPath, string strValue)
        {
            XmlDocument xmlDoc = new XmlDocument();
            if (!FileLoad(out xmlDoc))
            {
                logging.Error(cstrClassNameOptionXml, cstrMethodNameFileSelectWrite, cstrErrorFailedLoadFile);
                return false;
            }

            try
            {
                // The whole file is loaded, changed in memory and rewritten by FileSave, not
                // patched in place.
                XmlNode selectNode = xmlDoc.SelectSingleNode(strXPath);

                if (selectNode == null)
                {
                    logging.Error(cstrClassNameOptionXml, cstrMethodNameFileSelectWrite, cstrErrorNullXnode);
                    return false;
                }

                // 追加したいノードがあるノードに更に子ノードがあるとき、
                // あるノードの値(InnerText)は設定できない。
                //  (目的のノードのValueにいくつかのNull文字が設定されるだけ)
                // データを持っている可能性があるノードを探して、値を設定する。
                if (selectNode.FirstChild != null)
                {
                    // i is declared outside the loop so the check below can tell whether the loop
                    // ended without finding a text node.
                    int i = 0;
                    for (i = 0; i < selectNode.ChildNodes.Count; i++)
                    {
                        if (selectNode.ChildNodes[i].NodeType == XmlNodeType.Text)
                        {
                            selectNode.ChildNodes[i].Value = strValue;

                            break;
                        }
                    }
                    // No text child among existing children: a new text node is prepended, so
                    // child elements stay, e.g. <a><b/></a> becomes <a>v<b/></a>.
                    if (i >= selectNode.ChildNodes.Count)
                    {
                        XmlNode newNode = xmlDoc.CreateNode(XmlNodeType.Text, "", null);
                        newNode.Value = strValue;
                        selectNode.PrependChild(newNode);
                    }
                }
                else
                {
                    // A childless node gets its value as a single text node through InnerText.
                    selectNode.InnerText = strValue;
                }
            }
            catch (System.Xml.XPath.XPathException xmlException)
            {
                logging.Fatal(cstrClassNameOptionXml, cstrMethodNameFileSelectWrite, cstrFatalXPathException, xmlException);
                return false;
            }

            // Uses the one-argument FileSave so the profile and preference files still get the
            // checked save.
            return FileSave(xmlDoc);
        }

        /// <summary>
        /// tryCount counts attempts, so a value of 1 or less still makes one attempt. Each failure
        /// logs the exception and the remaining count, and null is returned when all attempts fail.
        /// </summary>
        private FileStream TryToOpenFileStream(string fileName, FileMode mode, FileAccess access, FileShare share, int tryCount)
        {
            FileStream fs = null;
            while (true)
            {
                tryCount--;
                try
                {
                    fs = new FileStream(fileName, mode, access, share);
                }
                catch (Exception e)
                {
                    this.logging.Error(cstrClassNameOptionXml, "TryToOpenFileStream", "FileStream .ctor Exception", e);
                    this.logging.Info(cstrClassNameOptionXml, "TryToOpenFileStream", "残りTry回数 : {0}", tryCount);
                }
                if ((fs != null) || (tryCount <= 0))
                {
                    break;
                }
                // Short pause before the next attempt, giving another process holding the file
                // time to release it.
                Thread.Sleep(20);
            }
            if (fs == null)
            {
                this.logging.Error(cstrClassNameOptionXml, "TryToOpenFileStream", "ファイルオープンに失敗 : {0}", fileName);
            }

            return fs;
        }

        /// <summary>
        /// Rewinds both streams, copies all of input, then truncates output to input's length. An
        /// old 500-byte file overwritten with 300 bytes ends at 300 bytes, with no stale tail.
        /// </summary>
        private static void CopyStream(Stream input, Stream output)
        {
            if (input.CanSeek)
                input.Position = 0;

            if (output.CanSeek)
                output.Position = 0;

            input.CopyTo(output);

            // Reading input.Length requires a seekable input; the file streams passed here are all
            // seekable.
            output.SetLength(input.Length);
            output.Flush();
        }

        private bool TryToLoad(XmlDocument xmlDoc, FileStream fs)
        {
            if ((xmlDoc == null) || (fs == null))
            {
                return false;
            }
            try
            {
                // Rewinds first because the stream may have just been written, as in
                // CheckProfileError, where the position sits at the end after Save.
                fs.Position = 0;
                xmlDoc.Load(fs);
            }
            catch (FileNotFoundException e)
            {
                this.logging.Fatal(cstrClassNameOptionXml, cstrMethodNameTryToLoad, cstrFatalFileNotFoundException, e);
                return false;
            }
            catch (XmlException e)
            {
                this.logging.Fatal(cstrClassNameOptionXml, cstrMethodNameTryToLoad, cstrFatalXmlException, e);
                return false;
            }
            catch (ArgumentException e)
            {
                this.logging.Fatal(cstrClassNameOptionXml, cstrMethodNameTryToLoad, cstrFatalArgumentException, e);
                return false;
            }
            catch (NotSupportedException e)
            {
                this.logging.Fatal(cstrClassNameOptionXml, cstrMethodNameTryToLoad, cstrFatalNotSupportedException, e);
                return false;
            }
            catch (DirectoryNotFoundException e)
            {
                this.logging.Fatal(cstrClassNameOptionXml, cstrMethodNameTryToLoad, cstrFatalDirectoryNotFoundException, e);
                return false;
            }
            catch (UriFormatException e)
            {
                this.logging.Fatal(cstrClassNameOptionXml, cstrMethodNameTryToLoad, cstrFatalUriFormatException, e);
                return false;
            }
            catch (Exception e)
            {
                // Every failure, typed or not, is logged as fatal and reported as false, so
                // callers only see the bool.
                this.logging.Fatal(cstrClassNameOptionXml, cstrMethodNameTryToLoad, cstrFatalException, e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes at the stream's current position, which is 0 for the freshly created temporary
        /// file. Exception types not caught here propagate to the catch in TryToFileSave.
        /// </summary>
        private bool TryToSave(ref XmlDocument xmlDoc, FileStream fs)
        {
            try
            {
                xmlDoc.Save(fs);
            }
            catch (XmlException e)
            {
                this.logging.Fatal(cstrClassNameOptionXml, cstrMethodNameTryToSave, cstrFatalXmlException, e);
                return false;
            }
            catch (UnauthorizedAccessException e)
            {
                this.logging.Fatal(cstrClassNameOptionXml, cstrMethodNameTryToSave, cstrFatalUnauthorizedAccessException, e);
                return false;
            }
            catch (IOException e)
            {
                this.logging.Fatal(cstrClassNameOptionXml, cstrMethodNameTryToSave, cstrFatalIoException, e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Re-reads the just-written temporary stream into a new document and compares InnerXml
        /// strings. A mismatch returns false without logging. An unparsable result is copied to
        /// strErrorFilePath before returning false.
        /// </summary>
        private bool CheckProfileError(XmlDocument xmlDoc, FileStream fs)
        {
            XmlDocument tempDoc = new XmlDocument();
            bool loadResult = TryToLoad(tempDoc, fs);
            if (loadResult)
            {
                if (xmlDoc.InnerXml != tempDoc.InnerXml)
                    return false;
            }
            else
            {
                logging.Error(cstrClassNameOptionXml, "CheckProfileError", "TryToLoadに失敗");

                if (fs != null)
                {
                    logging.Error(cstrClassNameOptionXml, "CheckProfileError", "失敗ファイル {0}", fs.Name);
                }

                try
                {
                    // Opened with FileMode.Create, so an older error copy is replaced by the
                    // latest failing content.
                    using (FileStream erfs = TryToOpenFileStream(strErrorFilePath, FileMode.Create, FileAccess.Write, FileShare.None, intRetryTmpFileCreate))
                    {
                        CopyStream(fs, erfs);
                    }
                }
                catch (Exception ex)
                {
                    logging.Error(cstrClassNameOptionXml, "CheckProfileError", "CopyStreamに失敗", ex);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Order matters: write the temporary file, optionally verify it, and only then open the
        /// target. The target is not touched unless the new content was written, and in checked
        /// mode verified.
        /// </summary>
        private bool TryToFileSave(ref XmlDocument xmlDoc, XMLFileSaveOption option, string tempFilePath)
        {
            try
            {
                using (FileStream tempfs = TryToOpenFileStream(tempFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.None, intRetryTmpFileCreate))
                {
                    if (tempfs == null)
                    {
                        return false;
                    }
                    if (!TryToSave(ref xmlDoc, tempfs))
                    {
                        return false;
                    }
                    if (option == XMLFileSaveOption.NeedErrorCheck)
                    {
                        if (!CheckProfileError(xmlDoc, tempfs))
                        {
                            return false;
                        }
                    }
                    // The target is opened exclusively with OpenOrCreate, which does not truncate,
                    // so its old bytes stay readable for the backup until CopyStream overwrites
                    // them.
                    using (FileStream fs4 = TryToOpenFileStream(_strFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None, 10))
                    {
                        if (fs4 == null)
                        {
                            return false;
                        }
                        // The backup is made only in checked mode and only when the target already
                        // has content, so a first save creates no empty backup.
                        if ((option == XMLFileSaveOption.NeedErrorCheck) && (fs4.Length > 0L))
                        {
                            string MigraFilePath = _strFilePath + _strBackupExtension;
                            using (FileStream bufds = TryToOpenFileStream(MigraFilePath, FileMode.Create, FileAccess.Write, FileShare.None, intRetryTmpFileCreate))
                            {
                                CopyStream(fs4, bufds);
                            }
                        }
                        // Overwrites the target in place from the temporary file, and the
                        // truncation in CopyStream drops any leftover old bytes.
                        CopyStream(tempfs, fs4);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception here, including one raised while closing the streams, makes the
                // save report false.
                logging.Error(cstrClassNameOptionXml, cstrMethodNameFileSave, "FileStreamの解放に失敗", ex);
                return false;
            }
            return true;
        }

        #endregion
    }
}
