using interop.SoltaRel;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// Directrec／RecMic のボタンに割り当てる機能（値はデバイスの機能 ID）
    /// </summary>
    public enum FunctionButtonID
    {
        Disable = oaFunctionID.OA_FUNCTIONID_DISABLE,
        INDEX = oaFunctionID.OA_FUNCTIONID_INDEX,
        INSERT_REC = oaFunctionID.OA_FUNCTIONID_INSERT,
        REV = oaFunctionID.OA_FUNCTIONID_REV,
        PLAY = oaFunctionID.OA_FUNCTIONID_PLAY,
        FF = oaFunctionID.OA_FUNCTIONID_FF,
        REC = oaFunctionID.OA_FUNCTIONID_REC,
        STOP = oaFunctionID.OA_FUNCTIONID_STOP,
        NEW = oaFunctionID.OA_FUNCTIONID_NEW,
        REW = oaFunctionID.OA_FUNCTIONID_REW,
        VOLUME_DOWN = oaFunctionID.OA_FUNCTIONID_VOLUMEDOWN,
        VOLUME_UP = oaFunctionID.OA_FUNCTIONID_VOLUMEUP,
        MUTE = oaFunctionID.OA_FUNCTIONID_MUTE,
        MouseL = oaFunctionID.OA_FUNCTIONID_MOUSE_L,
        MouseR = oaFunctionID.OA_FUNCTIONID_MOUSE_R,
        MouseWheel = oaFunctionID.OA_FUNCTIONID_MOUSE_WHEEL,
        ScrollDown = oaFunctionID.OA_FUNCTIONID_SCROLLDOWN,
        ScrollUp = oaFunctionID.OA_FUNCTIONID_SCROLLUP,
        BARCODE = oaFunctionID.OA_FUNCTIONID_BARCODE,
        Application = oaFunctionID.OA_FUNCTIONID_APPLICATION,
        CUSTOM_A = oaFunctionID.OA_FUNCTIONID_FUNC_A,
        CUSTOM_B = oaFunctionID.OA_FUNCTIONID_FUNC_B,
        CUSTOM_C = oaFunctionID.OA_FUNCTIONID_FUNC_C,
        CUSTOM_D = oaFunctionID.OA_FUNCTIONID_FUNC_D,
        CUSTOM_E = oaFunctionID.OA_FUNCTIONID_FUNC_E,
        CUSTOM_F = oaFunctionID.OA_FUNCTIONID_FUNC_F,
        CUSTOM_G = oaFunctionID.OA_FUNCTIONID_FUNC_G,
        CUSTOM_H = oaFunctionID.OA_FUNCTIONID_FUNC_H,
    }
}
