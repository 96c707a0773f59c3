/*
 * Converts the Yes/No enum to and from localized yes and no texts for a property grid, and offers
 * exactly Yes and No as choices.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace DSS.App.FileDownloader
{
    public class PropertyYesNoConverter : EnumConverter
    {
        protected string yesText = string.Empty;
        protected string noText = string.Empty;

        public PropertyYesNoConverter(Type type)
            : base(type)
        {
            // Both texts are read from the glossary once, when the converter is created.
            this.yesText = Glossary.GetString(1007);
            this.noText = Glossary.GetString(1008);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Either the localized yes text or the enum name "Yes" maps to Yes. Any other non-null
        /// text, including unknown text, maps to No, and null goes to the base enum converter.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string sourceText = null;
            if (value != null) { sourceText = value.ToString();}
            
            if (sourceText == null) { return base.ConvertFrom(context, culture, value); }

            if (sourceText == this.yesText || sourceText == PropertyBase.YesNo.Yes.ToString())
            {
                return PropertyBase.YesNo.Yes;
            }
            return PropertyBase.YesNo.No;
        }

        /// <summary>
        /// For non-null values the destination type is ignored: Yes or its localized text gives the
        /// yes text, and anything else gives the no text.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string sourceText = null;
            if (value != null) { sourceText = value.ToString(); }

            if (sourceText == null) { return base.ConvertTo(context, culture, value, destinationType); }

            if (sourceText == this.yesText || sourceText == PropertyBase.YesNo.Yes.ToString())
            {
                return this.yesText;
            }
            return this.noText;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            Enum[] items = new Enum[] {
                PropertyBase.YesNo.Yes, PropertyBase.YesNo.No
            };
            return new StandardValuesCollection(items);
        }
    }
}
