/*
 * Fills the table for a three-pedal switch in hands-free recording. The PedalOperation setting
 * picks either the continuous values with base 1000 or the short values with base 2000. FF, Listen
 * and Rew each get the base plus their configured value, with no parameter, and no Top entry is
 * added.
 */
using OptionManagement;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// ハンズフリーインデックス収録で3ペダル式の
	/// フットスイッチ／ペダルを使用する時の
	/// コマンドを格納したクラスです
	/// </summary>
	public class HandsFreeRecording3PedalFootSwitchCommand : HandsFreeRecordingFootSwitchCommand
	{
		public HandsFreeRecording3PedalFootSwitchCommand()
		{
		}

        public override void SetCommand(CfgElementBase cfgElementBase)
        {
            // ｂ）コマンドテーブルに結び付けられるデータが存在しない場合
            if (cfgElementBase == null)
            {
                return;
            }

            // The cast throws InvalidCastException if a different configuration type is passed.
            CfgWfFootPedal3Pedal data = (CfgWfFootPedal3Pedal)cfgElementBase;

            uint setUpCommand;

            // Zero chooses the continuous fields; any other value chooses the short fields.
            // Example: FFContinuous 3 gives ID 1003.
            if (data.PedalOperation == 0)
            {
                setUpCommand = 1000;

                // F1キー
                Command commandFF = new Command(setUpCommand + data.FFContinuous);
                this.CommandTable.Add(CommandKey.FF, commandFF);

                // F3キー
                Command commandListen = new Command(setUpCommand + data.ListenContinuous);
                this.CommandTable.Add(CommandKey.Listen, commandListen);

                // F2キー
                Command commandRew = new Command(setUpCommand + data.RewContinuous);
                this.CommandTable.Add(CommandKey.Rew, commandRew);

            }
            else
            {
                // Example: FFShort 3 with a non-zero PedalOperation gives ID 2003.
                setUpCommand = 2000;

                Command commandFF = new Command(setUpCommand + data.FFShort);
                this.CommandTable.Add(CommandKey.FF, commandFF);

                Command commandListen = new Command(setUpCommand + data.ListenShort);
                this.CommandTable.Add(CommandKey.Listen, commandListen);

                Command commandRew = new Command(setUpCommand + data.RewShort);
                this.CommandTable.Add(CommandKey.Rew, commandRew);
            }
        }
    }
}
