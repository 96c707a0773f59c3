/*
 * Holds one firmware package's XML. The package's files live in a directory named by its hash
 * under a base directory, and the firmware and description paths are built from that directory.
 * Save writes the current status and total size into the XML and deletes the downloaded files once
 * the status is Done. BeginUpdate and EndUpdate set the flag reported by IsExecuting.
 */
using System.Xml;
using DSS.UpdateManagerLibrary;
using System.IO;
using ModuleInformationStatus = DSS.UpdateManagerLibrary.ModuleStatus;

namespace UpdateManager
{
    /// <summary>
    /// ファームウェアモジュール情報クラス
    /// </summary>
    public class FirmwareInformation : ModuleInformation
    {
        private string baseDir_;

        /// <summary>
        /// ベースディレクトリからモジュール配置ディレクトリを求めるために ModuleInformation と FirmwareInformation に分けたが、
        /// ベースディレクトリからモジュール配置ディレクトリを求める処理をAbstractModuleInformationに
        /// 統一してしまえば、FirmwareInformation を作る必要がないのでは？
        public FirmwareInformation(XmlDocument xmlDoc, string pathBase)
            : base(xmlDoc) 
        {
            // baseDir_ must be set before Initialize, because ModuleDir reads it. For example,
            // with base "C:\fw" and hash "ab12", ModuleDir is "C:\fw\ab12".
            this.baseDir_ = pathBase;
            this.Initialize(ModuleDir);

            // The status is read from the package's own XML after initialization.
            _status = GetStatus("//package/manager/status");
        }
        /// <summary> ファームウェアの配置ディレクトリ </summary>
        public string ModuleDir
        {
            get { return System.IO.Path.Combine(baseDir_, Hash); }
        }
        /// <summary> ファームウェアのファイルパス </summary>
        public string FirmwarePath
        {
            get { return System.IO.Path.Combine(ModuleDir, FileName); }
        }
        /// <summary> 説明ファイルのファイルパス </summary>
        public string DescriptonPath
        {
            get { return System.IO.Path.Combine(ModuleDir, Description); }
        }

        /// <summary>
        /// モジュール情報（XMLドキュメント）返す
        /// 最新情報なのでステータスがAvailable）
        /// </summary>
        public string moduleInfoXML
        {
            get
            {
                // Returns the inner XML of the package node, or null if the document has no
                // package node.
                return _xml.SelectSingleNode("//package")?.InnerXml;
            }
        }
        #region Override AbstractModuleInformation members
        /// <summary> ファームウェアダウンロードモジュールかを示す情報を取得します </summary>
        /// <returns>ファームウェアダウンロードモジュールの場合は、true</returns>
        public override bool IsFirmwareUpdata
        {
            // Always true: every instance is a firmware module.
            get { return true; }
        }
        /// <summary>
        /// Not synchronized. The BeginUpdate and EndUpdate comments state that callers must keep it
        /// to the updating thread.
        /// </summary>
        private bool isUpdating_;
        /// <summary>
        /// アップデート開始（実行中フラグオン）
        /// マルチスレッド処理の同期を前提に呼ぶ事（ファームウェアアップデートをしていないスレッドはアクセスしない事）（CheckUpdateスレッドはHttpが漏れたら困る）
        /// </summary>
        public void BeginUpdate()
        {
            isUpdating_ = true;
        }
        /// <summary>
        /// アップデート終了（実行中フラグオフ）
        /// マルチスレッド処理の同期を前提に呼ぶ事（ファームウェアアップデートをしていないスレッドはアクセスしない事）（CheckUpdateスレッドはHttpが漏れたら困る）
        /// </summary>
        public void EndUpdate()
        {
            isUpdating_ = false;
        }
        /// <summary> パッケージを実行中か否かを返す </summary>
        public override bool IsExecuting
        {
            get
            {
                return isUpdating_;
            }
        }
        /// <summary> 実行可能か否かを返す </summary>
        public override bool IsExecutable
        {
            // Firmware packages are never run directly. They are written to a device instead.
            get { return false; }
        }
        /// <summary>
        /// このパッケージをダウンロードしてくるサイトの基礎となるURLを返す
        /// </summary>
        public override string BaseUrl
        {
            get
            {
                string xpath = string.Empty;
                XmlNode root = base.XML.SelectSingleNode("/*");//base.XMLはXMLNode型のためSelectSingleNode
                // The site URL depends only on _destination.
                return this.GetSiteUrl(_destination);
            }
        }
        /// <summary> 更新があるときに情報をコピーします </summary>
        public override void Save(string dir)
        {
            // Status and total size are written back before any cleanup, so they stay in the XML.
            this.setValue(cSTATUS, this.Status.ToString());
            this.setValue(cTOTALSIZE, this.TotalSize.ToString());

            // アップデートされたか終了
            if (this.Status == ModuleInformationStatus.Done)
            {
                // ダウンロードファイルを削除する
                CleanupFiles();
            }
        }

        public override void Copy(ModuleInformation src)
        {
            base.Copy(src);
            // After the base copy, _dir is reset to the directory derived from this object's base
            // directory and hash.
            _dir = this.ModuleDir;  // 相対パスに対して前回のModuleDir( base._dir )を残さないため
        }

        #endregion
    }
}
