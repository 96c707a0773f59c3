/*
 * Holds system settings in private fields behind properties: the install mode and debug flag are
 * fixed at construction, while the OLE value, language and path can be changed later through
 * setters.
 */
namespace OptionManagement
{
    public class OdSystemInfo : OptionData
    {
        private uint    uiInstallMode_;
        private uint    uiOLE_;
        private uint    uiDebugLog_;
        private string  strLanguage_;
        private string  strPath_;


        /// <summary>
        /// This property is read-only, and only the constructor sets the install mode, so it cannot
        /// change after the object is created.
        /// </summary>
        public uint uiInstallMode
        {
            get { return uiInstallMode_; }
        }
        /// <summary>
        /// Unlike the install mode, the constructor does not set the OLE value, so it stays 0 until
        /// a caller assigns it.
        /// </summary>
        public uint uiOLE
        {
            get { return uiOLE_; }
            set { uiOLE_ = value; }
        }
        public uint uiDebugLog
        {
            get { return uiDebugLog_; }
        }
        public string strLanguage
        {
            get { return strLanguage_; }
            set { strLanguage_ = value; }
        }
        public string strPath
        {
            get { return strPath_; }
            set { strPath_ = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="uiMode">インストールモード(1:ハンマー)</param>
        /// <param name="uiDbg">デバッガかどうか(0:非デバッガ、1:デバッガ)</param>
        public OdSystemInfo(uint uiMode, uint uiDbg)
        {
            uiInstallMode_ = uiMode;
            uiDebugLog_ = uiDbg;
        }

    } // end of class OdSystemInfo
}// end of namespace OptionManagement
