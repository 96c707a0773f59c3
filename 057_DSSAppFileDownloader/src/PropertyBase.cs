/*
 * Base for the grid-facing property wrappers: it names the editable properties as string
 * constants, defines the Yes/No values the grid shows for flags, and holds read-only and sort
 * settings that Browsable(false) hides from the grid.
 */
using System.ComponentModel;

namespace DSS.App.FileDownloader
{
	public abstract class PropertyBase
	{
		public const string PropertyNameEnabled = "Enabled";
		public const string PropertyNameName = "Name";
		public const string PropertyNameSynchronizeFolderName = "SynchronizeFolderName";
		public const string PropertyNamePath = "Path";
        public const string PropertyNameEncryption = "Encryption";
        public const string PropertyNamePassword = "Password";
        public const string PropertyNameAutoDownload = "AutoDownload";
        public const string PropertyNameFormatConversion = "FormatConversion";

		public enum YesNo
		{
			Yes,
			No
		}

		/// <summary>
		/// The field is only initialised here and is exposed without a setter, so EnablesParent
		/// reads true for any instance built from this code.
		/// </summary>
		private bool enablesParent = true;

		[Browsable(false)]
		public bool EnablesParent
		{
			get { return enablesParent; }
		}

		public PropertyBase() { }

		private bool readOnlyValue = false;

		[Browsable(false)]
		public virtual bool ReadOnly
		{
			set { readOnlyValue = value; }
			get { return readOnlyValue; }
		}

		private System.Windows.Forms.PropertySort propertySort = System.Windows.Forms.PropertySort.Categorized;
		[Browsable(false)]
		public virtual System.Windows.Forms.PropertySort PropertySort
		{
			set { propertySort = value; }
			get { return this.propertySort; }
		}

		/// <summary>
		/// For example, BoolToYesNo(true) gives YesNo.Yes, and YesNoToBool of that result gives
		/// true back.
		/// </summary>
		public static YesNo BoolToYesNo(bool isTrue)
		{
			return isTrue ? YesNo.Yes : YesNo.No;
		}
		public static bool YesNoToBool(YesNo yesOrNo)
		{
			return yesOrNo == YesNo.Yes ? true : false;
		}
	}
}
