/*
 * Writes a plain-text diagnosis report for one logging component to an ILogWriter in three
 * sections: the operating system, the installation state of the dictation software, and version
 * details of the files that component depends on. DSSDiagnosis drives the report and keeps two
 * lazily created static values, the OS name and one DSSPlayerChecker. The checker reads its
 * install flags, paths and version string from the local-machine registry once, in its
 * constructor, and answers later calls from those cached fields. GetModuleList maps the component
 * to a list of file paths under an install folder, and FileInformation prints size, time and file
 * version for each path.
 */
using System;
using System.IO;
using System.Collections;
using System.Diagnostics;
using Microsoft.Win32;
using Minoza.Audio.WCSLogger;
using Minoza.Audio.WCSLogger.Diagnosis;
using R8Module = DSS.DSSLogger.Diagnosis.DORVETROModule;
using R8InstallMode = DSS.DSSLogger.Diagnosis.DORVETROInstallMode;
using R8ManagementMode = DSS.DSSLogger.Diagnosis.DORVETROManagementMode;

namespace DSS.DSSLogger.Diagnosis
{
    /// <summary>
    /// Class that provides basic diagnosis functionality for Minoza DSS Player PRO.
    /// </summary>
    internal static class DSSDiagnosis
    {
        /// <summary>
        /// Gets logging diagnosis informatin for the specified component.
        /// </summary>
        /// <param name="component">A LogComponent member.</param>
        /// <param name="writer">A LogWriter instance to write the diagnosis informatin.</param>
        public static void Diagnosis( ComponentType component, ILogWriter writer)
        {
            // nothing to do ..
            if ( component == ComponentType.Undefined || writer == null )
            {
                // An undefined component or a missing writer produces no output at all, not even
                // the section headers.
                return;
            }

            // Any exception ends the report at that point and is swallowed, so a caller gets
            // whatever sections were already written and never sees an error.
            try
            {
                CheckOperatingSystem(writer);
                // Blank lines separate the sections and are written even when the section before
                // printed only its header or nothing.
                writer.WriteLine("");
                // Check DSS components.
                CheckDSSPlayer(writer);
                writer.WriteLine("");
                // Check dependent modules.
                ModuleInformation( component, writer );
                writer.WriteLine("");
            }
            catch { }
        }

        private static void CheckOperatingSystem(ILogWriter writer)
        {
            // The OS description is fetched once per process and cached in the static OSName; a
            // null or empty result is fetched again on the next report.
            if ( OSName == null || OSName == "" )
            {
                OSName = OSChecker.GetOperatingSystemInfo();
            }
            writer.WriteLine("===== System Information =====");
            writer.WriteLine("    OS : " + OSName );
        }

        private static void CheckDSSPlayer(ILogWriter writer)
        {
            // The checker is shared with GetModuleList and created by whichever of the two runs
            // first. Because it reads the registry only in its constructor, install changes made
            // later in the process are not reflected.
            if (dssChecker == null)
            {
                dssChecker = new DSSPlayerChecker();
            }
            writer.WriteLine("===== OM Dictation Management System =====");
            // check dictation module.
            Boolean installed = false;
            // The status is a flag set. When both DM and TM are present, both lines are written,
            // and the version and modes are printed once.
            R8Module m8 = dssChecker.GetStatus();
            if ((m8 & R8Module.DM) == R8Module.DM)
            {
                installed = true;
                writer.WriteLine("    Dictation Module is installed.");
            }
            if ((m8 & R8Module.TM) == R8Module.TM)
            {
                installed = true;
                writer.WriteLine("    Transcription Module is installed.");
            }
            // Log only when installed..
            if (installed)
            {
                // The version comes from the DM install key when it has one, else from TM, with
                // any patch text appended by the checker.
                writer.WriteLine("    Version : " + dssChecker.GetVersionString());
                R8InstallMode im = dssChecker.GetInstallMode();
                if (im == R8InstallMode.STANDALONE)
                {
                    writer.WriteLine("    Install Mode : Standalone");
                }
                else if (im == R8InstallMode.WORKGROUP)
                {
                    writer.WriteLine("    Install Mode : Workgroup");
                }
                else
                {
                    // A missing InstallMode value reads as -1 and lands here, as does any value
                    // other than 0 or 1.
                    writer.WriteLine("    Install Mode : Unknown");
                }
                // Unlike install mode, an unrecognized management mode writes no line at all.
                R8ManagementMode mm = dssChecker.GetManagementMode();
                if (mm == R8ManagementMode.INDIVIDUAL)
                {
                    writer.WriteLine("    Management Mode : Individual");
                }
                else if (mm == R8ManagementMode.ALLUSERS)
                {
                    writer.WriteLine("    Management Mode : All Users");
                }
            }
        }

