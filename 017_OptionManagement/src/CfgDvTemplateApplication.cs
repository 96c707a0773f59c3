using System.Collections;

namespace OptionManagement
{
    /// <summary>
    /// One application of the template settings of direct recording (TemplateApplication)
    /// </summary>
    public class CfgDvTemplateApplication
    {
        /// <summary>Path of the application</summary>
        public string strApplicationPath { get; set; }

        /// <summary>Button assignments (CfgDvButtonAssign)</summary>
        public ArrayList arrButtonList { get; set; }
    }
}
