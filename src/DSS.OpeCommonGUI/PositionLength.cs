using System;

namespace DSS.OpeCommonGUI
{
	/// <summary>
	/// 再生バー（ControlPanel）の経過時間・残り時間カウンターです。
	/// 表示は DSS.GUIControlLib.PositionLengthMinimum が行い、このクラスは位置・長さの設定（ミリ秒）と
	/// イントロスキャン中の状態を受け持ちます。
	/// </summary>
	public class PositionLength : DSS.GUIControlLib.PositionLengthMinimum
	{
		private bool introScanFlag;

		/// <summary>
		/// イントロスキャンの状態が変わったときに発生します。
		/// </summary>
		public event EventHandler IntroScanChange;

		/// <summary>
		/// イントロスキャン中か。値が変わると IntroScanChange が発生します。
		/// </summary>
		public bool IntroScanFlag
		{
			get { return introScanFlag; }
			set
			{
				if (introScanFlag == value)
				{
					return;
				}
				introScanFlag = value;
				if (IntroScanChange != null)
				{
					IntroScanChange(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// 再生位置（ミリ秒）を設定します。
		/// </summary>
		public void SetPosition(uint position)
		{
			Position = (int)position;
		}

		/// <summary>
		/// 全体の長さ（ミリ秒）を設定します。
		/// </summary>
		public void SetLength(uint length)
		{
			Length = (int)length;
			// 残り時間の表示を新しい長さで計算し直す
			Position = Position;
		}
	}
}
