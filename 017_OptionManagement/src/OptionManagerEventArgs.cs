/*
 * Carries one change notification: a numeric operation code, a numeric data-type code, and the
 * object before and after the change. The nested enums supply the codes, and Operation and
 * DataType reuse the numbers of ChangeOperation and ChangeDataType under other names, so a stored
 * code can be cast to either enum.
 */
using System;

namespace OptionManagement
{
    public class OptionManagerEventArgs : EventArgs
    {
#region Enums

        /// <summary>
        /// Numbering starts at 1 (opeChange=1, opeAdd=2, opeRemove=3), so 0 is not a member; the
        /// OPERATION_ names are aliases with the same values.
        /// </summary>
        public enum ChangeOperation
        {
            opeChange = 1,
            opeAdd,
            opeRemove,

            OPERATION_MODIFY = opeChange,
            OPERATION_ADD = opeAdd,
            OPERATION_DELETE = opeRemove,
        }

        /// <summary>
        /// ChangeOperation under the names OptionManager uses.
        /// </summary>
        public enum Operation
        {
            OP_Set = ChangeOperation.opeChange,
            OP_Add = ChangeOperation.opeAdd,
            OP_Delete = ChangeOperation.opeRemove,
        }

        /// <summary>
        /// Values run 1 to 6 in declaration order, from CfgFdFolder=1 to
        /// CfgWfVRAdaptationRoutingRule=6.
        /// </summary>
        public enum ChangeDataType
        {
            CfgFdFolder = 1,
            CfgMfEmailProfile,
            CfgMfFTPProfile,
            CfgMfSendReceive,
            CfgWfGeneral,
            CfgWfVRAdaptationRoutingRule,
        }

        /// <summary>
        /// ChangeDataType under the names OptionManager and its callers use.
        /// </summary>
        public enum DataType
        {
            /// <summary>
            /// Several names share a value (DT_FolderList and TYPE_CONF_FD_FOLDER are both 1), so
            /// converting a number back to a name may give either one.
            /// </summary>
            DT_FolderList = ChangeDataType.CfgFdFolder,
            DT_EmailList = ChangeDataType.CfgMfEmailProfile,
            DT_FtpList = ChangeDataType.CfgMfFTPProfile,
            DT_AdaptationRoutingRule = ChangeDataType.CfgWfVRAdaptationRoutingRule,

            TYPE_CONF_FD_FOLDER = ChangeDataType.CfgFdFolder,
            TYPE_CONF_WF_GENERAL = ChangeDataType.CfgWfGeneral,
            TYPE_ADAPTATION_RULE_DATA = ChangeDataType.CfgWfVRAdaptationRoutingRule,
        }
#endregion

#region Field
        /// <summary>
        /// Codes are kept as UInt32 rather than as the enums, so any number is accepted and callers
        /// cast when comparing.
        /// </summary>
        private UInt32 _uiOperation;
        private UInt32 _uiDataType;
        private Object _clsPreObj;
        private Object _clsPostObj;
#endregion

#region Properties

        public UInt32 uiOperation
        {
            get { return _uiOperation; }
            set { _uiOperation = value; }
        }

        public UInt32 uiDataType
        {
            get { return _uiDataType; }
            set { _uiDataType = value; }
        }

        public Object clsPreObj
        {
            get { return _clsPreObj; }
            set { _clsPreObj = value; }
        }
        public Object clsPostObj
        {
            get { return _clsPostObj; }
            set { _clsPostObj = value; }
        }
#endregion
    }
}
