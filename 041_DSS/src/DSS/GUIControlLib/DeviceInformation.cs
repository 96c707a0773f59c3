/*
 * Reads one package and module description out of an XML document and presents its parts as
 * properties. Every getter calls the inherited getValue with a fixed path under the package
 * element, so values are looked up on each read rather than stored. Two getters convert text:
 * ModuleVersion packs a dotted version into an int for comparison, and ModuleRegisterTime parses a
 * compact timestamp. Both throw on text they cannot parse, while ModuleVersionString returns the
 * same version text unconverted.
 */
using System;
using System.Collections;
using System.Xml;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// デバイス情報を保持するクラス。
    /// </summary>
    class DeviceInformation : XMLDataReader
    {
        #region フィールド変数

        /// <summary>
        /// Segments starting with @ select attributes of package or module, such as name, base_url
        /// or version; the other paths select child elements of module.
        /// </summary>
        private const string cPACKAGE = "package";
        private const string cPACKAGE_NAME = "package/@name";
        private const string cPACKAGE_URL = "package/@base_url";
        private const string cMODULE_NAME = "package/module/@name";
        private const string cMODULE_VERSION = "package/module/@version";
        private const string cMODULE_TYPE = "package/module/@type";
        private const string cMODULE_PUBUSER = "package/module/@pubuser";
        private const string cREGTIME = "package/module/regtime";
        private const string cDESCRIPTION = "package/module/description";
        private const string cFILENAME = "package/module/filename";
        private const string cEXTNAME = "package/module/extname";

        #endregion

        #region プロパティ

        /// <summary>
        /// デバイス名
        /// </summary>
        public string DeviceName
        {
            get { return getValue(cPACKAGE_NAME); }
        }

        /// <summary>
        /// パッケージがあるサーバのURL
        /// </summary>
        public string PackageURL
        {
            get { return getValue(cPACKAGE_URL); }
        }

        /// <summary>
        /// モジュール名
        /// </summary>
        public string ModuleName
        {
            get { return getValue(cMODULE_NAME); }
        }

        /// <summary>
        /// 更新バージョン
        /// </summary>
        public int ModuleVersion
        {
            get
            {
                // Packs a dotted version into one comparable int: "1.2.3" gives 10203, and "2.5"
                // is padded at the end to "2.5.0" giving 20500.
                ArrayList ver = new ArrayList(getValue(cMODULE_VERSION).Split('.'));
                
                if (ver.Count == 0)
                {
                    return 0;
                }
                // Missing parts are added at the end, so short versions keep their major part.
                while (ver.Count < 3)
                {
                    ver.Add("0");
                }
  
                int[] multiple = { 10000, 100, 1 };
                int sum = 0;
                for (int i = 0; i < ver.Count && i < multiple.Length; i++)
                {
                    // Each part goes through Convert.ToInt32, so an empty or non-numeric part, as
                    // in "1..2" or "1.2b", throws FormatException instead of giving a value.
                    sum += Convert.ToInt32(ver[i]) * multiple[i];
                }

                return sum;
            }
        }
        /// <summary>
        /// 更新バージョンを文字列でそのまま返す
        /// </summary>
        public string ModuleVersionString
        {
            // Raw text of the version attribute, for places that need the dotted form that
            // ModuleVersion packs away.
            get { return getValue(cMODULE_VERSION);  }
        }
        /// <summary>
        /// 公開ステータス
        /// </summary>
        public string ModuleType
        {
            get { return getValue(cMODULE_TYPE); }
        }
        
        /// <summary>
        /// アップデート文配信者
        /// </summary>
        public string ModulePublicUser
        {
            get { return getValue(cMODULE_PUBUSER); }
        }

        /// <summary>
        /// アップデートモジュール登録日時
        /// </summary>
        public DateTime ModuleRegisterTime
        {
            // The text must match yyyyMMddTHHmmss exactly, with a literal T and 24-hour hours. Any
            // other shape, including separators or fractional seconds, makes ParseExact throw
            // FormatException. A null provider means the current culture is used.
            get { return DateTime.ParseExact(getValue(cREGTIME), "yyyyMMddTHHmmss", null); }
        }

        /// <summary>
        /// デバイスの説明
        /// </summary>
        public string Description
        {
            get { return getValue(cDESCRIPTION); }
        }

        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileName
        {
            get { return getValue(cFILENAME); }
        }

        /// <summary>
        /// 拡張子
        /// </summary>
        public string ExtendName
        {
            get { return getValue(cEXTNAME); }
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// DeviceInformation コンストラクタ
        /// </summary>
        /// <param name="xmlDoc">デバイス情報要素</param>
        public DeviceInformation(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
        #endregion
    }
}
