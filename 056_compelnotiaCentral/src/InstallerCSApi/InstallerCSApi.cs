/*
 * Provides installer steps: an HTTP check of a server, rewriting client and server XML config
 * files, reading server settings back, license validation through a native DLL, writing license
 * and hardware rows to the database, restoring a database backup, importing a certificate and
 * copying files. Nearly every method catches all exceptions and reports failure as false, or -1
 * for the copy. XML edits go through private helpers that throw when a node, attribute or keyed
 * child is missing, so a wrong config layout becomes a false result. Database methods set
 * BLDBConnection's static fields before creating a BLTransactionManager, which opens its
 * connection from them. IS_AllFileCopy and IS_DBRestore show a splash form on a separate STA
 * thread kept in static fields.
 */
using System;
using System.Text;

using System.IO;
using System.Windows.Forms;
using System.Threading;

using System.Xml;

using System.Security.Cryptography.X509Certificates;

using System.Net;

using System.Data.SqlClient;

using com.pelnotia.Service;

using com.pelnotia.Central.InstallerCSForm;
using com.pelnotia.Central.Common.Util;
using com.pelnotia.Central.Server.DS.DB;

namespace com.pelnotia.Central.InstallerCSApi
{
    public class InstallerCSApi
    {
        /// <summary>
        /// Native check with the string marshalled as UTF-16 and the stdcall convention. A missing
        /// DLL or entry point throws at call time, and IS_LicenseKeyCheck catches it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("InstallerCApi.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool IS_C_LicenseKeyCheck(string LicenseKey);

        public bool IS_DSConnectCheck(string IpAddress, string PortNo)
        {
            bool function_return_value = false;

            try
            {
                string CheckURL = "http://" + IpAddress + ":" + PortNo + "/";

                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(CheckURL);
                req.Method = "GET";

                req.KeepAlive = false;
                // Timeout is in milliseconds, so 10 seconds; a timeout throws WebException, and
                // the catch below turns it into false.
                req.Timeout = 10000;

                // An error HTTP status also throws WebException here, so only a successful
                // response reaches the body check.
                HttpWebResponse res = (HttpWebResponse)req.GetResponse();

                StreamReader sr = new StreamReader(res.GetResponseStream());

                try
                {
                    string strResponse = sr.ReadToEnd();

                    // Success needs only the case-sensitive text "<dss_service" somewhere in the
                    // body; any other reply leaves the result false.
                    if (strResponse.IndexOf("<dss_service") >= 0)
                    {
                        function_return_value = true;
                    }
                }
                finally
                {
                    if (sr != null)
                        sr.Dispose();
                }

            }
            catch (Exception Ex)
            {
                // The message is captured but not used; every failure simply yields false.
                string ExMsg = Ex.Message;
            }

            return (function_return_value);
        }

