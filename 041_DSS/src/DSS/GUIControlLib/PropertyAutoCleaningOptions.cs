using System.ComponentModel;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
/// <summary>
/// Converter of the cleaning mode: the list of the two modes' texts (manual, automatic deletion)
/// that Clean.Option takes
/// </summary>
internal class PropertyAutoCleaningOptions : StringConverter
{
    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
        return true;
    }

    public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
        return new TypeConverter.StandardValuesCollection(new string[]
        {
            Glossary.GetString(2396),
            Glossary.GetString(1783)
        });
    }

    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
    {
        return true;
    }
}
}
