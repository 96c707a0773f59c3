/*
 * Supplies the fixed drop-down list of audio format names for a property grid, built from
 * localized Glossary strings: eight source formats followed by eleven target formats. It inherits
 * from PropertyResourceStringConverter, which reports that standard values are supported and wraps
 * each property descriptor with the instance's read-only flag. This class replaces that base
 * class's null value list with the real one and keeps the list exclusive.
 */
using System;
using System.ComponentModel;
using System.Text;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// Convert the audio format types to show the user
    /// </summary>
    public class AudioFormatConverter : PropertyResourceStringConverter
    {
        /// <summary>
        /// Get the option value collection.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext</param>
        /// <returns>Options collection</returns>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Set Source Format GUI
            string[] intArray = { Glossary.GetString((int)Tx.W10101_SOURCE_DS2SP),
                                  Glossary.GetString((int)Tx.W10103_SOURCE_DS2LP),
                                  Glossary.GetString((int)Tx.W10105_SOURCE_DSTLP),
                                  Glossary.GetString((int)Tx.W10107_SOURCE_DVF),
                                  Glossary.GetString((int)Tx.W10102_SOURCE_DS2_SPxONLY),
                                  Glossary.GetString((int)Tx.W10106_SOURCE_DSTLPxONLY),
                                  Glossary.GetString((int)Tx.W10110_SOURCE_DVFxONLY),
                                  Glossary.GetString((int)Tx.W10114_SOURCE_DCT),

                                  Glossary.GetString((int)Tx.W10303_TARGET_PCM),
                                  Glossary.GetString((int)Tx.W10302_TARGET_MP3),
                                  Glossary.GetString((int)Tx.W10202_TARGET_DS2_HQ),
                                  Glossary.GetString((int)Tx.W10408_TARGET_WAV8KBMONO),
                                  Glossary.GetString((int)Tx.W10407_TARGET_WAV22KBMONO),
                                  Glossary.GetString((int)Tx.W10406_TARGET_WAV44KBMONO),
                                  Glossary.GetString((int)Tx.W10405_TARGET_WAV88KBMONO),
                                  Glossary.GetString((int)Tx.W10404_TARGET_WAV8KBSTEREO),
                                  Glossary.GetString((int)Tx.W10403_TARGET_WAV22KBSTEREO),
                                  Glossary.GetString((int)Tx.W10402_TARGET_WAV44KBSTEREO),
                                  Glossary.GetString((int)Tx.W10401_TARGET_WAV88KBSTEREO)};
            // Array order is the drop-down order, so the source formats appear above the target
            // formats. The strings are fetched again on every call rather than cached.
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
             // Returning true limits the grid to these nineteen entries as a drop-down, with no
             // free typing. The base class already returns true, so this override only restates
             // it.
             return true;
        }        
    }
}