        private static void ModuleInformation( ComponentType component, ILogWriter writer )
        {
            ArrayList moduleList = GetModuleList(component);
            // A component with no matching list gets no Module Info header.
            if (moduleList.Count > 0)
            {
                writer.WriteLine("===== Module Info =====");
                foreach ( String filename in moduleList )
                {
                    // Each file is reported independently; a missing file prints a NOT FOUND line
                    // and the loop continues with the next one.
                    FileInformation.PrintFileInfo( filename, writer );
                }
            }
        }

        private static ArrayList GetModuleList(ComponentType component)
        {
            // Each call builds a fresh list, and the same file name can appear in the lists of
            // several components.
            ArrayList list = new ArrayList();
            if ( dssChecker == null )
            {
                dssChecker = new DSSPlayerChecker();
            }
            // This is the DM path when it is non-empty, else the TM path.
            String installed = dssChecker.GetInstalledPath();
            if (component == ComponentType.DictationModule)
            {
                list.Add(Path.Combine(installed, "DictationModule.exe"));
                list.Add(Path.Combine(installed, "DssAppCore.dll"));
                list.Add(Path.Combine(installed, "DeviceOperation.dll"));
                list.Add(Path.Combine(installed, "GUIControl.dll"));
            }
            else if (component == ComponentType.TranscriptionModule)
            {
                list.Add(Path.Combine(installed, "TranscriptionModule.exe"));
                list.Add(Path.Combine(installed, "DssAppCore.dll"));
                list.Add(Path.Combine(installed, "DeviceOperation.dll"));
                list.Add(Path.Combine(installed, "GUIControl.dll"));
            }
            else if (component == ComponentType.NotificationManager)
            {
                list.Add(Path.Combine(installed, "Notification.exe"));
                list.Add(Path.Combine(installed, "TranscriptionModule.exe"));
            }
            else if (component == ComponentType.PlaybackControlWindow)
            {
                list.Add(Path.Combine(installed, "PlaybackControl.exe"));
            }
            else if (component == ComponentType.DirectRecordingWindow)
            {
                list.Add(Path.Combine(installed, "DictationModule.exe"));
                list.Add(Path.Combine(installed, "PlaybackControl.exe"));
            }
            else if (component == ComponentType.TranscribeBar)
            {
                list.Add(Path.Combine(installed, "TranscriptionModule.exe"));
                list.Add(Path.Combine(installed, "PlaybackControl.exe"));
            }
            else if ( component == ComponentType.EmailFTP )
            {
                list.Add(Path.Combine(installed, "DSSFTP.dll"));
                list.Add(Path.Combine(installed, "DSSMailEMail.dll"));
                list.Add(Path.Combine(installed, "DSSMailGroupWise.dll"));
                list.Add(Path.Combine(installed, "DSSMailIF.dll"));
                list.Add(Path.Combine(installed, "GalraZo.dll"));
                list.Add(Path.Combine(installed, "NorteNix.dll"));
                list.Add(Path.Combine(installed, "DSSMailParam.dll"));
            }
            else if ( component == ComponentType.OptionManager )
            {
                list.Add(Path.Combine(installed, "OptionManager.dll"));
                list.Add(Path.Combine(installed, "OptionXML.dll"));
            }
            else if ( component == ComponentType.UpdateManager )
            {
                list.Add(Path.Combine(installed, "UpdateManager.exe"));
                list.Add(Path.Combine(installed, "UpdateManagerLibrary.dll"));
            }
            else if (component == ComponentType.VoiceRecognition)
            {
                list.Add(Path.Combine(installed, "DictationModule.exe"));
                list.Add(Path.Combine(installed, "TranscriptionModule.exe"));
                list.Add(Path.Combine(installed, "DssAppCore.dll"));
                list.Add(Path.Combine(installed, "GUIControl.dll"));
            }
            else if (component == ComponentType.SCPClient || component == ComponentType.ProfileConverter )
            {
                // SCPClient and ProfileConverter share one list, rooted at the SCPClient install
                // folder read from the registry rather than at the checker's path.
                String scpPath = GetSCPClientInstalledPath();
                list.Add(Path.Combine(scpPath, "SCPClient.exe"));
                list.Add(Path.Combine(scpPath, "FendaRix.dll"));
            }
            
            // An unmatched component returns an empty list, so ModuleInformation writes nothing.
            return list;
        }

