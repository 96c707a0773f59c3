/*
 * Fills the table for the four-pedal switch in hands-free recording. PedalOperation picks the
 * continuous values with base 1000 or the short values with base 2000, and each pedal's configured
 * value is added to that base. A configured value of 0x7FFFFFFF instead selects a fixed full ID
 * chosen by the destination code. The Top, Left, Right and Center pedals are stored under the Top,
 * FF, Rew and Listen keys, which is the pairing GetCommand reads.
 */
using OptionManagement;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// ハンズフリーインデックス収録で使用する
	/// フットスイッチ／ペダル（2010/08モデル：RS31型）を取扱うクラスです。
	/// </summary>
	public class HandsFreeRecording4PedalFootSwitchCommand : HandsFreeRecordingFootSwitchCommand
	{
		public HandsFreeRecording4PedalFootSwitchCommand()
		{
		}

        public override void SetCommand(CfgElementBase cfgElementBase)
        {
            // ｂ）コマンドテーブルに結び付けられるデータが存在しない場合
            if (cfgElementBase == null)
            {
                return;
            }

            string strDestCode;
            // The destination code is read once up front, so all four pedals use the same code for
            // their defaults.
            CommonMethods.GetDestinationCode(out strDestCode);

            // The cast throws InvalidCastException if another configuration type is passed.
            CfgWfFootPedalRS31 data = (CfgWfFootPedalRS31)cfgElementBase;
			
            // setUpCommand is set in both branches before use; it is added only to configured
            // values, never to the defaults.
            uint setUpCommand;

            // Zero uses the continuous fields; any other value uses the short fields.
            if (data.PedalOperation == 0)
            {
                setUpCommand = 1000;

                // F4キー
                Command commandTop;
                // 0x7FFFFFFF is treated as no value set. Example: TopContinuous 6 gives 1006; the
                // sentinel gives 1010 for destination "4" and 1006 for any other code.
                if (data.TopContinuous != 0x7FFFFFFF)
                {
                    commandTop = new Command(setUpCommand + data.TopContinuous);
                }
                else
                {
                    switch (strDestCode)
                    {
                        // メキシコ
                        case "4":
                            // The defaults are full IDs, not offsets, so setUpCommand is not added
                            // here.
                            commandTop = new Command(1010u);
                            break;

                        // Global
                        case "6":
                            commandTop = new Command(1006u);
                            break;

                        // １～３：国内
                        default:
                            // Every code other than "4", including "6", takes 1006.
                            commandTop = new Command(1006u);
                            break;
                    }
                }
                // Each Add throws if SetCommand already ran on this instance, because the key is
                // already present.
                this.CommandTable.Add(CommandKey.Top, commandTop);

                // F1キー
                Command commandFF;
                // Only the Top pedal's default depends on the destination. The Left, Right and
                // Center defaults are the same for every code; for example, LeftContinuous at the
                // sentinel gives 1003.
                if (data.LeftContinuous != 0x7FFFFFFF)
                {
                    commandFF = new Command(setUpCommand + data.LeftContinuous);
                }
                else
                {
                    // A null or unlisted code falls to default like any other code.
                    switch (strDestCode)
                    {
                        // メキシコ
                        case "4":
                            commandFF = new Command(1003u);
                            break;

                        // Global
                        case "6":
                            commandFF = new Command(1003u);
                            break;

                        // １～３：国内
                        default:
                            commandFF = new Command(1003u);
                            break;
                    }
                }
                this.CommandTable.Add(CommandKey.FF, commandFF);

                // F3キー
                Command commandRight;
                if (data.RightContinuous != 0x7FFFFFFF)
                {
                    // Example: RightContinuous 2 gives 1002.
                    commandRight = new Command(setUpCommand + data.RightContinuous);
                }
                else
                {
                    switch (strDestCode)
                    {
                        // メキシコ
                        case "4":
                            commandRight = new Command(1001u);
                            break;

                        // Global
                        case "6":
                            commandRight = new Command(1001u);
                            break;

                        // １～３：国内
                        default:
                            commandRight = new Command(1001u);
                            break;
                    }
                }

                // The right pedal is stored under Rew, so a Rew event passed to GetCommand returns
                // it.
                this.CommandTable.Add(CommandKey.Rew, commandRight);

                // F2キー
                Command commandCenter;
                if (data.CenterContinuous != 0x7FFFFFFF)
                {
                    // Example: CenterContinuous 4 gives 1004.
                    commandCenter = new Command(setUpCommand + data.CenterContinuous);
                }
                else
                {
                    switch (strDestCode)
                    {
                        // メキシコ
                        case "4":
                            commandCenter = new Command(1002u);
                            break;

                        // Global
                        case "6":
                            commandCenter = new Command(1002u);
                            break;

                        // １～３：国内
                        default:
                            commandCenter = new Command(1002u);
                            break;
                    }
                }
                // The center pedal is stored under Listen.
                this.CommandTable.Add(CommandKey.Listen, commandCenter);
            }
            else
            {
                // This branch mirrors the one above, using the short fields and base 2000.
                setUpCommand = 2000;

                // F4キー
                Command commandTop;
                // Example: TopShort 7 gives 2007. The sentinel gives 2010 for destination "4" and
                // 2007 for every other code.
                if (data.TopShort != 0x7FFFFFFF)
                {
                    commandTop = new Command(setUpCommand + data.TopShort);
                }
                else
                {
                    switch (strDestCode)
                    {
                        // メキシコ
                        case "4":
                            // Only destination "4" gets a different Top default: 2010 instead of
                            // 2007.
                            commandTop = new Command(2010u);
                            break;

                        // Global
                        case "6":
                            commandTop = new Command(2007u);
                            break;

                        // １～３：国内
                        default:
                            commandTop = new Command(2007u);
                            break;
                    }
                }
                this.CommandTable.Add(CommandKey.Top, commandTop);

                // F1キー
                Command commandFF;
                // The Left default is 2004 in short mode but 1003 in continuous mode, so the
                // default offsets differ between the two modes.
                if (data.LeftShort != 0x7FFFFFFF)
                {
                    commandFF = new Command(setUpCommand + data.LeftShort);
                }
                else
                {
                    switch (strDestCode)
                    {
                        // メキシコ
                        case "4":
                            commandFF = new Command(2004u);
                            break;

                        // Global
                        case "6":
                            commandFF = new Command(2004u);
                            break;

                        // １～３：国内
                        default:
                            commandFF = new Command(2004u);
                            break;
                    }
                }
				this.CommandTable.Add(CommandKey.FF, commandFF);

                
                // F3キー
                Command commandRight;
                // At the sentinel, Right defaults to 2001 for every destination code.
                if (data.RightShort != 0x7FFFFFFF)
                {
                    commandRight = new Command(setUpCommand + data.RightShort);
                }
                else
                {
                    switch (strDestCode)
                    {
                        // メキシコ
                        case "4":
                            commandRight = new Command(2001u);
                            break;

                        // Global
                        case "6":
                            commandRight = new Command(2001u);
                            break;

                        // １～３：国内
                        default:
                            commandRight = new Command(2001u);
                            break;
                    }
                }
                this.CommandTable.Add(CommandKey.Rew, commandRight);

                // F2キー
                Command commandCenter;
                // At the sentinel, Center defaults to 2003 for every destination code, an offset
                // of 3 against 2 in continuous mode.
                if (data.CenterShort != 0x7FFFFFFF)
                {
                    commandCenter = new Command(setUpCommand + data.CenterShort);
                }
                else
                {
                    switch (strDestCode)
                    {
                        // メキシコ
                        case "4":
                            commandCenter = new Command(2003u);
                            break;

                        // Global
                        case "6":
                            commandCenter = new Command(2003u);
                            break;

                        // １～３：国内
                        default:
                            commandCenter = new Command(2003u);
                            break;
                    }
                }
                this.CommandTable.Add(CommandKey.Listen, commandCenter);
            }
        }
    }
}
