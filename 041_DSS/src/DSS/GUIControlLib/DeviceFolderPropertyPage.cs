/*
 * Read-only property page that exposes a device folder's settings and file statistics. Each getter
 * reads from the inherited Folder and falls back to an empty string, zero, DateTime.MinValue or
 * false when Folder or the nested setting object is null. The resource attributes carry integer
 * IDs cast from resource enums, and PropertyResourceConverter is attached as the type converter.
 * Browsable(false) keeps every property out of a PropertyGrid's default listing.
 */
using System;
using System.ComponentModel;

using DSS.FolderLib;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 録音機のフォルダのプロパティページです。値はすべて Folder（録音機のフォルダ）から読む表示専用の項目です。
	/// </summary>
	[TypeConverter(typeof(PropertyResourceConverter))]
	public class DeviceFolderPropertyPage : PropertyPage
	{
		public DeviceFolderPropertyPage()
		{
			// No property here has a setter; the inherited ReadOnly flag is set for the page as a
			// whole.
			ReadOnly = true;
		}

		[ResourceCategory((int)EnumResourceCategory.Setting)]
		[ResourceDisplayName((int)EnumResourceName.Name)]
		[ReadOnly(true)]
		[Browsable(false)]
		public virtual string FolderName
		{
			get { return (Folder != null && Folder.TargetName != null) ? Folder.TargetName.NameIs : string.Empty; }
		}

		[ResourceCategory((int)EnumResourceCategory.FileCategory)]
		[ResourceDescription((int)EnumResourceDesc.GeneralSize)]
		[ResourceDisplayName((int)EnumResourceName.SizeDOT)]
		[ReadOnly(true)]
		[Browsable(false)]
		public virtual string Size
		{
			// A missing folder is formatted as size 0 by GeneralDataGridView.GetFileSizeString
			// rather than shown blank.
			get { return GeneralDataGridView.GetFileSizeString((Folder != null) ? Folder.Size : 0); }
		}

		[ResourceCategory((int)EnumResourceCategory.FileCategory)]
		[ResourceDescription((int)EnumResourceDesc.GeneralSizesat)]
		[ResourceDisplayName((int)EnumResourceName.SizeOnDiskDOT)]
		[ReadOnly(true)]
		[Browsable(false)]
		public virtual string SizeOnDisk
		{
			get { return GeneralDataGridView.GetFileSizeString((Folder != null) ? Folder.SizeOnDisk : 0); }
		}

		[ResourceCategory((int)EnumResourceCategory.FileCategory)]
		[ResourceDescription((int)EnumResourceDesc.GeneralContains)]
		[ResourceDisplayName((int)EnumResourceName.Contents)]
		[ReadOnly(true)]
		[Browsable(false)]
		public virtual Int64 Contains
		{
			get { return (Folder != null) ? Folder.Contents : 0; }
		}

		[ResourceCategory((int)EnumResourceCategory.FileCategory)]
		[ResourceDescription((int)EnumResourceDesc.GeneralCreatedDate)]
		[ResourceDisplayName((int)EnumResourceName.Created)]
		[ReadOnly(true)]
		[Browsable(false)]
		public virtual DateTime Created
		{
			// DateTime.MinValue stands for no folder, since DateTime cannot be null.
			get { return (Folder != null) ? Folder.CratedDate : DateTime.MinValue; }
		}

		[ResourceCategory((int)EnumResourceCategory.Setting)]
		[ResourceDisplayName((int)EnumResourceName.Enable)]
		[ReadOnly(true)]
		[Browsable(false)]
		public virtual bool Enabled
		{
			// False when either Folder or its Enabled setting is null, so a missing setting reads
			// as disabled.
			get { return Folder != null && Folder.Enabled != null && Folder.Enabled.Enabled; }
		}

		/// <summary>
		/// フォルダに設定された WorkType
		/// </summary>
		[ReadOnly(true)]
		[Browsable(false)]
		public virtual string WorkType
		{
			get { return (Folder != null && Folder.WorkTypeID != null) ? Folder.WorkTypeID.WorkTypeIDIs : string.Empty; }
		}

		/// <summary>
		/// 自動ロック
		/// </summary>
		[ReadOnly(true)]
		[Browsable(false)]
		public virtual bool AutoLock
		{
			get { return Folder != null && Folder.AutoLock != null && Folder.AutoLock.Enabled; }
		}

		[ResourceCategory((int)EnumResourceCategory.Setting)]
		[ResourceDisplayName((int)EnumResourceName.Encryption)]
		[ReadOnly(true)]
		[Browsable(false)]
		public virtual bool Encyption
		{
			get { return Folder != null && Folder.AutoEncryption != null && Folder.AutoEncryption.Enabled; }
		}

		/// <summary>
		/// PasswordPropertyText(true) tells a PropertyGrid to mask this value; the getter still
		/// returns the PasswordIs text as it is, or an empty string when Folder or Password is
		/// null.
		/// </summary>
		[ResourceCategory((int)EnumResourceCategory.Setting)]
		[ResourceDisplayName((int)EnumResourceName.Password)]
		[ReadOnly(true)]
		[Browsable(false)]
		[PasswordPropertyText(true)]
		public virtual string Password
		{
			get { return (Folder != null && Folder.Password != null) ? Folder.Password.PasswordIs : string.Empty; }
		}
	}
}
