// Stand-in for the recorder SDK (a COM server for the recorders connected over USB, which can't be
// had here): the device file of one stand-in recorder. A recorder is a folder; its device.xml
// holds the recorder's own values (<Device>: type, model, serial, firmware, USB mode, author ID,
// job number, clock, folder names ...), its settings (<Settings>) and what it supports
// (<Capabilities>), one element a value, named after the SDK member; an indexed value has an
// index attribute. A value the file does not hold is one the recorder does not support.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace interop.SoltaRel
{
    internal class RecorderFile
    {
        /// <summary>The SDK's error for a value the recorder does not support.</summary>
        internal const int E_NOT_SUPPORTED = unchecked((int)0x80042103);

        internal const string DeviceSection = "Device";
        internal const string SettingsSection = "Settings";
        internal const string CapabilitiesSection = "Capabilities";

        private static readonly object fileLock = new object();

        internal RecorderFile(string folder)
        {
            this.Folder = folder;
            this.Path = System.IO.Path.Combine(folder, "device.xml");
        }

        /// <summary>The recorder's folder: folders A to G of its built-in memory lie in it.</summary>
        internal string Folder { get; private set; }

        internal string Path { get; private set; }

        /// <summary>A copy of one section of the file (empty when the file has none).</summary>
        internal XElement Load(string section)
        {
            lock (fileLock)
            {
                XElement found = XDocument.Load(this.Path).Root.Element(section);
                return found != null ? new XElement(found) : new XElement(section);
            }
        }

        /// <summary>Writes the given values into a section of the file, replacing the ones of the same key.</summary>
        internal void Save(string section, params XElement[] values)
        {
            lock (fileLock)
            {
                XDocument document = XDocument.Load(this.Path);
                XElement target = document.Root.Element(section);
                if (target == null)
                {
                    target = new XElement(section);
                    document.Root.Add(target);
                }
                foreach (XElement value in values)
                {
                    XElement old = Find(target, value.Name.LocalName, (string)value.Attribute("index"));
                    if (old != null)
                    {
                        old.ReplaceWith(value);
                    }
                    else
                    {
                        target.Add(value);
                    }
                }
                document.Save(this.Path);
            }
        }

        /// <summary>Replaces a section of the file as a whole.</summary>
        internal void Replace(string section, XElement values)
        {
            lock (fileLock)
            {
                XDocument document = XDocument.Load(this.Path);
                XElement old = document.Root.Element(section);
                if (old != null)
                {
                    old.ReplaceWith(new XElement(values));
                }
                else
                {
                    document.Root.Add(new XElement(values));
                }
                document.Save(this.Path);
            }
        }

        internal static XElement Find(XElement section, string name, string index)
        {
            foreach (XElement value in section.Elements(name))
            {
                if ((string)value.Attribute("index") == index)
                {
                    return value;
                }
            }
            return null;
        }

        /// <summary>The text of an index: the value's name for an enum, several joined by commas.</summary>
        internal static string IndexText(object[] index)
        {
            if (index == null || index.Length == 0)
            {
                return null;
            }
            return string.Join(",", Array.ConvertAll(index, i => Convert.ToString(i, CultureInfo.InvariantCulture)));
        }

        internal static T Read<T>(XElement section, string name, object[] index)
        {
            XElement value = Find(section, name, IndexText(index));
            if (value == null)
            {
                throw new COMException(name + " is not supported by this recorder", E_NOT_SUPPORTED);
            }
            return (T)FromXml(typeof(T), value);
        }

        internal static XElement Write(string name, object[] index, object value)
        {
            XElement element = ToXml(name, value);
            string indexText = IndexText(index);
            if (indexText != null)
            {
                element.SetAttributeValue("index", indexText);
            }
            return element;
        }

        /// <summary>A value from its element: text for simple values, one child a field for a structure.</summary>
        internal static object FromXml(Type type, XElement element)
        {
            if (type == typeof(string))
            {
                return element.Value;
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, element.Value);
            }
            if (type == typeof(DateTime))
            {
                return DateTime.Parse(element.Value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            }
            if (type.IsPrimitive)
            {
                return Convert.ChangeType(element.Value, type, CultureInfo.InvariantCulture);
            }
            if (type.IsArray)
            {
                XElement[] items = new System.Collections.Generic.List<XElement>(element.Elements("item")).ToArray();
                Array array = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++)
                {
                    array.SetValue(FromXml(type.GetElementType(), items[i]), i);
                }
                return array;
            }
            object structure = Activator.CreateInstance(type);
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                XElement child = element.Element(field.Name);
                if (child != null)
                {
                    field.SetValue(structure, FromXml(field.FieldType, child));
                }
            }
            return structure;
        }

        internal static XElement ToXml(string name, object value)
        {
            XElement element = new XElement(name);
            if (value == null)
            {
                return element;
            }
            Type type = value.GetType();
            if (type == typeof(DateTime))
            {
                element.Value = ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
            }
            else if (type == typeof(string) || type.IsEnum || type.IsPrimitive)
            {
                element.Value = Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            else if (type.IsArray)
            {
                foreach (object item in (Array)value)
                {
                    element.Add(ToXml("item", item));
                }
            }
            else
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    element.Add(ToXml(field.Name, field.GetValue(value)));
                }
            }
            return element;
        }
    }
}
