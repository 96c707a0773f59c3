/*
 * Maps the General section of an XML settings document onto typed properties for local mode,
 * delete option, time synchronization, filename resolution and refresh interval. Each section
 * element carries group and fixed attributes, returned as raw strings, and one or two child
 * elements read through getUintValue and written back as decimal text with ToString. Every access
 * goes to the base helpers with a fixed absolute XPath; the class holds no state of its own.
 */
using System.Xml;

namespace OptionManagement
{
	/// <summary>
	/// Summary description for CfgWfGeneral.
	/// </summary>
	public class CfgWfGeneral: CfgElementBase
	{
		private const string	strLocalModeXPath								="/General/LocalMode/Value";
		private const string	strLocalModeGroupXPath							="/General/LocalMode/@group";
		private const string	strLocalModeUserXPath							="/General/LocalMode/@fixed";

		private const string	strDeleteOptionXPath							="/General/DeleteOption/Value";
		private const string	strDeleteOptionGroupXPath						="/General/DeleteOption/@group";
		private const string	strDeleteOptionUserXPath						="/General/DeleteOption/@fixed";
		
		/// <summary>
		/// Synchronize time has two numeric children: Enable, exposed as uiSynchronizeTime, and
		/// Display, exposed as uiDisplaySynchronize.
		/// </summary>
		private const string	strSynchronizeTimeXPath							="/General/SynchronizeTime/Enable";
		private const string	strSynchronizeTimeGroupXPath					="/General/SynchronizeTime/@group";
		private const string	strSynchronizeTimeUserXPath						="/General/SynchronizeTime/@fixed";
		private const string	strDisplaySynchronizeXPath						="/General/SynchronizeTime/Display";
		
		private const string	strResolveFilenameXPath							="/General/ResolveFilename/Value";
		private const string	strResolveFilenameGroupXPath					="/General/ResolveFilename/@group";
		private const string	strResolveFilenameUserXPath						="/General/ResolveFilename/@fixed";
		
		/// <summary>
		/// Refresh interval likewise splits into Enable, exposed as uiRefreshInterval, and
		/// Interval, exposed as uiRefreshIntervalMinute.
		/// </summary>
		private const string	strRefreshIntervalXPath							="/General/RefreshInterval/Enable";
		private const string	strRefreshIntervalGroupXPath					="/General/RefreshInterval/@group";
		private const string	strRefreshIntervalUserXPath						="/General/RefreshInterval/@fixed";
		private const string	strRefreshIntervalMinuteXPath					="/General/RefreshInterval/Interval";
		/// <summary>
		/// Written as decimal text through uint.ToString and read back with getUintValue, as for
		/// every uint property here.
		/// </summary>
		public uint uiLocalMode
		{
			get
			{
				return getUintValue(strLocalModeXPath);
			}
			set
			{
				setValue(strLocalModeXPath,value.ToString());
			}
		}
		public string strLocalModeGroup
		{
			get
			{
				return getValue(strLocalModeGroupXPath);
			}
			set
			{
				setValue(strLocalModeGroupXPath,value);
			}
		}
		/// <summary>
		/// Backed by the fixed attribute, as are the other User properties in this class.
		/// </summary>
		public string strLocalModeUser
		{
			get
			{
				return getValue(strLocalModeUserXPath);
			}
			set
			{
				setValue(strLocalModeUserXPath,value);
			}
		}
		public uint uiDeleteOption
		{
			get
			{
				return getUintValue(strDeleteOptionXPath);
			}
			set
			{
				setValue(strDeleteOptionXPath,value.ToString());
			}
		}
		public string strDeleteOptionGroup
		{
			get
			{
				return getValue(strDeleteOptionGroupXPath);
			}
			set
			{
				setValue(strDeleteOptionGroupXPath,value);
			}
		}
		public string strDeleteOptionUser
		{
			get
			{
				return getValue(strDeleteOptionUserXPath);
			}
			set
			{
				setValue(strDeleteOptionUserXPath,value);
			}
		}
		public uint uiSynchronizeTime
		{
			get
			{
				return getUintValue(strSynchronizeTimeXPath);
			}
			set
			{
				setValue(strSynchronizeTimeXPath,value.ToString());
			}
		}
		public string strSynchronizeTimeGroup
		{
			get
			{
				return getValue(strSynchronizeTimeGroupXPath);
			}
			set
			{
				setValue(strSynchronizeTimeGroupXPath,value);
			}
		}
		public string strSynchronizeTimeUser
		{
			get
			{
				return getValue(strSynchronizeTimeUserXPath);
			}
			set
			{
				setValue(strSynchronizeTimeUserXPath,value);
			}
		}
		public uint uiDisplaySynchronize
		{
			get
			{
				return getUintValue(strDisplaySynchronizeXPath);;
			}
			set
			{
				setValue(strDisplaySynchronizeXPath,value.ToString());
			}
		}
		public uint uiResolveFilename
		{
			get
			{
				return getUintValue(strResolveFilenameXPath);
			}
			set
			{
				setValue(strResolveFilenameXPath,value.ToString());
			}
		}
		public string strResolveFilenameGroup
		{
			get
			{
				return getValue(strResolveFilenameGroupXPath);
			}
			set
			{
				setValue(strResolveFilenameGroupXPath,value);
			}
		}
		public string strResolveFilenameUser
		{
			get
			{
				return getValue(strResolveFilenameUserXPath);
			}
			set
			{
				setValue(strResolveFilenameUserXPath,value);
			}
		}
		public uint uiRefreshInterval
		{
			get
			{
				return getUintValue(strRefreshIntervalXPath);
			}
			set
			{
				setValue(strRefreshIntervalXPath,value.ToString());
			}
		}
		public string strRefreshIntervalGroup
		{
			get
			{
				return getValue(strRefreshIntervalGroupXPath);
			}
			set
			{
				setValue(strRefreshIntervalGroupXPath,value);
			}
		}
		public string strRefreshIntervalUser
		{
			get
			{
				return getValue(strRefreshIntervalUserXPath);
			}
			set
			{
				setValue(strRefreshIntervalUserXPath,value);
			}
		}
		/// <summary>
		/// Any uint can be stored; no range is checked here before writing.
		/// </summary>
		public uint uiRefreshIntervalMinute
		{
			get
			{
				return getUintValue(strRefreshIntervalMinuteXPath);
			}
			set
			{
				setValue(strRefreshIntervalMinuteXPath,value.ToString());
			}
		}
		/// <summary>
		/// Only passes the document to the base class; no other setup is done.
		/// </summary>
		public CfgWfGeneral(XmlDocument xmlDoc)
			:base(xmlDoc)
		{
		}
	}
}
