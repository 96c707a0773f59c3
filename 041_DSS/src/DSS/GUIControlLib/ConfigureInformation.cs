/*
 * Exposes four service URLs from a configuration XML document as read-only string properties. Each
 * getter hands a fixed slash-separated path to the inherited getValue, so nothing is cached and
 * every read goes back to the document given to the constructor.
 */
using System.Xml;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// 設定情報を保持するクラス。
    /// </summary>
    public class ConfigureInformation : XMLDataReader
    {
        #region フィールド変数

        /// <summary>
        /// All four paths share the services/dss_service_info prefix and end in a url child element
        /// rather than an attribute, so the document must nest its elements that way for a lookup
        /// to find them.
        /// </summary>
        private const string cSOFTWARE_ACTIVATION_INFO_URL = "services/dss_service_info/software_activation_info/url";
        private const string cSOFTWARE_UPDATE_INFO_URL = "services/dss_service_info/software_update_info/url";
        private const string cFIRMWARE_UPDATE_INFO_URL = "services/dss_service_info/firmware_update_info/url";
        private const string cDEVICE_MANUAL_INFO_URL = "services/dss_service_info/device_manual_info/url";

        #endregion

        #region プロパティ

        /// <summary>
        /// ソフトウェアアクティベーション情報URL
        /// </summary>
        public string SoftwareActivateInfoURL
        {
            get { return getValue(cSOFTWARE_ACTIVATION_INFO_URL); }
        }
        /// <summary>
        /// ソフトウェアアップデート情報URL
        /// </summary>
        public string SoftwareUpdateInfoURL
        {
            get { return getValue(cSOFTWARE_UPDATE_INFO_URL); }
        }
        /// <summary>
        /// ファームウェアアップデート情報URL
        /// </summary>
        public string FirmwareUpdateInfoURL
        {
            get { return getValue(cFIRMWARE_UPDATE_INFO_URL); }
        }
        /// <summary>
        /// デバイス情報URL
        /// </summary>
        public string DeviceManualInfoURL
        {
            // DeviceManual reads this value to find where the device manual index XML is
            // downloaded from.
            get { return getValue(cDEVICE_MANUAL_INFO_URL); }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// ConfigureInformation コンストラクタ
        /// </summary>
        /// <param name="xmlDoc">設定要素</param>
        public ConfigureInformation(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }

        #endregion
    }
}
