/*
 * Overrides the four worktype list group and user string properties of CfgDvElmtAdmWorktypeList so
 * that each reads as an empty string and ignores any value assigned to it. The rest of the base
 * class is left as is.
 */
using System.Xml;
using DSSLogger;

namespace OptionManagement.dssstd
{
    internal class StdCfgDvElmtAdmWorktypeList : CfgDvElmtAdmWorktypeList
    {
        public StdCfgDvElmtAdmWorktypeList( XmlDocument xDoc ) : base( xDoc )
        {
        }

        /// <summary>
        /// Worktype按鈕編輯時權限，server端使用
        /// </summary>
        public override string strWorktypeListSetupGroup
        {
            // Always returns an empty string, whatever was assigned before, because the setter
            // below discards its value.
            get { return ""; }
            set { }
        }

        /// <summary>
        /// Worktype按鈕編輯時權限，server端使用
        /// </summary>
        public override string strWorktypeListSetupUser
        {
            get { return ""; }
            set { }
        }

        /// <summary>
        /// Worktype 按鈕顯示時權限，server端使用
        /// </summary>
        public override string strWorktypeListDisplayGroup
        {
            get { return ""; }
            set { }
        }

        /// <summary>
        /// Worktype 按鈕顯示時權限，server端使用
        /// </summary>
        public override string strWorktypeListDisplayUser
        {
            get { return ""; }
            set { }
        }
    }
}
