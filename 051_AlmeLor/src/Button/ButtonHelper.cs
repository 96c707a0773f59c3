/*
 * Turns a Button value into a window-message number, built as WM_USER (0x0400) plus a fixed
 * offset. GetWindowMessageCode is a one-to-one switch over the private constants below. The button
 * offsets cover every number from 504 to 537 exactly once, so the codes run from 0x05F8 to 0x0619
 * with no gaps or repeats. The constants are int but are returned as uint, which the compiler
 * allows because each value is a positive constant.
 */
using System;

namespace AlmeLor.Button
{
    public class ButtonHelper
    {
        private const int WM_USER = 0x0400;  // all my compilers include windef.h
        /// <summary>
        /// Offset 500 sits below the button block, and no case of GetWindowMessageCode returns this
        /// value.
        /// </summary>
        private const int WM_DVR_STATUS_NOTIFY = (WM_USER + 500);
        /// <summary>
        /// Offsets do not follow the order of the declarations: FUNC_C is 523 and FUNC_D to FUNC_H
        /// are 530, 531, 535, 536 and 537, mixed in with the FS_, mouse and other keys. A new
        /// button must take an offset outside 504 to 537, or it will collide with an existing code.
        /// </summary>
        private const int WM_DVR_BUTTON_STOP = (WM_USER + 504);
        private const int WM_DVR_BUTTON_PLAY = (WM_USER + 505);
        private const int WM_DVR_BUTTON_REW = (WM_USER + 506);
        private const int WM_DVR_BUTTON_FF = (WM_USER + 507);
        private const int WM_DVR_BUTTON_REC = (WM_USER + 508);
        private const int WM_DVR_BUTTON_ERASE = (WM_USER + 509);
        private const int WM_DVR_BUTTON_INDEX = (WM_USER + 510);
        private const int WM_DVR_BUTTON_MENU = (WM_USER + 511);
        private const int WM_DVR_BUTTON_FOLDER = (WM_USER + 512);
        private const int WM_DVR_BUTTON_DISP = (WM_USER + 513);
        private const int WM_DVR_BUTTON_NEW = (WM_USER + 514);
        private const int WM_DVR_BUTTON_REV = (WM_USER + 515);
        private const int WM_DVR_BUTTON_VOL_DN = (WM_USER + 516);
        private const int WM_DVR_BUTTON_VOL_UP = (WM_USER + 517);
        private const int WM_DVR_BUTTON_FUNC_A = (WM_USER + 518);
        private const int WM_DVR_BUTTON_FUNC_B = (WM_USER + 519);
        private const int WM_DVR_BUTTON_FUNC_C = (WM_USER + 523);
        private const int WM_DVR_BUTTON_FUNC_D = (WM_USER + 530);
        private const int WM_DVR_BUTTON_FUNC_E = (WM_USER + 531);        
        private const int WM_DVR_BUTTON_FUNC_F = (WM_USER + 535);    
        private const int WM_DVR_BUTTON_FUNC_G = (WM_USER + 536);    
        private const int WM_DVR_BUTTON_FUNC_H = (WM_USER + 537);
        private const int WM_DVR_BUTTON_FS_REW = (WM_USER + 520);
        private const int WM_DVR_BUTTON_FS_LISTEN = (WM_USER + 521);
        private const int WM_DVR_BUTTON_FS_FF = (WM_USER + 522);
        private const int WM_DVR_BUTTON_FS_TOP = (WM_USER + 534);
        private const int WM_DVR_BUTTON_PRIORITY = (WM_USER + 524);
        private const int WM_DVR_BUTTON_INSERT = (WM_USER + 525);
        private const int WM_DVR_BUTTON_MS_L = (WM_USER + 526);
        private const int WM_DVR_BUTTON_MS_R = (WM_USER + 527);
        private const int WM_DVR_BUTTON_MS_W = (WM_USER + 528);
        private const int WM_DVR_BUTTON_APL = (WM_USER + 529);
        private const int WM_DVR_BUTTON_BARCODE = (WM_USER + 532);
        private const int WM_DVR_BUTTON_MUTE = (WM_USER + 533);

        /// <summary>
        /// Returns the message number for one button. For example, Button.Stop gives 0x0400 + 504 =
        /// 1528 (0x05F8), and Button.Mute gives 0x0400 + 533 = 1557 (0x0615). A new Button member
        /// needs its own case here, or the call throws.
        /// </summary>
        public static uint GetWindowMessageCode(Button button)
        {
            switch (button)
            {
                case Button.Stop:
                    return WM_DVR_BUTTON_STOP;
                case Button.Play:
                    return WM_DVR_BUTTON_PLAY;
                case Button.Rew:
                    return WM_DVR_BUTTON_REW;
                case Button.Ff:
                    return WM_DVR_BUTTON_FF;
                case Button.Rec:
                    return WM_DVR_BUTTON_REC;
                case Button.Erase:
                    return WM_DVR_BUTTON_ERASE;
                case Button.Index:
                    return WM_DVR_BUTTON_INDEX;
                case Button.Menu:
                    return WM_DVR_BUTTON_MENU;
                case Button.Folder:
                    return WM_DVR_BUTTON_FOLDER;
                case Button.Display:
                    return WM_DVR_BUTTON_DISP;
                case Button.New:
                    return WM_DVR_BUTTON_NEW;
                case Button.Rev:
                    return WM_DVR_BUTTON_REV;
                case Button.VolumeDown:
                    return WM_DVR_BUTTON_VOL_DN;
                case Button.VolumeUp:
                    return WM_DVR_BUTTON_VOL_UP;
                case Button.FuncA:
                    return WM_DVR_BUTTON_FUNC_A;
                case Button.FuncB:
                    return WM_DVR_BUTTON_FUNC_B;
                case Button.FuncC:
                    return WM_DVR_BUTTON_FUNC_C;
                case Button.FuncD:
                    return WM_DVR_BUTTON_FUNC_D;
                case Button.FuncE:
                    return WM_DVR_BUTTON_FUNC_E;
                case Button.FuncF:
                    return WM_DVR_BUTTON_FUNC_F;
                case Button.FuncG:
                    return WM_DVR_BUTTON_FUNC_G;
                case Button.FuncH:
                    return WM_DVR_BUTTON_FUNC_H;
                case Button.FsRew:
                    return WM_DVR_BUTTON_FS_REW;
                case Button.FsListen:
                    return WM_DVR_BUTTON_FS_LISTEN;
                case Button.FsFf:
                    return WM_DVR_BUTTON_FS_FF;
                case Button.FsTop:
                    return WM_DVR_BUTTON_FS_TOP;
                case Button.Priority:
                    return WM_DVR_BUTTON_PRIORITY;
                case Button.Insert:
                    return WM_DVR_BUTTON_INSERT;
                case Button.MouseLeft:
                    return WM_DVR_BUTTON_MS_L;
                case Button.MouseRight:
                    return WM_DVR_BUTTON_MS_R;
                // Trackball is paired with the MS_W constant, offset 528, and ApplicationSpecific
                // below uses APL, offset 529.
                case Button.Trackball:
                    return WM_DVR_BUTTON_MS_W;
                case Button.ApplicationSpecific:
                    return WM_DVR_BUTTON_APL;
                case Button.Barcode:
                    return WM_DVR_BUTTON_BARCODE;
                case Button.Mute:
                    return WM_DVR_BUTTON_MUTE;
                // Any value without a case, including an integer cast to Button that names no
                // member, throws ArgumentOutOfRangeException with no message.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
