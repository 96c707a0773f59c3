/*
 * Fills the table for the customised four-pedal switch in normal playback. Each pedal first takes
 * its configured ID, and 0x7FFFFFFF replaces it with a default chosen by the destination code. The
 * parameter step runs only after that, so a default of 10 or 11 also gets a parsed parameter. ID
 * 10 reads the speed-control text with fallback 150, and ID 11 reads the noise-cancel text with
 * fallback 2. The Top, Left, Right and Center pedals are stored under the Top, FF, Rew and Listen
 * keys.
 */
using System;
using OptionManagement;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 通常再生用フットスイッチ(2010/08モデル：RS31型)の
	/// カスタマイズ時に設定されたコマンドを格納するクラスです。
	/// </summary>
    public class Transcribe4PedalsFootSwitchCommand : TranscribeFootSwitchCommand
	{
		public Transcribe4PedalsFootSwitchCommand()
		{
		}

        public override void SetCommand(CfgElementBase cfgElementBase)
        {
            if (cfgElementBase == null)
            {
                return;
            }
			string strDestCode ;
			// The code is read once, so all four defaults use the same destination code.
			CommonMethods.GetDestinationCode( out strDestCode );

            CfgDvElmtPedalCustomForRS31 data =
				(CfgDvElmtPedalCustomForRS31)cfgElementBase;

			Command commandTop = new Command(data.PedalCustomizeTop);
			// Example: Top at the sentinel with destination "4" becomes 10 and then reads
			// PedalCustomTopSpeedControl; with any other code it becomes 2 and keeps Parameter -1.
			if (commandTop.ID == 0x7FFFFFFF)
			{
				switch ( strDestCode )
				{
					case "4": // メキシコ
						commandTop.ID = 10u;
						break ;

					case "6": // Global
						commandTop.ID = 2u;
						break ;

					default: // １～３：国内
						commandTop.ID = 2u;
						break;
				}
			}

			// F4キー
			if (commandTop.ID == 10u)
			{
				int speed;
                if (Int32.TryParse(data.PedalCustomTopSpeedControl, out speed))
				{
					commandTop.Parameter = speed;
				}
				else
				{
					// Parsing that fails, including on null text, falls back to 150.
					commandTop.Parameter = 150;
				}
			}
			else if (commandTop.ID == 11u)
			{
				int noise;
                if (Int32.TryParse(data.PedalCustomTopNoiseCancel, out noise))
				{
					commandTop.Parameter = noise;
				}
				else
				{
					commandTop.Parameter = 2;
				}
			}

            // Top is stored under its own key; the three-pedal tables leave this key absent.
            this.CommandTable.Add(CommandKey.Top, commandTop);


			// Ｆ１	
			Command commandLeft = new Command(data.PedalCustomizeLeft);
			// At the sentinel, destination "4" gives 2 and every other code gives 1.
			if (commandLeft.ID == 0x7FFFFFFF)
			{
				switch ( strDestCode )
				{
					case "4": // メキシコ
						commandLeft.ID = 2u;
						break ;

					case "6": // Global
						commandLeft.ID = 1u;
						break ;

					default: // １～３：国内
						commandLeft.ID = 1u;
						break;
				}
			}

			// F1キー
			if (commandLeft.ID == 10u)
			{
				int speed;
                if (Int32.TryParse(data.PedalCustomLeftSpeedControl, out speed))
				{
					commandLeft.Parameter = speed;
				}
				else
				{
					commandLeft.Parameter = 150;
				}
			}
			else if (commandLeft.ID == 11u)
			{
				int noise;
                if (Int32.TryParse(data.PedalCustomLeftNoiseCancel, out noise))
				{
					commandLeft.Parameter = noise;
				}
				else
				{
					commandLeft.Parameter = 2;
				}
			}

			// Left is stored under FF, matching how GetCommand reads an FF event.
			this.CommandTable.Add(CommandKey.FF, commandLeft);
			
			
			// Ｆ３
			Command commandRight = new Command(data.PedalCustomizeRight);
			// At the sentinel, destination "4" gives 1 and every other code gives 3.
			if (commandRight.ID == 0x7FFFFFFF)
			{
				switch ( strDestCode )
				{
					case "4": // メキシコ
						commandRight.ID = 1u;
						break ;

					case "6": // Global
						commandRight.ID = 3u;
						break ;

					default: // １～３：国内
						commandRight.ID = 3u;
						break;
				}
			}

			// F3キー
			if ( commandRight.ID == 10u )
			{
				int speed;
                if (Int32.TryParse(data.PedalCustomRightSpeedControl, out speed))
				{
					commandRight.Parameter = speed;
				}
				else
				{
					commandRight.Parameter = 150;
				}
			}
			else if ( commandRight.ID == 11u )
			{
				int noise;
                if (Int32.TryParse(data.PedalCustomRightNoiseCancel, out noise))
				{
					commandRight.Parameter = noise;
				}
				else
				{
					commandRight.Parameter = 2;
				}
			}

			// Right is stored under Rew.
			this.CommandTable.Add(CommandKey.Rew, commandRight);
			
			
			// Ｆ２	
			Command commandCenter = new Command(data.PedalCustomizeCenter);
			// At the sentinel, destination "4" gives 3 and every other code gives 4.
			if (commandCenter.ID == 0x7FFFFFFF)
			{
				switch ( strDestCode )
				{
					case "4": // メキシコ
						commandCenter.ID = 3u;
						break ;

					case "6": // Global
						commandCenter.ID = 4u;
						break ;

					default: // １～３：国内
						commandCenter.ID = 4u;
						break;
				}
			}

			// F2キー
			if ( commandCenter.ID == 10u )
			{
				int speed;
                if (Int32.TryParse(data.PedalCustomCenterSpeedControl, out speed))
				{
					commandCenter.Parameter = speed;
				}
				else
				{
					commandCenter.Parameter = 150;
				}
			}
			else if ( commandCenter.ID == 11u )
			{
				int noise;
                if (Int32.TryParse(data.PedalCustomCenterNoiseCancel, out noise))
				{
					commandCenter.Parameter = noise;
				}
				else
				{
					commandCenter.Parameter = 2;
				}
			}
			// Center is stored under Listen. Add throws if the key already exists, so this method
			// can run only once per instance.
			this.CommandTable.Add(CommandKey.Listen, commandCenter);
        }
	}
}
