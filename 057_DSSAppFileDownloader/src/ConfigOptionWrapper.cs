/*
 * Works out where downloaded files are saved and whether the source files are deleted.
 * ConfigOptionWrapper reads both once, in its constructor, from the stored configuration and, when
 * DORVETRO is installed, from the DORVETRO folder list through an OptionManager. The destination
 * is one of three paths: the stored subfolder path, a DORVETRO folder chosen from that list with
 * its alias path resolved, or the user folder. Callers then only read
 * DownloadDestinationFolderPath and EnableDeleteOriginalFile. OptionManagerToFolderID turns the
 * list's numeric folder types into DictationFolder.FolderType values for that choice.
 * SubFolderProperty shows a subfolder in a property grid where only the name can be edited.
 */
using System;
using System.Collections;
using System.IO;
using DataDownloadHandlerAPI;
using DictationDataFolder;
using RegistryAccesserWrapper;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// Shows a SubFolder through property-grid attributes. Name is editable and Path is shown
    /// read-only. SynchronizeFolderName and AutoDownload are hidden and ignore writes.
    /// </summary>
    public class SubFolderProperty : DictationFolderProperty
    {
        [System.ComponentModel.ReadOnly(false)]
        public override string Name
        {
            get
            {
                return base.Name;
            }
            // The first assignment, while base.Name is still null, is stored as given. Later ones
            // go through FolderNameAndPathChecker with the parent path, which is found by cutting
            // the current name off the end of Path: Path "C:\Data\Old" with Name "Old" gives
            // "C:\Data\". This needs Path to end with the current Name.
            set
            {
                if ( base.Name == null )
                {
                    base.Name = value;
                } 
                else 
                {
                    base.Name = FolderNameAndPathChecker.GetAdjustedFolderName( value.ToString(), base.Name, 
                        base.Path.Substring( 0, base.Path.Length - base.Name.Length ), base.Folder.Type );
                }
            }
        }
        [System.ComponentModel.ReadOnly(true), System.ComponentModel.Browsable(true)]
        public override string Path
        {
            get
            {
                return base.Path;
            }
            set
            {
                base.Path = value;
            }
        }
        [System.ComponentModel.Browsable(false)]
        #region IDictationFolderProperty
        public override YesNo SynchronizeFolderName
        {
            get { return base.SynchronizeFolderName; }
            // Writes are discarded, so the value always comes from the base object.
            set {}
        }
        [System.ComponentModel.Browsable(false)]
        public override YesNo AutoDownload
        {
            get { return base.AutoDownload; }
            set {}
        }
        #endregion
        public SubFolderProperty(SubFolder folder) : base(folder)
        {
        }
    }
    /// <summary>
    /// ODMSフォルダのoptionにアクセスするためのクラス。
    /// </summary>
    public class ConfigOptionWrapper
    {
        /// <summary>
        /// サブフォルダ(他のフォルダの子階層に入っているフォルダ)を表すフォルダID。
        /// </summary>
        private const int SUBFOLDER_ID = 20000;

        /// <summary>
        /// オプション制御クラス。
        /// </summary>

        private OptionManagement.OptionManager _optmgr = null;

        /// <summary>
        /// ダウンロード先のパス。
        /// </summary>
        private string destinationFolderPath = null;

        /// <summary>
        /// ODMSフォルダへ保存が行われるかどうか。
        /// </summary>
        private bool isDORVETROFolderEnable = false;

        /// <summary>
        /// ダウンロード元ファイルを削除するかどうか。
        /// </summary>
        private bool isDeleteOriginaFile = false;
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public ConfigOptionWrapper()
        {
            // Reads the configuration once and fixes the destination path for the lifetime of this
            // object. When DORVETRO is not installed, the configuration is switched to the user folder
            // and saved, so this constructor writes settings as a side effect.
            ConfigBase configBase = ConfigBase.CreateInstance(true);

            bool isDORVETROInstalled = true;
            // DORVETROModule.None from the registry means not installed. TM selects ModuleType
            // TM6, and any other installed module selects REC6.
            DORVETROModule dorvetroModule = RegistryAccesser.GetDORVETROInstall();

            if ( dorvetroModule == DORVETROModule.None )
            {
                isDORVETROInstalled = false;
            }

            isDORVETROFolderEnable           = configBase.EnableAutoDownloadDORVETROFolder;
            // The delete setting is read whether or not DORVETRO is installed, and the fallback
            // below does not change it.
            isDeleteOriginaFile          = configBase.EnablesOriginalFileDelete;

            if ( isDORVETROInstalled )
            {
                OptionManagement.ModuleType moduleType = OptionManagement.ModuleType.REC6;
                if ( dorvetroModule == DORVETROModule.TM )
                {
                    moduleType = OptionManagement.ModuleType.TM6;
                }

                // _optmgr is created only in this branch. When DORVETRO is not installed,
                // isDORVETROFolderEnable is forced to false, so the code below that uses _optmgr is
                // reached only when it exists.
                _optmgr = new OptionManagement.OptionManager();
                _optmgr.Initialize( moduleType, false );
            }
            else
            {
                isDORVETROFolderEnable = false;
                configBase.EnableAutoDownloadDORVETROFolder = false;
                configBase.EnableAutoDownloadUserFolder = true;
                configBase.Save();
            }

            // A stored SubFolder path is used as it is; otherwise a folder is taken from the
            // DORVETRO list; with DORVETRO folders disabled, the user folder is used. If no list
            // entry qualifies, destinationFolderPath stays null.
            if ( isDORVETROFolderEnable )
            {
                string folderType = configBase.DORVETROFolderType;

                // The folder type is stored as the enum member's name, so it is compared with
                // FolderType.SubFolder.ToString().
                if ( folderType == DictationFolder.FolderType.SubFolder.ToString() )
                {
                    destinationFolderPath = configBase.DORVETROFolderPath;
                }
                else
                {
                    ArrayList folderList = this.GetDORVETROCfgFolderList();

                    if ( configBase.EnableAutoDownloadDORVETROSelectFolder )
                    {
                        // 他PCから転送してきたフォルダをセットして有効になっている場合
                        foreach ( OptionManagement.CfgFdFolder folderConfig in folderList )
                        {
                            if ( configBase.CompareFolderID( OptionManagerToFolderID( folderConfig.uiType ) ) )
                            {
                                if ( folderConfig.uiEnabled == 1 )
                                {
                                    destinationFolderPath = AliasPathToFullPath( folderConfig.strPath );
                                }
                            }
                        }
                    }
                    else 
                    {
                        // 指定されたフォルダにセットされているフォルダの中で1つ有効になっているフォルダのパスを返す
                        // ODMSが持つフォルダの中で最初に見つかった有効になっているフォルダのパスを返す
                        foreach ( OptionManagement.CfgFdFolder folderConfig in folderList )
                        {
                            // Takes the first enabled entry in list order whose type maps to
                            // something other than None or DownloadTray. For example, an enabled
                            // entry of type 3 (FolderA) is taken over an earlier enabled entry of
                            // type 2 (DownloadTray).
                            DictationFolder.FolderType type = OptionManagerToFolderID( folderConfig.uiType );
                            if ( type != DictationFolder.FolderType.None &&
                                type != DictationFolder.FolderType.DownloadTray &&
                                folderConfig.uiEnabled == 1 )
                            {
                                destinationFolderPath = AliasPathToFullPath( folderConfig.strPath );
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                destinationFolderPath = configBase.UserFolderPath;
            }
        }
        /// <summary>
        /// デストラクタ。
        /// </summary>
        ~ConfigOptionWrapper()
        {
            _optmgr = null;
        }

        /// <summary>
        /// ファイル保存先のパス。
        /// </summary>
        public string DownloadDestinationFolderPath
        {
            // Null when the DORVETRO branch found no qualifying folder.
            get { return destinationFolderPath; }
        }
        /// <summary>
        /// ダウンロード元のファイルを削除する機能が有効か。
        /// </summary>
        public bool EnableDeleteOriginalFile
        {
            get { return isDeleteOriginaFile; }
        }

        /// <summary>
        /// エイリアスパスをフルパスに変換する。
        /// </summary>
        /// <param name="aliasPath">エイリアスパス。</param>
        /// <returns>フルパス。</returns>
        public string AliasPathToFullPath( string aliasPath )
        {
            string fullpath = null;
            string dirPath;

            // When Alias2Dir returns false, the alias string itself is returned; otherwise the
            // directory it wrote to dirPath is returned. This uses _optmgr, which is created only
            // when DORVETRO was found during construction.
            if ( _optmgr.Alias2Dir( aliasPath, out dirPath ) == false )
            {
                fullpath = aliasPath;
            }
            else
            {
                fullpath = dirPath;
            }
            return fullpath;
        }

        /// <summary>
        /// フォルダ情報リストを取得する。
        /// </summary>
        /// <returns>フォルダ情報リスト。</returns>
        public ArrayList GetDORVETROCfgFolderList()
        {
            // The list holds OptionManagement.CfgFdFolder entries, which the constructor reads
            // through uiType, uiEnabled and strPath.
            ArrayList value;
            ((OptionManagement.IOptionManager)_optmgr).GetCfgFdFolderList( out value );
            return value;
        }
        /// <summary>
        /// Both values of each pair give the same type, so 4 and 104 both return FolderB and 9 and
        /// 109 both return FolderG. Anything from 1000 up is CustomFolder. Every other value, such
        /// as 0, 1, 10 or 999, returns None.
        /// </summary>
        public static DictationFolder.FolderType OptionManagerToFolderID( uint type )
        {
            if ( 2 == type || 102 == type )
            {
                return DictationFolder.FolderType.DownloadTray;
            }
            else if ( 3 == type || 103 == type )
            {
                return DictationFolder.FolderType.FolderA;
            }
            else if ( 4 == type || 104 == type )
            {
                return DictationFolder.FolderType.FolderB;
            }
            else if ( 5 == type || 105 == type )
            {
                return DictationFolder.FolderType.FolderC;
            }
            else if ( 6 == type || 106 == type )
            {
                return DictationFolder.FolderType.FolderD;
            }
            else if ( 7 == type || 107 == type )
            {
                return DictationFolder.FolderType.FolderE;
            }
            else if ( 8 == type || 108 == type )
            {
                return DictationFolder.FolderType.FolderF;
            }
            else if ( 9 == type || 109 == type )
            {
                return DictationFolder.FolderType.FolderG;
            }
            else if ( type >= 1000 )
            {
                return DictationFolder.FolderType.CustomFolder;
            }

            return DictationFolder.FolderType.None;
        }
    }
}
