/*
 * Gives access to the viewable-options settings of one module, DictationModule or
 * TranscriptionModule under /ViewableOptions, chosen once when the object is built. The
 * constructor stores the module number and then builds every XPath from it, so all properties of
 * one instance read and write the same module's element. Getters and setters pass these paths to
 * the base class's getValue, getUintValue and setValue; working on the other module needs a second
 * instance.
 */
#region Using Directives

using System.Xml;

#endregion


namespace OptionManagement
{
    /// <summary>
    /// Class object of ViewableOptions
    /// </summary>
    public class CfgMnViewableOptions : CfgElementBase
    {
        #region Constants
        /// <summary>
        /// Fixed for the life of the instance; only the value 1 selects DictationModule, every
        /// other value selects TranscriptionModule.
        /// </summary>
        protected readonly uint selectedModule;
        /// <summary>
        /// These paths are not constants because they depend on the module; they stay null until
        /// SetSelectedModuleXPath runs in the constructor.
        /// </summary>
        private string strViewableOptionsGroupXPath;		// XPath for Group
        private string strViewableOptionsUserXPath;		    // XPath for User
        private string strViewableOptionsFolderDesignXPath;		// XPath for Folder Design
        private string strViewableOptionsWorkflowXPath;			// XPath for Workflow
        private string strViewableOptionsEmailFTPXPath;			// XPath for Email/FTP
        private string strViewableOptionsWorkgroupXPath;			// XPath for Workgroup
    
        /// <summary>
        /// Element names, not full XPaths, inserted into the format strings below.
        /// </summary>
        private const string cstrDictationModuleXPath = "DictationModule";
        private const string cstrTranscriptionModuleXPath = "TranscriptionModule";
        #endregion


        #region Properties
        /// <summary>
        /// Selected Module
        /// </summary>
        public uint uiSelectedModule
        {
            // Read-only: the module can't be switched after construction because the XPaths are
            // built only once.
            get { return selectedModule; }
        }

        /// <summary>
        /// ViewableOptions setting group's name
        /// </summary>
        public string strViewableOptionsGroup
        {
            get
            {
                return getValue(strViewableOptionsGroupXPath);
            }
            set
            {
                setValue(strViewableOptionsGroupXPath, value);
            }
        }

        /// <summary>
        /// ViewableOptions setting user's name
        /// </summary>
        public string strViewableOptionsUser
        {
            get
            {
                return getValue(strViewableOptionsUserXPath);
            }
            set
            {
                setValue(strViewableOptionsUserXPath, value);
            }
        }

        /// <summary>
        /// Folder Design visible
        /// </summary>
        public uint uiViewableOptionsFolderDesign
        {
            get
            {
                return getUintValue(strViewableOptionsFolderDesignXPath);
            }
            set
            {
                // Writes the decimal text to the selected module's FolderDesign element only.
                setValue(strViewableOptionsFolderDesignXPath, value.ToString());
            }
        }

        /// <summary>
        /// Workflow visible
        /// </summary>
        public uint uiViewableOptionsWorkflow
        {
            get
            {
                return getUintValue(strViewableOptionsWorkflowXPath);
            }
            set
            {
                setValue(strViewableOptionsWorkflowXPath, value.ToString());
            }
        }	
    
        /// <summary>
        /// EMail/FTP visible
        /// </summary>
        public uint uiViewableOptionsEmailFTP
        {
            get
            {
                return getUintValue(strViewableOptionsEmailFTPXPath);
            }
            set
            {
                setValue(strViewableOptionsEmailFTPXPath, value.ToString());
            }
        }

        /// <summary>
        /// Workgroup visible
        /// </summary>
        public uint uiViewableOptionsWorkgroup
        {
            get
            {
                return getUintValue(strViewableOptionsWorkgroupXPath);
            }
            set
            {
                setValue(strViewableOptionsWorkgroupXPath, value.ToString());
            }
        }
        #endregion


        #region Methods
        private void SetSelectedModuleXPath()
        {
            // Each path is the module element name put into a template, e.g. selectModule 1 gives
            // "/ViewableOptions/DictationModule/@group", while 0 or 2 gives
            // "/ViewableOptions/TranscriptionModule/@group"; the fixed attribute holds the user
            // name.
            strViewableOptionsGroupXPath			= string.Format("/ViewableOptions/{0}/@group", uiSelectedModule == 1 ? cstrDictationModuleXPath : cstrTranscriptionModuleXPath);
            strViewableOptionsUserXPath				= string.Format("/ViewableOptions/{0}/@fixed", uiSelectedModule == 1 ? cstrDictationModuleXPath : cstrTranscriptionModuleXPath);
            strViewableOptionsFolderDesignXPath		= string.Format("/ViewableOptions/{0}/FolderDesign", uiSelectedModule == 1 ? cstrDictationModuleXPath : cstrTranscriptionModuleXPath);
            strViewableOptionsWorkflowXPath			= string.Format("/ViewableOptions/{0}/Workflow", uiSelectedModule == 1 ? cstrDictationModuleXPath : cstrTranscriptionModuleXPath);
            strViewableOptionsEmailFTPXPath			= string.Format("/ViewableOptions/{0}/EmailFTP", uiSelectedModule == 1 ? cstrDictationModuleXPath : cstrTranscriptionModuleXPath);
            strViewableOptionsWorkgroupXPath		= string.Format("/ViewableOptions/{0}/Workgroup", uiSelectedModule == 1 ? cstrDictationModuleXPath : cstrTranscriptionModuleXPath);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="xmlDoc">XmlDocument object</param>
        public CfgMnViewableOptions(XmlDocument xmlDoc, uint selectModule)
            : base(xmlDoc)
        {
            selectedModule = selectModule;
            // Must follow the assignment above, since the XPaths are built from uiSelectedModule;
            // called earlier, every path would use the module for 0, which is TranscriptionModule.
            SetSelectedModuleXPath();
        }
        #endregion
    }
}
