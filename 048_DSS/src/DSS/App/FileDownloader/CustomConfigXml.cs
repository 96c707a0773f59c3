/*
 * Copies a custom configuration file from the install folder onto the program's configuration
 * file, and records the custom file's last-write time as text through RegistryAccesser so the same
 * file is not applied twice. UpdateToConfig copies with overwrite only when the file time is later
 * than the recorded time, comparing down to the second. CopyToConfig copies without overwrite and
 * records the time afterwards. Neither method throws: a missing source, a failed copy or any other
 * exception is logged and returned as false. The time is recorded only after a copy succeeds.
 */
using System;
using System.IO;
using System.Reflection;

namespace DSS.App.FileDownloader
{
    public class CustomConfigXml
    {
        private const string FileName = "CustomConfig.xml";

        /// <summary>
        /// The quoted '/', ':' and space are literals, so the stored text keeps these separators
        /// under any current culture. It has whole seconds and no fraction, which is why
        /// CompareDateTime compares only down to seconds.
        /// </summary>
        private const string DateTimeFormat = "yyyy'/'MM'/'dd' 'HH':'mm':'ss";
        
        public string FilePath
        {
            get { return filePath; }
        }

        private string filePath = string.Empty;

        public CustomConfigXml()
        {
            string installFolderPath = RegistryAccesser.GetInstallFolderPath();
            // The path is fixed once, at construction. If the install folder reported by the
            // registry changes later, this instance keeps using the old path.
            filePath = Path.Combine(installFolderPath, FileName);
        }

