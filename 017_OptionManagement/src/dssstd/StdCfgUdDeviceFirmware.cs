/*
 * Overrides strDeviceFirmwareUpdateGroup and strDeviceFirmwareUpdateUser of CfgUdDeviceFirmware so
 * that both always read as an empty string and drop any write; everything else comes from the base
 * class.
 */
using System.Xml;
using DSSLogger;

namespace OptionManagement.dssstd
{
    internal class StdCfgUdDeviceFirmware : CfgUdDeviceFirmware
    {
        public StdCfgUdDeviceFirmware( XmlDocument xDoc ) : base( xDoc )
        {
        }

        /// <summary>
        /// 設定改者群
        /// </summary>
        public override string strDeviceFirmwareUpdateGroup
        {
            get { return ""; }
            set { }
        }

        /// <summary>
        /// 設定改者個人
        /// </summary>
        public override string strDeviceFirmwareUpdateUser
        {
            get { return ""; }
            set { }
        }
    }
}