        /// <summary>
        /// Updates two client files: ConfigFilePath gets the user, organization, host and ports,
        /// and SettingFilePath gets the path of that file and the trace log path. Every entry must
        /// already exist, or the helper throws and the method returns false.
        /// </summary>
        public bool IS_AMConfigRegist(string SettingFilePath, string ConfigFilePath, string AMLogFilePath,
                                      string UserName, string CompanyName, string IpAddress, string HttpPortNo, string HttpsPortNo)
        {
            bool function_return_value = true;

            try
            {
                // Pelnotia.Central.Client.config
                XmlDocument objXmlDocumentConfig = new XmlDocument();
                // With no resolver, Load does not fetch external DTDs or entities that the file
                // refers to.
                objXmlDocumentConfig.XmlResolver = null;
                objXmlDocumentConfig.Load(ConfigFilePath);
                string xmlPath = @"configuration/appSettings";
                XmlNode objXmlNode = xmlNodeGet(objXmlDocumentConfig, xmlPath);
                string keyAttribute = "key";
                string targetAttribute = "value";
                // Matches the first appSettings child whose key attribute is exactly "USERNAME",
                // such as an add element, and replaces its value attribute.
                xmlChildAttributesDataSet(objXmlNode, keyAttribute, "USERNAME", targetAttribute, UserName);
                xmlChildAttributesDataSet(objXmlNode, keyAttribute, "ORGANIZATION", targetAttribute, CompanyName);
                xmlChildAttributesDataSet(objXmlNode, keyAttribute, "HTTP_MACHINE_NAME", targetAttribute, IpAddress);
                xmlChildAttributesDataSet(objXmlNode, keyAttribute, "HTTP_PORT", targetAttribute, HttpPortNo);
                xmlChildAttributesDataSet(objXmlNode, keyAttribute, "HTTPS_PORT", targetAttribute, HttpsPortNo);
                // The first file is saved before the second is loaded, so a failure in the second
                // file leaves the first one already changed.
                objXmlDocumentConfig.Save(ConfigFilePath);

                // Pelnotia.Central.Client.exe.config
                objXmlDocumentConfig.Load(SettingFilePath);
                xmlPath = @"configuration/appSettings";
                objXmlNode = xmlNodeGet(objXmlDocumentConfig, xmlPath);
                xmlChildAttributesDataSet(objXmlNode, keyAttribute, "SETTING_FILE_PATH", targetAttribute, ConfigFilePath);

                xmlPath = @"configuration/system.diagnostics/trace/listeners";
                objXmlNode = xmlNodeGet(objXmlDocumentConfig, xmlPath);
                // Finds the trace listener whose name is "myListener" and points its
                // initializeData at the log file.
                xmlChildAttributesDataSet(objXmlNode, "name", "myListener", "initializeData", AMLogFilePath);
                objXmlDocumentConfig.Save(SettingFilePath);

            }
            catch (Exception Ex)
            {
                string ExMsg = Ex.Message;
                function_return_value = false;
            }

            return (function_return_value);
        }

        public bool IS_LicenseKeyCheck(string LicenseKey)
        {
            try
            {
                // Returns the native result unchanged; only exceptions are mapped to false.
                return (IS_C_LicenseKeyCheck(LicenseKey));
            }
            catch (Exception Ex)
            {
                string ExMsg = Ex.Message;

                return (false);
            }

        }

        public bool IS_DSConfigRegist(string DSConfigFilePath, string BTConfigFilePath,
                                      string UserName, string CompanyName, string ReportUse,
                                      string Server, string DataBase, string Userid, string Password,
                                      string HttpPortNo, string HttpsPortNo, string DictationPath, string RepositoryPath,
                                      string NetUser, string NetPassword)
        {
            // Every edit below works on the in-memory document, which is saved once at the end, so
            // any missing node leaves DSConfigFilePath untouched.
            bool function_return_value = true;

            try
            {
                XmlDocument objXmlDocumentConfig = new XmlDocument();
                objXmlDocumentConfig.XmlResolver = null;
                objXmlDocumentConfig.Load(DSConfigFilePath);

                // PelnotiaCentralServerDSHost.exe.config
                string xmlPath = @"configuration/server-setting/user-infomation/user";
                XmlNode objXmlNode = xmlNodeGet(objXmlDocumentConfig, xmlPath);
                // Sets attributes on the first node matched by the path; a missing attribute
                // throws instead of being added.
                xmlAttributesDataSet(objXmlNode, "username", UserName);
                xmlAttributesDataSet(objXmlNode, "organization", CompanyName);

                xmlPath = @"configuration/server-setting/reports-view/report";
                objXmlNode = xmlNodeGet(objXmlDocumentConfig, xmlPath);
                xmlAttributesDataSet(objXmlNode, "preview", ReportUse);

                xmlPath = @"configuration/db-connection/connect";
                objXmlNode = xmlNodeGet(objXmlDocumentConfig, xmlPath);
                xmlAttributesDataSet(objXmlNode, "server", Server);
                xmlAttributesDataSet(objXmlNode, "database", DataBase);
                xmlAttributesDataSet(objXmlNode, "userid", Userid);
                xmlAttributesDataSet(objXmlNode, "password", Password);

                string keyAttribute = "name";
                string targetAttribute = "port";

                xmlPath = @"configuration/server-setting/servers";
                objXmlNode = xmlNodeGet(objXmlDocumentConfig, xmlPath);
                // Children of servers are told apart by their name attribute ("http" or "https"),
                // and their port attribute is replaced.
                xmlChildAttributesDataSet(objXmlNode, keyAttribute, "http", targetAttribute, HttpPortNo);
                xmlChildAttributesDataSet(objXmlNode, keyAttribute, "https", targetAttribute, HttpsPortNo);

                xmlPath = @"configuration/server-setting/use-directory";
                objXmlNode = xmlNodeGet(objXmlDocumentConfig, xmlPath);
                // Only the "dictation" entry is changed; the "shared" entry that IS_DSConfigGet
                // reads keeps its value.
                xmlChildAttributesDataSet(objXmlNode, "name", "dictation", "path", DictationPath);

                xmlPath = @"configuration/server-setting/network-account/account";
                objXmlNode = xmlNodeGet(objXmlDocumentConfig, xmlPath);
                xmlAttributesDataSet(objXmlNode, "username", NetUser);
                xmlAttributesDataSet(objXmlNode, "password", NetPassword);

                objXmlDocumentConfig.Save(DSConfigFilePath);

            }
            catch (Exception Ex)
            {
                string ExMsg = Ex.Message;
                function_return_value = false;
            }

            return (function_return_value);

        }

