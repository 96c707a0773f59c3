/*
 * Runs a cleanup once at start, again at the next local midnight and then about every 24 hours on
 * a System.Timers.Timer. When auto purge is enabled, each run prunes dated backup folders through
 * BackupDictation.DeleteFolder. Every run also asks DownloadFileInfoManager to drop download
 * records older than 30 days. Each step swallows its own exceptions, so a failure in one does not
 * stop the other or the timer.
 */
using System;
using System.Reflection;
using System.Timers;
using Minoza.Audio.WCSCore.WCSLogger;
using Minoza.Audio.WCSCore.Settings;

namespace Minoza.Audio.WCSCore.Common
{
    class PurgeManager : IDisposable
    {
        /// <summary>
        /// 86,400,000 milliseconds, which is one day.
        /// </summary>
        const double AutoPurgeInterval = 24 * 60 * 60 * 1000;

        private System.Timers.Timer TimerInstance;

        public PurgeManager()
        {
        }

        public void Dispose()
        {
            if (TimerInstance != null)
            {
                TimerInstance.Dispose();
            }
        }

        public void StartAutoPurge()
        {
            ExecutePurge();
            double interval;
            // Time left until the next local midnight; when started at 18:00 this is 6 hours, or
            // 21,600,000 ms. Later ticks switch to the fixed one-day interval.
            interval = (DateTime.Now.Date.AddDays(1) - DateTime.Now).TotalMilliseconds;
            SetAutoPurgeTimer(interval);
        }

        public void StopAutoPurge()
        {
            StopAutoPurgeTimer();
        }

        /// <summary>
        /// Creates the timer and subscribes the handler only once, so repeated calls never add a
        /// second handler. Stopping before setting Interval restarts the count from now.
        /// </summary>
        private void SetAutoPurgeTimer(double interval)
        {
            if (TimerInstance == null)
            {
                TimerInstance = new System.Timers.Timer();
                TimerInstance.Elapsed += new System.Timers.ElapsedEventHandler(AutoPurgeTimerTimeout);
            }
            TimerInstance.Stop();
            TimerInstance.Interval = interval;
            TimerInstance.Start();
        }

        private void StopAutoPurgeTimer()
        {
            // Needs StartAutoPurge to have run first, because the timer is created there.
            TimerInstance.Stop();
        }

        /// <summary>
        /// Runs on a thread-pool thread; because the timer is restarted after the purge, the next
        /// interval is counted from when the purge finishes.
        /// </summary>
        private void AutoPurgeTimerTimeout(object sender, ElapsedEventArgs e)
        {
            ExecutePurge();
            SetAutoPurgeTimer(AutoPurgeInterval);
        }

        public void ExecutePurge()
        {
            PurgeBackupFolder();
            PurgeDownloadFileStatus();
        }

        private void PurgeBackupFolder()
        {
            bool isEnabled = SettingsManager.Instance.EnableAutoPurge;
            Logger.LogInfo(MethodBase.GetCurrentMethod(), "Enable :" + isEnabled.ToString());
            if (isEnabled == false)
            {
                return;
            }

            try
            {
                var today = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                // With BackupDays set to 30, folders dated before today minus 30 days are deleted
                // and the cutoff day is kept.
                var offsetDays = new TimeSpan(SettingsManager.Instance.BackupDays, 0, 0, 0);
                var backupLastDate = today - offsetDays;


                int year = 0;
                var backupDictation = new BackupDictation();
                // Depth 0 starts the walk at the year folders directly under BackupPath.
                backupDictation.DeleteFolder(SettingsManager.Instance.BackupPath, year, backupLastDate);

            }
            catch (Exception ex)
            {
            }
        }

        private void PurgeDownloadFileStatus()
        {
            try
            {
                var today = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                // Download records use a fixed 30-day window that does not depend on the backup
                // settings.
                var offsetDays = new TimeSpan(30, 0, 0, 0);
                var backupLastDate = today - offsetDays;

                DownloadFileInfoManager.PurgeDownloadFileInfo(backupLastDate, (SettingsManager.Instance.ModuleType == ModuleType.WCS));
            }
            catch (Exception ex)
            {
            }
        }
    }
}
