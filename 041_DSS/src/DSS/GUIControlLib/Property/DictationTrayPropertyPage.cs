/*
 * Property-grid page for a dictation tray, built with FolderType.DictationTray; both overrides
 * only attach grid attributes and pass values to the base unchanged.
 */
using DSS.FileOperationLib;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.ComponentModel;
using DSS.UtilityLib;

namespace DSS.GUIControlLib.Property
{
	/// <summary>
	/// 填写听写托盘的属性页
	/// </summary>
	public class DictationTrayPropertyPage : DictationFolderPropertyPage
	{
		/// <summary>
		/// ReadOnly(true) stops the grid from editing Enabled on this page.
		/// </summary>
		[ReadOnly(true)]
		[ResourceCategory(3244)]
		[ResourceDescription(3118)]
		public override bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		[ResourceCategory(3244)]
		[ResourceDescription(3119)]
		public override string Name
		{
			get
			{
				return base.Name;
			}
			set
			{
				base.Name = value;
			}
		}

		public DictationTrayPropertyPage() : base(FolderType.DictationTray)
		{
		}
	}
}
