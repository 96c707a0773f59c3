/*
 * Holds the command codes assigned to the F1, F2 and F3 buttons for three windows. SetConfigData
 * copies each window's three codes from configuration into fixed arrays. GetDvrCommand picks the
 * array by window type, indexes it by the button, and returns 0 when nothing matches.
 */
using OptionManagement;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 通常再生ウィンドウのF1,F2,F3ボタン押下時に
	/// 実行されるコマンドを定義したクラスです。
	/// </summary>
	public class DvrButtonCommand
	{
		/// <summary>
		/// 通常再生ウィンドウ用のコマンドテーブル
		/// </summary>
		private uint[] mainWindowCommands ;

		/// <summary>
		/// 緊急収録ウィンドウ用のコマンドテーブル
		/// </summary>
		private uint[] directRecordingCommands ;

		/// <summary>
		/// 音声認識ウィンドウ用のコマンドテーブル。
		/// </summary>
		private uint[] voiceRecognitionCommands ;

		/// <summary>
		/// F1～F3ボタンの定義です。
		/// </summary>
		public enum FunctionButton
		{
			/// <summary>
			/// F1 to F3 double as array indexes 0 to 2, so their order must match the three-slot
			/// arrays created in the constructor.
			/// </summary>
			F1,
			F2,
			F3,
			/// <summary>
			/// This value lies outside the arrays, so GetDvrCommand must reject it before indexing.
			/// </summary>
			Unknown = 250
		}

		/// <summary>
		/// デフォルトコンストラクタです。
		/// </summary>
		public DvrButtonCommand()
		{
			// Until SetConfigData runs, every entry is 0, the same value that GetDvrCommand
			// returns for no command.
			mainWindowCommands = new uint[3] ;
			directRecordingCommands = new uint[3] ;
			voiceRecognitionCommands = new uint[3] ;
		}

		/// <summary>
		/// F1～F3ボタンに対する機能をIniファイルから読み込み、
		/// コマンドテーブルを作成します。
		/// </summary>
		/// <param name="objCfgDvButtonFunction">F1～F3の割り当て情報が格納されたクラス</param>
		public void SetConfigData(CfgDvElmtButtonFunction objCfgDvButtonFunction)
		{
			
			// nullが来た時の処理
			if(objCfgDvButtonFunction == null)
			{
				// A null argument keeps whatever codes were loaded before, or the zeros from the
				// constructor.
				return ;
			}

			// 通常再生ウィンドウ用
			CfgDvBtnCommand mainWindow = objCfgDvButtonFunction.clsMainWindow ;
			mainWindowCommands[(int)FunctionButton.F1] = mainWindow.uiF1 ;
			mainWindowCommands[(int)FunctionButton.F2] = mainWindow.uiF2 ;
			mainWindowCommands[(int)FunctionButton.F3] = mainWindow.uiF3 ;

			// 緊急収録ウィンドウ用
			CfgDvBtnCommand directRecording = objCfgDvButtonFunction.clsDirectRecordingWindow ;
			directRecordingCommands[(int)FunctionButton.F1] = directRecording.uiF1 ;
			directRecordingCommands[(int)FunctionButton.F2] = directRecording.uiF2 ;
			directRecordingCommands[(int)FunctionButton.F3] = directRecording.uiF3 ;

			// 音声認識ウィンドウ用
			CfgDvBtnCommand voiceRecognition = objCfgDvButtonFunction.clsVoiceRecognition ;
			voiceRecognitionCommands[(int)FunctionButton.F1] = voiceRecognition.uiF1 ;
			voiceRecognitionCommands[(int)FunctionButton.F2] = voiceRecognition.uiF2 ;
			voiceRecognitionCommands[(int)FunctionButton.F3] = voiceRecognition.uiF3 ;
		}

		/// <summary>
		/// 指定されたFキーに対応するコマンドコードを取得します。
		/// </summary>
		/// <param name="windowType">ウィンドウ種別</param>
		/// <param name="functionKey">Fキー種別</param>
		/// <returns>対応するコマンドコードが存在した場合はコマンドコードを返却、
		/// 存在しない場合はゼロを返却します。</returns>
		public uint GetDvrCommand(EventOperationWindow windowType, FunctionButton functionKey) 
		{
			// A window value of 0 and Unknown both yield 0; the Unknown check also keeps 250 from
			// being used as an index.
			if(0 == windowType || FunctionButton.Unknown == functionKey)
			{
				return 0 ;
			}

			uint result = 0;

			switch(windowType)
			{
				case EventOperationWindow.MainWindow:
					result = mainWindowCommands[(int)functionKey] ;
					break ;

				case EventOperationWindow.DirectRecordingWindow:
					result = directRecordingCommands[(int)functionKey] ;
					break ;

				case EventOperationWindow.VoiceRecognition:
					result = voiceRecognitionCommands[(int)functionKey] ;
					break ;
			}

			// Any window type not covered by the switch leaves result at 0.
			return result ;
		}
	}
}
