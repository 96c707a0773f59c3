using System;

namespace OptionManagement
{
	/// <summary>
	///CfgWfExtension
	//Implements IComparable so we can sort these using the Array class.
	//
	/// Summary description for CfgWfExtension.
	/// </summary>
	public class CfgWfExtension : System.IComparable
	{
		private string		_strName;
		public string strName
		{
			get
			{
				return _strName;
			}
			set
			{
				_strName=value;
			}
		}
		private uint		_uiEnable;
		public uint uiEnable
		{
			get
			{
				return _uiEnable;
			}
			set
			{
				_uiEnable=value;
			}
		}
		
		/// <summary>
		/// Sorts by strName with the culture-sensitive string.CompareTo; a null strName on this
		/// object throws NullReferenceException.
		/// </summary>
		int System.IComparable.CompareTo(object obj)
		{
			//Type convert to CfgWfExtension
			CfgWfExtension aObj=obj as CfgWfExtension;
			//return value
			if(aObj != null)
			{
				return this.strName.CompareTo(aObj.strName);
			}
			else
			{
				// Comparing with null or another type throws, so a mixed array cannot be sorted.
				throw new ArgumentException("Object is not a CfgWfExtension");
			}
		}
	}
}
