/*
 * A property-grid converter for cleaning and purge conditions. It asks the Clean or Purge object
 * being edited to build the condition's display text, and leaves every other case to the base
 * converter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using DSS.FileOperationLib.FolderAttributes;

namespace DSS.GUIControlLib
{
/// <summary>
/// Converter of a cleaning or purge period: shown as the period text of the setting that holds it
/// </summary>
internal class PropertyConditions : TypeConverter
{
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
        if (destinationType == typeof(string))
        {
            return true;
        }
        return base.CanConvertTo(context, destinationType);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
        Conditions condition = value as Conditions;
        // Needs a Conditions value and a context. Without a context, for example outside a
        // property grid, the base converter is used.
        if (destinationType == typeof(string) && condition != null && context != null)
        {
            // The text comes from the object that owns the property, so the same Conditions value
            // can read differently under Clean and under Purge.
            if (context.Instance is Clean)
            {
                return ((Clean)context.Instance).CreateTargetString(condition);
            }
            if (context.Instance is Purge)
            {
                return ((Purge)context.Instance).CreateTargetString(condition);
            }
        }
        return base.ConvertTo(context, culture, value, destinationType);
    }
}
}
