using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// Switch the property of FormatConversion's instance object.
    /// </summary>
    public class FormatConversionConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Construct a new converter
        /// </summary>
        public FormatConversionConverter() : base()
        {
        }

        /// <summary>
        /// This method supports dynamic property sorting.
        /// </summary>
        /// <param name="context">Operational context</param>
        /// <param name="value">object to convert</param>
        /// <param name="attributes">One-dimensional array of type Attribute</param>
        /// <returns>the properties, sorted if needed</returns>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context,
            object value, Attribute[] attributes)
        {
            // Descriptors are rebuilt on every request, so the read-only flag tracks the owner's
            // current state.
            PropertyDescriptorCollection collection = 
                GetInnerProperties(context, value, attributes);
            // Outside categorized views the grid applies its own order, so the collection is
            // returned as is.
            if (false == IsSortNeed(context))
            {
                // No need to sort at this time
                return collection;
            }
            // Names missing from this list keep their place after the listed ones; a renamed
            // property silently drops out of this order.
            return collection.Sort(new string[]
            {
                "FormatConversionEnabled",
                "TargetFormat",
                "FormatAttribute",
                "OriginalDeletion"
            });
        }

        /// <summary>
        /// Use this method to get properties of a object.
        /// </summary>
        /// <param name="context">Operational context</param>
        /// <param name="instance">object to convert</param>
        /// <param name="filters">an array of attribute types that is used to filter the instance</param>
        /// <returns>the collection of properties about the instance</returns>
        public PropertyDescriptorCollection GetInnerProperties(ITypeDescriptorContext context,
            object instance, System.Attribute[] filters)
        {
            // Construct a collection about the instance object
            PropertyDescriptorCollection innerCollection =
                new PropertyDescriptorCollection(null);
            
            // If column attributes are set to ReadOnly
            PropertyBase root = instance as PropertyBase;
            // Here root is dereferenced without a check, so this converter must only be used on
            // PropertyBase instances or it throws.
            bool isReadOnly = root.ReadOnly;
            // One ReadOnlyAttribute instance is shared by every child descriptor in this pass.
            ReadOnlyAttribute ra = new ReadOnlyAttribute(isReadOnly);

            // What column properties does the instance object have?
            PropertyDescriptorCollection properties =
                TypeDescriptor.GetProperties(instance, filters, true);
            List<Attribute> attributes;
            PropertyDescriptor newProperty;
            PropertyResourceDescriptor innerDescriptor;
            // The third argument true skips this converter when reading the properties, which
            // avoids calling back into GetProperties without end.
            foreach (PropertyDescriptor descriptor in properties)
            {
                //save properties dependent on attribute
                attributes = new List<Attribute>();
                attributes.Add(ra);

                // CreateProperty adds the ReadOnly attribute over the attributes of the source
                // descriptor.
                newProperty = TypeDescriptor.CreateProperty(
                    descriptor.ComponentType, descriptor,
                    attributes.ToArray());

                innerDescriptor =
                    new PropertyResourceDescriptor(newProperty, root);

                // Add the descriptors with read-only properties dependent,
                // And will set ReadOnly according to the text context
                innerCollection.Add(innerDescriptor);
            }

            return innerCollection;
        }

        /// <summary>
        /// Here are only some string information on the UI to show.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext</param>
        /// <param name="culture">current culture to use</param>
        /// <param name="value">object to convert</param>
        /// <param name="destinationType">The data type of the conversion</param>
        /// <returns>String type information</returns>
        public override object ConvertTo(ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture, object value,
            Type destinationType)
        {
            // Only string conversion of a FormatConversionProperty is customized; everything else
            // goes to the base.
            if ((destinationType == typeof(string)) &&
                (value is FormatConversionProperty))
            {
                FormatConversionProperty conversion = (FormatConversionProperty)value;

                // Sets with read-only properties dependent,
                // UI text columns need to be as far as possible to keep
                // consistent width, so not to be blank as much as possible
                string s;
                // When conversion is off, the summary is just the localized 'none' text, whatever
                // the other settings are.
                if (conversion.FormatConversionEnabled ==
                    PropertyBase.YesNo.No)
                {
                    s = Glossary.GetString((int)Tx.W1008_NONE);
                }
                else
                {
                    // For example, with conversion on and deletion on, the summary is the
                    // attribute text followed by ", " and the localized deletion label.
                    s = conversion.FormatAttribute.ToString();
                    if (
                        conversion.OriginalDeletion ==
                        PropertyBase.EnabledYesNo.Yes)
                    {
                        s += ", " + Glossary.GetString((int)Tx.W3104_ORIGINAL_DELETION);
                    }
                }
                return s;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Dynamic property sorting support methods.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext</param>
        /// <returns>whether to sort the properties</returns>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Set this method to true to sort the properties
            return true;
        }

        /// <summary>
        /// Check whether there is a need to sort currently.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext</param>
        /// <returns>whether to sort</returns>
        protected bool IsSortNeed(ITypeDescriptorContext context)
        {
            // When the context instance is not a PropertyBase, no sort is done.
            PropertyBase root = context.Instance as PropertyBase;
            if (null == root)
            {
                return false;
            }
            // Only the two categorized views use the fixed order; alphabetical and unsorted views
            // do not.
            if (root.PropertySort == PropertySort.Categorized ||
                root.PropertySort == PropertySort.CategorizedAlphabetical)
            {
                return true; ;
            }
            return false;
        }
    }
}
