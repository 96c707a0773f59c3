/*
 * Holds one button notification from the audio SDK as three read-only values: the button, the
 * function assigned to it and the event kind. The constructor sets all three once.
 */
using interop.SoltaRel;


namespace DSS.DeviceOperation
{
    /// <summary>
    /// OlyAudComが持つButtonEventをiODMSで扱うことが出来るようにする変換クラス。
    /// ボタン押下、機能ID、ボタンイベントを持つ。
    /// </summary>
    public class ASDKButtonEventInfo
    {
        public oaButtonID ButtonID { get; private set; }
        public oaFunctionID FunctionID { get; private set; }
        public oaButtonEvent ButtonEvent { get; private set; }

        public ASDKButtonEventInfo(oaButtonID buttonID, oaFunctionID functionID, oaButtonEvent buttonEvent)
        {
            this.ButtonID = buttonID;
            this.FunctionID = functionID;
            this.ButtonEvent = buttonEvent;
        }
    }
}
