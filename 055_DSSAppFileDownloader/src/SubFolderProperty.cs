/*
 * Adapts the inherited dictation folder properties for a subfolder shown in a property grid. Name
 * stays editable but is routed through FolderNameAndPathChecker. Path, encryption, password and
 * format conversion are shown read-only. The synchronize-name and auto-download settings are
 * hidden and ignore writes.
 */
namespace DSS.App.FileDownloader
{
    using System;
    using GlossaryLibrary;
    using System.ComponentModel;

    public class SubFolderProperty : DictationFolderProperty
    {
        [ReadOnly(false)]
        public override string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                // The first assignment, made while no name exists yet, is stored as given without
                // adjustment.
                if (base.Name == null)
                {
                    base.Name = value;
                }
                else
                {
                    // The parent path is Path with the old name cut off its end. For example, Path
                    // "C:\Tray\Sub" with Name "Sub" gives "C:\Tray\". The checker then receives
                    // the new value, the old name, that parent path and the folder type.
                    base.Name = FolderNameAndPathChecker.GetAdjustedFolderName(value.ToString(), base.Name,
                        this.Path.Substring(0, this.Path.Length - base.Name.Length),
                        this.Folder.Type);    
                }
                
            }
        }

        /// <summary>
        /// パス
        /// </summary>
        [Browsable(true), ReadOnly(true)]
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

        /// <summary>
        /// 名前を同期
        /// </summary>
        [Browsable(false)]
        public override PropertyBase.YesNo SynchronizeFolderName
        {
            get
            {
                return base.SynchronizeFolderName;
            }
            // Writes are discarded, so the getter keeps returning the base value.
            set
            {
            }
        }

        /// <summary>
        /// 暗号化
        /// </summary>
        [Browsable(true), ReadOnly(true)]
        public override PropertyBase.YesNo Encryption
        {
            get
            {
                return base.Encryption;
            }
            set
            {
                base.Encryption = value;
            }
        }

        /// <summary>
        /// パスワード
        /// </summary>
        [Browsable(true), ReadOnly(true)]
        public override string Password
        {
            get
            {
                return base.Password;
            }
            set
            {
                base.Password = value;
            }
        }

        /// <summary>
        /// 自動ダウンロード
        /// </summary>
        [Browsable(false)]
        public override PropertyBase.YesNo AutoDownload
        {
            get
            {
                return base.AutoDownload;
            }
            // Writes are discarded here as well, and the inherited value stays in effect.
            set
            {
            }
        }

        /// <summary>
        /// 音声変換形式
        /// </summary>
        [Browsable(true), ReadOnly(true)]
        public override FormatConversionProperty FormatConversion 
        {
            get
            {
                return base.FormatConversion; ;
            }
            set
            {
                base.FormatConversion = value;
            }
        }

        public SubFolderProperty(SubFolder folder)
            : base(folder)
        {
            // Also marks the format conversion object itself read-only, in addition to the
            // ReadOnly attribute on the property.
            this.FormatConversion.ReadOnly = true;
        }

    }
}
