/*
 * Fills the table for a customised three-pedal switch in normal playback. FF, Listen and Rew each
 * take their configured command ID as is, with no base added. ID 10 gets a parameter parsed from
 * the pedal's speed-control text and ID 11 one from its noise-cancel text, falling back to 150 or
 * 2 when parsing fails. Other IDs keep -1, and no Top entry is added.
 */
using System;
using OptionManagement;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 通常再生用のペダルをカスタマイズした時のコマンドを格納するクラスです。
	/// </summary>
    public class Transcribe3PedalsFootSwitchCommand : TranscribeFootSwitchCommand
	{
		public Transcribe3PedalsFootSwitchCommand()
		{
		}

        public override void SetCommand(CfgElementBase cfgElementBase)
        {
            if (cfgElementBase == null)
            {
                return;
            }

            // The cast throws InvalidCastException for any other configuration type.
            CfgDvElmtPedalCustom data = (CfgDvElmtPedalCustom)cfgElementBase;

            // F1キー
            Command commandFF = new Command(data.PedalCustomizeFF);
            // Only IDs 10 and 11 carry a parameter; any other ID keeps the -1 set by the
            // constructor.
            if (10u == commandFF.ID)
            {
                int speed;
                // TryParse returns false for null or text such as "abc", so 150 is used; "120"
                // gives 120.
                if (Int32.TryParse(data.PedalCustomFFSpeedControl, out speed))
                {
                    commandFF.Parameter = speed;
                }
                else
                {
                    commandFF.Parameter = 150;
                }
            }
            else if (11u == commandFF.ID)
            {
                int noise;
                // Example: "3" gives 3, and text that does not parse gives 2.
                if (Int32.TryParse(data.PedalCustomFFNoiseCancel, out noise))
                {
                    commandFF.Parameter = noise;
                }
                else
                {
                    commandFF.Parameter = 2;
                }
            }
            // Add throws if FF is already present, so this method can run only once per instance.
            this.CommandTable.Add(CommandKey.FF, commandFF);

            // F3キー
            Command commandListen = new Command(data.PedalCustomizeListen);
            // The Listen pedal follows the same rule as FF, reading the Listen fields.
            if (10u == commandListen.ID)
            {
                int speed;
                if (Int32.TryParse(data.PedalCustomListenSpeedControl, out speed))
                {
                    commandListen.Parameter = speed;
                }
                else
                {
                    commandListen.Parameter = 150;
                }
            }
            else if (11u == commandListen.ID)
            {
                int noise;
                if (Int32.TryParse(data.PedalCustomListenNoiseCancel, out noise))
                {
                    commandListen.Parameter = noise;
                }
                else
                {
                    commandListen.Parameter = 2;
                }
            }
            this.CommandTable.Add(CommandKey.Listen, commandListen);

            // F2キー
            Command commandRew = new Command(data.PedalCustomizeRew);
            // The Rew pedal follows the same rule again, reading the Rew fields.
            if (10u == commandRew.ID)
            {
                int speed;
                if (Int32.TryParse(data.PedalCustomRewSpeedControl, out speed))
                {
                    commandRew.Parameter = speed;
                }
                else
                {
                    commandRew.Parameter = 150;
                }
            }
            else if (11u == commandRew.ID)
            {
                int noise;
                if (Int32.TryParse(data.PedalCustomRewNoiseCancel, out noise))
                {
                    commandRew.Parameter = noise;
                }
                else
                {
                    commandRew.Parameter = 2;
                }
            }
            this.CommandTable.Add(CommandKey.Rew, commandRew);
        }
	}
}
