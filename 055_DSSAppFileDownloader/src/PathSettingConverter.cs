/*
 * Offers two localized path commands as drop-down choices for a string property, while still
 * allowing any typed path because the values are not exclusive.
 */
using System.ComponentModel;

namespace DSS.App.FileDownloader
{
    class PathSettingConverter : StringConverter
    {
        /// <summary>
        /// The two choices are read from the glossary once, when the converter is created.
        /// </summary>
        private StandardValuesCollection pathCommands = new StandardValuesCollection(
            new string[] { Glossary.GetString(3102), Glossary.GetString(3103) });

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return pathCommands;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }
    }
}
