/*
 * Holds a folder's notification flag, password and enabled flag, taken from a CfgFdFolder
 * configuration record. Edits can then be compared with that record and written back into it. Both
 * flags are stored only as 0 or 1, and a null password is stored as empty. IsDiffernt compares and
 * Apply writes back.
 */
using System.Linq;
using OptionManagement;

namespace DSS.FileOperationLib
{
   class ExtendedFolderInfo
    {    
        private uint notification = default(uint);      
        public uint Notification 
        { 
            get { return notification; } 
            // Any nonzero value is stored as 1, e.g. setting 5 stores 1.
            set { notification = (value == default(uint)) ? default(uint) : (uint)1; }
        }
        private string password = string.Empty;
        public string Password 
        { 
            get { return password; }
            set { password = (value == null) ? string.Empty : value; }
        }
        private uint enabled = default(uint);
        public uint Enabled 
        { 
            get { return enabled; } 
            set { enabled = (value == default(uint)) ? default(uint) : (uint)1; }
        }

        public ExtendedFolderInfo()
        {
        }
        /// <summary>
        /// A null record leaves the defaults: both flags 0 and an empty password.
        /// </summary>
        public ExtendedFolderInfo(CfgFdFolder cfgFolder)
        {
            if (null != cfgFolder)
            {
                this.Notification = cfgFolder.uiNotifiacation;
                this.Password = cfgFolder.strPassword;
                this.Enabled = cfgFolder.uiEnabled;
            }
        }
        public ExtendedFolderInfo(ExtendedFolderInfo from)
        {
            if (null != from)
            {
                this.Notification = from.Notification;
                this.Password = from.Password;
                this.Enabled = from.Enabled;
            }
        }

        /// <summary>
        /// Compares raw record values with the stored values. A record with uiNotifiacation 2
        /// therefore reports a difference even straight after construction from it, because the
        /// property holds 1. A null record counts as unchanged.
        /// </summary>
        public bool IsDiffernt(CfgFdFolder cfgFolder)
        {
            if (null == cfgFolder)
            {
                return false;
            }
            bool differs = false;
            if (cfgFolder.uiNotifiacation != this.Notification
                || cfgFolder.strPassword != this.Password
                || cfgFolder.uiEnabled != this.Enabled)
            {
                differs = true;
            }

            return differs;
        }
        /// <summary>
        /// Overwrites all three record fields with the 0/1 flags and the non-null password. A null
        /// record writes nothing and returns ERROR_CODE_UNDEFINED_BUG.
        /// </summary>
        public ResultCode Apply(CfgFdFolder cfgFolder)
        {
            if (null == cfgFolder)
            {
                return ResultCode.ERROR_CODE_UNDEFINED_BUG;
            }

            cfgFolder.uiNotifiacation = this.Notification;
            cfgFolder.strPassword = this.Password;
            cfgFolder.uiEnabled = this.Enabled;
                        
            return ResultCode.S_OK;
        }
    }
}
