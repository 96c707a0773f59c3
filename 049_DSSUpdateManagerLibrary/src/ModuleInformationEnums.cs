using System.Security.Cryptography;

namespace DSS.UpdateManagerLibrary
{
    /// <summary>
    /// 管理方式
    /// </summary>
    public enum ManagementType
    {
        None,
        Standalone,
        Workgroup,
        /// <summary>
        /// ファームウェア (UpdateManager が管理方式に依らず扱う)
        /// </summary>
        Independent,
    }
    
    public enum ModuleStatus
    {
        None,
        /// <summary>
        /// ダウンロード中
        /// </summary>
        Downloading,
        /// <summary>
        /// ダウンロード失敗
        /// </summary>
        Failed,
        /// <summary>
        /// ダウンロード完了
        /// </summary>
        Completed,
        /// <summary>
        /// ダウンロード中断
        /// </summary>
        Suspended,
        /// <summary>
        /// 準備中
        /// </summary>
        Preparing,
        /// <summary>
        /// 更新完了
        /// </summary>
        Done,

        // The names UpdateManager (010) reads the same statuses by.
        DownloadError = Failed,
        VerifyError = Failed,
        DownloadCompleted = Completed,
        Installed = Completed,
        Pause = Suspended,
    }

    public delegate void InProgressEventHandler(ModuleInformation info, int progress, long curSize, long totalSize);
    public delegate void StatusChangedEventHandler(ModuleInformation info, ModuleStatus status, int failCount, bool end);
    public delegate void UpdateBeginEventHandler(ModuleInformation info, string restartPath);
    public delegate void UpdateEndEventHandler(ModuleInformation info, string restartPath, int exitCode);
}
