/*
 * Reads the install path, version, language and the custom configuration's last-applied time as
 * strings from fixed keys under HKEY_LOCAL_MACHINE, and writes that time back. Reads return null
 * when the key or value is missing, and the write creates the key if needed.
 */
using System;
using Microsoft.Win32;

namespace DSS.App.FileDownloader
{
    public class RegistryAccesser
    {
        private const string SubKeyInstall = @"Software\Minoza\ODMSR6\File Downloader\Install";
        private const string SubKeyCustomConfig = @"Software\Minoza\ODMSR6\File Downloader\CustomConfig";
        private const string EntryInstallPath = "Path";
        private const string EntryVersion = "Version";
        private const string EntryLanguage = "Language";
        private const string EntryApplyDate = "ApplyDate";

        public static string GetInstallFolderPath()
        {
            string path = GetStringValueFromLocalMachine(SubKeyInstall, EntryInstallPath);
            return path;
        }

        public static string GetModuleVersion()
        {
            string version = GetStringValueFromLocalMachine(SubKeyInstall, EntryVersion);
            return version;
        }

        public static string GetLanguage()
        {
            string language = GetStringValueFromLocalMachine(SubKeyInstall, EntryLanguage);
            return language;
        }

        public static string GetCustomConfigLastAppliedDateTimeText()
        {
            string dateTimeText = GetStringValueFromLocalMachine(SubKeyCustomConfig, EntryApplyDate);
            return dateTimeText;
        }

        /// <summary>
        /// Reads the same key and entry as GetCustomConfigLastAppliedDateTimeText.
        /// </summary>
        public static string GetCustomConfigLastAppliedDateTimeTextFromHKLM()
        {
            return GetStringValueFromLocalMachine(SubKeyCustomConfig, EntryApplyDate);
        }

        public static void SetCustomConfigLastAppliedDateTimeText(string dateTimeText)
        {
            // Null is rejected before the registry is touched; any other string, including an
            // empty one, is stored as a string value.
            if (dateTimeText == null) { throw new ArgumentNullException("dateTimeText"); }
            SetStringValueToLocalMachine(SubKeyCustomConfig, EntryApplyDate, dateTimeText);
        }

        private static string GetStringValueFromLocalMachine(string subKey, string entry)
        {
            using (RegistryKey reg = Registry.LocalMachine.OpenSubKey(subKey))
            {
                if (reg == null) { return null;}

                // A value stored as another kind, such as a DWORD, makes the cast throw instead of
                // returning null.
                string value = (string)reg.GetValue(entry);
                return value;
            }
        }

        private static void SetStringValueToLocalMachine(string subKey, string entry, string setValue)
        {
            // CreateSubKey opens the key or creates it and needs write access to the local machine
            // hive; a null result is turned into an exception.
            using (RegistryKey reg = Registry.LocalMachine.CreateSubKey(subKey))
            {
                if (reg == null)
                {
                    string errorMessage = string.Format("Registry.LocalMachine.OpenSubKey is null. subKey=[{0}]", subKey);
                    throw new ApplicationException(errorMessage);
                }

                reg.SetValue(entry, setValue, RegistryValueKind.String);
            }
        }
    }
}
