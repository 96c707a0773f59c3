using System.Collections.Generic;
using System.ComponentModel;
using OptionManagement;

namespace DSS.GUIControlLib
{
/// <summary>
/// TypeConverter of the download folders' property pages: as the folder's, without the automatic
/// download row while advanced download is on (the folders then download by the common setting)
/// </summary>
internal class FolderPropertySortableCustomTypeConverter : FolderPropertySortableTypeConverter
{
    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, System.Attribute[] attributes)
    {
        PropertyDescriptorCollection collection = base.GetProperties(context, value, attributes);

        // The option is read each time, so a change of advanced download shows on the next refresh.
        CfgWfAdvancedDownload advancedDownload = null;
        if (UtilDataManager.GetInstance().OptionManager != null)
        {
            UtilDataManager.GetInstance().OptionManager.GetCfgWfAdvancedDownload(out advancedDownload);
        }
        if (advancedDownload == null || advancedDownload.uiAdvancedDownload != 1)
        {
            return collection;
        }

        List<PropertyDescriptor> list = new List<PropertyDescriptor>();
        foreach (PropertyDescriptor descriptor in collection)
        {
            if (descriptor.Name != "AutoDownload")
            {
                list.Add(descriptor);
            }
        }
        return new PropertyDescriptorCollection(list.ToArray());
    }
}
}
