/*
 * Base for the pedal command tables. Each derived class fills a Hashtable in SetCommand, keyed by
 * CommandKey with Command values. GetCommand turns a foot switch button event into the stored
 * Command by mapping FF, Listen, Rew and Top events to the matching key. A Command pairs a command
 * ID with an optional parameter, which is -1 when the command has none.
 */
using System;
using System.Collections;
using OptionManagement;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// フットスイッチ／ペダルに対するコマンドを格納するクラスです。
	/// </summary>
	public abstract class FootSwitchPedalCommand
	{
        public const uint IDNotSetValue = 0;
        public const Int32 ParameterNotSetValue = -1;

        /// <summary>
        /// コマンドなし（パラメータも 0 以下はなし）
        /// </summary>
        public const uint NoneCommandID = IDNotSetValue;
        public const Int32 NoneCommandParam = ParameterNotSetValue;

        /// <summary>
        /// ハンズフリー（連続操作）の「最前面」：どのペダル機能にも割り当てられていないコード 4
        /// </summary>
        public const uint ForceFrontmostCommandID = 1004;

        /// <summary>
        /// 「最前面」を取り消したときのコマンド。どの機能も実行しない。
        /// </summary>
        public const uint DummyRecordOrPauseCommandID = uint.MaxValue;

		public FootSwitchPedalCommand()
		{
			// The table is created here so that derived SetCommand overrides can Add to it.
			// Hashtable.Add rejects a key that already exists, so each instance's table can be
			// filled only once.
			commandTable = new Hashtable();
		}

        public struct Command
        {
            public uint ID;
            public Int32 Parameter;

            /// <summary>
            /// Parameter is left at ParameterNotSetValue; callers that need a parameter set it
            /// after construction.
            /// </summary>
            public Command(uint id = IDNotSetValue)
            {
                ID = id;
                Parameter = ParameterNotSetValue;
            }
        }

        /// <summary>
        /// フットスイッチ／ペダルに対して割り振られたキーを表します。
        /// </summary>
        protected enum CommandKey
        {
            FF = 1,
            Listen = 2,
            Rew = 3,
            Top = 4
        }

        /// <summary>
        /// フットスイッチ／ペダルに対して割り振られるコマンドを格納するためのテーブルです。
        /// </summary>
        private Hashtable commandTable;
        protected Hashtable CommandTable
        {
            get
            {
                return this.commandTable;
            }
            set
            {
                this.commandTable = value;
            }
        }

        /// <summary>
        /// 派生クラスに対して割り振られたコマンドをコマンドテーブルにセットします。
        /// </summary>
        /// <param name="cfgElementBase">コマンドテーブルにセットするコマンド情報</param>
        public abstract void SetCommand(CfgElementBase cfgElementBase);

		/// <summary>
		/// ユーザが押下したフットスイッチ／ペダルに対するコマンドを取得します。
		/// </summary>
		/// <param name="eventMessage">フットスイッチ／ペダルのイベントメッセージ</param>
		/// <returns>フットスイッチ／ペダルのコマンド</returns>
        public Command GetCommand(DeviceOperation.ButtonNotifyButtonKind eventMessage)
        {
            // new Command() on a struct gives the zero default and does not run the
            // optional-argument constructor. An event outside the four cases therefore returns ID
            // 0 and Parameter 0, not -1.
            Command command = new Command();

            switch ( eventMessage )
            {
                // FF
                case DeviceOperation.ButtonNotifyButtonKind.ButtonFootSwitchFF:
                    // This unboxes the stored struct, so the caller gets a copy, and changes to it
                    // do not reach the table.
                    command = (Command)commandTable[CommandKey.FF];
                    break ;

                // Listen
                case DeviceOperation.ButtonNotifyButtonKind.ButtonFootSwitchListen:
                    command = (Command)commandTable[CommandKey.Listen];
                    break ;

                // Rew
                case DeviceOperation.ButtonNotifyButtonKind.ButtonFootSwitchRew:
                    command = (Command)commandTable[CommandKey.Rew];
                    break ;

                // Top
                case DeviceOperation.ButtonNotifyButtonKind.ButtonFootSwitchTop:
                    command = (Command)commandTable[CommandKey.Top];
                    break;
            }

			return command;
		}
    }
}