        private static String GetSCPClientInstalledPath()
        {
            RegistryKey rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Minoza\\SCPClient\\Install");
            String path = "";
            if (rk != null)
            {
                // If the key exists but has no Path value, GetValue yields null and that null is
                // returned instead of the empty default.
                path = (string)rk.GetValue("Path");
            }
            return path;
        }

        /// <summary>
        /// Both statics are set lazily by the methods above and reused by every later Diagnosis
        /// call.
        /// </summary>
        private static String OSName = null;
        private static DSSPlayerChecker dssChecker = null;
    }


    /// <summary>
    /// Reads install state for the DM and TM modules from HKEY_LOCAL_MACHINE. Flags, paths and
    /// version are loaded once by the constructor, while install and management modes are read from
    /// the registry on each call.
    /// </summary>
    public class DSSPlayerChecker
    {
        private const string REG_DM = @"Software\Minoza\ODMSR8\Dictation Module\Install";
        private const string REG_TM = @"Software\Minoza\ODMSR8\Transcription Module\Install";
        private const string APP_VERSION = "Version";
        private const string APP_PATH = "Path";

        private string appPathDM = null;
        private string appPathTM = null;
        private string version = "";
        /// <summary>
        /// Starts with no flags; InternalInit ORs in DM, TM or both.
        /// </summary>
        private R8Module module = 0;

        private const string REG_R8 = @"Software\Minoza\ODMSR8\Install";

        /// <summary>
        /// Constructor
        /// </summary>
        public DSSPlayerChecker(  )
        {
            // intialize all informations
            InternalInit();
        }

        /// <summary>
        /// Get OMDSS Installed Path.
        /// </summary>
        public string GetInstalledPath()
        {
            // The DM path is preferred. A TM-only install falls back to the TM path, and with
            // neither path set the result is null.
            if (appPathDM != null && appPathDM.Length > 0)
            {
                return appPathDM;
            }
            if (appPathTM != null && appPathTM.Length > 0 )
            {
                return appPathTM;
            }
            return null;
        }
        /// <summary>
        /// Initialize member.
        /// </summary>
        private void InternalInit()
        {
            // check DM
            appPathDM = RegistryAccessor.GetRegistryString(RegType.HKEY_LOCAL_MACHINE, REG_DM, APP_PATH);
            String verDM = RegistryAccessor.GetRegistryString(RegType.HKEY_LOCAL_MACHINE, REG_DM, APP_VERSION);
            // A module counts as installed only when both its Path and Version values are
            // non-empty; a path alone does not set the flag.
            if ((appPathDM != null && appPathDM.Length != 0) && (verDM != null && verDM.Length != 0))
                module |= R8Module.DM;
            // check TM
            appPathTM = RegistryAccessor.GetRegistryString(RegType.HKEY_LOCAL_MACHINE, REG_TM, APP_PATH);
            String verTM = RegistryAccessor.GetRegistryString(RegType.HKEY_LOCAL_MACHINE, REG_TM, APP_VERSION);
            if ((appPathTM != null && appPathTM.Length > 0) && (verTM != null && verTM.Length > 0))
                module |= R8Module.TM;


            // The version text is chosen from the Version values alone, independent of the flags
            // above. Example: DM has a Version but no Path, and TM has both. The flag set is TM
            // only, yet the version starts with the DM version.
            if (verDM != null && verDM.Length > 0)
            {
                version = verDM;
            }
            else if (verTM != null && verTM.Length > 0)
            {
                version = verTM;
            }
            else
            {
                version = "";
            }

            // This must run after the flags are set, because the patch lookup picks its module
            // from them; with no flag it appends nothing.
            version += GetPatchInformationString();

            return;
        }

