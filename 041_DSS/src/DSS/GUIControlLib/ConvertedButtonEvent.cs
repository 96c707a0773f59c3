
namespace DSS.GUIControlLib
{
	/// <summary>
	/// 機器、フットスイッチ／ペダルから押下されたボタンを、
	/// 変換した結果を格納するクラスです。
	/// </summary>
    public class ConvertedButtonEvent
	{
        /// <summary>
        /// These mirror the not-set values of FootSwitchPedalCommand.Command so a converted command
        /// keeps the same meaning.
        /// </summary>
        public const uint IDNotSetValue = 0;
        public const int ParameterNotSetValue = -1;

        /// <summary>
        /// ボタンオブジェクトを表すイベントメッセージ
        /// </summary>
        private DeviceOperation.ButtonNotifyButtonKind eventMessage;

		/// <summary>
		/// フットスイッチ／ペダルから変換されたコマンド
		/// </summary>
        private uint commandID;

		/// <summary>
		/// フットスイッチ／ペダルから変換されたコマンドのパラメータ
		/// </summary>
		/// <remarks>
		/// デフォルト値として-1を定義
		/// </remarks>
        private int commandParameter = ParameterNotSetValue;

        /// <summary>
        /// 変換種別
        /// </summary>
		/// <remarks>
		/// 3PedalFootSwitchCommandは
		/// フットスイッチ/ペダルのイベントメッセージが2種類のキーとなっているため、
		/// この変数を判断することで、
		/// MessageTypeでキーイベント変換か機器ボタン変換か判断が出来ます。
		/// </remarks>
        private EventConvertType convertType;

		/// <summary>
		/// ボタンオブジェクトを表すイベントメッセージを取得します。
		/// </summary>
        public DeviceOperation.ButtonNotifyButtonKind MessageType
		{
			get
			{
				return this.eventMessage ;
			}
		}

        /// <summary>
        /// ファンクションを表すコマンドを取得します
        /// </summary>
		public uint CommandID
		{
			get
			{
                return this.commandID;
			}
		}

		/// <summary>
		/// ボタンオブジェクトに結びつけられたコマンドのパラメータを
		/// 取得します。
		/// </summary>
		public int CommandParameter
		{
			get
			{
				// Only pedal conversions expose their parameter; all others report -1 even if a
				// value was stored.
				if ( this.convertType == EventConvertType.PedalCommand )
				{
					return this.commandParameter ;
				}
				else
				{
					return -1 ;
				}
			}
		}

		/// <summary>
		/// 変換種別を取得します。
		/// </summary>
        public EventConvertType ConvertType
		{
			get
			{
				return this.convertType ;
			}
		}

		/// <summary>
		/// 機器から押下されたボタンイベントの変換結果を、
		/// コマンドを持たない機器ボタンとして作成します。
		/// </summary>
		/// <param name="message">ボタンオブジェクトに結びつけられたイベントメッセージ</param>
        public ConvertedButtonEvent(DeviceOperation.ButtonNotifyButtonKind message)
		{
			this.eventMessage = message ;
            this.commandID = 0;
			// A device button carries no command, so ID is zero and the parameter -1.
			this.commandParameter = -1 ;
			this.convertType = EventConvertType.DeviceButton ;
		}

 		/// <summary>
		/// 機器から押下されたボタンイベントの変換結果を作成します。
		/// このコンストラクタは、フットスイッチ／ペダルから
		/// 変換されたコマンドがパラメータを持たない時に
		/// 使用されます。
		/// </summary>
		/// <param name="message">ボタンオブジェクトに結びつけられたイベントメッセージ</param>
		/// <param name="command">結びつけられたコマンド要求</param>
		/// <param name="convert">変換種別</param>
		public ConvertedButtonEvent(DeviceOperation.ButtonNotifyButtonKind message, uint command, EventConvertType convert)
		{
			this.eventMessage = message ;
			this.commandID = command ;
			// Used when the command takes no parameter, so -1 is stored whatever the conversion
			// type.
			this.commandParameter = -1 ;
			this.convertType = convert ;
		}

		/// <summary>
		/// 機器から押下されたボタンイベントの変換結果を作成します。
		/// このコンストラクタは、フットスイッチ／ペダルから
		/// 変換されたコマンドがパラメータを持つ時に
		/// 使用されます。
		/// </summary>
		/// <param name="message">ボタンオブジェクトに結びつけられたイベントメッセージ</param>
		/// <param name="command">フットスイッチ／ペダルから結びつけられたコマンド要求</param>
		/// <param name="convert">変換種別</param>
        public ConvertedButtonEvent(DeviceOperation.ButtonNotifyButtonKind message, DSS.GUIControlLib.FootSwitchPedalCommand.Command command, DSS.GUIControlLib.EventConvertType convert)
		{
			this.eventMessage = message ;
            this.commandID = command.ID;
            // The parameter is kept as given but is read back only when the conversion type is
            // PedalCommand.
            this.commandParameter = command.Parameter;
			this.convertType = convert ;
		}
	}
}
