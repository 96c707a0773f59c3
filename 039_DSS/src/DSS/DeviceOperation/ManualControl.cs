namespace DSS.DeviceOperation
{
    using System;

    using aud = interop.SoltaRel;
    using interop.SoltaRel;

    public enum FootSwitchOperationType
    {
        UnSupport = 250,

        Dictation = 0,
        Transcription = 1,
        // the names the device settings screens give these values
        DICTATION = Dictation,
        Dict = Dictation,
        HANDS_FREE_NOT_ACTIVE = 100,
        TRANSCRIPTION = Transcription,
        Trans = Transcription,
    }

    public enum DirectrecFunctionID
    {
        /// <summary>
        /// Codes are sparse and device-defined, and do not match FunctionID numbering (Rec is 12
        /// here, 13 there).
        /// </summary>
        Disable         = 0,
        Index           = 2,
        Priority        = 4,
        InsertRec       = 8,
        Rev             = 9,   
        Play            = 10,  
        FF              = 11,    
        Rec             = 12,   
        Stop            = 13,  
        New             = 14,   
        Rew             = 15,   
        VolumeDown      = 16,     
        VolumeUp        = 17,       
        Mute            = 18,            
        /// <summary>
        /// Mouse and scroll codes start at 40; the application and function keys start at 50.
        /// </summary>
        MouseL          = 40,         
        MouseR          = 41, 
        MouseW          = 42,        
        ScrollDown      = 43,     
        ScrollUp        = 44,       
        BarcodeScan     = 45,    
        Application     = 50,             
        Func_A          = 51,          
        Func_B          = 52,          
        Func_C          = 53,          
        Func_D          = 54,          
        Func_E          = 55,          
        Func_F          = 56,          
        Func_G          = 57,          
        Func_H          = 58,        
        // the functions of other microphones' buttons that 041's button converter names, which no
        // microphone here holds
        DIRECTREC_FUNC_ID_ECM = 100, DIRECTREC_FUNC_ID_PWRS, DIRECTREC_FUNC_ID_MARK, DIRECTREC_FUNC_ID_INDX_F,
        DIRECTREC_FUNC_ID_BUSY, DIRECTREC_FUNC_ID_ERASE, DIRECTREC_FUNC_ID_LOCK, DIRECTREC_FUNC_ID_EXIT,
        DIRECTREC_FUNC_DPLY_CHANGE, DIRECTREC_FUNC_ID_TRANS, DIRECTREC_FUNC_ID_PLAYSTOP, DIRECTREC_FUNC_ID_RECSTOP,
        DIRECTREC_FUNC_ID_OVERWRITE, DIRECTREC_FUNC_ID_SEND,
        // the shift functions of other microphones that the Express window compares as unknown, and
        // that unknown function (no button is assigned it)
        FN_SHIFTF2, FN_SHIFTCOMMA, FN_SHIFTFASTFORWARD, FN_SHIFTREWIND, FN_SHIFTDOT,
        UNKNOWN = -1,
    }
}
