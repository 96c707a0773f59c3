/*
 * Provides an abstract base for objects edited in a Windows Forms property grid. It holds the
 * property-name strings, a read-only flag that can be changed at runtime, the grid sort mode, and
 * a yes/no enum with conversions to and from bool. ReadOnly and PropertySort are virtual and
 * marked Browsable(false), so they stay out of the grid and derived types can override them.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace SOLLATRA.App.FileDownloader
{
    public abstract class PropertyBase
    {
        #region property name constants

        public const string PropertyNameEnabled = "Enabled";
        public const string PropertyNameName = "Name";
        public const string PropertyNameSynchronizeFolderName = "SynchronizeFolderName";
        public const string PropertyNamePath = "Path";
        public const string PropertyNameEncryption = "Encryption";
        public const string PropertyNamePassword = "Password";
        public const string PropertyNameAutoDownload = "AutoDownload";
        public const string PropertyNameFormatConversion = "FormatConversion";

        #endregion

        //this allows to make a property READ-ONLY at RUNTIME, depending on certain conditions
        private bool readOnlyValue = false;

        /// <summary>
        /// Nothing here assigns this field, so EnablesParent reports true unless a derived type
        /// changes its behaviour.
        /// </summary>
        private bool enablesParent = true;

        /// <summary>
        /// Groups grid entries by category until a caller or override sets another sort.
        /// </summary>
        private PropertySort propertySort = PropertySort.Categorized;

        [Browsable(false)]
        public bool EnablesParent
        {
            get { return enablesParent; }
        }

        /// <summary>
        /// make a property READ-ONLY at RUNTIME, depending on certain conditions
        /// </summary>
        [Browsable(false)]
        public virtual bool ReadOnly
        {
           get { return readOnlyValue; }
           set { readOnlyValue = value; }
        }

        [Browsable(false)]
        public virtual PropertySort PropertySort
        {
            get { return propertySort; }
            set { propertySort = value; }
        }

        public PropertyBase()
		{
		}

        //#################################### yes/no handling
        [TypeConverter(typeof(PropertyYesNoConverter))]
        public enum YesNo
        {
            Yes,
            No
        }

        public static YesNo BoolToYesNo(bool isTrue)
        {
            if (isTrue)
            {
                return YesNo.Yes;
            }
            else
            {
                return YesNo.No;
            }
        }

        public static bool YesNoToBool(YesNo yesOrNo)
        {
            // Any value outside the two members, such as (YesNo)5, reaches the default branch and
            // converts to false.
            switch (yesOrNo)
            {
                case YesNo.Yes:
                    return true;

                case YesNo.No:
                default:
                    return false;

            }
        }

    } // end class
} // end namespace
