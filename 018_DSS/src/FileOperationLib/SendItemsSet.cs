using System;
using System.Collections.Generic;
using DSS.FolderLib;
using DSS.DictationLib;
namespace DSS.FileOperationLib
{
    /// <summary>
    /// IDPS設定ファイルから取得したSendItem毎の設定保持
    /// 配下にSendItemを保持しSendItem単位の処理結果を保持する
    /// </summary>
    class SendItemsSet
    {
        /// <summary>
        /// 適応用データの場合にTrue
        /// </summary>
        internal bool IsAdaptationData = false;
        /// <summary>
        /// IDPS送信指示ファイル設定の指定文字列
        /// WITHDOCUMENT
        /// 　音声、文書（SR文書/文書）あわせて送信する。
        /// VOICEONLY
        /// 　音声のみを送信する。
        /// DOCUMENTONLY
        /// 　文書（SR文書/文書）のみを送信する。
        /// </summary>
        internal String SendItem = "";
        /// <summary>
        /// IDPS送信指示ファイル設定の内容をインスタンス化して保持するための項目群
        /// ヘッダ行　送信指示ファイル作成指示(¥で区切る){0}
        /// 管理ファイル名称{1}
        /// 音声再生アプリケーションのフルパス¥音声の作成者¥変換する音声の音声ID　{2}
        /// 音声文書のフルパス	SR作成温泉文字のフルパス{3},{4}
        /// 返信時の暗号化処理に使用するパスワード
        /// </summary>
        internal String InstructionComment = "";
        /// <summary>
        /// Empty strings rather than null so that the path fields can be concatenated or compared
        /// without checks.
        /// </summary>
        internal String ManagementFile = "";
        internal String VoiceRecognizedDocument = "";
    }

    /// <summary>
    /// One delivery target paired with the groups of files to send to it; SendItems is never
    /// created here and starts null.
    /// </summary>
    class SendItem
    {
        /// <summary>
        /// 送信先情報
        /// </summary>
        internal Delivery SendTargetInfo;

        /// <summary>
        /// 送信対象ファイルの種別CODE
        /// 項目は複数　ex.音声、文書両方を送信して欲しい。
        /// </summary>
        internal List<SendItemsSet> SendItems;
    }

    /// <summary>
    /// sentResult starts true and stays true only while every group sent succeeds.
    /// </summary>
    class SentItemSet
    {
        /// <summary>
        /// 送信完了したGroup(SendItem＋SendItemSet)を保持
        /// </summary>
        internal SendItemsSet SentItem;
        /// <summary>
        /// 送信群の処理結果
        /// SendItemSet群全てが成功すると成功
        /// </summary>
        internal bool  sentResult = true;
    }

    /// <summary>
    /// Settings for one received file; the recipient lists start null, while the strings start
    /// empty and routingAttribute is created up front.
    /// </summary>
    class ReceivedFiles
    {
        /// <summary>
        /// 受取方法
        /// </summary>
        internal SendReceiveMethod receivedMethod;
        /// <summary>
        /// メールの送信元
        /// </summary>
        internal String mailFrom = "";
        /// <summary>
        /// メールの送信先(To)
        /// </summary>
        internal List<string> MailTo;
        /// <summary>
        /// メールの送信先(Cc)
        /// </summary>
        internal List<string> MailCc;
        /// <summary>
        /// メールの送信先(Bcc)
        /// </summary>
        internal List<string> MailBcc;
        /// <summary>
        /// メールの暗号化モード
        /// </summary>
        internal bool encrypted = false;
        /// <summary>
        /// メールのタイトル
        /// </summary>
        internal String mailSubject = "";
        /// <summary>
        /// メールの本文
        /// </summary>
        internal String mailBody = "";
        /// <summary>
        /// メール添付方法に使用するリソースファイル
        /// </summary>
        internal ReplyEncryption routingAttribute = new ReplyEncryption();

        internal String receivedFile = "";

        internal String FtpProfile = "";
    }
}
