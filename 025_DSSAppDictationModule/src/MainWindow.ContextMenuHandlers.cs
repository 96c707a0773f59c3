/*
 * Connects the right-click menu items of the two grids held by wkaDataField to MainWindow's click
 * methods, so the grids only raise delegates and the form does the work. ContentsListsGridlines
 * receives the file actions, the recognition-queue and adaptation actions, and a set of check
 * delegates taken from wkaDataField.FileEvent. InformationGridlines receives only the file
 * actions, pointed at the same methods, so a change to one click method affects both panes. The
 * method also subscribes ShortcutRefreshEvent to the hotkey refresh event and logs a debug line;
 * wkaDataField and its grids must already exist when it runs.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Net.Mail;
using DSS.GUIControlLib;

namespace DSS.App.DictationModule
{
    /// <summary>
    /// メインウィンドウ
    /// </summary>
    public partial class MainWindow : Form
    {

        #region コンテキストメニュー関連メソッド

        /// <summary>
        /// コンテキストメニューの各項目に対してイベントハンドラの登録
        /// </summary>
        private void SetContextMenuHandler()
        {
            // Each target is wrapped in a System.EventHandler, so every click method named here
            // must keep the (object sender, EventArgs e) signature; the single
            // playStopMenuItem_Click target covers both playing and stopping.
            this.wkaDataField.ContentsListsGridlines.PlayHandler = new System.EventHandler(this.playStopMenuItem_Click);                                             //音声再生/停止

            // Queue addition reuses AddToRecognitionQueueMenuItem_Click, the same target given to
            // InformationGridlines below, so both panes enqueue through one path.
            this.wkaDataField.ContentsListsGridlines.AddToRecognitionQueueHandler = new System.EventHandler(this.AddToRecognitionQueueMenuItem_Click);              //認識キューに追加
            this.wkaDataField.ContentsListsGridlines.EditDictationHandler = new System.EventHandler(this.EditDictationMenuItem_Click);                             //入力の取消し
            this.wkaDataField.ContentsListsGridlines.ConvertDictationHandler = new System.EventHandler(this.ConvertDictationMenuItem_Click);                       //転送操作
            // Encrypt and decrypt get separate targets, unlike play and stop, so the grid decides
            // which of the two entries to raise.
            this.wkaDataField.ContentsListsGridlines.EncryptHandler = new System.EventHandler(this.encryptMenuItem_Click);                                          //暗号化
            this.wkaDataField.ContentsListsGridlines.DecryptHandler = new System.EventHandler(this.decryptMenuItem_Click);                                          //解除
            this.wkaDataField.ContentsListsGridlines.EditJobDataHandler = new System.EventHandler(this.editJobDataMenuItem_Click);                                   //ジョブ属性編集
            // Email and FTP sending are likewise split into two targets.
            this.wkaDataField.ContentsListsGridlines.SubmitForEmailHandler = new System.EventHandler(this.submitForEmailMenuItem_Click);                             //メール添付送信
            this.wkaDataField.ContentsListsGridlines.SubmitForFTPHandler = new System.EventHandler(this.submitForFTPMenuItem_Click);                                 //FTP送信
            this.wkaDataField.ContentsListsGridlines.OpenDocumentHandler = new System.EventHandler(this.openDocumentMenuItem_Click);                                  //転記文書を開く
            this.wkaDataField.ContentsListsGridlines.AssociateWithDocumenttHandler = new System.EventHandler(this.associateWithDocumentMenuItem_Click);                //転記文書を関連付ける
            this.wkaDataField.ContentsListsGridlines.RemoveAssociateWithDocumenttHandler = new System.EventHandler(this.removeAssociationWithDocumentMenuItem_Click);  //転記文書との関連付けを解除する
            this.wkaDataField.ContentsListsGridlines.CopyToFolderHandler = new System.EventHandler(this.copyToFolderMenuItem_Click);                                   //フォルダへコピー
            this.wkaDataField.ContentsListsGridlines.MoveToFolderHandler = new System.EventHandler(this.moveToFolderMenuItem_Click);                                   //フォルダへ移動
            this.wkaDataField.ContentsListsGridlines.DeleteHandler = new System.EventHandler(this.deleteMenuItem_Click);                                              //ごみ箱へ移動
            // Restore and start-transcription are set to null rather than to a method, so this
            // form supplies no action for them; what the grid does with a null handler decides how
            // those entries behave.
            this.wkaDataField.ContentsListsGridlines.RestoreHandler = null;                                         //元に戻す
            this.wkaDataField.ContentsListsGridlines.StartTranscriptionHandler = null;                                                  //文字起こし開始
            // changeStatusMenuItem_Click is the last file action shared with InformationGridlines;
            // everything from the next group down is wired only on ContentsListsGridlines.
            this.wkaDataField.ContentsListsGridlines.ChangeStatusHandler = new System.EventHandler(this.changeStatusMenuItem_Click);                                 //ステータス変更
            // AddToAdaptationWaitingList is assigned here and again at the end of the next group,
            // both times to AddToAdaptationDataMenuItem_Click, so the property ends up with that
            // same target either way.
            this.wkaDataField.ContentsListsGridlines.AddToAdaptationWaitingList = new System.EventHandler(this.AddToAdaptationDataMenuItem_Click);                     //適用待機リスト追加

            // Starting and stopping recognition use two separate targets, and each is paired below
            // with its own check delegate from FileEvent.
            this.wkaDataField.ContentsListsGridlines.StartVRHandler = new System.EventHandler(this.StartRecognitionQueueMenuItem_Click);              //認識開始
            this.wkaDataField.ContentsListsGridlines.StopVRHandler = new System.EventHandler(this.StopRecognitionQueueMenuItem_Click);                //停止
            this.wkaDataField.ContentsListsGridlines.MoveToTopHandler = new System.EventHandler(this.MoveToTheTopPositionMenuItem_Click);               //先頭へ移動
            // Requeue, details and the adaptation entries that follow are wired only here;
            // InformationGridlines gets none of them.
            this.wkaDataField.ContentsListsGridlines.ReQueueHandler = new System.EventHandler(this.RequeueMenuItem_Click);                              //再認識
            this.wkaDataField.ContentsListsGridlines.DetailsHandler = new System.EventHandler(this.DetailsMenuItem_Click);                             //詳細
            this.wkaDataField.ContentsListsGridlines.AdaptAllFilesHandler = new System.EventHandler(this.AdaptAllFilesMenuItem_Click);                  //適応データ更新
            this.wkaDataField.ContentsListsGridlines.DoVocAdaptHandler = new System.EventHandler(this.DoVocabularyAdaptationMenuItem_Click);            //語彙適応実行
            this.wkaDataField.ContentsListsGridlines.DoAcoAdaptHandler = new System.EventHandler(this.DoAcousticAdaptationMenuItem_Click);             //音響適応実行
            // One RemoveFromTheQueueMenuItem_Click serves both the recognition queue and the
            // adaptation waiting list, and ClearTheQueueMenuItem_Click does the same for clearing,
            // so a change to either method affects both lists.
            this.wkaDataField.ContentsListsGridlines.RemoveHandler = new System.EventHandler(this.RemoveFromTheQueueMenuItem_Click);                    //認識キューから削除/適用待機リストから削除
            this.wkaDataField.ContentsListsGridlines.ClearQueueHandler = new System.EventHandler(this.ClearTheQueueMenuItem_Click);                     //認識キュー（適用待機リスト）全消去
            // Check-all and uncheck-all use two separate targets, each with a matching check
            // delegate below.
            this.wkaDataField.ContentsListsGridlines.CheckAllItemsHandler = new System.EventHandler(this.CheckAllItemsInVRQueueMenuItem_Click);         //全選択
            this.wkaDataField.ContentsListsGridlines.UncheckAllItemsHandler = new System.EventHandler(this.UncheckAllItemsInVRQueueMenuItem_Click);      //選択解除
            this.wkaDataField.ContentsListsGridlines.AddToAdaptationWaitingList = new System.EventHandler(this.AddToAdaptationDataMenuItem_Click);        //フォルダ内をすべて適用待機リストへ

            //認識キュー右クリックメニューの表示、非表示判断
            this.wkaDataField.ContentsListsGridlines.StartVRCheckHandler = this.wkaDataField.FileEvent.StartVoiceRecognitionQueueCheck;             //認識開始
            // The check delegates are assigned as method groups from wkaDataField.FileEvent,
            // without a new EventHandler wrapper, so their signatures must match whatever delegate
            // types these properties declare rather than the click signature.
            this.wkaDataField.ContentsListsGridlines.StopVRCheckHandler = this.wkaDataField.FileEvent.StopVoiceRecognitionQueueCheck;               //停止
            this.wkaDataField.ContentsListsGridlines.MoveToTopCheckHandler = this.wkaDataField.FileEvent.MoveToTopQueueCheck;                       //先頭へ移動
            this.wkaDataField.ContentsListsGridlines.RemoveCheckHandler = this.wkaDataField.FileEvent.RemoveFromQueueCheck;                         //認識キューから削除/適用待機リストから削除
            this.wkaDataField.ContentsListsGridlines.CheckAllCheckHandler = this.wkaDataField.FileEvent.CheckAllItemsCheck;                         //全選択
            this.wkaDataField.ContentsListsGridlines.UncheckAllCheckHandler = this.wkaDataField.FileEvent.UncheckAllItemsCheck;                     //選択解除
            this.wkaDataField.ContentsListsGridlines.RequeueCheckHandler = this.wkaDataField.FileEvent.RequeueCheck;                               //再認識
            this.wkaDataField.ContentsListsGridlines.DetailsCheckHandler = this.wkaDataField.FileEvent.DetailCheck;                                //詳細
            this.wkaDataField.ContentsListsGridlines.CleartheQueueCheckHandler = this.wkaDataField.FileEvent.CleartheQueueCheck;                  //認識キュー（適用待機リスト）全消去
            this.wkaDataField.ContentsListsGridlines.AdaptAllFilesCheckHandler = this.wkaDataField.FileEvent.AdaptAllFilesCheck;                  //適応データ更新
            this.wkaDataField.ContentsListsGridlines.DoVocAdaptCheckHandler = this.wkaDataField.FileEvent.DoVocAdaptCheck;                        //語彙適応実行
            // Every queue and adaptation action wired above has a counterpart check delegate in
            // this group except AddToAdaptationWaitingList, which is given none.
            this.wkaDataField.ContentsListsGridlines.DoAcoAdaptCheckHandler = this.wkaDataField.FileEvent.DoAcoAdaptCheck;                        //音響適応実行
            #region 連携機能関連
            // InformationGridlines receives the same click methods as the file actions of
            // ContentsListsGridlines, in the same order, so a menu choice runs identical code in
            // either pane.
            this.wkaDataField.InformationGridlines.PlayHandler = new System.EventHandler(this.playStopMenuItem_Click);                                             //音声再生/停止

            this.wkaDataField.InformationGridlines.AddToRecognitionQueueHandler = new System.EventHandler(this.AddToRecognitionQueueMenuItem_Click);              //認識キューに追加
            this.wkaDataField.InformationGridlines.EditDictationHandler = new System.EventHandler(this.EditDictationMenuItem_Click);                             //入力の取消し
            this.wkaDataField.InformationGridlines.ConvertDictationHandler = new System.EventHandler(this.ConvertDictationMenuItem_Click);                       //転送操作
            this.wkaDataField.InformationGridlines.EncryptHandler = new System.EventHandler(this.encryptMenuItem_Click);                                          //暗号化
            this.wkaDataField.InformationGridlines.DecryptHandler = new System.EventHandler(this.decryptMenuItem_Click);                                          //解除
            this.wkaDataField.InformationGridlines.EditJobDataHandler = new System.EventHandler(this.editJobDataMenuItem_Click);                                   //ジョブ属性編集
            this.wkaDataField.InformationGridlines.SubmitForEmailHandler = new System.EventHandler(this.submitForEmailMenuItem_Click);                             //メール添付送信
            this.wkaDataField.InformationGridlines.SubmitForFTPHandler = new System.EventHandler(this.submitForFTPMenuItem_Click);                                 //FTP送信
            this.wkaDataField.InformationGridlines.OpenDocumentHandler = new System.EventHandler(this.openDocumentMenuItem_Click);                                  //転記文書を開く
            this.wkaDataField.InformationGridlines.AssociateWithDocumenttHandler = new System.EventHandler(this.associateWithDocumentMenuItem_Click);                //転記文書を関連付ける
            this.wkaDataField.InformationGridlines.RemoveAssociateWithDocumenttHandler = new System.EventHandler(this.removeAssociationWithDocumentMenuItem_Click);  //転記文書との関連付けを解除する
            this.wkaDataField.InformationGridlines.CopyToFolderHandler = new System.EventHandler(this.copyToFolderMenuItem_Click);                                   //フォルダへコピー
            this.wkaDataField.InformationGridlines.MoveToFolderHandler = new System.EventHandler(this.moveToFolderMenuItem_Click);                                   //フォルダへ移動
            this.wkaDataField.InformationGridlines.DeleteHandler = new System.EventHandler(this.deleteMenuItem_Click);                                              //ごみ箱へ移動
            // As in the contents grid, restore and start-transcription stay null here too.
            this.wkaDataField.InformationGridlines.RestoreHandler = null;                                           //元に戻す
            this.wkaDataField.InformationGridlines.StartTranscriptionHandler = null;                                                        //文字起こし開始
            // No queue, adaptation or check delegates are set on this grid, so none of those
            // handlers are supplied for it.
            this.wkaDataField.InformationGridlines.ChangeStatusHandler = new System.EventHandler(this.changeStatusMenuItem_Click);                                 //ステータス変更
            #endregion

            //ショートカットキー押下時感知イベントを追加
            this.wkaDataField.ToolsEvent.HotkeyRefresh += new EventOperation.HotkeyRefreshEvent(this.ShortcutRefreshEvent);

            // Runs after the hotkey subscription above; because that subscription uses +=, calling
            // SetContextMenuHandler a second time would attach ShortcutRefreshEvent again and run
            // it once per call on each refresh, whereas the handler properties are simply assigned
            // anew.
            Log.Output(Log.LogType.DEBUG, "DictationModule.MainWindow", "SetContextMenuHandler", "InfomationPane,ContextPaneのイベントハンドラ登録終了");
        }

        #endregion
    }
}
