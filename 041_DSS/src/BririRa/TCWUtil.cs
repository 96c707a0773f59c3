/*
 * Adds the names of installed font families that offer a regular style to a toolbar combo box.
 */
using System;
using DSS.GUIControlLib;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;

namespace BririRa
{
    class TCWUtil
    {
        public int EnumerateFonts(ToolStripComboBox comboBoxFonts)
        {
            int iCount = 0;
            try
            {
                // Add fonts to Fonts list
               FontFamily[] oFamily;
                InstalledFontCollection fontsCollection = new InstalledFontCollection();
                oFamily = fontsCollection.Families;
                // The returned count covers every installed family, including those skipped for
                // lacking a regular style; it stays 0 if enumeration throws.
                iCount = oFamily.Length;
                for (int i = 0; i < iCount; i++)
                {
                    if (fontsCollection.Families[i].IsStyleAvailable(FontStyle.Regular))
                        comboBoxFonts.Items.Add(oFamily[i].Name);           
                }
            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TCWUtil", "EnumerateFonts", string.Empty, ex);
            }
            return iCount;
        }
    }
}
