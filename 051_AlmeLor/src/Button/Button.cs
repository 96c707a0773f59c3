/*
 * Names device buttons with the integer codes the ICA handlers put into events. The version 3.0
 * handler rejects any nonzero code that has no member here. The version 3.1 handler casts codes
 * without that check. The members cover each code from 4 to 37 once.
 */
using System;

namespace AlmeLor.Button
{
    /// <summary>
    /// Device button codes
    /// </summary>

    public enum Button
    {
        Stop = 4,
        Play = 5,
        Rew = 6,
        Ff = 7,
        Rec = 8,
        Erase = 9,
        Index = 10,
        Menu = 11,
        Folder = 12,
        Display = 13,
        New = 14,
        Rev = 15,
        VolumeDown = 16,
        VolumeUp = 17,
        FuncA = 18,
        FuncB = 19,
        /// <summary>
        /// FuncC through FuncH sit between other groups of codes, so a code's value does not show
        /// which group it belongs to.
        /// </summary>
        FuncC = 23,
        FuncD = 30,
        FuncE = 31,
        FuncF = 35,
        FuncG = 36,
        FuncH = 37,
        FsRew = 20,
        FsListen = 21,
        FsFf = 22,
        FsTop = 34,
        Priority = 24,
        Insert = 25,
        MouseLeft = 26,
        MouseRight = 27,
        Trackball = 28,
        ApplicationSpecific = 29,
        Barcode = 32,
        Mute = 33
    }
}
