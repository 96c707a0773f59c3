/*
 * Exposes the single ApplicationControl value of a configuration element as a uint, read through
 * getUintValue and written as decimal text into the constructor's XML document.
 */
namespace OptionManagement
{

    /// <summary>
    /// ApplicationControlﾉ芦貸する哈峭僅蛍を親尖する勧檮穴。
    /// </summary>
    public class CfgDvElmtDRAppCtrl : CfgDvElement
    {

        /// <summary>
        /// ApplicationControlのセヌパス。
        /// </summary>
        private const string strApplicationControlXPath = "/Element/ApplicationControl";

        /// <summary>
        /// ApplicationControl。
        /// </summary>
        public uint uiApplicationControl
        {
            get
            {
                return getUintValue(strApplicationControlXPath);
            }

            set
            {
                // This setting has no group, fixed or transferValue path; only the element text is
                // written.
                setValue(strApplicationControlXPath, value.ToString());
            }
        }


        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="xmlDoc">
        /// XMLドキュメント。
        /// </param>
        public CfgDvElmtDRAppCtrl(System.Xml.XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
