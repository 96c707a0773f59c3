/*
 * Keeps the express-screen text ids as int constants in a static class, running without gaps from
 * 913000 to 913013.
 */
namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of the express screens.
    /// </summary>
    public static class GSID
    {
        /// <summary>
        /// The number in a Note member's name does not follow its value: Mes_DORVETROExp_Note7 is
        /// 913000, while Mes_DORVETROExp_Note1 is 913010.
        /// </summary>
        public const int Mes_DORVETROExp_Note7 = 913000;
        public const int WndTitle_DORVETRO_Express_Control_Dialog = 913001;
        public const int Mes_DORVETROExp_Error1 = 913002;
        public const int WndTitle_DORVETRO_Express_Recording_Device_Selection_Dialog = 913003;
        public const int Msg_RecMicAutoUpdate_Start = 913004;
        public const int Msg_RecMicAutoUpdate_End = 913005;
        public const int OPTION_REC_QDR10 = 913006;
        public const int OPTION_REC_QDR16 = 913007;
        public const int OPTION_REC_QDR18 = 913008;
        public const int Mes_DORVETROExp_Note3 = 913009;
        public const int Mes_DORVETROExp_Note1 = 913010;
        public const int Mes_DORVETROExp_Note6 = 913011;
        public const int Mes_DORVETROExp_Note5 = 913012;
        public const int Mes_DORVETROExp_Note4 = 913013;
    }
}
