/*
 * Loads, keeps and saves the firmware list file. An empty document gets a skeleton with a firmware
 * root and a check_date node. Each package element is copied into its own document and wrapped in
 * a FirmwareInformation keyed by its name attribute. Changes made to these objects reach the file
 * only through Save, which copies each object's XML back into its package element and rewrites the
 * file. AddConnectedDevice adds and saves a new package, and UpdatePackage copies newer module
 * data into an existing entry.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using DSS.UpdateManagerLibrary;
using DateTimeString = OptionManagement.DateTimeString;
using System.IO;

using System.Reflection;
using System.Xml.XPath;

using static DSS.UpdateManagerLibrary.UpdateManagerCommon;

using System.Windows.Forms;

namespace UpdateManager
{
    /// <summary>
    /// ファームウェアの情報を扱うクラス
    /// </summary>
    public class FirmwareInformations : XMLDataReader
    {
        /// <summary>
        /// The path of the list file. Each package's base directory is this file's directory.
        /// </summary>
        private string path_;
        public string updaterInfoFilePath_;


        // <firmware>
        private const string cROOT = "firmware";
        // <firmware><check_date>20070402</check_date>
        private const string cCHECK_DATE = "firmware/check_date";
        private const string cPACKAGE_NODE_NAME = "package";
        // <firmware><package
        private const string cPACKAGE = "firmware/package";
        // <firmware><package name="xxx">
        private const string cATTRIBUTE_PACKAGE_NAME = "name";
        // <firmware><package type="xxx">
        private const string cATTRIBUTE_PACKAGE_TYPE = "type";

        /// <summary>
        /// Attribute path relative to a package element, used to read its name.
        /// </summary>
        private const string cDEVICE_NAME = "@" + cATTRIBUTE_PACKAGE_NAME;

        /// <summary>
        /// ファームウェア情報一覧
        /// </summary>
        public Dictionary<string, FirmwareInformation> InformationList {
            get
            {
                // Returns the live dictionary, not a copy.
                return connectedDeviceList_;
            }
        }

        /// <summary>
        /// 前回アップデートチェックした日
        /// </summary>
        public DateTime CheckDate
        {
            get
            {
                string date = this.getValue(cCHECK_DATE);
                // A missing or empty date gives the earliest DateTime (zero ticks).
                if (String.IsNullOrEmpty(date)) {
                    // データがなかったら
                    return new DateTime(0);
                } else {
                    return OptionManagement.DateTimeString.GetValue(date);
                }
            }
            // Setting CheckDate has no effect; UpdateCheckDate writes the date instead.
            set
            {
                // ダウンロードの間隔計算で使用する予約値につき、外部からの書き替えは予約します。
            }
        }



        // デバイス名をキーにした、ファームウェアアップデートモジュールオブジェクト
        private Dictionary<string, FirmwareInformation> connectedDeviceList_ = new Dictionary<string, FirmwareInformation>();


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xmlDoc">XMLドキュメント</param>
        /// <param name="path">firmware.xml の出力先ディレクトリのパス</param>
        private FirmwareInformations(XmlDocument xmlDoc, string path) : base(xmlDoc)
        {
            this.path_ = path;

            /**
             * ファイルが存在しない場合はデフォルト値を設定します
             */
            if (this.XML.ChildNodes.Count == 0)
            {
                // XML 宣言を追加
                XmlNode declare = this.XML.CreateXmlDeclaration("1.0", "UTF-8", null);
                // The skeleton is built only when the document has no nodes at all, as after a
                // missing file.
                this.XML.AppendChild(declare);
                // <firmware>
                XMLDataReader.initNode(_xml, cROOT);
                // <firmware><check_date>
                XMLDataReader.initNode(_xml, cCHECK_DATE);
            }

            // ドキュメントからファームウェア情報を読み込みます
            LoadFirmwareInformation();
        }

        /// <summary>
        /// 保持しているドキュメントからファームウェア情報を読み込みます
        /// </summary>
        public void LoadFirmwareInformation()
        {
            // Rebuilds the dictionary from scratch each time it is called.
            XmlNodeList descriptions = _xml.SelectNodes(cPACKAGE);

            connectedDeviceList_.Clear();

            FirmwareInformation info;
            foreach (XmlNode package in descriptions)
            {
                // A package without a name attribute throws here, and a repeated name makes Add
                // throw.
                string id = package.SelectSingleNode(cDEVICE_NAME).Value;

                XmlDocument document = new XmlDocument();
                // Each package gets its own document copy, so edits to a FirmwareInformation stay
                // out of _xml until Save.
                document.LoadXml(package.OuterXml);
                // The package's base directory is the directory of the list file.
                info = new FirmwareInformation(document, System.IO.Path.GetDirectoryName(this.path_));
                connectedDeviceList_.Add(id, info);
            }
        }
        #region load
        /// <summary>ファイルから読み込む</summary>
        /// <param name="path">ファイルのパス</param>
        /// <returns>取得したファームウェア情報</returns>
        public static FirmwareInformations Load(string path)
        {
            Logger.Info(MethodBase.GetCurrentMethod(), String.Format("Load : {0}", path));
            XmlDocument doc = new XmlDocument();
            try
            {
                // ファイルを開く
                using (FileStream input = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    // XMLを読み込む
                    doc.Load(input);
                }
            }
            catch (FileNotFoundException e)
            {
                Logger.Info(MethodBase.GetCurrentMethod(), String.Format("File not found({0})", path), e);
            }
            catch (System.Exception e)
            {
                Logger.Error(MethodBase.GetCurrentMethod(), e.Message, e);
            }
            // Load always returns an object. A missing or unreadable file leaves the document
            // empty, and the constructor then builds the default skeleton.
            return new FirmwareInformations(doc, path);
        }
        #endregion
        #region save

        /// <summary> 最後に更新のチェックをした日を更新します </summary>
        public void UpdateCheckDate()
        {
            try
            {
                // Stores today's date as text and saves the whole file at once.
                string date = DateTimeString.GetString(DateTime.Today);
                this.setValue(cCHECK_DATE, date);
                this.Save();
            }
            catch (System.Exception e)
            {
                Logger.Error(MethodBase.GetCurrentMethod(), e.Message, e);
            }
        }

        /// <summary>
        /// 指定したデバイスを登録する
        /// </summary>
        /// <param name="deviceName">デバイス名</param>
        /// <param name="deviceType">デバイスタイプ</param>
        public void AddConnectedDevice(string deviceName, Device.DeviceType deviceType)
        {
            Logger.Info(MethodBase.GetCurrentMethod(), string.Format("deviceName {0}:{1}", deviceType.ToString(), deviceName));
            // A name that is already registered is ignored, and nothing is saved.
            if (!connectedDeviceList_.ContainsKey(deviceName))
            {
                // ドキュメントのファームウェア情報ノードを取得
                XmlNode root = _xml.SelectSingleNode(cROOT);

                // 追加するパッケージの titleノードを生成
                XmlNode package = _xml.CreateElement(cPACKAGE_NODE_NAME);

                // name 属性を生成する
                XmlAttribute name = _xml.CreateAttribute(cATTRIBUTE_PACKAGE_NAME);
                name.Value = deviceName;
                package.Attributes.Append(name);

                // type 属性を生成する
                XmlAttribute  type = _xml.CreateAttribute(cATTRIBUTE_PACKAGE_TYPE);
                type.Value = deviceType.ToString();
                package.Attributes.Append(type);

                // ドキュメントに挿入
                root.InsertAfter(package, root.LastChild);

                // FirmwareInformation オブジェクトを生成
                XmlDocument document = new XmlDocument();
                // At this point the package has only its name and type attributes. The wrapper
                // fills in its content later.
                document.LoadXml(package.OuterXml);
                FirmwareInformation info = new FirmwareInformation(document, System.IO.Path.GetDirectoryName(this.path_));

                // ファームウェア一覧に追加
                connectedDeviceList_.Add(deviceName, info);
                // Saving at once keeps the file in step with the dictionary.
                this.Save();
            }
        }

        /// <summary>
        /// 保持しているドキュメントを保存します
        /// </summary>
        public void Save()
        {
            // Each download thread saves at its end: one at a time, and a file that can't be
            // opened is logged like any other failed save.
            try
            {
                // Locking on the dictionary lets only one thread at a time save.
                lock (connectedDeviceList_)
                using (System.IO.FileStream output = new System.IO.FileStream(this.path_, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write))
                {
                    // OpenOrCreate keeps the old bytes, so the file is truncated first. Otherwise
                    // a shorter document would leave old text at its end.
                    output.SetLength(0);

                    // FirmwareInformation オブジェクトで保持している情報で 
                    // <package></package> 内のドキュメントを上書きしていく
                    XmlNodeList packages = _xml.SelectNodes(cPACKAGE);
                    // Every package node needs a dictionary entry under its name. A missing one
                    // throws, and the catch logs the error.
                    foreach (XmlNode package in packages)
                    {
                        string id = package.SelectSingleNode(cDEVICE_NAME).Value;
                        package.InnerXml = connectedDeviceList_[id].moduleInfoXML;
                    }
                    this._xml.Save(output);
                }
            }
            catch (System.Exception e)
            {
                Logger.Error(MethodBase.GetCurrentMethod(), e.Message, e);
            }
        }
        #endregion

        /// <summary>
        /// パッケージ情報をコピーする
        /// </summary>
        /// <param name="packageName"></param>
        /// <param name="latestVersion"></param>
        public void UpdatePackage(string packageName, ModuleInformation latestVersion)
        {
            // Throws if the package name is not registered. Nothing is saved here.
            connectedDeviceList_[packageName].Copy(latestVersion);

        }
    }
}
