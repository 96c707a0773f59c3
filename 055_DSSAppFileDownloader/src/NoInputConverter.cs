/*
 * Marks a string property's standard values as exclusive, so the grid allows only listed values,
 * not free typing.
 */
using System.ComponentModel;

namespace DSS.App.FileDownloader
{
    class NoInputConverter : StringConverter
    {
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
