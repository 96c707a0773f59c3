using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DSS.FileOperationLib.Log;
using DSS.FolderXMLLib;
using OptionManagement;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// The folder design of the running module: the folders of the option profile (fixed trays
    /// below 1000, custom folders from 1000) and the subfolders found on disk under them (from
    /// SUBFOLDER_TYPE_MIN), as a tree of FolderManageInfo nodes keyed by their option folder type.
    /// A subfolder is stored in the profile like a custom folder but its node keeps only the
    /// extended settings (notification, password, enabled); the other settings come from the
    /// nearest folder above it that has a configuration of its own.
    /// </summary>
    internal class FolderDesignFacade
    {
        private const string CLASSNAME = "FolderDesignFacade";
        private const uint FOLDER_TYPE_ROOT = 0;
        private const uint FOLDER_TYPE_CUSTOM = CfgFdFolder.cCUSTOMFOLDER;
        private const uint FOLDER_TYPE_INVALID = UInt32.MaxValue;
        /// <summary>
        /// Subfolders take the types from here up; a parent below it is a folder of the profile.
        /// </summary>
        internal const uint SUBFOLDER_TYPE_MIN = 20000;

        private readonly OptionManager optionManager = null;
        private readonly ModuleType moduleType = ModuleType.DictationModule;
        private readonly object designSync = new object();
        private Dictionary<uint, FolderManageInfo> folders = new Dictionary<uint, FolderManageInfo>();

        public FolderDesignFacade()
        {
        }

        public FolderDesignFacade(OptionManager optionManager, ModuleType moduleType)
        {
            this.optionManager = optionManager;
            this.moduleType = moduleType;
        }

        #region design
        /// <summary>
        /// Reads the folder list of the profile again. With rebuild every node is made anew;
        /// otherwise the nodes of folders that are still there are kept (callers may hold them)
        /// and only their settings are refreshed.
        /// </summary>
        public ResultCode GetNewestFolderDesign(bool rebuild)
        {
            ArrayList cfgFolders;
            if (optionManager == null || optionManager.GetCfgFdFolderList(out cfgFolders) != Return.retSuccess || cfgFolders == null)
            {
                Logging.Error(CLASSNAME, "GetNewestFolderDesign", "GetCfgFdFolderList");
                return ResultCode.Error;
            }
            lock (designSync)
            {
                Dictionary<uint, FolderManageInfo> newFolders = new Dictionary<uint, FolderManageInfo>();
                foreach (CfgFdFolder cfg in cfgFolders)
                {
                    FolderManageInfo info;
                    if (rebuild || !folders.TryGetValue(cfg.uiType, out info))
                    {
                        info = new FolderManageInfo(cfg);
                    }
                    newFolders[cfg.uiType] = info;
                    ApplyConfig(info, cfg);
                }
                folders = newFolders;
                LinkTree();
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// Registers the directories under every folder (or under the given folder) that are
        /// not registered yet as its subfolders, all levels down.
        /// </summary>
        public ResultCode RegisterAllSubFolders()
        {
            FolderManageInfo[] roots;
            lock (designSync)
            {
                roots = folders.Values.Where(f => f.FolderType < SUBFOLDER_TYPE_MIN).ToArray();
            }
            foreach (FolderManageInfo root in roots)
            {
                RegisterAllSubFolders(root.FolderType);
            }
            return ResultCode.Success;
        }

        public ResultCode RegisterAllSubFolders(uint folderType)
        {
            FolderManageInfo parent = GetFolder(folderType);
            if (parent == null)
            {
                return ResultCode.ErrorNoFound;
            }
            if (FileOperationProcessor.IsVirtualFolder(folderType) || string.IsNullOrEmpty(parent.FolderPath) || !Directory.Exists(parent.FolderPath))
            {
                return ResultCode.Success;
            }
            string[] directories;
            try
            {
                directories = Directory.GetDirectories(parent.FolderPath);
            }
            catch (Exception e)
            {
                Logging.Error(CLASSNAME, "RegisterAllSubFolders", parent.FolderPath, e);
                return ResultCode.ErrorDirectoryAccess;
            }
            Array.Sort(directories, StringComparer.OrdinalIgnoreCase);
            foreach (string directory in directories)
            {
                if ((new DirectoryInfo(directory).Attributes & FileAttributes.Hidden) != 0)
                {
                    continue;
                }
                uint subType = FindFolderType(directory);
                if (subType == FOLDER_TYPE_INVALID)
                {
                    AddSubFolder(out subType, parent, directory);
                }
                if (subType != FOLDER_TYPE_INVALID && subType >= SUBFOLDER_TYPE_MIN)
                {
                    RegisterAllSubFolders(subType);
                }
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// Adds a folder under parentType: a custom folder of the profile when the parent is a
        /// virtual tray, else a subfolder (and with registSubFolder the directories under it).
        /// </summary>
        public ResultCode AddFolder(out uint folderType, uint parentType, string folderPath, string folderName, bool registSubFolder)
        {
            folderType = FOLDER_TYPE_INVALID;
            FolderManageInfo parent = GetFolder(parentType);
            if (parent == null || string.IsNullOrEmpty(folderPath) || optionManager == null)
            {
                return ResultCode.ErrorInvalidArgument;
            }
            folderPath = FolderPathPlastic(folderPath);
            ResultCode result;
            if (FileOperationProcessor.IsVirtualFolder(parentType))
            {
                CfgFdFolder cfg;
                if (optionManager.CreateCfgFdFolder(out cfg) != Return.retSuccess || cfg == null)
                {
                    return ResultCode.Error;
                }
                cfg.uiParent = parentType;
                cfg.strPath = PathToOption(folderPath);
                cfg.strName = folderName;
                if (optionManager.AddCfgFdFolder(cfg) != Return.retSuccess)
                {
                    return ResultCode.Error;
                }
                lock (designSync)
                {
                    FolderManageInfo info = new FolderManageInfo(cfg);
                    folders[cfg.uiType] = info;
                    ApplyConfig(info, cfg);
                    LinkTree();
                }
                folderType = cfg.uiType;
                result = ResultCode.Success;
            }
            else
            {
                result = AddSubFolder(out folderType, parent, folderPath);
            }
            if (result == ResultCode.Success && registSubFolder)
            {
                RegisterAllSubFolders(folderType);
            }
            return result;
        }

        /// <summary>
        /// Adds the directory folderPath as a subfolder of the registered folder holding it.
        /// </summary>
        public ResultCode AddFolder(out uint folderType, string folderPath)
        {
            folderType = FindFolderType(folderPath);
            if (folderType != FOLDER_TYPE_INVALID)
            {
                return ResultCode.Success;
            }
            FolderManageInfo parent = GetFolder(Path.GetDirectoryName(FolderPathPlastic(folderPath)));
            if (parent == null)
            {
                return ResultCode.ErrorNoFound;
            }
            return AddSubFolder(out folderType, parent, folderPath);
        }

        /// <summary>
        /// Removes the folder of this path (or ID string) from the profile and the design, with
        /// the folders under it when withSubFolders.
        /// </summary>
        public ResultCode RemoveFolder(string folderPath, bool withSubFolders)
        {
            FolderManageInfo info = GetFolder(folderPath);
            if (info == null)
            {
                return ResultCode.ErrorNoFound;
            }
            if (withSubFolders)
            {
                foreach (FolderManageInfo sub in GetSubFolders(info.FolderType))
                {
                    RemoveFolder(sub.FolderPath, true);
                }
            }
            CfgFdFolder cfg;
            if (optionManager == null || optionManager.GetCfgFdFolder(info.FolderType, out cfg) != Return.retSuccess || cfg == null)
            {
                return ResultCode.Error;
            }
            Return ret = (info.FolderType >= SUBFOLDER_TYPE_MIN) ? optionManager.RemoveCfgFdFolderForSubfolder(cfg) : optionManager.RemoveCfgFdFolder(cfg);
            if (ret != Return.retSuccess)
            {
                return ResultCode.Error;
            }
            lock (designSync)
            {
                folders.Remove(info.FolderType);
                LinkTree();
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// Stores a folder's configuration in the profile and refreshes its node.
        /// </summary>
        public ResultCode SetFolder(CfgFdFolder cfgFolder)
        {
            if (cfgFolder == null || optionManager == null)
            {
                return ResultCode.ErrorInvalidArgument;
            }
            if (optionManager.SetCfgFdFolder(cfgFolder) != Return.retSuccess)
            {
                return ResultCode.Error;
            }
            lock (designSync)
            {
                FolderManageInfo info;
                if (folders.TryGetValue(cfgFolder.uiType, out info))
                {
                    ApplyConfig(info, cfgFolder);
                    LinkTree();
                }
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// Stores the extended settings of a folder that keeps only those (a subfolder) into its
        /// configuration in the profile; with reload the node is then read back from it.
        /// </summary>
        public ResultCode SetFolder(uint folderType, bool reload)
        {
            FolderManageInfo info = GetFolder(folderType);
            CfgFdFolder cfg;
            if (info == null || info.ExtendedFolder == null || optionManager == null
                || optionManager.GetCfgFdFolder(folderType, out cfg) != Return.retSuccess || cfg == null)
            {
                return ResultCode.ErrorNoFound;
            }
            info.ExtendedFolder.Apply(cfg);
            if (optionManager.SetCfgFdFolder(cfg) != Return.retSuccess)
            {
                return ResultCode.Error;
            }
            if (reload)
            {
                lock (designSync)
                {
                    ApplyConfig(info, cfg);
                }
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// Points the folder at newPath; with withSubFolders its subfolders follow under it, and
        /// with syncName the folder takes the name of the new directory.
        /// </summary>
        public ResultCode ChangeFolderPath(uint folderType, string newPath, bool syncName, bool withSubFolders)
        {
            FolderManageInfo info = GetFolder(folderType);
            CfgFdFolder cfg;
            if (info == null || newPath == null || optionManager == null
                || optionManager.GetCfgFdFolder(folderType, out cfg) != Return.retSuccess || cfg == null)
            {
                return ResultCode.ErrorNoFound;
            }
            string oldPath = info.FolderPath;
            newPath = (newPath.Length > 0) ? FolderPathPlastic(newPath) : newPath;
            cfg.strPath = PathToOption(newPath);
            if (syncName && newPath.Length > 0)
            {
                cfg.strName = Path.GetFileName(newPath);
            }
            if (optionManager.SetCfgFdFolder(cfg) != Return.retSuccess)
            {
                return ResultCode.Error;
            }
            lock (designSync)
            {
                ApplyConfig(info, cfg);
                LinkTree();
            }
            if (withSubFolders && !string.IsNullOrEmpty(oldPath) && newPath.Length > 0)
            {
                foreach (FolderManageInfo sub in GetSubFolders(folderType))
                {
                    if (sub.FolderType >= SUBFOLDER_TYPE_MIN)
                    {
                        ChangeFolderPath(sub.FolderType, Path.Combine(newPath, Path.GetFileName(sub.FolderPath)), false, true);
                    }
                }
            }
            return ResultCode.Success;
        }

        public ResultCode ChangeFolderPath(uint folderType, string newPath)
        {
            return ChangeFolderPath(folderType, newPath, false, false);
        }
        #endregion design

        #region lookup
        public FolderManageInfo GetFolder(uint folderType)
        {
            lock (designSync)
            {
                FolderManageInfo info;
                return folders.TryGetValue(folderType, out info) ? info : null;
            }
        }

        /// <summary>
        /// The fixed folder of this inner type in the running module.
        /// </summary>
        public FolderManageInfo GetFolder(FolderType innerType)
        {
            lock (designSync)
            {
                return folders.Values.FirstOrDefault(f => f.FolderType < FOLDER_TYPE_CUSTOM && f.InnerType == innerType);
            }
        }

        /// <summary>
        /// The folder registered at this path (a folder's ID string is its path).
        /// </summary>
        public FolderManageInfo GetFolder(string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath))
            {
                return null;
            }
            string path = FolderPathPlastic(folderPath);
            lock (designSync)
            {
                return folders.Values.FirstOrDefault(f => f.FolderPath.Length > 0 && string.Compare(f.FolderPath, path, true) == 0);
            }
        }

        /// <summary>
        /// As GetFolder(folderPath); with reload its settings are first read again from the
        /// profile and its attribute file.
        /// </summary>
        public FolderManageInfo GetFolder(string folderPath, bool reload)
        {
            FolderManageInfo info = GetFolder(folderPath);
            CfgFdFolder cfg;
            if (info != null && reload && optionManager != null
                && optionManager.GetCfgFdFolder(info.FolderType, out cfg) == Return.retSuccess && cfg != null)
            {
                lock (designSync)
                {
                    ApplyConfig(info, cfg);
                }
            }
            return info;
        }

        /// <summary>
        /// The folder a workflow setting names: its option type, or the types from the top folder
        /// down separated by '\', as GetSelectFolderPath writes them; a path is also taken.
        /// </summary>
        public FolderManageInfo GetSelectFolder(string selectFolder)
        {
            if (string.IsNullOrEmpty(selectFolder))
            {
                return null;
            }
            string last = selectFolder.TrimEnd('\\', '/');
            last = last.Substring(last.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
            uint folderType;
            if (uint.TryParse(last, out folderType))
            {
                return GetFolder(folderType);
            }
            return GetFolder(PathFromOption(selectFolder));
        }

        public string GetSelectFolderPath(FolderManageInfo folderInfo)
        {
            if (folderInfo == null)
            {
                return string.Empty;
            }
            List<string> types = new List<string>();
            for (FolderManageInfo info = folderInfo; info != null && types.Count <= folders.Count; info = GetFolder(info.ParentType))
            {
                types.Insert(0, info.FolderType.ToString());
            }
            return string.Join("\\", types.ToArray());
        }

        /// <summary>
        /// The option type of the folder at this path, or 0xFFFFFFFF when none is registered there.
        /// </summary>
        public uint FindFolderType(string folderPath)
        {
            FolderManageInfo info = GetFolder(folderPath);
            return (info != null) ? info.FolderType : FOLDER_TYPE_INVALID;
        }

        public bool IsOfflineFolder(string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath))
            {
                return false;
            }
            string path = FolderPathPlastic(folderPath);
            lock (designSync)
            {
                return folders.Values.Any(f => f.Folder != null && !string.IsNullOrEmpty(f.Folder.strOfflinePath)
                    && string.Compare(FolderPathPlastic(PathFromOption(f.Folder.strOfflinePath)), path, true) == 0);
            }
        }

        public FolderManageInfo[] GetAllFolders()
        {
            lock (designSync)
            {
                return folders.Values.ToArray();
            }
        }

        /// <summary>
        /// The folders whose parent is folderType (0, the PC root: the folders at the top of the
        /// tree, which have no parent).
        /// </summary>
        public FolderManageInfo[] GetSubFolders(uint folderType)
        {
            lock (designSync)
            {
                return folders.Values.Where(f => (f.ParentType == folderType || (folderType == FOLDER_TYPE_ROOT && f.ParentType == FOLDER_TYPE_INVALID))
                    && f.FolderType != folderType)
                    .OrderBy(f => f.FolderType).ToArray();
            }
        }

        /// <summary>
        /// Parents before their subfolders, each level in the order of the types.
        /// </summary>
        public FolderManageInfo[] SortFolder(FolderManageInfo[] folderList)
        {
            if (folderList == null)
            {
                return new FolderManageInfo[0];
            }
            return folderList.OrderBy(f => GetSubFolderDepth(f.FolderType)).ThenBy(f => f.FolderType).ToArray();
        }

        /// <summary>
        /// Folder settings in the same order: parents before their subfolders.
        /// </summary>
        public CfgFdFolder[] SortFolder(CfgFdFolder[] cfgFolders)
        {
            if (cfgFolders == null)
            {
                return new CfgFdFolder[0];
            }
            return cfgFolders.OrderBy(f => GetSubFolderDepth(f.uiType)).ThenBy(f => f.uiType).ToArray();
        }

        /// <summary>
        /// How many subfolder levels lie between the folder and the folder of the profile above
        /// it: 0 for a folder of the profile.
        /// </summary>
        public int GetSubFolderDepth(uint folderType)
        {
            int depth = 0;
            for (FolderManageInfo info = GetFolder(folderType); info != null && info.FolderType >= SUBFOLDER_TYPE_MIN && depth <= folders.Count; info = GetFolder(info.ParentType))
            {
                depth++;
            }
            return depth;
        }

        /// <summary>
        /// The nearest folder, from this one up, that has a configuration of its own.
        /// </summary>
        public FolderManageInfo GetFirstOptionInfo(uint folderType)
        {
            int count = 0;
            for (FolderManageInfo info = GetFolder(folderType); info != null && count <= folders.Count; info = GetFolder(info.ParentType), count++)
            {
                if (info.Folder != null)
                {
                    return info;
                }
            }
            return null;
        }

        /// <summary>
        /// The base folder of a folder: the folder above its subfolders, and with customIsBase
        /// false also above a custom folder (the tray holding it).
        /// </summary>
        public FolderManageInfo GetBaseFolder(uint folderType, bool customIsBase)
        {
            FolderManageInfo info = GetFolder(folderType);
            int count = 0;
            while (info != null && count++ <= folders.Count)
            {
                bool isBase = (info.FolderType < FOLDER_TYPE_CUSTOM) || (customIsBase && info.FolderType < SUBFOLDER_TYPE_MIN);
                if (isBase)
                {
                    return info;
                }
                info = GetFolder(info.ParentType);
            }
            return null;
        }

        /// <summary>
        /// The base folder of the registered folder at this path or nearest above it.
        /// </summary>
        public FolderManageInfo GetBaseFolder(string path, bool customIsBase)
        {
            for (string current = string.IsNullOrEmpty(path) ? null : FolderPathPlastic(path); !string.IsNullOrEmpty(current); current = Path.GetDirectoryName(current))
            {
                FolderManageInfo info = GetFolder(current);
                if (info != null)
                {
                    return GetBaseFolder(info.FolderType, customIsBase);
                }
            }
            return null;
        }

        public uint GetBaseFolderType(uint folderType, bool customIsBase)
        {
            FolderManageInfo info = GetBaseFolder(folderType, customIsBase);
            return (info != null) ? info.FolderType : folderType;
        }

        public uint GetBaseFolderType(string path, bool customIsBase)
        {
            FolderManageInfo info = GetBaseFolder(path, customIsBase);
            return (info != null) ? info.FolderType : FOLDER_TYPE_INVALID;
        }

        public FolderType GetBaseInnerType(uint folderType, bool customIsBase)
        {
            return GetInnerFolderType(GetBaseFolderType(folderType, customIsBase));
        }

        public FolderType GetBaseInnerType(string path, bool customIsBase)
        {
            return GetInnerFolderType(GetBaseFolderType(path, customIsBase));
        }

        /// <summary>
        /// The inner folder type of an option folder type in the running module.
        /// </summary>
        public FolderType GetInnerFolderType(uint folderType)
        {
            if (folderType == FOLDER_TYPE_INVALID)
            {
                return FolderType.Unknown;
            }
            if (folderType >= SUBFOLDER_TYPE_MIN)
            {
                return FolderType.SubFolder;
            }
            if (folderType >= FOLDER_TYPE_CUSTOM)
            {
                return FolderType.CustomFolder;
            }
            if (folderType == FOLDER_TYPE_ROOT)
            {
                return FolderType.PCRoot;
            }
            if (FileOperation.Instance == null || FileOperation.Instance.Processor == null)
            {
                return FolderType.Unknown;
            }
            return FileOperation.Instance.Processor.ConvertFolderTypes(folderType);
        }

        /// <summary>
        /// Custom folders are made under the trays that group the work folders.
        /// </summary>
        public bool IsEnableCustomFolder(FolderType parentType)
        {
            return parentType == FolderType.DictationTray || parentType == FolderType.TranscriptionistTray
                || parentType == FolderType.DocumentTray;
        }

        /// <summary>
        /// Subfolders are made in the folders that have a directory of their own, but the backup
        /// and the recycle box.
        /// </summary>
        public bool IsEnableSubFolder(FolderType parentType)
        {
            switch (parentType)
            {
                case FolderType.Unknown:
                case FolderType.PCRoot:
                case FolderType.DeviceManager:
                case FolderType.DeviceRoot:
                case FolderType.Backup:
                case FolderType.RecycleBox:
                    return false;
            }
            return parentType == FolderType.CustomFolder || parentType == FolderType.SubFolder
                || !FileOperation.Instance.Processor.IsVirtualFolder(parentType);
        }
        #endregion lookup

        #region paths
        /// <summary>
        /// The directory of an option path (its alias resolved), with this system's separators.
        /// </summary>
        public string PathFromOption(string path)
        {
            string dirPath;
            if (path == null || optionManager == null || !optionManager.Alias2Dir(path, out dirPath))
            {
                dirPath = path;
            }
            return (dirPath == null) ? null : dirPath.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
        }

        private string PathToOption(string path)
        {
            string aliasPath;
            if (path == null || optionManager == null || !optionManager.Dir2Alias(path, out aliasPath))
            {
                return path;
            }
            return aliasPath;
        }

        /// <summary>
        /// A folder path in one form for comparing: this system's separators, a rooted path made
        /// full, without a trailing separator.
        /// </summary>
        public static string FolderPathPlastic(string path)
        {
            return FolderPathPlastic(path, false);
        }

        /// <summary>
        /// As FolderPathPlastic(path); with withSeparator it ends in one separator, so that a
        /// prefix test cannot stop inside a folder name.
        /// </summary>
        public static string FolderPathPlastic(string path, bool withSeparator)
        {
            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }
            string plastic = path.Replace('/', Path.DirectorySeparatorChar).Replace('\\', Path.DirectorySeparatorChar);
            try
            {
                if (Path.IsPathRooted(plastic))
                {
                    plastic = Path.GetFullPath(plastic);
                }
            }
            catch (Exception e)
            {
                Logging.Warn(CLASSNAME, "FolderPathPlastic", path + " " + e.Message);
            }
            string root = Path.GetPathRoot(plastic);
            if (plastic.Length > root.Length)
            {
                plastic = plastic.TrimEnd(Path.DirectorySeparatorChar);
            }
            if (withSeparator && !plastic.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                plastic += Path.DirectorySeparatorChar;
            }
            return plastic;
        }
        #endregion paths

        #region subfolder lock settings
        /// <summary>
        /// The locks (group and user restrictions) a subfolder takes from its folder: enabled,
        /// password, notification and adaptation queuing.
        /// </summary>
        public static bool IsExistLockSettingForSubfolder(CfgFdFolder cfgFolder)
        {
            if (cfgFolder == null)
            {
                return false;
            }
            return LockSettings(cfgFolder).Any(s => !string.IsNullOrEmpty(s));
        }

        public static bool IsDiffLockSettingForSubfolder(CfgFdFolder cfgLhs, CfgFdFolder cfgRhs)
        {
            if (cfgLhs == null || cfgRhs == null)
            {
                return cfgLhs != cfgRhs;
            }
            return !LockSettings(cfgLhs).Select(s => s ?? string.Empty).SequenceEqual(LockSettings(cfgRhs).Select(s => s ?? string.Empty));
        }

        public static void CopyLockSettingForSubfolder(CfgFdFolder srcCfgFolder, ref CfgFdFolder destCfgFolder, bool enabledLockOnly)
        {
            if (srcCfgFolder == null || destCfgFolder == null)
            {
                return;
            }
            destCfgFolder.strEnabledGroup = srcCfgFolder.strEnabledGroup;
            destCfgFolder.strEnabledUser = srcCfgFolder.strEnabledUser;
            if (enabledLockOnly)
            {
                return;
            }
            destCfgFolder.strPasswordGroup = srcCfgFolder.strPasswordGroup;
            destCfgFolder.strPasswordUser = srcCfgFolder.strPasswordUser;
            destCfgFolder.strNotifiacationGroup = srcCfgFolder.strNotifiacationGroup;
            destCfgFolder.strNotifiacationUser = srcCfgFolder.strNotifiacationUser;
            destCfgFolder.strAdaptationQueuingGroup = srcCfgFolder.strAdaptationQueuingGroup;
            destCfgFolder.strAdaptationQueuingUser = srcCfgFolder.strAdaptationQueuingUser;
        }

        private static string[] LockSettings(CfgFdFolder cfg)
        {
            return new string[] {
                cfg.strEnabledGroup, cfg.strEnabledUser, cfg.strPasswordGroup, cfg.strPasswordUser,
                cfg.strNotifiacationGroup, cfg.strNotifiacationUser, cfg.strAdaptationQueuingGroup, cfg.strAdaptationQueuingUser };
        }
        #endregion subfolder lock settings

        #region private
        /// <summary>
        /// Stores a subfolder of parent in the profile: the parent's settings (those of the
        /// nearest folder above with a configuration), its own type, path and name.
        /// </summary>
        private ResultCode AddSubFolder(out uint folderType, FolderManageInfo parent, string folderPath)
        {
            folderType = FOLDER_TYPE_INVALID;
            FolderManageInfo owner = GetFirstOptionInfo(parent.FolderType);
            CfgFdFolder cfg;
            if (owner == null || optionManager == null || optionManager.CreateCfgFdFolder(out cfg) != Return.retSuccess || cfg == null)
            {
                return ResultCode.Error;
            }
            FileOperation.Instance.Processor.CopyCustomFolderDataFromOption(owner.Folder, cfg);
            if (parent.ExtendedFolder != null)
            {
                parent.ExtendedFolder.Apply(cfg);
            }
            lock (designSync)
            {
                uint type = SUBFOLDER_TYPE_MIN;
                foreach (uint used in folders.Keys)
                {
                    type = Math.Max(type, used + 1);
                }
                cfg.uiType = type;
            }
            cfg.uiParent = parent.FolderType;
            cfg.strPath = PathToOption(FolderPathPlastic(folderPath));
            cfg.strName = Path.GetFileName(FolderPathPlastic(folderPath));
            if (optionManager.AddCfgFdFolder(cfg) != Return.retSuccess)
            {
                Logging.Error(CLASSNAME, "AddSubFolder", folderPath);
                return ResultCode.Error;
            }
            lock (designSync)
            {
                FolderManageInfo info = new FolderManageInfo(cfg);
                folders[cfg.uiType] = info;
                ApplyConfig(info, cfg);
                LinkTree();
            }
            folderType = cfg.uiType;
            return ResultCode.Success;
        }

        /// <summary>
        /// Sets a node from its configuration: path, inner type, settings (the whole
        /// configuration, or for a subfolder only the extended ones) and its attribute file.
        /// </summary>
        private void ApplyConfig(FolderManageInfo info, CfgFdFolder cfg)
        {
            info.FolderType = cfg.uiType;
            info.InnerType = GetInnerFolderType(cfg.uiType);
            info.FolderPath = FileOperationProcessor.IsVirtualFolder(cfg.uiType) && string.IsNullOrEmpty(cfg.strPath)
                ? string.Empty : FolderPathPlastic(PathFromOption(cfg.strPath));
            if (cfg.uiType >= SUBFOLDER_TYPE_MIN)
            {
                info.Folder = null;
                info.ExtendedFolder = new ExtendedFolderInfo(cfg);
            }
            else
            {
                info.Folder = cfg;
                info.ExtendedFolder = null;
            }
            FolderAttribute attribute = info.Attribute as FolderAttribute;
            if (attribute != null)
            {
                attribute.FolderType = info.InnerType;
                FolderAttributeXml attributeXml = new FolderAttributeXml(info.FolderPath);
                attribute.AttributeFileExist = attributeXml.IsExist && attributeXml.Load();
                attribute.Encryption = attribute.AttributeFileExist ? attributeXml.Encryption : cfg.uiEncryption != 0;
                attribute.Ownership = attribute.AttributeFileExist ? attributeXml.Ownership : cfg.uiOwnership != 0;
            }
        }

        /// <summary>
        /// Rebuilds the links of the tree: the subfolder lists, the base types and the attribute
        /// parents, keeping the list objects that callers hold.
        /// </summary>
        private void LinkTree()
        {
            foreach (FolderManageInfo info in folders.Values)
            {
                info.SubFolders.Clear();
            }
            foreach (FolderManageInfo info in folders.Values)
            {
                FolderManageInfo parent = null;
                if (info.ParentType != info.FolderType && folders.TryGetValue(info.ParentType, out parent))
                {
                    parent.SubFolders.Add(info.FolderType);
                }
                FolderAttribute attribute = info.Attribute as FolderAttribute;
                if (attribute != null)
                {
                    attribute.Parent = (parent != null && info.FolderType >= SUBFOLDER_TYPE_MIN) ? parent.Attribute : null;
                }
            }
            foreach (FolderManageInfo info in folders.Values)
            {
                FolderManageInfo baseInfo = GetBaseFolder(info.FolderType, false);
                FolderManageInfo baseCustom = GetBaseFolder(info.FolderType, true);
                info.BaseType = (baseInfo != null) ? baseInfo.FolderType : info.FolderType;
                info.BaseTypeCustom = (baseCustom != null) ? baseCustom.FolderType : info.FolderType;
            }
        }
        #endregion private
    }
}
