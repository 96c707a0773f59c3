using System.ComponentModel;

namespace DSS.GUIControlLib
{
/// <summary>
/// TypeConverter of the folder's property page: its rows in the order its class declares them
/// when the page shows categories
/// </summary>
internal class FolderPropertySortableTypeConverter : PropertySortableTypeConverter
{
    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, System.Attribute[] attributes)
    {
        PropertyDescriptorCollection collection = base.GetProperties(context, value, attributes);

        return SortByDeclaration(context, collection, value);
    }
}
}
