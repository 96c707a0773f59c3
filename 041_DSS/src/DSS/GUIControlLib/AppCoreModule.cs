/*
 * Holds process-wide singletons and settings as static state: a lazily created FileOperation, a
 * lazily created ExtensionIcon, and a system type read from the local machine registry. Callers
 * set NeedFileOperation before the first GetFileOperation call to stop an instance being created;
 * once an instance exists, the flag is no longer checked. GetFileOperation takes the module kind
 * from UtilDataManager's option data. Dispose terminates whatever FileOperation was created.
 */
using System;

using DSS.FileOperationLib;
using DSS.UtilityLib;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// 必要な初期化処理を行うクラス
    /// </summary>
    public class AppCoreModule
    {
        /// <summary>
        /// Created on the first successful GetFileOperation call and kept for the rest of the
        /// process; Dispose terminates it but leaves the reference in place.
        /// </summary>
        private static FileOperation fileOperation = null;
        private static ExtensionIcon extentionIcon = null;
        private static ModuleType moduleType = ModuleType.DictationModule;
        private static SystemType systemType = SystemType.StandaloneSystem;
        private static bool readSystemType = false;
        private static bool needFileOperation = true;

        public AppCoreModule()
        {
        }

        public static ModuleType ModyleType
        {
            set
            {
                moduleType = value;
            }
        }

        public static SystemType SystemType
        {
            get
            {
                try
                {
                    // The registry is read only until a value is found. If the key or value is
                    // missing, the next get tries again and returns the StandaloneSystem default
                    // meanwhile.
                    if (readSystemType == false)
                    {
                        Microsoft.Win32.RegistryKey subKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Minoza\\ODMSR7\\Install");
                        if (subKey != null)
                        {
                            Object o = subKey.GetValue("InstallMode");
                            if (o != null)
                            {
                                // The boxed registry value is unboxed straight to SystemType; if
                                // its stored type does not match, the exception is swallowed below
                                // and the earlier value is returned.
                                systemType = (SystemType)o;
                                readSystemType = true;
                            }
                            subKey.Close();
                        }
                    }
                }
                catch (Exception)
                {
                }
                return systemType;
            }
        }

        public static bool NeedFileOperation
        {
            set
            {
                needFileOperation = value;
            }
        }

        public static FileOperation GetFileOperation()
        {
            if (fileOperation == null && needFileOperation == true)
            {
                UtilDataManager manager = UtilDataManager.GetInstance();
                if (manager == null)
                {
                    // Without the manager no instance is built and null is returned; a later call
                    // tries again because the field is still null.
                    return fileOperation;
                }
                // This local hides the static field of the same name; it starts as DictationModule
                // and stays so for any manager module type other than typeTM.
                FileOperationLib.ModuleType moduleType = ModuleType.DictationModule;
                if (manager.ModuleType == OptionManagement.ModuleType.typeDM)
                {
                    moduleType = ModuleType.DictationModule;
                }
                else if (manager.ModuleType == OptionManagement.ModuleType.typeTM)
                {
                    moduleType = ModuleType.TranscriptionModule;
                }
                try
                {
                    // SystemType.StandaloneSystem is always passed here, not the value read from
                    // the registry.
                    FileOperation.Initialize(moduleType, SystemType.StandaloneSystem, manager.OptionManager, CommonMethods.ShowMainWindow, out fileOperation);
                }
                catch (Exception e)
                {
                    Log.Output(Log.LogType.Fatal, "AppCoreModule", "GetFileOperation", "Initializeが例外発生", e);
                    // A failed initialization is treated as fatal: it is logged and the process
                    // exits with code 0, so this path never returns to the caller.
                    System.Environment.Exit(0);
                }
            }

            return fileOperation;
        }

        public static ExtensionIcon GetExtensionIcon()
        {
            // Same lazy pattern as the file operation but with no flag: the first caller creates
            // the shared instance and later callers get that same object.
            if (extentionIcon == null)
            {
                extentionIcon = new ExtensionIcon();
            }
            return extentionIcon;
        }

        /// <summary>
        /// 解放処理
        /// </summary>
        public static void Dispose()
        {
            if (fileOperation != null)
            {
                fileOperation.Terminate();
            }
        }

    }
}
