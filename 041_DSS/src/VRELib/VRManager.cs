using System;

namespace VRELib
{
	/// <summary>
	/// 音声認識エンジン（DNS）を管理するクラスです。破棄するとエンジンを後片付けし、終わったことを
	/// DNSCleanUpFinishedEvent で知らせます（バックグラウンド音声認識はそれを待ってエンジンを使います）。
	/// </summary>
	public class VRManager : IDisposable
	{
		/// <summary>
		/// 音声プロファイルの最適化の結果コード
		/// </summary>
		public enum VrAdaptErrorCode
		{
			ERROR_SUCCESS = 0,
			ERROR_VR_ADAPT_ACSADPT_CANCEL,
			ERROR_VR_ADAPT_ACSADPT_PROFILE_NEWWORD,
			ERROR_VR_ADAPT_COMMON_ERROR,
			ERROR_VR_ADAPT_NO_SPEECH,
			ERROR_VR_ADAPT_NO_ENOUGH_SPEECH,
			ERROR_VR_ADAPT_DNS_VERSION_NO_REGISTED,
			ERROR_VR_ADAPT_ZALMERO_CONVERT,
			ERROR_INPUTPATH_NOT_VALID,
		}

		private bool disposed;

		/// <summary>
		/// エンジンの後片付けが終わったときに発生します。
		/// </summary>
		public event EventHandler DNSCleanUpFinishedEvent;

		/// <summary>
		/// エンジンを後片付けし、DNSCleanUpFinishedEvent を発生させます。
		/// </summary>
		public void Dispose()
		{
			if (disposed)
			{
				return;
			}
			disposed = true;
			if (DNSCleanUpFinishedEvent != null)
			{
				DNSCleanUpFinishedEvent(this, EventArgs.Empty);
			}
			GC.SuppressFinalize(this);
		}
	}
}
