using System.ComponentModel;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// PropertySortableTypeConverter of folder that supports dynamic property sorting.
    /// </summary>
    internal class FolderPropertySortableTypeConverter : PropertySortableTypeConverter
    {
        /// <summary>
        /// This method supports dynamic property sorting.
        /// </summary>
        /// <param name="context">Operational context</param>
        /// <param name="value">object to convert</param>
        /// <param name="attributes">One-dimensional array of type Attribute</param>
        /// <returns>the properties, sorted if needed</returns>
        public override PropertyDescriptorCollection GetProperties(
            ITypeDescriptorContext context,
            object value,
            System.Attribute[] attributes)
        {
            // The base does the read-only and editor handling; this override only reorders the
            // result.
            PropertyDescriptorCollection collection =
                base.GetProperties(context, value, attributes);

            return SortProperties(context, collection);
        }

        /// <summary>
        /// Folder properties are sorted by the set order
        /// </summary>
        /// <param name="context">TypeDescriptorContext</param>
        /// <param name="properties">PropertyDescriptorCollection</param>
        /// <returns>The sorted property collection</returns>
        protected PropertyDescriptorCollection SortProperties(
            ITypeDescriptorContext context,
            PropertyDescriptorCollection properties)
        {
            // The fixed order below is applied only in categorized views.
            if (false == IsSortNeed(context))
            {
                // No need to sort at this time
                return properties;
            }
            // The listed order is what the user sees within categories; names not listed follow
            // after the listed ones.
            return properties.Sort(new string[]
                {
                    "Enabled",
                    "Name",
                    "SynchronizeFolderName",
                    "Path",
                    "Encryption",
                    "Password",
                    "AutoDownload",
                    "FormatConversion"
                });
        }
    }
}
