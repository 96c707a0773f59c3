/*
 * Hosts the service. The constructor loads settings into the SettingsManager singleton, clears the
 * working temp folder and starts automatic purging; after that, StartService and StopService run
 * the HTTP server on the configured port. The server object is created on the first start and kept
 * across stops, and Dispose releases it, the purge manager and the logger.
 */
namespace Minoza.Audio.WCSCore
{
	using System;
	using Common;
	using Plugin;
	using Settings;
	using WCSLogger;

    /// <summary>
    /// WCSサービスクラスを定義します。
    /// </summary>
    public sealed class WCSCore : IDisposable
    {
        #region フィールド
        /// <summary>
        /// WCS HTTP サーバー
        /// </summary>
        private Communication.HttpServerMain httpServer;

        private PurgeManager purgeManager = null;

        #endregion

        /// <summary>
        /// 初期化を行います。
        /// </summary>
        /// <param name="settings">WCSサービスの設定値。</param>
        public WCSCore(IWCSSettings settings)
        {
            //WCS設定値ストアの初期化
            SettingsManager.Instance.Initialize(settings);

            // Settings must be initialized first because ModuleType decides which temp folder is
            // cleared.
            Util.FileUtility.DeleteTempFile(SettingsManager.Instance.ModuleType == ModuleType.WCS);

            purgeManager = new PurgeManager();

            purgeManager.StartAutoPurge();
        }

        /// <summary>
        /// WCS設定値ストアを再初期化する
        /// </summary>
        /// <param name="settings">設定値</param>
        public void ReinitializeSettings(IWCSSettings settings)
        {
            SettingsManager.Instance.Reinitialize(settings);

        }

        /// <summary>
        /// WCSを開始します。
        /// </summary>
        /// <returns>WCS が正常に開始された場合は true、それ以外の場合は false。</returns>
        public bool StartService()
        {
            WCSLogger.Logger.LogInfo(System.Reflection.MethodBase.GetCurrentMethod(), "System start.");

            if (httpServer == null)
            {
                // Created once and reused, so a start after StopService uses the same instance.
                // The port is read from settings on every call, so a port changed through
                // ReinitializeSettings applies from the next start.
                httpServer = new Communication.HttpServerMain();
            }
            return httpServer.StartServer(SettingsManager.Instance.PortNo);
        }

        /// <summary>
        /// WCSを停止します。
        /// </summary>
        /// <returns>常に true。</returns>
        public bool StopService()
        {
            if (this.httpServer != null)
            {
                // Does nothing to the server if it was never started; the wait limit comes from
                // settings.
                this.httpServer.StopServer(SettingsManager.Instance.KillServiceTimeoutMS);
            }

            WCSLogger.Logger.LogInfo(System.Reflection.MethodBase.GetCurrentMethod(), "System stop.");

            return true;
        }

        #region IDisposable メンバ
        /// <summary>
        /// リソースを解放します。
        /// </summary>
        public void Dispose()
        {
            if (this.httpServer != null)
            {
                this.httpServer.Dispose();
            }

            if (purgeManager != null)
            {
                purgeManager.Dispose();
            }

            global::Minoza.Audio.WCSLogger.LogManager.ReleaseLogger();
        }
        #endregion
    }
}
