/*
 * Declares the four operations shared by every side of the update-manager connection.
 * UpdateManagerWrapper forwards them, Formatter turns each call into a newline-separated pipe
 * command, and Parser turns that command back into a call on the server's own implementation.
 * UpdateManagerUnconnected answers them with defaults.
 */
namespace DSS.UpdateManagerLibrary
{
	public interface IUpdateManager
	{
		/// <summary>
		/// 更新確認
		/// </summary>
		/// <param name="packageName">パッケージ名</param>
        /// <param name="moduleName">コンポーネント名</param>
        /// <param name="managementType">インストール方式</param>
        /// <param name="currentVersion">台数のインストールバージョン</param>
        /// <param name="updateInfoUri">アップデート情報ファイルURI</param>
        /// <param name="showConfirm">ユーザー確認フラグ</param>
        /// <param name="autoCheck">自動確認フラグ</param>
		bool CheckUpdate( string packageName, string moduleName, string managementType, string currentVersion, string updateInfoUri, bool showConfirm, bool autoCheck );
		
		/// <summary>
		/// 更新開始
		/// </summary>
		bool Execute( string updataPath, string requestAppPath, string dssRestartSwitch );

        /// <summary>
        /// ファームウェアのダウンロード依頼
        /// </summary>
        void RequestToDownloadLatestFirmware(string serverUri);

        /// <summary>
        /// 対象のファームウェアをUSBカメラに書き込む依頼
        /// </summary>
        void RequestToUpdateFirmware( string deviceName, string serialNumber );
	}
}
