using System;
using System.Collections.Generic;
using interop.SoltaRel;

namespace DSS.DeviceOperation
{
    #region AdvancedWirelessDownloadクラス

    /// <summary>
    /// Advanced Wireless Downloadの情報を管理するクラス
    /// </summary>
    public class AdvancedWirelessDownload : ICloneable
    {
        /// <summary>
        /// Wireless Download設定
        /// </summary>
        public OnOffSetting                         wirelessDownloadSetting;
        /// <summary>
        /// Wireless Download設定ロック
        /// </summary>
        public LockSetting                          wirelessDownloadLockSetting;
        /// <summary>
        /// ホスト名
        /// </summary>
        public string                               hostName;
        /// <summary>
        /// ポート番号
        /// </summary>
        public ushort                               port;
        /// <summary>
        /// クロック同期設定
        /// </summary>
        public OnOffSetting                         clockSynchronizatiionSetting;
        /// <summary>
        /// ダウンロード後のファイル削除設定
        /// </summary>
        public DownloadDeleteCondition              deleteCondition;
        /// <summary>
        /// パージ経過日数
        /// </summary>
        public ushort                               deletePurgeDays;
        /// <summary>
        /// 音声ファイルのリネームダウンロード
        /// </summary>
        public OnOffSetting                         renameDownload;
        /// <summary>
        /// WAV変換設定
        /// </summary>
        public OnOffSetting                         wavConversion;
        /// <summary>
        /// wav変換音質設定
        /// </summary>
        public WAVConversionSoundQuality            wavConversionSoundQuality;
        /// <summary>
        /// ダウンロードファイルの保存先設定のキー（WV で音声認証ダウンロード時の設定 ）
        /// 音声認証ダウンロードパス
        /// </summary>
        public Dictionary<DeviceVoiceFolderNo, string> downloadPath = new Dictionary<DeviceVoiceFolderNo,string>();
        /// <summary>
        /// ダウンロードファイルの保存先設定の書込み判定（WV で音声認証ダウンロード時の設定 ）
        /// </summary>
        public bool downloadPathWrite = true;
        /// <summary>
        /// リネームセパレータ
        /// </summary>
        public RenameSeparator renameSeparator;

        /// <summary>
        /// Wifiファイルリネーダのリネーム書式：作成日時
        /// </summary>
        public byte ren_createdDate; 
        /// <summary>
        /// Wifiファイルリネーダのリネーム書式：作成者ID
        /// </summary>
        public byte ren_authorId;
        /// <summary>
        /// Wifiファイルリネーダのリネーム書式：Worktype ID
        /// </summary>
        public byte ren_workTypeId;
        /// <summary>
        /// Wifiファイルリネーダのリネーム書式：Job Number
        /// </summary>
        public byte ren_jobNumber;
        /// <summary>
        /// Wifiファイルリネーダのリネーム書式：FileName
        /// </summary>
        public byte ren_fileName;
        /// <summary>
        /// Wifiファイルリネーダのリネーム書式：Option 1
        /// </summary>
        public byte ren_optionItem1;
        /// <summary>
        /// Wifiファイルリネーダのリネーム書式：Option 2
        /// </summary>
        public byte ren_optionItem2;
        /// <summary>
        /// Wifiファイルリネーダのリネーム書式：Option 3
        /// </summary>
        public byte ren_optionItem3;
        /// <summary>
        /// Wifiファイルリネーダのリネーム書式：Option 4
        /// </summary>
        public byte ren_optionItem4;
        /// <summary>
        /// Wifiファイルリネーダのリネーム書式：Option 5
        /// </summary>
        public byte ren_optionItem5;
        /// <summary>
        /// Wifiファイルリネーダのリネーム書式：Option 6
        /// </summary>
        public byte ren_optionItem6;
        /// <summary>
        /// Wifiファイルリネーダのリネーム書式：Option 7
        /// </summary>
        public byte ren_optionItem7;
        /// <summary>
        /// Wifiファイルリネーダのリネーム書式：Option 8
        /// </summary>
        public byte ren_optionItem8;
        /// <summary>
        /// Wifiファイルリネーダのリネーム書式：Option 9
        /// </summary>
        public byte ren_optionItem9;
        /// <summary>
        /// Wifiファイルリネーダのリネーム書式：Option 10
        /// </summary>
        public byte ren_optionItem10;     
        
        /// <summary>
        /// Wifiファイルリネーダ優先度書式：Priority
        /// </summary>
        public byte ren_priorityLevel;
        /// <summary>
        /// Wifiファイルリネーダ優先度書式： Completed Date
        /// </summary>
        public byte ren_completedDate;
        /// <summary>
        /// Wifiファイルリネーダ優先度書式： Downloaded Date
        /// </summary>
        public byte ren_downloadedDate;
        /// <summary>
        /// Wifiファイルリネーダ優先度書式：Priority
        /// </summary>
        public byte ren_priority;


        #region ICloneable メンバ
        /// <summary>
        /// インスタンスのクローンを作成する
        /// </summary>
        /// <returns>作成したインスタンス</returns>
        public object Clone()
        {
            // MemberwiseClone leaves downloadPath shared. Adding, removing or changing a folder
            // path through the clone also changes the original. The other fields are copied as
            // they are.
            return MemberwiseClone();
        }
        #endregion
    }

    #endregion

    /// <summary>
    /// AdvancedWirelessDownloadクラス拡張
    /// </summary>
    public class AdvancedWirelessDownloadEx : ICloneable
    {
        /// <summary>
        /// Folder Passwordの設定
        /// </summary>
        public EncryptionPassword           folderPassword;
        /// <summary>
        /// ダウンロードファイル設定
        /// </summary>
        public DownloadSetting              downloadFileTypes;

        /// <summary>
        /// 標準AdvancedWirelessDownload情報を管理するインスタンス
        /// </summary>
        public AdvancedWirelessDownload     advancedWirelessDownload = new AdvancedWirelessDownload();


        #region ICloneable メンバ
        /// <summary>
        /// インスタンスのクローンを作成する
        /// </summary>
        /// <returns>作成したインスタンス</returns>
        public object Clone()
        {
            // This is a shallow copy: the clone points to the same AdvancedWirelessDownload
            // instance, so any change made through clone.advancedWirelessDownload shows in the
            // original too. folderPassword and downloadFileTypes are copied as the fields are.
            return MemberwiseClone();
        }
        #endregion
    }
}
