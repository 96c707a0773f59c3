/*
 * Three event argument types that ask listeners to act: a list of folders whose attribute changed,
 * a dictation to queue for recognition in a given folder, and a command telling the adaptation
 * data handler what happened. Every property is publicly settable. Each starts as null or as its
 * enum's first member until someone sets it.
 */
using System;
using System.Collections.Generic;

using DSS.DictationLib;
using DSS.FolderLib;

namespace DSS.FileOperationLib
{
    public class ChangeFolderAttributeEventArgs : EventArgs
    {
        private List<FolderReference> targetFolderList;

        public List<FolderReference> TargetFolderList { get { return this.targetFolderList; } set { this.targetFolderList = value; } }
    }

    public class AddToRecognitionQueueRequestEventArgs : EventArgs
    {
        public DictationReference DictationReference { get; set; }
        public FolderReference TargetFolder { get; set; }
    }

    public class AdaptationDataRedirectRequestEventArgs : EventArgs
    {
        public enum RequestCommand
        {
            AttributeChange,    //  フォルダ属性の設定が変更された
            Refresh,            //  フォルダの状態を更新する
            RuleChanged,        //  ルールの設定(ON/OFF、ブロックの有無、及びその内容)に変化があった
            AccessStatusChanged,//  アクセス権が変わった
            ItemAdded,          //  適応用データを追加した
        }
        public RequestCommand Command { get; set; }
    }
}
