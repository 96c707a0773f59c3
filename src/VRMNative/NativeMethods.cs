/*
 * Emulates Win32 messaging for the editor windows. Each handle is mapped back to its Control with
 * Control.FromHandle. Rich edit format messages are applied to the RichTextBox selection,
 * EM_FORMATRANGE is measured and drawn with GDI+, and any other message is run through the
 * control's WndProc by reflection. The clipboard viewer chain is a process-local list shared under
 * a lock. Key state is gathered by a message filter that the static constructor registers, so keys
 * are seen only from the first use of a non-constant member onward.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VRMNative
{
    /// <summary>
    /// The window messages, rich edit formats, clipboard viewer chain and key state of the editor
    /// windows, written over WinForms (there is no user32 here): a message is handed to the
    /// procedure of the window with that handle, and the rich edit's format messages are done on
    /// the RichTextBox's selection.
    /// </summary>
    public static class NativeMethods
    {
        public const int WM_KEYDOWN = 0x0100;
        public const int WM_KEYUP = 0x0101;
        public const int WM_SYSKEYDOWN = 0x0104;
        public const int WM_SYSKEYUP = 0x0105;
        /// <summary>
        /// WM_CHANGECBCHAIN is sent by ChangeClipboardChain to the viewer ahead of the one removed.
        /// </summary>
        public const int WM_DRAWCLIPBOARD = 0x0308;
        public const int WM_CHANGECBCHAIN = 0x030D;

        public const int EM_FORMATRANGE = 0x0439;
        public const int EM_GETCHARFORMAT = 0x043A;
        public const int EM_GETPARAFORMAT = 0x043D;
        public const int EM_SETCHARFORMAT = 0x0444;
        public const int EM_SETPARAFORMAT = 0x0447;

        /// <summary>
        /// The CHARFORMAT overload never reads wParam, so it always applies to the selection
        /// whether or not this flag is passed.
        /// </summary>
        public const int SCF_SELECTION = 0x0001;

        /// <summary>
        /// These three bits have the same values as FontStyle.Bold, Italic and Underline (1, 2, 4),
        /// which lets the code cast between them directly.
        /// </summary>
        public const uint CFM_BOLD = 0x00000001;
        public const uint CFM_ITALIC = 0x00000002;
        public const uint CFM_UNDERLINE = 0x00000004;
        public const uint CFM_FACE = 0x20000000;
        public const uint CFM_SIZE = 0x80000000;

        /// <summary>
        /// This is the only paragraph attribute the PARAFORMAT2 overload honours.
        /// </summary>
        public const uint PFM_RIGHTINDENT = 0x00000002;

        private const int LF_FACESIZE = 32;
        /// <summary>
        /// Twips are 1/1440 inch and are converted to pixels with the control's DPI.
        /// </summary>
        private const int TwipsPerInch = 1440;

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// A negative cpMax means up to the end of the text in the EM_FORMATRANGE handling.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct CHARRANGE
        {
            public int cpMin;
            public int cpMax;
        }

        /// <summary>
        /// Of these fields, EM_FORMATRANGE reads only hdc, rc and chrg.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct FORMATRANGE
        {
            public IntPtr hdc;
            public IntPtr hdcTarget;
            public RECT rc;
            public RECT rcPage;
            public CHARRANGE chrg;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct CHARFORMAT
        {
            public int cbSize;
            public uint dwMask;
            public uint dwEffects;
            public int yHeight;
            public int yOffset;
            public int crTextColor;
            public byte bCharSet;
            public byte bPitchAndFamily;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = LF_FACESIZE)]
            public char[] szFaceName;
        }

        /// <summary>
        /// The EM_GETCHARFORMAT overload fills this layout through a pointer, writing only the
        /// mask, effects, yHeight and face.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct CHARFORMAT2A
        {
            public uint cbSize;
            public uint dwMask;
            public uint dwEffects;
            public int yHeight;
            public int yOffset;
            public int crTextColor;
            public byte bCharSet;
            public byte bPitchAndFamily;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = LF_FACESIZE)]
            public string szFaceName;
            public short wWeight;
            public short sSpacing;
            public int crBackColor;
            public int lcid;
            public int dwReserved;
            public short sStyle;
            public short wKerning;
            public byte bUnderlineType;
            public byte bAnimation;
            public byte bRevAuthor;
            public byte bReserved1;
        }

        /// <summary>
        /// Only dwMask and dxRightIndent are read or written.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct PARAFORMAT2
        {
            public int cbSize;
            public uint dwMask;
            public short wNumbering;
            public short wReserved;
            public int dxStartIndent;
            public int dxRightIndent;
            public int dxOffset;
            public short wAlignment;
            public short cTabCount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public int[] rgxTabs;
            public int dySpaceBefore;
            public int dySpaceAfter;
            public int dyLineSpacing;
            public short sStyle;
            public byte bLineSpacingRule;
            public byte bOutlineLevel;
            public short wShadingWeight;
            public short wShadingStyle;
            public short wNumberingStart;
            public short wNumberingStyle;
            public short wNumberingTab;
            public short wBorderSpace;
            public short wBorderWidth;
            public short wBorders;
        }

        /// <summary>The windows of the clipboard viewer chain, the newest first.</summary>
        private static readonly List<IntPtr> clipboardViewers = new List<IntPtr>();

        /// <summary>The keys held down in this process's windows, as their key messages tell.</summary>
        private static readonly HashSet<Keys> keysDown = new HashSet<Keys>();

        static NativeMethods()
        {
            // Message filters belong to the calling thread, so only the message loop of the thread
            // that first uses the class feeds keysDown.
            Application.AddMessageFilter(new KeyStateFilter());
        }

        /// <summary>
        /// Sets the selection's font face, size and bold/italic/underline as the mask says.
        /// </summary>
        public static int SendMessage(IntPtr hWnd, int msg, int wParam, ref CHARFORMAT lParam)
        {
            RichTextBox box = Control.FromHandle(hWnd) as RichTextBox;
            // Any handle that is not a RichTextBox, and any other message, answers 0 and changes
            // nothing.
            if (box == null || msg != EM_SETCHARFORMAT)
            {
                return 0;
            }
            // SelectionFont is null when the selection mixes fonts; the control's font then
            // supplies every attribute the mask leaves out.
            Font current = box.SelectionFont ?? box.Font;
            string face = current.FontFamily.Name;
            if ((lParam.dwMask & CFM_FACE) != 0 && lParam.szFaceName != null)
            {
                // The face is padded to LF_FACESIZE with NULs, which are stripped so "Arial" is
                // not followed by 27 '\0' characters.
                face = new string(lParam.szFaceName).TrimEnd('\0', ' ');
            }
            float size = current.SizeInPoints;
            if ((lParam.dwMask & CFM_SIZE) != 0 && lParam.yHeight > 0)
            {
                // yHeight is in twips: 240 / 20 gives 12 pt.
                size = lParam.yHeight / 20f;
            }
            FontStyle style = current.Style;
            foreach (uint bit in new[] { CFM_BOLD, CFM_ITALIC, CFM_UNDERLINE })
            {
                if ((lParam.dwMask & bit) != 0)
                {
                    // Effects apply only under their mask bit: a mask with CFM_BOLD and effects 0
                    // clears Bold, and a style bit whose mask bit is clear is kept.
                    style = ((lParam.dwEffects & bit) != 0) ? (style | (FontStyle)bit) : (style & ~(FontStyle)bit);
                }
            }
            // The whole selection gets this single font, so a mixed selection loses its differing
            // faces and sizes.
            box.SelectionFont = new Font(face, size, style);
            return 1;
        }

        /// <summary>
        /// Sets or reads the right indent (in twips) of the selection's paragraphs.
        /// </summary>
        public static int SendMessage(IntPtr hWnd, int msg, int wParam, ref PARAFORMAT2 lParam)
        {
            RichTextBox box = Control.FromHandle(hWnd) as RichTextBox;
            if (box == null)
            {
                return 0;
            }
            float dpi;
            // DPI is read on each call from the control's own Graphics.
            using (Graphics g = box.CreateGraphics())
            {
                dpi = g.DpiX;
            }
            // Example: at 96 dpi, 1440 twips becomes 96 pixels.
            if (msg == EM_SETPARAFORMAT && (lParam.dwMask & PFM_RIGHTINDENT) != 0)
            {
                box.SelectionRightIndent = (int)Math.Round(lParam.dxRightIndent * dpi / TwipsPerInch);
                return 1;
            }
            // A get ignores the mask and writes only dxRightIndent; at 96 dpi, 96 pixels reads
            // back as 1440 twips.
            if (msg == EM_GETPARAFORMAT)
            {
                lParam.dxRightIndent = (int)Math.Round(box.SelectionRightIndent * TwipsPerInch / dpi);
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// EM_GETCHARFORMAT: fills the CHARFORMAT2A at lParam with the selection's font (a mixed
        /// selection leaves its bits out of the mask); any other message goes to the window.
        /// </summary>
        public static int SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam)
        {
            if (msg != EM_GETCHARFORMAT)
            {
                // Other messages go through the IntPtr overload, which handles EM_FORMATRANGE or
                // calls the window's WndProc.
                return SendMessage(hWnd, msg, (IntPtr)wParam, lParam).ToInt32();
            }
            RichTextBox box = Control.FromHandle(hWnd) as RichTextBox;
            if (box == null || lParam == IntPtr.Zero)
            {
                return 0;
            }
            // The caller's structure is read first, so cbSize and every field not set below keep
            // their values.
            CHARFORMAT2A format = (CHARFORMAT2A)Marshal.PtrToStructure(lParam, typeof(CHARFORMAT2A));
            Font font = box.SelectionFont;
            // With a mixed selection the mask stays 0, telling the caller that no attribute is
            // uniform.
            format.dwMask = 0;
            format.dwEffects = 0;
            if (font != null)
            {
                format.dwMask = CFM_BOLD | CFM_ITALIC | CFM_UNDERLINE | CFM_FACE | CFM_SIZE;
                // Only the three masked style bits are reported; Strikeout is dropped.
                format.dwEffects = (uint)(font.Style & (FontStyle.Bold | FontStyle.Italic | FontStyle.Underline));
                // Points back to twips: 12 pt gives 240.
                format.yHeight = (int)Math.Round(font.SizeInPoints * 20);
                format.szFaceName = font.FontFamily.Name;
            }
            Marshal.StructureToPtr(format, lParam, true);
            return 1;
        }

        /// <summary>
        /// EM_FORMATRANGE: draws (wParam not zero) or measures the characters from cpMin that fit in
        /// rc (twips) and answers the first one that did not fit; any other message goes to the
        /// window's procedure.
        /// </summary>
        public static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            if (msg == EM_FORMATRANGE)
            {
                RichTextBox box = Control.FromHandle(hWnd) as RichTextBox;
                if (box == null || lParam == IntPtr.Zero)
                {
                    return IntPtr.Zero;
                }
                FORMATRANGE range = (FORMATRANGE)Marshal.PtrToStructure(lParam, typeof(FORMATRANGE));
                string text = box.Text;
                // Start is clamped into the text, and a negative or too-large cpMax means the end:
                // cpMin 0 and cpMax -1 on a 500-character text gives 0..500.
                int start = Math.Max(0, Math.Min(range.chrg.cpMin, text.Length));
                int end = (range.chrg.cpMax < 0 || range.chrg.cpMax > text.Length) ? text.Length : range.chrg.cpMax;
                // An empty range answers its start, which tells a caller looping over pages that
                // nothing is left.
                if (start >= end)
                {
                    return (IntPtr)start;
                }
                // Twips to the hundredths of an inch a printer's page is drawn in.
                RectangleF bounds = RectangleF.FromLTRB(range.rc.Left / 14.4f, range.rc.Top / 14.4f, range.rc.Right / 14.4f, range.rc.Bottom / 14.4f);
                using (Graphics g = Graphics.FromHdc(range.hdc))
                using (StringFormat format = new StringFormat(StringFormat.GenericTypographic) { Trimming = StringTrimming.Word })
                {
                    // With LineLimit, only whole lines count, so fitted never includes a partly
                    // visible last line.
                    format.FormatFlags |= StringFormatFlags.LineLimit;
                    string part = text.Substring(start, end - start);
                    int fitted, lines;
                    // fitted is the number of characters of part that fit in bounds; the line
                    // count is not used.
                    g.MeasureString(part, box.Font, bounds.Size, format, out fitted, out lines);
                    // A zero wParam only measures, as with the rich edit message.
                    if (wParam != IntPtr.Zero)
                    {
                        // The range is drawn in the control's font and in black, so per-character
                        // formatting does not appear on the page.
                        g.DrawString(part.Substring(0, fitted), box.Font, Brushes.Black, bounds, format);
                    }
                    // The answer is an index into the whole text: start 1200 with 800 fitting
                    // gives 2000, the caller's next cpMin.
                    return (IntPtr)(start + fitted);
                }
            }
            Control target = Control.FromHandle(hWnd);
            if (target == null)
            {
                return IntPtr.Zero;
            }
            // The Message is boxed in the argument array because WndProc takes it by ref; after
            // Invoke the updated copy carrying Result is read back from args[0].
            object[] args = { Message.Create(hWnd, msg, wParam, lParam) };
            // Invoke dispatches virtually, so the target's own WndProc override runs.
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
            return ((Message)args[0]).Result;
        }

        /// <summary>
        /// Puts the window first in the clipboard viewer chain and answers the viewer it follows
        /// (0 for none).
        /// </summary>
        public static int SetClipboardViewer(int hWndNewViewer)
        {
            lock (clipboardViewers)
            {
                // Example: with the chain [B], adding A makes it [A, B] and answers B as A's next
                // viewer.
                IntPtr next = (clipboardViewers.Count > 0) ? clipboardViewers[0] : IntPtr.Zero;
                // Nothing checks for duplicates, so a handle added twice appears twice and removal
                // takes its newest entry.
                clipboardViewers.Insert(0, (IntPtr)hWndNewViewer);
                return next.ToInt32();
            }
        }

        /// <summary>
        /// Takes the window out of the clipboard viewer chain; the viewer before it is told
        /// (WM_CHANGECBCHAIN) which one now follows it.
        /// </summary>
        public static bool ChangeClipboardChain(IntPtr hWndRemove, IntPtr hWndNewNext)
        {
            IntPtr previous;
            lock (clipboardViewers)
            {
                int index = clipboardViewers.IndexOf(hWndRemove);
                if (index < 0)
                {
                    return false;
                }
                clipboardViewers.RemoveAt(index);
                // The entry just before the removed one is the newer viewer that followed it. For
                // example, removing B from [A, B, C] leaves [A, C], and A is told about the
                // change.
                previous = (index > 0) ? clipboardViewers[index - 1] : IntPtr.Zero;
            }
            // When the removed window was the newest, no window is told.
            if (previous != IntPtr.Zero)
            {
                SendMessage(previous, WM_CHANGECBCHAIN, hWndRemove, hWndNewNext);
            }
            return true;
        }

        /// <summary>
        /// Whether the key (with the modifiers it names) is held down now.
        /// </summary>
        public static bool IsKeyPushing(Keys keys)
        {
            // Example: Keys.Control | Keys.C splits into the code C and the modifier Control.
            Keys code = keys & Keys.KeyCode;
            Keys modifiers = keys & Keys.Modifiers;
            lock (keysDown)
            {
                // With no key code, only the modifiers are checked.
                if (code != Keys.None && !keysDown.Contains(code))
                {
                    return false;
                }
            }
            // Modifiers come from Control.ModifierKeys, the live state, not from the filter's set.
            return (Control.ModifierKeys & modifiers) == modifiers;
        }

        /// <summary>
        /// Follows the key messages of the process's windows for IsKeyPushing.
        /// </summary>
        private class KeyStateFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN || m.Msg == WM_KEYUP || m.Msg == WM_SYSKEYUP)
                {
                    // The virtual-key code in wParam, limited to the KeyCode bits, becomes a Keys
                    // value.
                    Keys code = (Keys)(m.WParam.ToInt64() & (long)Keys.KeyCode);
                    lock (keysDown)
                    {
                        if (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN)
                        {
                            // Auto-repeat sends repeated key-down messages, which the set absorbs.
                            keysDown.Add(code);
                        }
                        else
                        {
                            keysDown.Remove(code);
                        }
                    }
                }
                // Returning false lets every message continue to its window.
                return false;
            }
        }
    }
}
