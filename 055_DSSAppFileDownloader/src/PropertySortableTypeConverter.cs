using System.ComponentModel;
using System.Windows.Forms;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// Specific converter to be used for dictation folder property
    /// That supports dynamic property sorting.
    /// </summary>
    internal class PropertySortableTypeConverter : PropertyResourceConverter
    {
        /// <summary>
        /// Get whether the GetProperties method is supported to obtain the property.
        /// </summary>
        /// <param name="context">TypeDescriptor object</param>
        /// <returns>true</returns>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Set this method to true to sort the properties
            return true;
        }

        /// <summary>
        /// Check whether there is a need to sort properties currently.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext</param>
        /// <returns>whether to sort</returns>
        protected bool IsSortNeed(ITypeDescriptorContext context)
        {
            // If the context instance is not a PropertyBase, properties keep the order they arrive
            // in.
            PropertyBase root = context.Instance as PropertyBase;
            if (null == root) 
            {
                return false;
            }
            // Only the categorized views are sorted; alphabetical is left to the grid.
            if (PropertySort.Categorized == root.PropertySort ||
                PropertySort.CategorizedAlphabetical == root.PropertySort)
            {
                return true; ;
            }
            return false;
        }
    }
}
