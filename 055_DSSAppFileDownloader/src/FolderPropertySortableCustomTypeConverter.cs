using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// Class used to deal with the property of folder
    /// </summary>
    internal class FolderPropertySortableCustomTypeConverter : FolderPropertySortableTypeConverter
    {
        /// <summary>
        /// Sort method of folder's properties 
        /// </summary>
        /// <param name="context">TypeDescriptorContext</param>
        /// <param name="value">inteferce value</param>
        /// <param name="attributes">Array of attribute type covert</param>
        /// <returns>collection of properties</returns>
        public override PropertyDescriptorCollection GetProperties(
            ITypeDescriptorContext context,
            object value,
            System.Attribute[] attributes)
        {
            // The filtering runs on the already built descriptors, and the sort is then done again
            // on the filtered set.
            PropertyDescriptorCollection collection =
                base.GetProperties(context, value, attributes);
            List<PropertyDescriptor> list = new List<PropertyDescriptor>();

            ConfigXml config;
            foreach (PropertyDescriptor pDesc in collection)
            {
                if (pDesc.Name == "AutoDownload")
                {
                    // The config is reloaded each time an AutoDownload descriptor is met, so a
                    // change to advanced download shows on the next refresh.
                    config = new ConfigXml(true);
                    // When advanced download is on, AutoDownload is left out and does not appear
                    // in the grid.
                    if (false == config.EnablesAdvancedDownload)
                    {
                        list.Add(pDesc);
                    }
                }
                else
                {
                    list.Add(pDesc);
                }
            }

            collection = new PropertyDescriptorCollection(list.ToArray());

            // The list was rebuilt, so the fixed order is applied again to the result.
            collection = SortProperties(context, collection);
            return collection;
        }
    }
}