        public bool UpdateToConfig()
        {
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            try
            {
                if (!File.Exists(filePath))
                {
                    DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, CustomConfig.xml is not exist. Path=[{0}]", filePath);
                    return false;
                }

                // File.GetLastWriteTime returns local time. The same value is compared below and
                // later stored, so both sides use the same clock.
                DateTime customConfigDateTime = File.GetLastWriteTime(filePath);

                // Null or empty text means no time has been recorded yet, so the comparison is
                // skipped and the copy always goes ahead.
                string lastAppliedDateTimeText = this.GetCustomConfigLastAppliedDateTimeText();
                if (!string.IsNullOrEmpty(lastAppliedDateTimeText))
                {
                    // Text that cannot be parsed becomes DateTime.FromBinary(0), the earliest
                    // possible value, so any real file time counts as newer and the file is copied
                    // again.
                    DateTime lastAppliedDateTime =this.StringToDateTime(lastAppliedDateTimeText);

                    // A result of 0 or more means the recorded time is not older than the file.
                    // The recorded text was produced from this same file time, so an unchanged
                    // file compares equal and is skipped.
                    if (this.CompareDateTime(lastAppliedDateTime, customConfigDateTime) >= 0)
                    {
                        DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, lastAppliedDateTime=[{0}] is newer than/same as customConfigDateTime=[{1}]", lastAppliedDateTime.ToString(), customConfigDateTime.ToString());
                        return false;
                    }
                }

                try
                {
                    this.Copy(this.filePath, ConfigXml.GetFilePath(), true);
                }
                catch (Exception e)
                {
                    DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "OUT, Exception in Copy", e);
                    return false;
                }

                // This runs only after a successful copy. If the copy fails, nothing is recorded
                // and the next call tries again.
                RegistryAccesser.SetCustomConfigLastAppliedDateTimeText(DateTimeToString(customConfigDateTime));
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
                return true;
            }
            catch (Exception ex)
            {
                DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "OUT, Exception as a whole", ex);
                return false;
            }
        }

        public bool CopyToConfig()
        {
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            try
            {
                if (!File.Exists(filePath))
                {
                    DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT, CustomConfig.xml is not exist. Path=[{0}]", filePath);
                    return false;
                }

                try
                {
                    // With overwrite false, File.Copy throws when the configuration file already
                    // exists. That exception is caught below and returns false without recording a
                    // time, so this method only fills in a configuration that is not there yet.
                    this.Copy(this.filePath, ConfigXml.GetFilePath(), false);
                }
                catch (Exception e)
                {
                    DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "OUT, Exception in Copy", e);
                    return false;
                }

                // The time is read only after the copy has succeeded, so a failed copy leaves the
                // recorded time unchanged.
                DateTime customConfigDateTime = File.GetLastWriteTime(filePath);
                RegistryAccesser.SetCustomConfigLastAppliedDateTimeText(DateTimeToString(customConfigDateTime));
                DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
                return true;
            }
            catch (Exception ex)
            {
                DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "OUT, Exception as a whole", ex);
                return false;
            }
        }

        private void Copy(string sourceFilePath, string destinationFilePath, bool overwrite)
        {
            // DirectoryInfo.Create builds every missing parent directory, so the copy can target a
            // folder that does not exist yet.
            DirectoryInfo directoryInfo = new DirectoryInfo(Path.GetDirectoryName(destinationFilePath));
            if (!directoryInfo.Exists)
            {
                directoryInfo.Create();
            }

            File.Copy(sourceFilePath, destinationFilePath, overwrite);
        }

        /// <summary>
        /// Returns the value from GetCustomConfigLastAppliedDateTimeText if it is non-empty.
        /// Otherwise it falls back to the value from the HKLM getter and copies that value through
        /// the setter, so later reads find it on the first lookup. Returns null when both values
        /// are empty.
        /// </summary>
        public string GetCustomConfigLastAppliedDateTimeText()
        {
            string textInHKCU = RegistryAccesser.GetCustomConfigLastAppliedDateTimeText();
            if (string.IsNullOrEmpty(textInHKCU))
            {
                string textInHKLM = RegistryAccesser.GetCustomConfigLastAppliedDateTimeTextFromHKLM();
                if (string.IsNullOrEmpty(textInHKLM))
                {
                    return null;
                }
                else
                {
                    RegistryAccesser.SetCustomConfigLastAppliedDateTimeText(textInHKLM);
                    return textInHKLM;
                }
            }
            else
            {
                return textInHKCU;
            }
        }


        private DateTime StringToDateTime(string dateTimeText)
        {
            try
            {
                // A null provider makes ParseExact use the current culture. The quoted literals in
                // DateTimeFormat still require exactly these separators.
                return DateTime.ParseExact(dateTimeText, DateTimeFormat, null);
            }
            catch (Exception ex)
            {
                DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "Exception", ex);
                return DateTime.FromBinary(0);
            }
        }

        private string DateTimeToString(DateTime dateTime)
        {
            try
            {
                return dateTime.ToString(DateTimeFormat);
            }
            catch (Exception ex)
            {
                DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "Exception", ex);
                // If the time is stored as an empty string, the next UpdateToConfig sees no
                // recorded time and copies again.
                return string.Empty;
            }
        }


        /// <summary>
        /// Compares fields in order (Year, Month, Day, Hour, Minute, Second) and returns at the
        /// first difference, giving 1, -1 or 0. Milliseconds and DateTimeKind are ignored. For
        /// example, 10:00:05.900 against 10:00:05.100 returns 0, which makes a time read back from
        /// second-precision text equal to the file time it came from.
        /// </summary>
        private int CompareDateTime(DateTime dateTime1, DateTime dateTime2)
        {
            if (dateTime1.Year > dateTime2.Year)
            {
                return 1;
            }
            else if (dateTime1.Year < dateTime2.Year)
            {
                return -1;
            }

            if (dateTime1.Month > dateTime2.Month)
            {
                return 1;
            }
            else if (dateTime1.Month < dateTime2.Month)
            {
                return -1;
            }

            if (dateTime1.Day > dateTime2.Day)
            {
                return 1;
            }
            else if (dateTime1.Day < dateTime2.Day)
            {
                return -1;
            }

            if (dateTime1.Hour > dateTime2.Hour)
            {
                return 1;
            }
            else if (dateTime1.Hour < dateTime2.Hour)
            {
                return -1;
            }

            if (dateTime1.Minute > dateTime2.Minute)
            {
                return 1;
            }
            else if (dateTime1.Minute < dateTime2.Minute)
            {
                return -1;
            }

            if (dateTime1.Second > dateTime2.Second)
            {
                return 1;
            }
            else if (dateTime1.Second < dateTime2.Second)
            {
                return -1;
            }

            return 0;
        }
    }
}
