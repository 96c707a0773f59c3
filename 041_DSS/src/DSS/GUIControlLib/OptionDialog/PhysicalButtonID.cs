/*
 * Gives the device's physical buttons a local enum whose values are the interop oaButtonID values
 * themselves, so a member can be cast to or from the device's button ID without any lookup table.
 */
using interop.SoltaRel;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// Directrec／RecMic 本体の物理ボタン（値はデバイスのボタン ID）
    /// </summary>
    public enum PhysicalButtonID
    {
        STOP = oaButtonID.OA_BUTTONID_STOP,
        PLAY = oaButtonID.OA_BUTTONID_PLAY,
        REW = oaButtonID.OA_BUTTONID_REW,
        FF = oaButtonID.OA_BUTTONID_FF,
        REC = oaButtonID.OA_BUTTONID_REC,
        INDEX = oaButtonID.OA_BUTTONID_INDEX,
        NEW = oaButtonID.OA_BUTTONID_NEW,
        REV = oaButtonID.OA_BUTTONID_REV,
        VOLUME_DOWN = oaButtonID.OA_BUTTONID_VOLUMEDOWN,
        VOLUME_UP = oaButtonID.OA_BUTTONID_VOLUMEUP,
        BUTTON_A = oaButtonID.OA_BUTTONID_FUNC_A,
        BUTTON_B = oaButtonID.OA_BUTTONID_FUNC_B,
        BUTTON_C = oaButtonID.OA_BUTTONID_FUNC_C,
        BUTTON_D = oaButtonID.OA_BUTTONID_FUNC_D,
        BUTTON_E = oaButtonID.OA_BUTTONID_FUNC_E,
        BUTTON_F = oaButtonID.OA_BUTTONID_FUNC_F,
        BUTTON_G = oaButtonID.OA_BUTTONID_FUNC_G,
        BUTTON_H = oaButtonID.OA_BUTTONID_FUNC_H,
        INSERT = oaButtonID.OA_BUTTONID_INSERT,
        MOUSE_L = oaButtonID.OA_BUTTONID_MOUSE_L,
        MOUSE_R = oaButtonID.OA_BUTTONID_MOUSE_R,
        /// <summary>
        /// Named TRACKBALL here but carries the value of OA_BUTTONID_MOUSE_C; likewise FUNC_A to
        /// FUNC_H become BUTTON_A to BUTTON_H.
        /// </summary>
        TRACKBALL = oaButtonID.OA_BUTTONID_MOUSE_C,
    }
}
