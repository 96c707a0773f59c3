/*
 * Keeps a single running instance by way of named system mutexes. Activate first claims the
 * downloader's own name, then claims the dictation module's name, and then briefly probes the
 * transcription module's name. Both claimed mutexes stay in fields until Dispose closes them, so
 * the caller must keep the object alive while running and dispose it on exit.
 */
using System;
using System.Reflection;
using System.Threading;

namespace DSS.App.FileDownloader
{
    public class Activator : IDisposable
    {
        private const string FileDownloaderMutexName = "Minoza File Downloader Mutex Name";
        private const string DictationModuleMutexName = "MINOZA-DICTATION";
        private const string TranscriptionModuleMutexName = "TRANSCRIPTION_MUTEX";
        private Mutex fileDownloaderMutex;
        private Mutex dictationModuleMutex;
        
        /// <summary>
        /// Returns true only when this process owns both names and no other process holds the
        /// transcription name. isActiveFileDownloader is set only for the first failure, so the
        /// caller can tell a second downloader apart from a running module. On the later two
        /// failures Dispose releases what was claimed.
        /// </summary>
        public bool Activate(out bool isActiveFileDownloader)
        {
            isActiveFileDownloader = false;
            if (this.IsActiveOtherProcess())
            {
                isActiveFileDownloader = true;
                return false;
            }
            if (this.IsActiveDictationModule())
            {
                this.Dispose();
                return false;
            }
            if (this.IsActiveTranscriptionModule())
            {
                this.Dispose();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns an open mutex only when this call created the name; if the name already existed,
        /// the handle is closed and null is returned. An exception also yields null, which the
        /// callers read the same way as an existing holder.
        /// </summary>
        private Mutex GetActivateMutex(string mutexName)
        {
            try
            {
                if (mutexName == null) { return null; }

                bool createdNew = false;
                Mutex mutex = new Mutex(true, mutexName, out createdNew);
                if (mutex == null) { return null; }

                if (!createdNew) {
                    mutex.Close();
                    mutex = null;
                }

                return mutex;
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "Exception", ex);
                return null;
            }
        }

        private bool IsActiveOtherProcess()
        {
            // A repeat call after a successful claim finds the field already set and reports no
            // other process.
            if (this.fileDownloaderMutex != null) { return false; }
            
            this.fileDownloaderMutex = GetActivateMutex(FileDownloaderMutexName);
            if (this.fileDownloaderMutex == null)
            {
                return true;
            }
            return false;
        }

        private bool IsActiveDictationModule()
        {
            if (this.dictationModuleMutex != null) { return false; }
            
            this.dictationModuleMutex = GetActivateMutex(DictationModuleMutexName);
            if (this.dictationModuleMutex == null)
            {
                return true;
            }
            return false;
        }

        private bool IsActiveTranscriptionModule()
        {
            // Unlike the other two names, this one is only probed: a newly created mutex is closed
            // at once, so it is never held.
            Mutex mutex = GetActivateMutex(TranscriptionModuleMutexName);
            if (mutex == null)
            {
                return true;
            }
            else
            {
                mutex.Close();
                return false;
            }
        }

        ~Activator()
        {
            this.Dispose();
        }

        public void Dispose()
        {
            if (this.fileDownloaderMutex != null)
            {
                this.fileDownloaderMutex.Close();
                this.fileDownloaderMutex = null;
            }
            if (this.dictationModuleMutex != null)
            {
                this.dictationModuleMutex.Close();
                this.dictationModuleMutex = null;
            }
        }
    }
}