        public bool IS_DBInstallInfoRegist(string Server, string DataBase, string Userid, string Password, string LicenseKey)
        {
            bool function_return_value = true;

            BLTransactionManager objBLTransactionManager = null;

            #region #2. SQL文

            // ①ﾗｲｾﾝｽ情報
            StringBuilder sb01 = new StringBuilder();
            // Deleting any row with this key before the insert means running registration again
            // leaves one row for the key instead of adding another.
            sb01.Append("DELETE FROM LICENSEMASTER WHERE LICENSEKEY = @licensekey");

            // ②ﾗｲｾﾝｽ情報
            StringBuilder sb02 = new StringBuilder();
            sb02.Append("INSERT INTO LICENSEMASTER")
                .Append(" (LICENSEKEY, LICENSEINFO, ACTIVATECOUNT, TIMESTAMP)")
                .Append(" VALUES(@licensekey, @licenseinfo, @activatecount, @timestamp)");

            // ③ﾊｰﾄﾞｳｪｱ情報ﾃﾞｰﾀｸﾘｱ
            StringBuilder sb03 = new StringBuilder();

            // The hardware row always uses SEQNO 0, so this clears the previous registration
            // before the insert below.
            sb03.Append("DELETE FROM DSHARDWARE WHERE SEQNO = 0");

            // ④ﾊｰﾄﾞｳｪｱ情報登録
            StringBuilder sb04 = new StringBuilder();
            sb04.Append("INSERT INTO DSHARDWARE")
                .Append(" (SEQNO, HASHKEY, HARDWAREINFO, ACTIVATECOUNT, TIMESTAMP)")
                .Append(" VALUES(@seqno, @hashkey, @hardwareinfo, @activatecount, @timestamp)");

            #endregion

            try
            {
                ///////////////////////////////////////////////////////////////////////////
                /// 環境情報設定
                ///////////////////////////////////////////////////////////////////////////

                BLDBConnection.DbServer = Server;
                BLDBConnection.DbDatabase = DataBase;
                BLDBConnection.DbUserid = Userid;
                BLDBConnection.DbPassword = Password;

                objBLTransactionManager = new BLTransactionManager();
                // The deletes and inserts below share one transaction, so a failure part way is
                // undone by the Rollback in finally.
                objBLTransactionManager.BeginTransaction();

                ///////////////////////////////////////////////////////////////////////////
                /// 現在時刻の取得
                ///////////////////////////////////////////////////////////////////////////

                DateTime dateNow = DateTime.Now;
                // A 17-digit timestamp from year down to milliseconds, used for both rows.
                string TimeStamp = dateNow.ToString("yyyyMMddHHmmssfff");
                // 暗号化インスタンスの取得
                CMCryptogram objCMCryptogram = new CMCryptogram();

                ///////////////////////////////////////////////////////////////////////////
                /// ﾗｲｾﾝｽ情報登録
                ///////////////////////////////////////////////////////////////////////////
                string LicenseKeyWk = "";
                
                // License rows are written only for a 20-character key; any other key, or null,
                // skips them but still registers the hardware.
                if ((LicenseKey != null) && (LicenseKey.Length == 20))
                {
                    // Characters 4 to 7 are read as hex. For a key starting "ABCD00FF", "00FF"
                    // gives 255 and LicenseKeyWk becomes "255,ABCD,<yyyyMMddTHHmmss>,,none".
                    // Non-hex characters throw FormatException, giving false and a rollback.
                    int optNo = Convert.ToInt32(LicenseKey.Substring(4, 4), 16);
                    LicenseKeyWk = optNo.ToString() + "," + LicenseKey.Substring(0, 4) + "," 
                                 + dateNow.ToString("yyyyMMdd\\THHmmss") + ",,none";
                    string LicenseInfo;
                    // Stored as the lowercase hex string produced by CMCryptogram; the bool result
                    // is not checked.
                    objCMCryptogram.ExecEncrypt(LicenseKeyWk, out LicenseInfo);

                    objBLTransactionManager.SetSql(sb01.ToString());
                    objBLTransactionManager.AddParameter("@licensekey", LicenseKey);
                    objBLTransactionManager.ExecuteQuery();

                    objBLTransactionManager.SetSql(sb02.ToString());
                    objBLTransactionManager.AddParameter("@licensekey", LicenseKey);
                    objBLTransactionManager.AddParameter("@licenseinfo", LicenseInfo);
                    objBLTransactionManager.AddParameter("@activatecount", 0);
                    objBLTransactionManager.AddParameter("@timestamp", TimeStamp);
                    objBLTransactionManager.ExecuteQuery();
                }


                ///////////////////////////////////////////////////////////////////////////
                /// ﾊｰﾄﾞｳｪｱ情報登録
                ///////////////////////////////////////////////////////////////////////////
                Service.Hardware objHardware = new Service.Hardware();
                string HashKey = objHardware.GetHID();
                string HardwareInfo = dateNow.ToString("yyyyMMdd\\THHmmss") + ",,none";
                string HardwareWork;
                // The hardware record holds only the encrypted timestamp followed by ",,none".
                objCMCryptogram.ExecEncrypt(HardwareInfo, out HardwareWork);

                objBLTransactionManager.SetSql(sb03.ToString());
                objBLTransactionManager.ExecuteQuery();

                objBLTransactionManager.SetSql(sb04.ToString());
                objBLTransactionManager.AddParameter("@seqno", 0);
                objBLTransactionManager.AddParameter("@hashkey", HashKey);
                objBLTransactionManager.AddParameter("@hardwareinfo", HardwareWork);
                objBLTransactionManager.AddParameter("@activatecount", 0);
                objBLTransactionManager.AddParameter("@timestamp", TimeStamp);
                objBLTransactionManager.ExecuteQuery();

                // After Commit the transaction's Connection is null, so the Rollback in finally
                // does nothing on success.
                objBLTransactionManager.Commit();

            }
            catch (Exception Ex)
            {
                string ExMsg = Ex.Message;
                function_return_value = false;
            }
            finally
            {
                // Null only when the constructor failed to open the connection; in that case
                // nothing was written.
                if (objBLTransactionManager != null)
                {
                    objBLTransactionManager.Rollback();
                    objBLTransactionManager.Close();
                }
            }

            return (function_return_value);
        }

