using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// specific converter to be used for dictation folder property. 
    /// </summary>
    public class PropertyResourceConverter : TypeConverter
    {
        /// <summary>
        /// Get the property of descriptor.
        /// </summary>
        /// <param name="desc">PropertyDescriptor property.</param>
        /// <param name="instance">ResourceProperty object</param>
        /// <returns>the description of the property</returns>
        private PropertyResourceDescriptor CreatePropertyResourceDescriptor(
            PropertyDescriptor desc,
            object instance)
        {
            // A non-folder instance gives a null page here, and the descriptor is created with no
            // owner.
            DictationFolderProperty page = instance as DictationFolderProperty;

            PropertyResourceDescriptor rd
                = new PropertyResourceDescriptor(desc, page);
            return rd;
        }
        
        /// <summary>
        /// Get the property of object.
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
            // If the value of ReadOnly is true, descriptor will also be ReadOnly.
            PropertyBase root = null;
            bool isReadOnly = false;
            // Only a PropertyBase can make the properties read-only; any other instance leaves
            // them editable.
            if (instance is PropertyBase)
            {
                root = instance as PropertyBase;
                isReadOnly = root.ReadOnly;
            }

            PropertyDescriptorCollection properties =
                new PropertyDescriptorCollection(null);
            // Passing true ignores the custom converter here, so TypeDescriptor does not recurse
            // back into this method.
            PropertyDescriptorCollection parentProperties =
                TypeDescriptor.GetProperties(instance, filters, true);
            PropertyResourceDescriptor rdesc;
            foreach (PropertyDescriptor desc in parentProperties)
            {
                // This default wrapper is used only when the instance is not a
                // DictationFolderProperty.
                rdesc = CreatePropertyResourceDescriptor(
                    desc, instance);

                //the instance class is DictationFolderProperty class
                if (instance is DictationFolderProperty)
                {
                    //get instance class info
                    DictationFolderProperty folder = instance as DictationFolderProperty;
                    // Folder properties go through AddEditorAttribute, which may attach a custom
                    // editor by property name.
                    PropertyResourceDescriptor rd =
                        AddEditorAttribute(desc.Name, folder, desc);
                    // This overwrites the read-only value AddEditorAttribute worked out with the
                    // owner flag alone, so the descriptor's own IsReadOnly is dropped here.
                    rd.ReadOnly = isReadOnly;
                    properties.Add(rd);
                }
                else
                {
                    properties.Add(rdesc);
                }
            }

            return properties;
        }

        /// <summary>
        /// Get whether the GetProperties method is supported to obtain the property.
        /// </summary>
        /// <param name="context">TypeDescriptor object</param>
        /// <returns>true</returns>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Set the editor attribute for property.
        /// </summary>
        /// <param name="strDisplayName">the display name of property</param>
        /// <param name="objPropertyPage">the instance of DictationFolderProperty class</param>
        /// <param name="objPropertyDescriptor">Property inherited from descriptor</param>
        /// <returns>use this method to set how property display and switch options.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "This method need has that many branches to meet the requirment")]
        private PropertyResourceDescriptor AddEditorAttribute(
            string strDisplayName,
            DictationFolderProperty objPropertyPage,
            PropertyDescriptor objPropertyDescriptor)
        {
            //whether instance class attribute is read-only
            bool isReadOnly = objPropertyPage.ReadOnly;
            // A read-only owner overrides everything; only an editable owner lets the descriptor's
            // own read-only flag count.
            if (false == isReadOnly)
            {
                //whether object is read-only
                isReadOnly = objPropertyDescriptor.IsReadOnly;
            }

            //Setting show and edit form depending on different attributes
            EditorAttribute TEditorAttrib = null;
            // Matching is by property name and is case-sensitive; a renamed property loses its
            // editor.
            switch (strDisplayName)
            {
                // The editors are selected by name only; all other properties keep their default
                // editor.
                case "Password":
                    // Password Editor
                    TEditorAttrib =
                        new EditorAttribute(
                        typeof(PropertyPassword),
                        typeof(System.Drawing.Design.UITypeEditor));
                    break;

                case "Path":
                    // Path Editor
                    TEditorAttrib =
                        new EditorAttribute(
                        typeof(PropertyPath),
                        typeof(System.Drawing.Design.UITypeEditor));
                    break;

                case "FormatConversion":
                    // FormatConversion Editor
                    TEditorAttrib =
                        new EditorAttribute(
                        typeof(PropertyFormatConversion),
                        typeof(System.Drawing.Design.UITypeEditor));                
                    break;
            }

            //Parameters required to modify the TypeDescriptor
            if (false == isReadOnly &&
                null != TEditorAttrib &&
                PropertyBase.EnabledYesNo.Yes
                == objPropertyPage.Enabled)
            {
                //Change descriptor to display the properties and can be edited
                PropertyDescriptor newProperty =
                    TypeDescriptor.CreateProperty(
                        objPropertyDescriptor.ComponentType,
                        objPropertyDescriptor,
                        new Attribute[] { TEditorAttrib });

                // The editor is attached only when the property is editable, an editor matches,
                // and the folder is enabled; otherwise the plain descriptor is wrapped.
                PropertyResourceDescriptor innerDescriptor =
                    new PropertyResourceDescriptor(newProperty, objPropertyPage);

                innerDescriptor.ReadOnly = isReadOnly;

                return innerDescriptor;
            }
            else
            {
                PropertyResourceDescriptor innerDescriptor =
                    new PropertyResourceDescriptor(objPropertyDescriptor, objPropertyPage);

                //Sign descriptor read-only properties
                innerDescriptor.ReadOnly = isReadOnly;

                return innerDescriptor;
            }
        }
    }
}
