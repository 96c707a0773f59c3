/*
 * Wraps a property descriptor for a property grid. It replaces the display name, category and
 * description with glossary strings named by resource attributes, and adds read-only rules that
 * depend on the owning property page. Values are read and written through the wrapped descriptor,
 * so only presentation and editability change. Each glossary lookup falls back to the wrapped
 * descriptor's own text when it returns null or throws, and exceptions are logged.
 */
using System;
using System.Drawing.Design;
using System.Reflection;
using System.ComponentModel;

namespace DSS.App.FileDownloader
{
    public class PropertyResourceDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// The wrapped descriptor that supplies values, attributes and fallback text.
        /// </summary>
        protected PropertyDescriptor oneProperty;
        private DssFormat.DssOptionItem optionItem;
        private bool hasOptionItem;
        private bool readOnly;
        /// <summary>
        /// The page whose state decides IsReadOnly and whose type decides category numbering; it
        /// may be null.
        /// </summary>
        private PropertyBase propertyPage;

        private const string CategoryNumber1Text = "1. ";
        private const string CategoryNumber2Text = "2. ";

        #region properties
        
        public DssFormat.DssOptionItem OptionItem
        {
            get { return this.optionItem; }
            set { this.optionItem = value; }
        }

        public bool HasOptionItem
        {
            get { return this.hasOptionItem; }
            set { this.hasOptionItem = value; }
        }

        public bool ReadOnly
        {
            get { return this.readOnly; }
            set { this.readOnly = value; }
        }

        public override Type ComponentType
        {
            get { return this.oneProperty.ComponentType; }
        }

        public override string Description
        {
            get {
                ResourceDescriptionAttribute description = (ResourceDescriptionAttribute)(this.oneProperty.Attributes[typeof(ResourceDescriptionAttribute)]);
                if (description == null)
                {
                    return this.oneProperty.Description;
                }
                else
                {
                    try
                    {
                        string s = Glossary.GetString(description.GlossaryID);
                        if (s == null)
                        {
                            return this.oneProperty.Description;
                        }
                        else
                        {
                            return s;
                        }
                    }
                    catch (Exception e)
                    {
                        DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "Exception", e);
                        return this.oneProperty.Description;
                    }
                }
            }
        }

        public override string Category
        {
            get {
                ResourceCategoryAttribute category = (ResourceCategoryAttribute)(this.oneProperty.Attributes[typeof(ResourceCategoryAttribute)]);
                if (category == null)
                {
                    return this.oneProperty.Category;
                }
                else
                {
                    try
                    {
                        // Folder property pages number glossary categories 3301 and 3302 by
                        // prefixing "1. " and "2. "; other pages and other categories keep the
                        // plain text, with ampersands trimmed.
                        string s = Glossary.GetStringWithTrimAmpersand(category.GlossaryID);
                        if (s != null)
                        {
                            if (this.propertyPage is DownloadTrayProperty || this.propertyPage is DownloadFolderProperty
                                || this.propertyPage is CustomFolderProperty || this.propertyPage is SubFolderProperty)
                            {
                                switch (category.GlossaryID)
                                {
                                    case 3301:
                                        s = CategoryNumber1Text + s;
                                        break;
                                    case 3302:
                                        s = CategoryNumber2Text + s;
                                        break;
                                    default:
                                        break;
                                }
                            }
                            return s;
                        }
                        else
                        {
                            return this.oneProperty.Category;
                        }
                    }
                    catch (Exception e)
                    {
                        DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "Exception", e);
                        return this.oneProperty.Category;
                    }
                }
            }
        }

        /// <summary>
        /// Read-only when the flag is set, when the page's parent is disabled, or when the page's
        /// own switch is No, except for the switch itself. A folder page with Enabled set to No
        /// locks every property but Enabled, and a format conversion page does the same with
        /// FormatConversionEnabled; otherwise the wrapped descriptor decides.
        /// </summary>
        public override bool IsReadOnly
        {
            get {
                if (this.readOnly)
                {
                    return true;
                }

                if (this.propertyPage != null)
                {
                    if (!this.propertyPage.EnablesParent)
                    {
                        return true;
                    }
                    if (this.propertyPage is DictationFolderProperty)
                    {
                        DictationFolderProperty prop = this.propertyPage as DictationFolderProperty;
                        // The switch is matched by the wrapped descriptor's display name, not by
                        // the localized name this class returns.
                        if (prop.Enabled == PropertyBase.YesNo.No && this.oneProperty.DisplayName != "Enabled")
                        {
                            return true;
                        }
                    }
                    else if (this.propertyPage is FormatConversionProperty)
                    {
                        FormatConversionProperty prop = this.propertyPage as FormatConversionProperty;
                        if (prop.FormatConversionEnabled == PropertyBase.YesNo.No && this.oneProperty.DisplayName != "FormatConversionEnabled")
                        {
                            return true;
                        }
                    }
                }
                return this.oneProperty.IsReadOnly;
            }
        }

        public override Type PropertyType
        {
            get { return this.oneProperty.PropertyType; }
        }

        public override bool IsBrowsable
        {
            get { return false;}
        }

        public override string DisplayName
        {
            get {
                // When a ResourceDisplayNameAttribute is present, the glossary text with
                // ampersands trimmed is used; otherwise the wrapped name is used.
                ResourceDisplayNameAttribute displayName = (ResourceDisplayNameAttribute)(this.oneProperty.Attributes[typeof(ResourceDisplayNameAttribute)]);
                if (displayName != null)
                {
                    return GetDisplayName(displayName.GlossaryID);
                }
                else
                {
                    return this.oneProperty.DisplayName;
                }
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// The PropertyDescriptor copy constructor takes the wrapped descriptor's name and
        /// attributes; the option item flag and the read-only flag start false.
        /// </summary>
        public PropertyResourceDescriptor(PropertyDescriptor desc, PropertyBase page)
            : base(desc)
        {
            this.oneProperty = desc;
            this.hasOptionItem = false;
            this.readOnly = false;
            this.propertyPage = page;
        }

        /// <summary>
        /// Reset is never offered, though ResetValue still forwards to the wrapped descriptor.
        /// </summary>
        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override object GetValue(object component)
        {
            return this.oneProperty.GetValue(component);
        }

        public override void ResetValue(object component)
        {
            this.oneProperty.ResetValue(component);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return this.oneProperty.ShouldSerializeValue(component);
        }

        public override void SetValue(object component, object value)
        {
            this.oneProperty.SetValue(component, value);
        }

        private string GetDisplayName(int id)
        {
            try
            {
                string s = Glossary.GetStringWithTrimAmpersand(id);
                if (s != null)
                {
                    return s;    
                }
                else
                {
                    return this.oneProperty.DisplayName;
                }
            }
            catch (Exception e)
            {
                DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "Exception", e);
                return this.oneProperty.DisplayName;
            }
        }

        #endregion
    }
}
