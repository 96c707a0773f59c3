using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace DSS.TransferOperationLib
{
    /// <summary>
    ///     Used to control which files are stored as "Received" for DM or TM.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("root", Namespace = "", IsNullable = false)]
    public class ReceivedFileHistory
    {

        /// <remarks/>
        public FileVersion file
        {
            get
            {
                return this.fileField;
            }
            set
            {
                this.fileField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("module")]
        public FunctionModule[] module
        {
            get
            {
                return this.moduleField;
            }
            set
            {
                this.moduleField = value;
            }
        }
        #region public method(s)

        public ReceivedFileHistory()
        {
            // ここでリストを初期化する必要がある。
            file = new FileVersion();
            file.version = VersionString;

            module = new FunctionModule[NumberOfModuleTypes];
            module[0] = new FunctionModule();
            module[0].type = ModuleTypes.TM;
            module[1] = new FunctionModule();
            module[1].type = ModuleTypes.DM;
        }

        static public void WriteReceivedFileHistory(ReceivedFileHistory history)
        {
            try
            {
                XmlSerializer srl = new XmlSerializer(typeof(ReceivedFileHistory));

                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.Encoding = System.Text.Encoding.UTF8;
                using (XmlWriter wr = XmlWriter.Create(FilePath, settings))
                {
                    srl.Serialize(wr, history);
                }
            }
            catch (System.Exception)
            {
            }
        }

        static public ReceivedFileHistory ReadReceivedFileHistory()
        {
            ReceivedFileHistory history = null;

            try
            {
                using (System.IO.FileStream fs = new System.IO.FileStream(FilePath, System.IO.FileMode.Open))
                {
                    XmlSerializer srl = new XmlSerializer(typeof(ReceivedFileHistory));
                    history = (ReceivedFileHistory)srl.Deserialize(fs);
                }
            }
            catch (System.Exception)
            {
            }

            return history;
        }

        static public void AppendReceivedFile(String file, DateTime time)
        {
            if (!File.Exists(FilePath))
            {
                WriteReceivedFileHistory(new ReceivedFileHistory());
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(FilePath);

            // Retrieve module element
            String xpath = "/root/module[@type='" + ModuleType.ToString() + "']";
            XmlNodeList nodes = doc.SelectNodes(xpath);
            {
                // Retrieve server profile
                xpath += "/server[@name=" + ToXPathLiteral(ServerName) + " and @port='" + PortNumber.ToString() + "' ]";
                XmlNodeList profiles = doc.SelectNodes(xpath);

                XmlNode target;

                // Create new profile
                if (profiles.Count == 0)
                {
                    XmlElement profile = doc.CreateElement("server");
                    XmlAttribute nameAttr = doc.CreateAttribute("name");
                    nameAttr.Value = ServerName;
                    XmlAttribute portAttr = doc.CreateAttribute("port");
                    portAttr.Value = PortNumber.ToString();
                    profile.Attributes.Append(nameAttr);
                    profile.Attributes.Append(portAttr);

                    nodes[0].AppendChild(profile);

                    target = profile;
                }
                else
                {
                    target = profiles[0];
                }

                XmlElement received_file = doc.CreateElement("file");
                XmlAttribute filenameAttr = doc.CreateAttribute("name");
                filenameAttr.Value = file;
                XmlAttribute timeStampAttr = doc.CreateAttribute("time");
                timeStampAttr.Value = time.ToString();
                received_file.Attributes.Append(filenameAttr);
                received_file.Attributes.Append(timeStampAttr);

                target.AppendChild(received_file);
            }
            doc.Save(FilePath);
        }
        /// <summary>
        /// server, portが現在と異なる場合abort
        /// </summary>
        /// <returns></returns>
        static public ReceivedFile[] GetFileInformation()
        {
            List<ReceivedFile> result = new List<ReceivedFile>();
            if (!File.Exists(FilePath))
            {
                return result.ToArray();
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(FilePath);

            // Retrieve module element
            String xpath = "/root/module[@type='" + ModuleType.ToString() + "']";
            xpath += "/server[@name=" + ToXPathLiteral(ServerName) + " and @port='" + PortNumber.ToString() + "' ]";
            XmlNodeList profiles = doc.SelectNodes(xpath);
            if (profiles.Count != 0)
            {
                xpath += "/file";
                XmlNodeList files = doc.SelectNodes(xpath);
                foreach (XmlNode node in files)
                {
                    try
                    {
                        ReceivedFile file = new ReceivedFile();
                        file.name = node.Attributes["name"].Value;
                        file.time = DateTime.Parse(node.Attributes["time"].Value);
                        result.Add(file);
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }

            return result.ToArray();
        }

        static public void RemoveReceivedFile(String file, DateTime time)
        {
            if (!File.Exists(FilePath))
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(FilePath);

            // Retrieve module element
            String xpath = "/root/module[@type='" + ModuleType.ToString() + "']";
            xpath += "/server[@name=" + ToXPathLiteral(ServerName) + " and @port='" + PortNumber.ToString() + "' ]";
            xpath += "/file[@name=" + ToXPathLiteral(file) + " and @time=" + ToXPathLiteral(time.ToString()) + " ]";
            XmlNodeList nodes = doc.SelectNodes(xpath);
            foreach (XmlNode node in nodes)
            {
                node.ParentNode.RemoveChild(node);
            }
            doc.Save(FilePath);
        }

        static public bool IsReceived(String file, DateTime time)
        {
            if (!File.Exists(FilePath))
            {
                return false;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(FilePath);

            // Retrieve module element
            String xpath = "/root/module[@type='" + ModuleType.ToString() + "']";
            xpath += "/server[@name=" + ToXPathLiteral(ServerName) + " and @port='" + PortNumber.ToString() + "' ]";
            xpath += "/file[@name=" + ToXPathLiteral(file) + " and @time=" + ToXPathLiteral(time.ToString()) + " ]";
            return (doc.SelectNodes(xpath).Count != 0);
        }
        #endregion

        /// <summary>値を XPath の文字列リテラルに変換する</summary>
        static private String ToXPathLiteral(String value)
        {
            if (value == null)
            {
                return "''";
            }
            if (value.IndexOf('\'') < 0)
            {
                return "'" + value + "'";
            }
            if (value.IndexOf('"') < 0)
            {
                return "\"" + value + "\"";
            }
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }

        #region 送受信履歴ファイル
        /// <summary>送受信履歴ファイルのファイルパス</summary>
        public static String FilePath = OptionManagement.OptionManager.GetMinozaProfileBasePath("ODMSR8\\DMTM") + "ftpidx.xml";
        #endregion

        /// <summary>送受信履歴ファイルのバージョン</summary>
        public static String VersionString = "1.0.0.0";

        public static ModuleTypes ModuleType = ModuleTypes.NONE;
        /// <summary>
        ///     送受信サーバ名
        /// </summary>
        public static String ServerName = String.Empty;
        /// <summary>
        ///     送受信サーバの振り分けディレクトリ名
        /// </summary>
        public static String DirectoryName = String.Empty;
        /// <summary>
        ///     送受信サーバの待ち受けポート番号
        /// </summary>
        public static uint PortNumber = 0;

        private FileVersion fileField;

        private FunctionModule[] moduleField;

        private const int NumberOfModuleTypes = 2;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class FunctionModule
    {

        private ServerProfile[] profileField;

        private ModuleTypes typeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("profile")]
        public ServerProfile[] profile
        {
            get
            {
                return this.profileField;
            }
            set
            {
                this.profileField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ModuleTypes type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class ServerProfile
    {

        private ServerDirectory[] directoryField;

        private ushort portField;

        private string serverField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("directory")]
        public ServerDirectory[] directory
        {
            get
            {
                return this.directoryField;
            }
            set
            {
                this.directoryField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string server
        {
            get
            {
                return this.serverField;
            }
            set
            {
                this.serverField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ushort port
        {
            get
            {
                return this.portField;
            }
            set
            {
                this.portField = value;
            }
        }
    }
}
