/*
 * Holds per-device data whose Clone methods give copies that can be edited apart from the source:
 * MemberwiseClone copies the fields, then each array and the folder property list is cloned again
 * so the copy does not share them.
 */
using System;
using System.Windows.Forms;
using DSS.DeviceOperation;

namespace DSS.GUIControlLib.OptionDialog
{
	public partial class DeviceInformationManager
	{
		public class DeviceBasicData : ICloneable
		{
			public string[] folderNameList;

            /// <summary>
            /// 主操作員
            /// </summary>
            public string authorID = "";

			public object Clone()
			{
				var _clone = (DeviceBasicData)this.MemberwiseClone();
				// folderNameList must be set before Clone is called, since a null array throws
				// here.
				_clone.folderNameList = (string[])this.folderNameList.Clone();
				return _clone;
			}
		}

		public class FolderPropertyListWithWorktypeID : ICloneable
		{
			public FolderPropertyList folderProperty;
			public string[] assignedWorkTypeIDList;

			public object Clone()
			{
				var _clone = (FolderPropertyListWithWorktypeID)this.MemberwiseClone();
				_clone.folderProperty = (FolderPropertyList)this.folderProperty.Clone();
				// folderProperty and assignedWorkTypeIDList must both be non-null before Clone is
				// called.
				_clone.assignedWorkTypeIDList = (string[])this.assignedWorkTypeIDList.Clone();
				return _clone;
			}
		}


		/// <summary>
		/// データを取得するために使用するcallbackデリゲート
		/// </summary>
		/// <typeparam name="T">デリゲートで取得する型</typeparam>
		/// <param name="Device">Deviceインスタンス</param>
		/// <returns></returns>
		private delegate T GetDeviceDataCallback<T>(Device Device);
	}
}
