using System.ComponentModel;

namespace DSS.GUIControlLib
{
/// <summary>
/// TypeConverter of the document's property page: its rows in the order its class declares them when the
/// page shows categories
/// </summary>
internal class DocumentPropertySortableTypeConverter : PropertySortableTypeConverter
{
    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, System.Attribute[] attributes)
    {
        PropertyDescriptorCollection collection = base.GetProperties(context, value, attributes);

        return SortByDeclaration(context, collection, value);
    }
}
}
