namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of the device settings' settings file import (messages and the model names a settings
    /// file names).
    /// </summary>
    public static class Collections
    {
        public enum GUIRID
        {
            GUIFRM_OP_116_001 = 970000,
            GUIFRM_OP_116_090 = 970001,
            GUIFRM_OP_116_091 = 970002,
            GUIFRM_OP_002_6043 = 970003,
            GUIFRM_OP_002_7024 = 970004,
            GUIFRM_OP_002_7025 = 970005,
            GUIFRM_OP_002_7039 = 970006,
            GUIFRM_OP_002_7040 = 970007,
            GUIFRM_OP_002_7041 = 970008,
            GUIFRM_OP_002_7050 = 970009,
            GUIFRM_OP_002_7051 = 970010,
            GUIFRM_OP_002_1003 = 970011,
        }
    }
}
