using System;
using System.Runtime.InteropServices;

namespace DSS.GUIControlLib.VR
{
	/// <summary>
	/// Windows XP のウェーブ出力の音量（0～100、左右同じ）を読み書きします。
	/// </summary>
	public class VolumeXp
	{
		[DllImport("winmm.dll")]
		private static extern int waveOutGetVolume(IntPtr hwo, out uint dwVolume);

		[DllImport("winmm.dll")]
		private static extern int waveOutSetVolume(IntPtr hwo, uint dwVolume);

		/// <summary>
		/// 音量（0～100、左チャンネルの値）
		/// </summary>
		public int GetVolume()
		{
			uint volume;
			waveOutGetVolume(IntPtr.Zero, out volume);
			return (int)Math.Round((volume & 0xFFFF) * 100.0 / 0xFFFF);
		}

		/// <summary>
		/// 音量（0～100）を左右に設定します。
		/// </summary>
		public void SetVolume(int volume)
		{
			uint level = (uint)(Math.Max(0, Math.Min(100, volume)) * 0xFFFF / 100);
			waveOutSetVolume(IntPtr.Zero, (level << 16) | level);
		}
	}
}
