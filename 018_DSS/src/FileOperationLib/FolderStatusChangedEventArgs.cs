/*
 * Event arguments for folder change notices. A base class holds the affected folders and the kind
 * of change. A plain subclass serves PC folders, and a device subclass adds the device and media
 * setting. The fields are internal, so this library, e.g. SyncNotify, writes them directly while
 * handlers read them through the getters; TargetFolders and statusChangeType also have public
 * setters.
 */
using System;
using System.Collections.Generic;

using DSS.DeviceOperation;
using DSS.FolderLib;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// フォルダ変更通知イベント引数クラス
    /// </summary>
    public class FolderStatusChangedEventArgsBase : EventArgs
    {
        /// <summary>
        /// 処理対象フォルダ一覧
        /// </summary>
        internal List<FolderReference> targetFolders;
        /// <summary>
        /// フォルダ変更種類
        /// </summary>
        internal FolderStatusChangedType  changeType;

        /// <summary>
        /// 処理対象フォルダ一覧を取得/設定する
        /// </summary>
        public List<FolderReference> TargetFolders
        {
            get { return this.targetFolders; }
            set { this.targetFolders = value; }
        }

        /// <summary>
        /// フォルダ変更種類を取得/設定する
        /// </summary>
        public FolderStatusChangedType statusChangeType
        {
            get { return this.changeType; }
            set { this.changeType = value; }
        }
    }

    public class FolderStatusChangedEventArgs : FolderStatusChangedEventArgsBase
    {
    }

    /// <summary>
    /// SyncNotify's device size notice sets only targetDevice here, so targerMediaSetting keeps its
    /// default in that case.
    /// </summary>
    public class DeviceFolderStatusChangedEventArgs : FolderStatusChangedEventArgsBase
    {
        /// <summary>
        /// 音声デバイス
        /// </summary>
        internal Device targetDevice;

        /// <summary>
        ///  メディアタイプ
        /// </summary>
        internal MediaSetting targerMediaSetting;

        /// <summary>
        ///  音声デバイスを取得する
        /// </summary>
        public Device TargetDevice { get { return this.targetDevice; } }

        /// <summary>
        ///  メディアタイプを取得する
        /// </summary>
        public MediaSetting TargetMediaSetting { get { return this.targerMediaSetting; } }
    }
}