        public bool IS_DSConfigGet(string ConfigFilePath, out string DictationPath, out string SharedPath,
                                   out string Server, out string DataBase, out string Userid, out string Password,
                                   out string HttpPortNo, out string HttpsPortNo)
        {
            bool function_return_value = true;

            // Every out value starts empty, so each one is assigned even when false is returned;
            // values read before a failure keep what was read.
            DictationPath = "";
            SharedPath = "";
            Server = "";
            DataBase = "";
            Userid = "";
            Password = "";
            HttpPortNo = "";
            HttpsPortNo = "";

            try
            {
                // PelnotiaCentralServerDSHost.exe.config
                XmlDocument objXmlDocumentConfig = new XmlDocument();
                objXmlDocumentConfig.XmlResolver = null;
                objXmlDocumentConfig.Load(ConfigFilePath);
                string xmlPath = @"configuration/server-setting/use-directory";
                XmlNode objXmlNode = xmlNodeGet(objXmlDocumentConfig, xmlPath);
                DictationPath = xmlChildAttributesDataGet(objXmlNode, "name", "dictation", "path");
                // Reads the "shared" directory entry, which IS_DSConfigRegist does not write.
                SharedPath = xmlChildAttributesDataGet(objXmlNode, "name", "shared", "path");

                xmlPath = @"configuration/db-connection/connect";
                objXmlNode = xmlNodeGet(objXmlDocumentConfig, xmlPath);
                Server = xmlAttributesDataGet(objXmlNode, "server");
                DataBase = xmlAttributesDataGet(objXmlNode, "database");
                Userid = xmlAttributesDataGet(objXmlNode, "userid");
                Password = xmlAttributesDataGet(objXmlNode, "password");

                xmlPath = @"configuration/server-setting/servers";
                objXmlNode = xmlNodeGet(objXmlDocumentConfig, xmlPath);
                HttpPortNo = xmlChildAttributesDataGet(objXmlNode, "name", "http", "port");
                HttpsPortNo = xmlChildAttributesDataGet(objXmlNode, "name", "https", "port");
            }
            catch (Exception Ex)
            {
                string ExMsg = Ex.Message;
                function_return_value = false;
            }

            return (function_return_value);
        }

