/*
 * Groups two sets of text ids under the static class Constant. The dictation-list texts are an
 * enum in the 914000 range, and the device button names are int constants in the 915000 range.
 * Enum members need a cast to int where an int id is expected, while the constants can be passed
 * as they are. The two ranges stay apart from each other and from the other text-id groups in this
 * namespace.
 */
namespace DSS.GUIResourceLib
{
    public static class Constant
    {
        /// <summary>
        /// Text ids of the dictation list.
        /// </summary>
        public enum DictationGlossary
        {
            /// <summary>
            /// These values run without gaps from 914000 to 914003. Because each value is written
            /// out, reordering the members does not change their numbers.
            /// </summary>
            SendReceiveWait = 914000,
            UploadProcessing = 914001,
            FileOperationEnd = 914002,
            MainWindowTitle = 914003,
        }

        /// <summary>
        /// Text ids of the device button names.
        /// </summary>
        public static class dictionaryKeyNameEnum
        {
            /// <summary>
            /// The 46 constants run without gaps from 915000 to 915045, so the next free value is
            /// 915046. As public const fields, their values are compiled into every caller, so a
            /// changed value takes effect only in code that is rebuilt.
            /// </summary>
            public const int REC = 915000;
            public const int INDEX = 915001;
            public const int FF = 915002;
            public const int SET_BOOKMARK_STAMP = 915003;
            public const int PLAY_STOP = 915004;
            public const int PAUSE = 915005;
            public const int RETURN_STEP_BY_STEP = 915006;
            public const int JUMP = 915007;
            public const int REW = 915008;
            public const int FILE_PLAYER = 915009;
            public const int VOICE_COMMAND = 915010;
            public const int REALTIME_TRANSCRIPTION = 915011;
            public const int INSTANT_SEARCH = 915012;
            public const int COMMAND_ONOFF = 915013;
            public const int HANDS_FREE_SETTING = 915014;
            public const int DESCRIPTION_HANDSFREE = 915015;
            public const int SELECT_OPERATION = 915016;
            public const int DESCRIPTION_HANDSFREE_SELECT = 915017;
            public const int DICTATION = 915018;
            public const int TRANSCRIPTION = 915019;
            public const int SETTING_FOOT_PEDAL = 915020;
            public const int DESCRIPTION_FOOT = 915021;
            public const int LBL_FOOTPEDAL = 915022;
            public const int LBL_SAMPLE = 915023;
            public const int CONTINUOUS_PRESS = 915024;
            public const int SHORT_PRESS = 915025;
            public const int BUILT_IN_FOOT_CONTROLLER = 915026;
            public const int AURAFLEX = 915027;
            public const int SIMPLE_FOOT_CONTROLLER = 915028;
            public const int DS_9000 = 915029;
            public const int DS_9100 = 915030;
            public const int DS_9500 = 915031;
            public const int MICROPHONEMODE = 915032;
            public const int MICROPHONE_ON_OFF = 915033;
            public const int DS_7000 = 915034;
            public const int DS_3500 = 915035;
            public const int DS_5500LP = 915036;
            public const int DS_5000 = 915037;
            public const int MODE = 915038;
            public const int LEFT = 915039;
            public const int RIGHT = 915040;
            public const int TOP_LEFT = 915041;
            public const int TOP = 915042;
            public const int REW_PEDAL = 915043;
            public const int LISTEN = 915044;
            public const int FF_PEDAL = 915045;
        }
    }
}
