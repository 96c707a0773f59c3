using System;
using System.ComponentModel;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// Serves down-combo for options of the devices supported FormatType.
    /// </summary>
    public class PropertyResourceStringConverter : StringConverter
    {
        /// <summary>
        /// Get the properties of object.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext</param>
        /// <param name="instance">the object you are going to get properties for</param>
        /// <param name="filters">Attributes used to filter properties</param>
        /// <returns>collection of property descriptors.</returns>
        public override PropertyDescriptorCollection GetProperties(
            ITypeDescriptorContext context,
            object instance,
            Attribute[] filters)
        {
            // The result starts empty, so if the base returns null the grid gets no properties
            // rather than a null collection.
            PropertyDescriptorCollection properties =
                new PropertyDescriptorCollection(null);

            // If the value of ReadOnly is true, descriptor will also be ReadOnly.
            bool isReadOnly = false;
            // The instance may not be a PropertyBase; then root stays null, is passed to each
            // descriptor as is, and nothing is made read-only.
            PropertyBase root = instance as PropertyBase;
            if (null != root)
            {
                isReadOnly = root.ReadOnly;
            }

            // StringConverter inherits TypeConverter.GetProperties, which returns null unless
            // GetPropertiesSupported is overridden; this class does not override it, hence the
            // null check.
            PropertyDescriptorCollection parentProperties = base.GetProperties(context, instance, filters);
            if (null != parentProperties)
            {
                PropertyResourceDescriptor d;
                foreach (PropertyDescriptor desc in parentProperties)
                {
                    // Each base descriptor is wrapped so that it carries the owning PropertyBase
                    // and takes its read-only state.
                    d = new PropertyResourceDescriptor(desc, root);
                    d.ReadOnly = isReadOnly;
                    properties.Add(d);
                }
             }
            
            return properties;
        }

        /// <summary>
        /// Get whether can display the standard option.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext</param>
        /// <returns>Whether can display downdown</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Specifies that the object supports a standard set of values,
            // that can be picked from a list.
            return true;
        }

        /// <summary>
        /// Get a standard set of values to display
        /// </summary>
        /// <param name="context">ITypeDescriptorContext</param>
        /// <returns>standard option value collection</returns>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // With no list of its own this converter shows an empty drop-down; derived converters
            // supply the actual values.
            return null;
        }

        /// <summary>
        /// Get if the options can be chose.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext</param>
        /// <returns>Whether is only for select</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Specifies that the list of standard values is an exclusive list.
            // The user cannot type their own values into the control.
            return true;
        }
    }    
}
