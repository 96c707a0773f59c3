/*
 * Abstract base shared by the hands-free pedal tables; it adds nothing beyond the base
 * constructor's empty table.
 */
namespace DSS.GUIControlLib
{
    /// <summary>
    /// ハンズフリーインデックス収録で
    /// 使用するフットスイッチ／ペダルのコマンドを格納するクラスです
    /// </summary>
    public abstract class HandsFreeRecordingFootSwitchCommand : FootSwitchPedalCommand
    {
        protected HandsFreeRecordingFootSwitchCommand()
            : base()
        {
        }
    }
}
