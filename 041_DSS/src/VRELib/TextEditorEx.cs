/*
 * Changes and reads character and paragraph formatting of a rich-edit control through its window
 * handle, by filling CHARFORMAT, CHARFORMAT2A or PARAFORMAT2 structures and sending the matching
 * EM_SETCHARFORMAT, EM_GETCHARFORMAT, EM_SETPARAFORMAT or EM_GETPARAFORMAT message. The handle
 * comes from the internal constructor or the EditorHandle setter and must be set before any other
 * member is used. Setters act on the current selection, and getters report what the control
 * returns for it. Each member catches every exception, logs it through VRLog under the class and
 * method name, and falls back to 0 or false instead of throwing.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Drawing;
using VRMNative;

namespace VRELib
{
    public class TextEditorEx
    {
        internal TextEditorEx(IntPtr rtbHandle)
        {
            _hWndEditor = rtbHandle;
        }

        internal TextEditorEx()
        {

        }

        /// <summary>
        /// Target window for every SendMessage call; the parameterless constructor leaves it zero
        /// until EditorHandle, which is write-only, is set.
        /// </summary>
        private IntPtr _hWndEditor;

        public IntPtr EditorHandle { set { _hWndEditor = value; } }
        
        #region FontName And Size

        internal string SelectionFontName { set { ChangeFontName(value); } }
        internal float SelectionFontSize { set { ChangeFontSize(value); } }
        
        private void ChangeFontName(string sFont)
        {
            try
            {
                NativeMethods.CHARFORMAT cf = new NativeMethods.CHARFORMAT();
                // cbSize tells the control which structure version it is reading, so it must be
                // set before the message is sent.
                cf.cbSize = Marshal.SizeOf(cf);

                //CFM_FACE
                cf.dwMask = NativeMethods.CFM_FACE;

                //32 is Style Name Length
                sFont = sFont.PadRight(32, '\0');
                
                // Padding with nulls fills the fixed face-name buffer, so the characters after the
                // name read as its terminator.
                cf.szFaceName = sFont.ToCharArray();

                //EM_SETCHARFORMAT
                NativeMethods.SendMessage(_hWndEditor, (int)TexteditorMessages.EM_SETCHARFORMAT, NativeMethods.SCF_SELECTION, ref cf);
            }
            catch (Exception ex)
            {

                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TextEditorEx", "ChangeFontName", ex.Message);
            }

        }

        private void ChangeFontSize(float fSize)
        {
            try
            {

                NativeMethods.CHARFORMAT cf = new NativeMethods.CHARFORMAT();
                cf.cbSize = Marshal.SizeOf(cf);
                
                //CFM_SIZE
                cf.dwMask = NativeMethods.CFM_SIZE;
                
                // yHeight is in twips, twenty per point, so 12 points becomes 240 and 10.5 becomes
                // 210; the cast drops any fraction of a twip.
                cf.yHeight = (int)(fSize * 20f);

                //EM_SETCHARFORMAT
                NativeMethods.SendMessage(_hWndEditor, (int)TexteditorMessages.EM_SETCHARFORMAT, NativeMethods.SCF_SELECTION, ref cf);
            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TextEditorEx", "ChangeFontSize", ex.Message);
            }

        }
        
        #endregion

        #region FontStyle At Cursor Position
        internal void ChangeFontStyle(FontStyle oFontStyle, bool bAddStyle)
        {
            try
            {
                NativeMethods.CHARFORMAT cf = new NativeMethods.CHARFORMAT();
                cf.cbSize = Marshal.SizeOf(cf);

                // The cast works as a CHARFORMAT mask because FontStyle's Bold, Italic, Underline
                // and Strikeout values 1, 2, 4 and 8 equal the matching CFM bits; Regular is 0 and
                // changes nothing.
                cf.dwMask = (uint)oFontStyle;

                // With bAddStyle false, dwEffects stays 0, so the masked styles are switched off
                // for the selection; with true, the same bits are switched on.
                if (bAddStyle)
                {
                    cf.dwEffects = cf.dwMask;
                }
                //EM_SETCHARFORMAT
                NativeMethods.SendMessage(_hWndEditor, (int)TexteditorMessages.EM_SETCHARFORMAT, NativeMethods.SCF_SELECTION, ref cf);
                

            }
            catch (Exception ex)
            {

                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TextEditorEx", "ChangeFontStyle", ex.Message);
            }
        }
        #endregion

        #region Alignment If Not Working

        /// <summary>
        /// Read-only; returns the paragraph alignment at the selection, or 0 if the query throws.
        /// </summary>
        public int Alignment
        {
            get
            {
                return GetAlignment();
            }
        }


        #endregion

        #region RightIndent
        public int RightIndent
        {
            get
            {
                return GetRightIndent();
            }
            set
            {
                SetRightIndent(value);
            }
        }

        private void SetRightIndent(int nValue)
        {
            try
            {

                NativeMethods.PARAFORMAT2 pf = new NativeMethods.PARAFORMAT2();
                pf.cbSize = Marshal.SizeOf(pf);

                //PFM_RIGHTINDENT (0x00000002)
                pf.dwMask = NativeMethods.PFM_RIGHTINDENT;
                // The value is in twips; it is the only field applied, because the mask names
                // nothing else.
                pf.dxRightIndent = nValue;

                //EM_SETPARAFORMAT
                NativeMethods.SendMessage(_hWndEditor, (int)TexteditorMessages.EM_SETPARAFORMAT, NativeMethods.SCF_SELECTION, ref pf);

            }
            catch (Exception ex)
            {

                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TextEditorEx", "SetRightIndent", ex.Message);
            }

        }

        private int GetRightIndent()
        {
            try
            {


                NativeMethods.PARAFORMAT2 pf = new NativeMethods.PARAFORMAT2();
                pf.cbSize = Marshal.SizeOf(pf);
                pf.dwMask = NativeMethods.PFM_RIGHTINDENT;

                //EM_GETPARAFORMAT
                NativeMethods.SendMessage(_hWndEditor, (int)TexteditorMessages.EM_GETPARAFORMAT, NativeMethods.SCF_SELECTION, ref pf);

                // The indent comes back in twips; an exception also yields 0, which cannot be told
                // apart from a zero indent.
                return pf.dxRightIndent;
            }
            catch (Exception ex)
            {

                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TextEditorEx", "GetSelectionRightIndent", ex.Message);
            }
            return 0;
        }

        /// <summary>
        /// The mask is combined with a fixed number and the result comes from the alignment field.
        /// </summary>
        private int GetAlignment()
        {
            try
            {
                NativeMethods.PARAFORMAT2 pf = new NativeMethods.PARAFORMAT2();
                pf.cbSize = Marshal.SizeOf(pf);
                pf.dwMask |= 1085;

                //EM_GETPARAFORMAT
                NativeMethods.SendMessage(_hWndEditor, (int)TexteditorMessages.EM_GETPARAFORMAT, NativeMethods.SCF_SELECTION, ref pf);

                return pf.wAlignment;
            }
            catch (Exception ex)
            {

                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TextEditorEx", "GetAlignment", ex.Message);
            }
            return 0;
        }


        #endregion

        public bool GetFontProperties(ref bool bBold, ref bool bItalic, ref bool bUnderlined, ref string sSize)
        {
            try
            {
                // The flags are cleared first so a style not reported below stays false; sSize is
                // only written after the message has returned.
                bBold = false;
                bItalic = false;
                bUnderlined = false;
                NativeMethods.CHARFORMAT2A CharFormat = new NativeMethods.CHARFORMAT2A();
                NativeMethods.CHARFORMAT2A cf2a = new NativeMethods.CHARFORMAT2A();
                cf2a.cbSize = (uint)Marshal.SizeOf(cf2a);
                //CHARFORMAT2A
                IntPtr lPara = Marshal.AllocHGlobal(Marshal.SizeOf(cf2a));
                //SCF_SELECTION = 0x0001
                int iSCF_SELECTION = 0x0003;
                Marshal.StructureToPtr(cf2a, lPara, true);
                NativeMethods.SendMessage(_hWndEditor, (int)TexteditorMessages.EM_GETCHARFORMAT, iSCF_SELECTION, lPara);

                //convert the pointer to CharFormat
                CharFormat = (NativeMethods.CHARFORMAT2A)Marshal.PtrToStructure(lPara, typeof(NativeMethods.CHARFORMAT2A));
                Marshal.FreeHGlobal(lPara);

                // A bit set in the returned mask means that attribute is the same across the whole
                // selection; a mixed selection clears it, so the size becomes empty and the style
                // flags stay false.
                if ((CharFormat.dwMask & NativeMethods.CFM_SIZE) > 0)
                {
                    // Integer division truncates, so 230 twips shows as 11 rather than 11.5, and
                    // 240 as 12.
                    sSize = (CharFormat.yHeight / 20).ToString();
                }
                else
                {
                    sSize = "";
                }
                // A style counts only when the mask says it is uniform and the effects bit says it
                // is on.
                if ((CharFormat.dwMask & NativeMethods.CFM_BOLD) > 0 && (CharFormat.dwEffects & NativeMethods.CFM_BOLD) > 0)
                {
                    bBold = true;
                }
                if ((CharFormat.dwMask & NativeMethods.CFM_ITALIC) > 0 && (CharFormat.dwEffects & NativeMethods.CFM_ITALIC) > 0)
                {
                    bItalic = true;
                }
                if ((CharFormat.dwMask & NativeMethods.CFM_UNDERLINE) > 0 && (CharFormat.dwEffects & NativeMethods.CFM_UNDERLINE) > 0)
                {
                    bUnderlined = true;
                }
                // True means the values were read; false means an exception was logged and the
                // outputs may be only partly reset.
                return true;
            }
            catch (Exception ex)
            {
                DSS.GUIControlLib.VRLog.Output(DSS.GUIControlLib.VRLog.LogType.Error, "TextEditorEx", "GetFontProperties", ex.Message);
            }
            return false;
        }

    }


}