        /// <summary>
        /// Copies only the top-level files of SourcePath, overwriting files in DestPath. It returns
        /// the number copied, or -1 on the first failure; files copied before that failure stay in
        /// place.
        /// </summary>
        public int IS_AllFileCopy(string SourcePath, string DestPath, string FTitle, string LabelText, string ImageFile)
        {
            int cnt = 0;

            FormTitle = FTitle;
            FormText = LabelText;

            ///////////////////////////////////////////////////////////////////////////
            /// ｿﾌﾄｳｪｱ起動時におけｽﾌﾟﾗｯｼｭ表示機能
            ///////////////////////////////////////////////////////////////////////////
            // SplashScreen生成
            form = new InstallerCSForm.InstallerCSForm(FTitle, LabelText, ImageFile);

            // The splash form needs its own message loop, so it runs on a separate thread while
            // the copy blocks this one.
            thread = new Thread(new ThreadStart(StartThread));
            thread.Name = "SplashForm";
            // A background thread does not keep the process alive if the form is never closed.
            thread.IsBackground = true;
            // WinForms needs a single-threaded apartment for the thread that runs the form.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();

            try
            {
                foreach (string srcXmlFile in Directory.GetFiles(SourcePath))
                {
                    string destXmlFile = Path.Combine(DestPath, Path.GetFileName(srcXmlFile));
                    FileInfo destXmlFileInfo = new FileInfo(destXmlFile);
                    // File.Copy cannot overwrite a read-only file, so the attribute is cleared
                    // first.
                    if (destXmlFileInfo.Exists && (destXmlFileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        // 読み取り専用だったら外す。
                        destXmlFileInfo.Attributes = FileAttributes.Normal;
                    }

                    File.Copy(srcXmlFile, destXmlFile, true);

                    // The copy takes the source file's attributes, so a read-only source gives a
                    // read-only copy; the FileInfo is created again to read the new attributes.
                    destXmlFileInfo = new FileInfo(destXmlFile);
                    if ((destXmlFileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        // 読み取り専用だったら外す。
                        destXmlFileInfo.Attributes = FileAttributes.Normal;
                    }

                    cnt++;
                }

            }
            catch (Exception Ex)
            {
                string ExMsg = Ex.Message;

                cnt = -1;
            }

            // Keeps the splash visible for at least a second before it is closed.
            Thread.Sleep(1000);
            form.Close();

            return (cnt);
        }

        /// <summary>
        /// Thread entry for the splash; Application.Run blocks until the form closes, so form must
        /// be assigned before the thread starts.
        /// </summary>
        private static void StartThread()
        {
            Application.Run(form);
        }

        public bool IS_CertImport(string CertPath)
        {
            bool function_return_value = true;

            try
            {
                X509Certificate2 objX509Certificate2 = new X509Certificate2();
                // Loads a PFX file with a fixed password. MachineKeySet and PersistKeySet keep the
                // private key in the machine key store after this process ends.
                objX509Certificate2.Import(CertPath, "YOUR_CERT_PASSWORD",
                                   X509KeyStorageFlags.MachineKeySet
                                   | X509KeyStorageFlags.PersistKeySet);

                // Without a store name this opens the LocalMachine "My" (Personal) store.
                X509Store objStore = new X509Store(StoreLocation.LocalMachine);
                // MaxAllowed opens the store with the highest access the caller has; without write
                // access, Add throws and the method returns false.
                objStore.Open(OpenFlags.MaxAllowed);
                objStore.Add(objX509Certificate2);
                objStore.Close();
            }
            catch (Exception Ex)
            {
                string ExMsg = Ex.Message;
                function_return_value = false;
            }

            return (function_return_value);
        }

        /// <summary>
        /// Restores BackupFile over the database named DataBase, with REPLACE overwriting an
        /// existing database of that name. The statement runs outside any explicit transaction, so
        /// the Rollback in finally has nothing to undo.
        /// </summary>
        public bool IS_DBRestore(string Server, string DataBase, string Userid, string Password, string BackupFile, string FTitle, string LabelText, string ImageFile)
        {
            bool function_return_value = true;

            BLTransactionManager objBLTransactionManager = null;

            FormTitle = FTitle;
            FormText = LabelText;

            ///////////////////////////////////////////////////////////////////////////
            /// ｿﾌﾄｳｪｱ起動時におけｽﾌﾟﾗｯｼｭ表示機能
            ///////////////////////////////////////////////////////////////////////////
            // SplashScreen生成
            form = new InstallerCSForm.InstallerCSForm(FTitle, LabelText, ImageFile);

            thread = new System.Threading.Thread(new ThreadStart(StartThread));
            thread.Name = "SplashForm";
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();

            try
            {
                ///////////////////////////////////////////////////////////////////////////
                /// 環境情報設定
                ///////////////////////////////////////////////////////////////////////////
                BLDBConnection.DbServer = Server;
                // データベースがまだ作成されていないので指定しない
                BLDBConnection.DbDatabase = "master";
                // DbDatabase stays "master" after this call until another caller sets it again, as
                // IS_DBInstallInfoRegist does.
                BLDBConnection.DbUserid = Userid;
                BLDBConnection.DbPassword = Password;

                objBLTransactionManager = new BLTransactionManager();

                // BLTransactionManager.SetSql prefixes this with SET LOCK_TIMEOUT 0; the database
                // name and backup path are passed as parameters.
                string sql = "RESTORE DATABASE @database FROM  DISK = @backupfile WITH NOUNLOAD, REPLACE";
                objBLTransactionManager.SetSql(sql);
                objBLTransactionManager.AddParameter("@database", DataBase);
                objBLTransactionManager.AddParameter("@backupfile", BackupFile);
                objBLTransactionManager.ExecuteQuery();
            }
            catch (Exception Ex)
            {
                string ExMsg = Ex.Message;
                function_return_value = false;
            }
            finally
            {
                if (objBLTransactionManager != null)
                {
                    objBLTransactionManager.Rollback();
                    objBLTransactionManager.Close();
                }
            }

            Thread.Sleep(1000);
            form.Close();

            return (function_return_value);
        }

        /// <summary>
        /// Evaluates the XPath from the document root and returns the first match; throws when
        /// there is none, so callers never receive null.
        /// </summary>
        private XmlNode xmlNodeGet(XmlDocument xmldoc, string nodename)
        {
            XmlNode node = xmldoc.SelectSingleNode(nodename);

            if (node != null)
            {
                return (node);
            }
            else
            {
                // Configファイルにノードが存在しない
                throw new Exception("設定ファイルにノード [" + nodename + "] が存在しません。");
            }
        }

        /// <summary>
        /// Returns the text content of the first node matched by the path, or throws if none
        /// matches.
        /// </summary>
        private string xmlNodeDataGet(XmlDocument xmldoc, string nodename)
        {
            XmlNode node = xmldoc.SelectSingleNode(nodename);

            if (node != null)
            {
                return (node.InnerText);
            }
            else
            {
                // Configファイルにノードが存在しない
                throw new Exception("設定ファイルにノード [" + nodename + "] が存在しません。");
            }
        }

        /// <summary>
        /// Setting InnerText replaces all children of the matched node with one text node.
        /// </summary>
        private void xmlNodeDataSet(XmlDocument xmldoc, string nodename, string value)
        {
            XmlNode node = xmldoc.SelectSingleNode(nodename);

            if (node != null)
            {
                node.InnerText = value;
            }
            else
            {
                // Configファイルにノードが存在しない
                throw new Exception("設定ファイルにノード [" + nodename + "] が存在しません。");
            }
        }

        /// <summary>
        /// Reads an attribute of the given node and throws when it is absent. A node without an
        /// attribute collection, such as a text node, fails with NullReferenceException instead.
        /// </summary>
        private string xmlAttributesDataGet(XmlNode parentnode, string childnodename)
        {
            XmlNode attribute = parentnode.Attributes.GetNamedItem(childnodename);

            if (attribute != null)
            {
                return (attribute.InnerText);
            }
            else
            {
                // Configファイルにノードが存在しない
                throw new Exception("設定ファイルにノード [" + parentnode.Name + "/" + childnodename + "] が存在しません。");
            }
           
        }

        private void xmlAttributesDataSet(XmlNode parentnode, string childnodename, string value)
        {
            XmlNode attribute = parentnode.Attributes.GetNamedItem(childnodename);

            if (attribute != null)
            {
                attribute.InnerText = value;
            }
            else
            {
                // Configファイルにノードが存在しない
                throw new Exception("設定ファイルにノード [/" + parentnode.Name + "/" + childnodename + "] が存在しません。");
            }
        }

        /// <summary>
        /// Scans only direct children, skipping those without attributes, such as comments. It
        /// returns the target attribute of the first child whose key attribute equals KeyValue
        /// exactly and case-sensitively. A matching child that lacks the target is skipped, and the
        /// search goes on.
        /// </summary>
        private string xmlChildAttributesDataGet(XmlNode parentnode, string KeyName, string KeyValue, string TargetName)
        {
            foreach (XmlNode child in parentnode.ChildNodes)
            {
                if (child.Attributes != null)
                {
                    XmlNode keywk = child.Attributes.GetNamedItem(KeyName);
                    if (keywk != null)
                    {
                        if (keywk.InnerText == KeyValue)
                        {
                            XmlNode targetwk = child.Attributes.GetNamedItem(TargetName);

                            if (targetwk != null)
                            {
                                return (targetwk.InnerText);
                            }
                        }
                    }
                }

            }

            // Configファイルにノードが存在しない
            throw new Exception("設定ファイルに[" + KeyName + "=" + KeyValue + "] のデータが存在しません。");

        }

        /// <summary>
        /// Uses the same matching as xmlChildAttributesDataGet but writes only the first match;
        /// later children with the same key keep their old values.
        /// </summary>
        private void xmlChildAttributesDataSet(XmlNode parentnode, string KeyName, string KeyValue, string TargetName, string TargetValue)
        {
            foreach (XmlNode child in parentnode.ChildNodes)
            {
                if (child.Attributes != null)
                {
                    XmlNode keywk = child.Attributes.GetNamedItem(KeyName);
                    if (keywk != null)
                    {
                        if (keywk.InnerText == KeyValue)
                        {
                            XmlNode targetwk = child.Attributes.GetNamedItem(TargetName);

                            if (targetwk != null)
                            {
                                targetwk.InnerText = TargetValue;
                                return;
                            }
                        }
                    }
                }
            }

            // Configファイルにノードが存在しない
            throw new Exception("設定ファイルに[" + KeyName + "=" + KeyValue + "] のデータが存在しません。");

        }


        /// <summary>
        /// Static splash state shared by every instance and read by the static StartThread.
        /// </summary>
        private static InstallerCSForm.InstallerCSForm form;
        private static Thread thread;
        private static string FormTitle;
        private static string FormText;

    }
}