        /// <summary>
        /// Gets the patch information as string.
        /// </summary>
        public String GetPatchInformationString()
        {
            R5Module m5 = R5Module.R5_NONE;
            // DM takes priority when both flags are set, so TM patch details are not looked up in
            // that case.
            if (module.HasFlag(R8Module.DM))
            {
                m5 = R5Module.R5_DM;
            }
            else if (module.HasFlag(R8Module.TM))
            {
                m5 = R5Module.R5_TM;
            }
            else
            {
                return "";
            }
            PatchInformation patch = new PatchInformation(m5);
            int patchMajor = 0;
            // patchMajor is required by the called method's signature and is discarded here.
            return patch.GetPatchInformationString(out patchMajor);
        }

        public R8Module GetStatus()
        {
            return module;
        }

        public String GetVersionString()
        {
            return version;
        }

        public R8InstallMode GetInstallMode()
        {
            // A missing value yields the default -1, which maps to INVALID like any value other
            // than 0 or 1.
            int mode = RegistryAccessor.GetRegistryInteger(RegType.HKEY_LOCAL_MACHINE, REG_R8, "InstallMode", -1);
            if (mode == 0)
            {
                return R8InstallMode.STANDALONE;
            }
            else if (mode == 1)
            {
                return R8InstallMode.WORKGROUP;
            }
            else
            {
                return R8InstallMode.INVALID;
            }
        }

        public R8ManagementMode GetManagementMode()
        {
            // Read fresh on each call, with the same mapping as install mode: 0, 1, or anything
            // else.
            int mode = RegistryAccessor.GetRegistryInteger(RegType.HKEY_LOCAL_MACHINE, REG_R8, "ConfigManagementMode", -1);
            if (mode == 0)
            {
                return R8ManagementMode.INDIVIDUAL;
            }
            else if (mode == 1)
            {
                return R8ManagementMode.ALLUSERS;
            }
            else
            {
                return R8ManagementMode.INVALID;
            }
        }
    }



    class FileInformation
    {
        /// <summary>
        /// The private constructor keeps callers to the static member.
        /// </summary>
        private FileInformation()
        {
        }


        public static void PrintFileInfo(String fileName, ILogWriter writer)
        {
            try
            {
                // Checked first so that a missing file produces a single NOT FOUND line instead of
                // an exception.
                if (!File.Exists(fileName))
                {
                    writer.WriteLine("  -- " + fileName + " -- NOT FOUND");
                    return;
                }
                FileInfo fileInfo = new FileInfo( fileName );
                writer.WriteLine("  -- " + fileInfo.Name + " --");
                writer.WriteLine("    File Size : " + fileInfo.Length.ToString());
                writer.WriteLine("    Last Modified : " + fileInfo.LastWriteTime.ToString());
                // A failure here or in any earlier step is swallowed by the catch below, leaving a
                // partial entry for this file.
                FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(fileName);
                writer.WriteLine("    File Version : " + versionInfo.FileVersion);
            }
            catch { }

            return;
        }

    }

}
