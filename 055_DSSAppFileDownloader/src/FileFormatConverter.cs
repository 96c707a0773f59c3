using System.ComponentModel;
using System.Text;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// Display the FileFormat down-combo option.
    /// </summary>
    public class FileFormatConverter : PropertyResourceStringConverter
    {
        /// <summary>
        /// Get the option value collection.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext</param>
        /// <returns>Options collection</returns>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The drop-down shows localized text, so the stored value is that text, and the order
            // here is the order the user sees.
            string[] intArray = { Glossary.GetString((int)Tx.W10001_WAVEFORMAT_DCT),
                                  Glossary.GetString((int)Tx.W10002_WAVEFORMAT_DS2_SP),
                                  Glossary.GetString((int)Tx.W10003_WAVEFORMAT_DS2_QP),
                                  Glossary.GetString((int)Tx.W10004_WAVEFORMAT_DVF)};
            // The collection keeps the strings in array order; adding or reordering entries
            // changes the list the user picks from.
            StandardValuesCollection s = new StandardValuesCollection(intArray);
            
            return s;
        }

        /// <summary>
        /// Get if the options can be chose.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext</param>
        /// <returns>whether is only a chose option</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
             // Only the listed formats may be chosen; typed text is refused.
             return true;
        }
    }
}
