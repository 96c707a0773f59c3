/*
 * Reports a finished intake-style command (download, import, copy, edit or e-mail/FTP), the items
 * it took in and how they are to be auto-sent. The setters are internal, so only this library
 * fills the object and handlers can only read it.
 */
using System;
using System.Collections.Generic;

using DSS.DictationLib;

namespace DSS.FileOperationLib
{
    public class DownloadCommandCompleteEventArgs : EventArgs
    {
        public enum CommandType
        {
            Unknown,
            Download,
            Import,
            Copy,
            Edit,
            EmailFTP,
        }

        /// <summary>
        /// A new instance starts at Unset because it is the first member.
        /// </summary>
        public enum AutoSendType
        {
            Unset,                  //  自動送信状態指定なし
            AccordingOptionSetting, //  オプション設定に準ずる
            SpecifiedDisable,       //  無効として自動送信する
            SpecifiedEnable,        //  有効として自動送信する
        }

        private CommandType command;
        private AutoSendType autoSend;

        /// <summary>
        /// 取込み対象(取込みが行われた対象)の音声メモ情報一覧。
        /// </summary>
        public List<WorkItemProperties> DownloadedItemArray { get; internal set; }

        public CommandType Command { get { return command;} internal set { command = value;} }
        public AutoSendType AutoSend { get{return autoSend;} internal set{ autoSend = value;} }
    }
}
