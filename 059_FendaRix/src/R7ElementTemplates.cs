using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace FendaRix
{
    /// <summary>
    /// Blank elements for the lists of the 7.0 profile. Its lists hold the same elements as those
    /// of 6.4, so these are R6ElementTemplates'.
    /// </summary>
    class R7ElementTemplates
    {
        internal static Dictionary<string, XElement> Templates
        {
            get { return R6ElementTemplates.Templates; }
        }

        internal static XElement GetElementTemplate(string parentKey)
        {
            return R6ElementTemplates.GetElementTemplate(parentKey);
        }

        /// <summary>
        /// A new button element for a device button path: the step after "ButtonList/" gives its
        /// name and attributes, e.g. Button[@name="F1"] gives &lt;Button name="F1" /&gt;.
        /// </summary>
        internal static XElement GetDeviceButtonElement(string xpath)
        {
            string step = xpath.Substring(xpath.IndexOf("ButtonList/") + "ButtonList/".Length).Split('/')[0];
            XElement button = new XElement(step.Split('[')[0]);
            foreach (Match attribute in Regex.Matches(step, @"\[@(?<name>[^=\]]+)=[""'](?<value>[^""']*)[""']\]"))
            {
                button.SetAttributeValue(attribute.Groups["name"].Value, attribute.Groups["value"].Value);
            }
            return button;
        }
    }
}
