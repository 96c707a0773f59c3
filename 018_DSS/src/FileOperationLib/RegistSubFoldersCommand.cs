/*
 * Reuses RegistFolderCommand's background walk to register the sub-directories of a folder without
 * registering the folder itself. The constructor takes the path from the parent's TargetPath, and
 * Start only validates and launches the inherited RegistSubFolderThread.
 */
using System;
using DSS.FolderLib;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// サブフォルダ登録指示のコマンドクラス
    /// </summary>
    class RegistSubFoldersCommand : RegistFolderCommand
    {
        /// <summary>
        /// クラス名
        /// </summary>
        protected new const string className = "RegistSubFoldersCommand";
        
        /// <summary>
        /// Uses the protected parameterless base constructor, so displayName stays empty.
        /// folderPath stays empty when the parent has no target path, which makes Start reject the
        /// command.
        /// </summary>
        internal RegistSubFoldersCommand(FolderReference parent)
        {
            parentFolder = parent;
            if (parent != null && parent.TargetPath != null
                && string.IsNullOrEmpty(parent.TargetPath.PathIs) == false)
            {
                //パスが取得できる場合は整理するためパスを指定する
                folderPath = parent.TargetPath.PathIs;
            }
        }

        public override ResultCode Start()
        {
            // Virtual parents are refused here, so the inherited thread always starts with fType
            // SubFolder.
            if (parentFolder == null 
                || string.IsNullOrEmpty(folderPath) 
                || FileOperation.Instance.Processor.IsVirtualFolder(parentFolder.FolderType))
            {
                return ResultCode.Error_InvalidArgument;
            }

            if (status != FoCommandStatus.Ready)
            {
                return ResultCode.Error_Busy;
            }

            //スレッドを起動する
            status = FoCommandStatus.Processing;
            if (procThread == null)
            {
                stopEvent.Reset();
                try
                {
                    procThread = new System.Threading.Thread(new System.Threading.ThreadStart(RegistSubFolderThread));
                    procThread.IsBackground = true;
                    procThread.Priority = System.Threading.ThreadPriority.BelowNormal;
                    procThread.Start();
                }
                catch (Exception ex)
                {
                    procThread = null;
                    // The hiding className constant applies only to code in this class;
                    // RegistSubFolderThread in the base still logs under the base class name.
                    Log.Logging.Error(className, "Start", "Thread.Start()", ex);
                }
            }

            return ResultCode.NoError;
        }
    }
}
