/*
 * Temporary file holding one binary part of a request. CreateFileStream picks a random name in the
 * module's temp folder, keeping the original file's extension, and records the path. WriteTo
 * copies the file out and GetBytes reads it back. Clear, or the finalizer, deletes it.
 */
using System.IO;
using Minoza.Audio.WCSCore.Common;
using Minoza.Audio.WCSCore.Settings;

namespace Minoza.Audio.WCSCore.Plugin
{
    public class TempWCSBinary
    {
        public TempWCSBinary()
        {
        }

        /// <summary>
        /// Deletes the file when the object is collected without an explicit Clear.
        /// </summary>
        ~TempWCSBinary()
        {
            Clear();
        }

        public string OrgFileName { get; set; } = null;

        /// <summary>
        /// Example: an original name "voice.wav" gives ".wav". A null name, or one without an
        /// extension, gives ".tmp".
        /// </summary>
        public string Extension
        {
            get {
                string exStr = ".tmp";

                if (!string.IsNullOrEmpty(OrgFileName))
                {
                    string ex = Path.GetExtension(OrgFileName);

                    if (!string.IsNullOrEmpty(ex))
                    {
                        exStr = ex;
                    }
                }

                return exStr;
            }
        }

        public string TargetFullPathFileName { get; private set; } = null;

        public bool WriteTo(string fileName)
        {
            bool result = false;

            if (!string.IsNullOrEmpty(fileName))
            {
                string binaryPath = TargetFullPathFileName;

                if (!string.IsNullOrEmpty(binaryPath))
                {
                    // Overwrites an existing destination. Copy errors propagate to the caller.
                    File.Copy(binaryPath, fileName, true);

                    result = true;
                }
            }

            // False when either the destination or the recorded temp path is missing.
            return result;
        }

        public void Clear()
        {
            try
            {
                string binaryPath = TargetFullPathFileName;

                if (!string.IsNullOrEmpty(binaryPath))
                {
                    if (File.Exists(binaryPath))
                    {
                        File.Delete(binaryPath);
                    }

                    // The names are reset only when a path was recorded, so Clear on a fresh
                    // object, or a second Clear, does nothing.
                    TargetFullPathFileName = null;
                    OrgFileName = null;
                }
            }
            catch
            {
                // Nothing
            }
        }

        public FileStream CreateFileStream()
        {
            FileStream stream = null;
            string fileFullPath = MakeFullPathFileName();

            if (!string.IsNullOrEmpty(fileFullPath))
            {
                // The path is recorded before opening, so Clear and the finalizer will find the
                // file. FileMode.Create truncates any file of the same name.
                TargetFullPathFileName = fileFullPath;
                stream = new FileStream(TargetFullPathFileName, FileMode.Create, FileAccess.ReadWrite);
            }

            return stream;
        }

        private string MakeFullPathFileName()
        {
            bool bWCS = false;
            IWCSSettings settings = SettingsManager.Instance.Settings;

            if (settings != null)
            {
                bWCS = settings.ModuleType == ModuleType.WCS;
            }

            // The temp folder depends on whether the settings name the WCS module. With no
            // settings, the non-WCS folder is used.
            return Path.Combine(Util.FileUtility.GetTempFolderPath(bWCS), Path.GetRandomFileName() + Extension);
        }

        public byte[] GetBytes()
        {
            byte[] binaryBytes = null;
            string binaryPath = TargetFullPathFileName;

            if (!string.IsNullOrEmpty(binaryPath))
            {
                try
                {
                    using (FileStream fileStream = new FileStream(binaryPath, FileMode.Open, FileAccess.Read))
                    {
                        binaryBytes = new byte[fileStream.Length];
                        // Null is returned when no path is recorded or when an IOException occurs
                        // while reading.
                        fileStream.Read(binaryBytes, 0, (int)fileStream.Length);
                    }
                }
                catch (IOException)
                {
                    // Do nothing
                }
            }

            return binaryBytes;
        }
    }
}
