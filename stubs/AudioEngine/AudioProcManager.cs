// Stand-in for the audio engine's manager (AudioProc.dll, a sound device library that can't be had
// here): the engine's temporary folder, the callbacks registered for audio devices that come and go
// (the stand-in's devices don't change while it runs, so none is called), and controls released in
// the background.
using System.Collections.Generic;
using System.IO;
using System.Threading;
using DSS.PlayerLib;

namespace AudioProc
{
    internal class AudioProcManager : IAudioProcManager
    {
        private static string temporaryFolder;
        private static readonly List<IApNotificationCB> notifications = new List<IApNotificationCB>();

        /// <summary>Where the engine writes its temporary files: the folder set, else the system's.</summary>
        internal static string TemporaryFolder
        {
            get { return temporaryFolder != null && Directory.Exists(temporaryFolder) ? temporaryFolder : Path.GetTempPath(); }
        }

        public int SetTemporaryFolderPath(string folderPath)
        {
            temporaryFolder = folderPath;
            return 0;
        }

        public int RegisterNotification(IApNotificationCB notification)
        {
            lock (notifications)
            {
                notifications.Add(notification);
            }
            return 0;
        }

        public int UnregisterNotification(IApNotificationCB notification)
        {
            lock (notifications)
            {
                notifications.Remove(notification);
            }
            return 0;
        }

        public int AsyncRelease(object instance)
        {
            if (instance != null)
            {
                ThreadPool.QueueUserWorkItem(_ => AudioProcWrapper.Release(instance));
            }
            return 0;
        }
    }
}
