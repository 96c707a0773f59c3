/*
 * Abstract base for the normal-playback pedal tables; it adds nothing beyond the base
 * constructor's empty table.
 */
namespace DSS.GUIControlLib
{
    /// <summary>
    /// 通常再生で使用するフットスイッチ／ペダルのコマンドを格納するクラスです。
    /// </summary>
    public abstract class TranscribeFootSwitchCommand : FootSwitchPedalCommand
    {
        protected TranscribeFootSwitchCommand()
            : base()
        {
        }
    }
}
