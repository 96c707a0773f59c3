using System;
using System.Runtime.InteropServices;

namespace DSS.GUIControlLib.OptionDialog
{

    /// <summary>
    /// Summary description for Win32Api.
    /// </summary>
    public class Win32Api
    {
        /// <summary>
        /// All members are static P/Invoke declarations; the instance carries no state.
        /// </summary>
        public Win32Api()
        {
        }

        /// <summary>
        /// Posts a message in the message queue associated with the thread that created the specified window and returns without waiting for the
        /// thread to process the message.
        /// To post a message in the message queue associated with a thread, use the PostThreadMessage function.
        /// </summary>
        /// <param name="hWnd">Handle to the window whose window procedure is to receive the message.</param>
        /// <param name="msg">Specifies the message to be posted.</param>
        /// <param name="wParam">Specifies additional message-specific information.</param>
        /// <param name="lParam">Specifies additional message-specific information.</param>
        /// <returns></returns>
        [DllImport("user32.dll", EntryPoint = "PostMessage", SetLastError = true)]
        public static extern int PostMessage(IntPtr hWnd, UInt32 msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Defines a new window message that is guaranteed to be unique throughout the system.
        /// The message value can be used when sending or posting messages.
        /// </summary>
        /// <param name="msg">Specifies the message to be registered.</param>
        /// <returns></returns>
        [DllImport("user32.dll", EntryPoint = "RegisterWindowMessage", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern UInt32 RegisterWindowMessage(string msg);

        /// <summary>
        /// Retrieves a handle to the top-level window whose class name and window name match the specified strings.
        /// This function does not search child windows. This function does not perform a case-sensitive search.
        /// </summary>
        /// <param name="strClassName">Points to a null-terminated string that specifies the class name or is an atom that
        /// identifies the class name of the window to be found. If this parameter is an atom, it must be a global atom created by a call to the GlobalAddAtom function.
        /// The atom, a 16-bit value, must be in the low-order word of lpClassName; the high-order word must be zero.
        /// If lpClassName points to a string, it specifies the window class name.
        /// The class name can be any name registered with RegisterClass or RegisterClassEx, or any of the predefined control-class names .
        ///</param>
        /// <param name="strWindowName"> Points to a null-terminated string that specifies the window name (the window's title). If this parameter is NULL, all window names match.</param>
        /// <returns></returns>
        [DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr FindWindow(string strClassName, string strWindowName);

        /// <summary>
        /// Determines whether the specified window handle identifies an existing window.
        /// </summary>
        /// <param name="hWnd">Handle to the window to test.</param>
        /// <returns></returns>
        [DllImport("user32.dll", EntryPoint = "IsWindow", SetLastError = true)]
        public static extern bool IsWindow(IntPtr hWnd);

    }

}
