/*
 * Switches the main window's toolbars between a small and a large icon set: it reloads every
 * button image from Accessor and resizes the buttons and separators to match. SetSmallIcon loads
 * images whose keys end in _22 and sets StandardToolbar, editToolbar and VoiceToolbar to scale
 * images to 22 x 22. It sizes most standard and edit buttons at ButtonWidth x ButtonHeight (23 x
 * 22) and separators at 6 x SeparaterButtonHeight (6 x 25). SetLargeIcon does the same with _32
 * keys, a 32 x 32 scale and literal 32-pixel sizes, and never reads the three constants. Both end
 * by calling ToolItem_Enable, invalidating the form and writing a trace entry.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using DSS.GUIControlLib;
using DSS.GUIResourceLib;


namespace DSS.App.DictationModule
{
    /// <summary>
    /// ディクテーションモジュールのメインウィンドウのクラスです。
    /// </summary>
    public partial class MainWindow : System.Windows.Forms.Form
    {
        #region icons
        /// <summary>
        /// 現在のツールバーボタンの高さを設定する変換値
        /// </summary>
        const int ButtonHeight = 22;
        /// <summary>
        /// 現在のツールバーボタンの幅を設定する変換値
        /// </summary>
        const int ButtonWidth = 23;
        /// <summary>
        /// 現在のツールバーのボタン区切りの高さを設定する変換値
        /// </summary>
        const int SeparaterButtonHeight = 25;
        /// <summary>
        /// ツールバーのボタン画像サイズを小さく設定
        /// </summary>
        private void SetSmallIcon()
        {
            // メインメニューツールバーにスモールアイコンを追加
            NewDictationButton.Image = Accessor.GetImage("DM_TM_Icon_TB_NewDictation_22");
            // Images are looked up by resource key, and each _22 key here has a _32 twin in
            // SetLargeIcon. A new button therefore needs an image of each size in the resource
            // library and a matching line in both methods. Assigning Image does not resize the
            // item; sizes are set in a separate pass further down.
            EditDictationButton.Image = Accessor.GetImage("DM_TM_Icon_TB_EditDictation_22");
            ConvertDictationButton.Image = Accessor.GetImage("DM_TM_Icon_TB_ConvertFileFormat_22");
            ImportDictationButton.Image = Accessor.GetImage("DM_TM_Icon_TB_Import_22");
            ExportDictationButton.Image = Accessor.GetImage("DM_TM_Icon_TB_Export_22");
            SpritButton.Image = Accessor.GetImage("DM_TM_Icon_TB_Split_22");
            JoinButton.Image = Accessor.GetImage("DM_TM_Icon_TB_Join_22");
            EncryptButton.Image = Accessor.GetImage("DM_TM_Icon_TB_Encrypt_22");
            DecryptButton.Image = Accessor.GetImage("DM_TM_Icon_TB_Decrypt_22");
            // These three document buttons also appear twice in the size pass below. The second
            // assignment, to ButtonWidth x ButtonHeight, is the size they end with.
            openDocumentButton.Image = Accessor.GetImage("DM_TM_Icon_TB_OpenDocumet_22");
            associateDocumentButton.Image = Accessor.GetImage("DM_TM_Icon_TB_AssociateDocument_22");
            removeAssociateDocumentButton.Image = Accessor.GetImage("DM_TM_Icon_TB_RemoveAssosiation_22");
            InsertIndexButton.Image = Accessor.GetImage("DM_TM_Icon_TB_AddIndex_22");
            DeleteIndexButton.Image = Accessor.GetImage("DM_TM_Icon_TB_DeleteIndex_22");
            ViewAllIndexButton.Image = Accessor.GetImage("DM_TM_Icon_TB_ViewIndex_22");
            // introscanButton and editJobDataButton receive an image here but no size in this
            // method, so their size is not changed by an icon switch.
            introscanButton.Image = Accessor.GetImage("DM_TM_Icon_TB_IntroScan_22");
            editJobDataButton.Image = Accessor.GetImage("DM_TM_Icon_TB_EditJobData_22");
            ChangeStatusButton.Image = Accessor.GetImage("DM_TM_Icon_TB_ChangeStatus_22");
            RefreshButton.Image = Accessor.GetImage("DM_TM_Icon_TB_Refresh_22");
            SwichPlaybackButton.Image = Accessor.GetImage("DM_TM_Icon_TB_ViewPlaybackWindow_22");

            // EditToolbarにスモールアイコンを追加
            CutButton.Image = Accessor.GetImage("DM_TM_Icon_TB_Cut_22");
            // The edit toolbar images are set here in Cut, Copy order, while the size pass lists
            // Copy first. The order does not matter because each statement touches a separate
            // item.
            CopyButton.Image = Accessor.GetImage("DM_TM_Icon_TB_Copy_22");
            PasteButton.Image = Accessor.GetImage("DM_TM_Icon_TB_Paste_22");
            DeleteButton.Image = Accessor.GetImage("DM_TM_Icon_TB_Delete_22");
            CopyToFolderButton.Image = Accessor.GetImage("DM_TM_Icon_TB_CopyToFolder_22");
            MoveToFolderButton.Image = Accessor.GetImage("DM_TM_Icon_TB_MoveToFolder_22");

            // ExportToolbarにスモールアイコンを追加
            SubmitEMailSplitButton.Image = Accessor.GetImage("DM_TM_Icon_TB_SubmitEmail_22");
            // The e-mail and send/receive items here are split buttons. Only the button face gets
            // an image; items in their drop-downs are not given images by this method.
            SubmitFTPButton.Image = Accessor.GetImage("DM_TM_Icon_TB_SubmitFTP_22");
            SendRecerveSplitButton.Image = Accessor.GetImage("DM_TM_Icon_TB_SendReceive_22");


            // VoiceToolbarにスモールアイコンを追加
            doRealTimeVoiceRecognitionBtn.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_DoOnlineVR_22");
            // This key has no VR_TB_VR_ segment, unlike the keys next to it. Keys must stay
            // exactly as written for the lookup to find the 22-pixel image.
            addToRecognitionQueueBtn.Image = Accessor.GetImage("DM_TM_Icon_AddToVRWaitingList_22");
            startRecognitionQueueBtn.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_StartQueue_22");
            stopRecognitionQueueBtn.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_StopQueue_22");
            requeueMenuItemBtn.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_Requeue_22");
            addToAdaptationBtn.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_AddToAdaptation_22");
            adaptAllFilesBtn.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_AdaptAll_22");
            doVocabularyAdaptationBtn.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_DoVocAdapt_22");
            doAcousticAdaptationBtn.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_DoAcoAdapt_22");
            removeFromTheQueueBtn.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_RemoveFromQueue_22");
            clearTheQueueBtn.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_ClearQueue_22");

            // ToolStripMenuItemにスモールアイコンを追加
            checkAllItemsBtn.Image = Accessor.GetImage("DM_TM_Icon_CheckAllItems_22");
            // These three items get images by keys that have no TB segment. They are resized with
            // the voice buttons at the end of the size pass.
            uncheckAllItemsBtn.Image = Accessor.GetImage("DM_TM_Icon_UncheckAllItems_22");
            addFieldsToTemplateBtn.Image = Accessor.GetImage("DM_TM_Icon_AddFieldsToTemplate_22");

            // ツールバーのサイズ設定
            #region ツールバーにSmallアイコンを登録する

            StandardToolbar.ImageScalingSize = new System.Drawing.Size(22, 22);
            
            // First size for the document buttons, 22 x 22. It is replaced further down by
            // ButtonWidth x ButtonHeight (23 x 22), which is the size they keep.
            openDocumentButton.Size = new System.Drawing.Size(22, 22);                           // 音声データの文書化
            associateDocumentButton.Size = new System.Drawing.Size(22, 22);                      // 音声データに簡易メモを添付
            removeAssociateDocumentButton.Size = new System.Drawing.Size(22, 22);                // 文書と音声データの関連付けを解除

            // Standard buttons use the constants: 23 wide by 22 tall. That is one pixel wider than
            // the 22 x 22 image scale set on StandardToolbar just above.
            NewDictationButton.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);        //標準ツールバーアイコン          
            EditDictationButton.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);       //音声データ再編集
            ConvertDictationButton.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);    //音声データ変換
            // StartVoiceRecognitionButton is resized here, but this method sets no image on it, so
            // it keeps whatever image it already had.
            StartVoiceRecognitionButton.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);// 音声認識リクエストに任意のIDを振って実行依頼する
            // Separators stay 6 wide and take SeparaterButtonHeight, 25. That is three pixels
            // taller than the 22-pixel buttons beside them.
            toolStripSeparator25.Size = new System.Drawing.Size(6, SeparaterButtonHeight);
            ImportDictationButton.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);     // インポートタスクの作成
            ExportDictationButton.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);     // エクスポートタスクの作成
            toolStripSeparator26.Size = new System.Drawing.Size(6, SeparaterButtonHeight);
            SpritButton.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);               // データの分割
            JoinButton.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);                // 分割データを結合する
            toolStripSeparator27.Size = new System.Drawing.Size(6, SeparaterButtonHeight);
            EncryptButton.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);             // 暗号化
            DecryptButton.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);             // 暗号解除
            toolStripSeparator28.Size = new System.Drawing.Size(6, SeparaterButtonHeight);

            // These three buttons end at 23 x 22 here, the same as the other standard buttons.
            openDocumentButton.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);                           
            associateDocumentButton.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);                      
            removeAssociateDocumentButton.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);                
            // Separator after the document group, also 6 x 25.
            toolStripSeparator50.Size = new System.Drawing.Size(6, SeparaterButtonHeight);

            InsertIndexButton.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);         // インデックスの追加
            DeleteIndexButton.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);         // インデックスの削除
            ViewAllIndexButton.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);        // インデックスの表示
            // Setting Size does not move an item. Its place on the toolbar comes from its position
            // in the toolbar's item collection, so separator numbers and the order of these lines
            // say nothing about layout order.
            toolStripSeparator30.Size = new System.Drawing.Size(6, SeparaterButtonHeight);
            ChangeStatusButton.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);        // 音声データのステータス変更
            toolStripSeparator29.Size = new System.Drawing.Size(6, SeparaterButtonHeight);
 
            // RefreshButton gets the standard 23 x 22.
            RefreshButton.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);             // 最新の状態まで更新する

            

            // SwichPlaybackButton is the last standard button whose image is set above.
            SwichPlaybackButton.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);       // 単語・フレーズ再生ウィンドウに切り替える
            toolStripSeparator31.Size = new System.Drawing.Size(6, SeparaterButtonHeight);
            // HotKeyButton and SelectSperkerButton are resized to 23 x 22, but neither gets an
            // image in this method.
            HotKeyButton.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);              // ホットキーをメニュー割り当てる
            SelectSperkerButton.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);       //「表示/非表示の切り替え」アイコンのサイズを指定する

            // The edit toolbar has its own image scale and must be set separately from
            // StandardToolbar. Otherwise its images would keep the previous mode's scale.
            editToolbar.ImageScalingSize = new System.Drawing.Size(22, 22);

            // Edit buttons use the same 23 x 22 constants as the standard toolbar. Changing
            // ButtonWidth or ButtonHeight affects both toolbars in small mode.
            CopyButton.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);                // コピー
            CutButton.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);                 // 切り取り
            PasteButton.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);               // 貼り付け
            DeleteButton.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);              // 削除
            // Separator between the clipboard buttons and the folder buttons, 6 x 25.
            toolStripSeparator32.Size = new System.Drawing.Size(6, SeparaterButtonHeight);
            CopyToFolderButton.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);        // 指定フォルダへコピー
            MoveToFolderButton.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);        // 指定フォルダへ移動
            
            // Both split buttons are fixed at 22 x 22 rather than ButtonWidth. They are one pixel
            // narrower than SubmitFTPButton, which is 23 x 22.
            SubmitEMailSplitButton.Size = new System.Drawing.Size(22, 22);                       // メール添付で外部レシーバーに託送
            SubmitFTPButton.Size = new System.Drawing.Size(ButtonWidth, ButtonHeight);           // FTPで外部レシーバーに託送
            SendRecerveSplitButton.Size = new System.Drawing.Size(22, 22);                       // DictationExchangeでレシーバーに託送

            if (SendRecerveSplitButton.DropDownItems != null)
            {
                foreach (ToolStripMenuItem item in SendRecerveSplitButton.DropDownItems)
                {
                }
            }
            // The voice toolbar scale is set before its buttons are resized, matching the pattern
            // used for the other two toolbars.
            VoiceToolbar.ImageScalingSize = new System.Drawing.Size(22,22);
            // 下部ボタンアイコンのサイズ設定
            doRealTimeVoiceRecognitionBtn.Size = new System.Drawing.Size(22, 22);       // リアルタイム音声認識を実行する
            // Voice buttons use literal 22 x 22 sizes, so a change to ButtonWidth or ButtonHeight
            // does not reach them.
            addToRecognitionQueueBtn.Size = new System.Drawing.Size(22, 22);            // 音声認識リクエストにIDを振って実行依頼する
            startRecognitionQueueBtn.Size = new System.Drawing.Size(22, 22);            // 音声認識待ちキューの処理を開始する
            stopRecognitionQueueBtn.Size = new System.Drawing.Size(22, 22);             // 音声認識待ちキューの処理を停止する
            requeueMenuItemBtn.Size = new System.Drawing.Size(22, 22);                  // 選択した項目を再度キューに挿入する
            addToAdaptationBtn.Size = new System.Drawing.Size(22, 22);                  // 教示リストに教示の対象となる文書を登録する
            adaptAllFilesBtn.Size = new System.Drawing.Size(22, 22);                    // 認識済みで教示対象の文書教示リストに全て登録する
            doVocabularyAdaptationBtn.Size = new System.Drawing.Size(22, 22);           // 語彙教示を実行する
            doAcousticAdaptationBtn.Size = new System.Drawing.Size(22, 22);             // 音響教示を実行する
            removeFromTheQueueBtn.Size = new System.Drawing.Size(22, 22);               // 選択した音声認識リクエストを音声認識待ちキューから削除する
            clearTheQueueBtn.Size = new System.Drawing.Size(22, 22);                    // 音声認識待ちキューをクリアする

            // ツールバー上に追加するアイコンのサイズ設定
            checkAllItemsBtn.Size = new System.Drawing.Size(22, 22);
            // The check, uncheck and template items get 22 x 22 like the voice buttons.
            uncheckAllItemsBtn.Size = new System.Drawing.Size(22, 22);
            addFieldsToTemplateBtn.Size = new System.Drawing.Size(22, 22);


            #endregion

            // Called only after every image and size in this method is in place, so it runs
            // against the finished small-icon layout.
            ToolItem_Enable();
            // Invalidate marks the form for repaint so it redraws with the new icons. The actual
            // painting happens later, when the message loop processes the paint request.
            this.Invalidate();
            // Trace entry naming the class and method, recording the switch to small icons.
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "SetSmallIcon", "アイコンサイズをスモールサイズに変更");
        }

        /// <summary>
        /// ツールバーのボタン画像サイズを大きく設定
        /// </summary>
        private void SetLargeIcon()
        {
            // Mirrors SetSmallIcon with _32 keys and lists the same buttons in the same order.
            // Comparing the two methods line by line shows any button that lacks a counterpart.
            NewDictationButton.Image = Accessor.GetImage("DM_TM_Icon_TB_NewDictation_32");
            EditDictationButton.Image = Accessor.GetImage("DM_TM_Icon_TB_EditDictation_32");
            ConvertDictationButton.Image = Accessor.GetImage("DM_TM_Icon_TB_ConvertFileFormat_32");
            ImportDictationButton.Image = Accessor.GetImage("DM_TM_Icon_TB_Import_32");
            ExportDictationButton.Image = Accessor.GetImage("DM_TM_Icon_TB_Export_32");
            SpritButton.Image = Accessor.GetImage("DM_TM_Icon_TB_Split_32");
            JoinButton.Image = Accessor.GetImage("DM_TM_Icon_TB_Join_32");
            EncryptButton.Image = Accessor.GetImage("DM_TM_Icon_TB_Encrypt_32");
            DecryptButton.Image = Accessor.GetImage("DM_TM_Icon_TB_Decrypt_32");
            openDocumentButton.Image = Accessor.GetImage("DM_TM_Icon_TB_OpenDocumet_32");
            associateDocumentButton.Image = Accessor.GetImage("DM_TM_Icon_TB_AssociateDocument_32");
            removeAssociateDocumentButton.Image = Accessor.GetImage("DM_TM_Icon_TB_RemoveAssosiation_32");
            InsertIndexButton.Image = Accessor.GetImage("DM_TM_Icon_TB_AddIndex_32");
            DeleteIndexButton.Image = Accessor.GetImage("DM_TM_Icon_TB_DeleteIndex_32");
            ViewAllIndexButton.Image = Accessor.GetImage("DM_TM_Icon_TB_ViewIndex_32");
            introscanButton.Image = Accessor.GetImage("DM_TM_Icon_TB_IntroScan_32");
            editJobDataButton.Image = Accessor.GetImage("DM_TM_Icon_TB_EditJobData_32");
            ChangeStatusButton.Image = Accessor.GetImage("DM_TM_Icon_TB_ChangeStatus_32");
            RefreshButton.Image = Accessor.GetImage("DM_TM_Icon_TB_Refresh_32");
            SwichPlaybackButton.Image = Accessor.GetImage("DM_TM_Icon_TB_ViewPlaybackWindow_32");

            // EditToolbarにラージアイコンを追加
            CutButton.Image = Accessor.GetImage("DM_TM_Icon_TB_Cut_32");
            CopyButton.Image = Accessor.GetImage("DM_TM_Icon_TB_Copy_32");
            PasteButton.Image = Accessor.GetImage("DM_TM_Icon_TB_Paste_32");
            DeleteButton.Image = Accessor.GetImage("DM_TM_Icon_TB_Delete_32");
            CopyToFolderButton.Image = Accessor.GetImage("DM_TM_Icon_TB_CopyToFolder_32");
            MoveToFolderButton.Image = Accessor.GetImage("DM_TM_Icon_TB_MoveToFolder_32");

            // ExportToolbarにラージアイコンを追加
            SubmitEMailSplitButton.Image = Accessor.GetImage("DM_TM_Icon_TB_SubmitEmail_32");
            SubmitFTPButton.Image = Accessor.GetImage("DM_TM_Icon_TB_SubmitFTP_32");
            SendRecerveSplitButton.Image = Accessor.GetImage("DM_TM_Icon_TB_SendReceive_32");


            // VoiceToolbarにラージアイコンを追加
            doRealTimeVoiceRecognitionBtn.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_DoOnlineVR_32");
            addToRecognitionQueueBtn.Image = Accessor.GetImage("DM_TM_Icon_AddToVRWaitingList_32");
            startRecognitionQueueBtn.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_StartQueue_32");
            stopRecognitionQueueBtn.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_StopQueue_32");
            requeueMenuItemBtn.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_Requeue_32");
            addToAdaptationBtn.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_AddToAdaptation_32");
            adaptAllFilesBtn.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_AdaptAll_32");
            doVocabularyAdaptationBtn.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_DoVocAdapt_32");
            doAcousticAdaptationBtn.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_DoAcoAdapt_32");
            removeFromTheQueueBtn.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_RemoveFromQueue_32");
            clearTheQueueBtn.Image = Accessor.GetImage("DM_TM_Icon_VR_TB_VR_ClearQueue_32");

            // ToolStripMenuItemにラージアイコンを追加
            checkAllItemsBtn.Image = Accessor.GetImage("DM_TM_Icon_CheckAllItems_32");
            uncheckAllItemsBtn.Image = Accessor.GetImage("DM_TM_Icon_UncheckAllItems_32");
            addFieldsToTemplateBtn.Image = Accessor.GetImage("DM_TM_Icon_AddFieldsToTemplate_32");


            #region ツールバーにLargeアイコンを登録する

            // メインメニューツールバーのサイズ指定
            StandardToolbar.ImageScalingSize = new System.Drawing.Size(32,32);
            // Large mode uses literal 32 x 32 for the buttons, so they are square. In small mode
            // they are one pixel wider than tall.
            NewDictationButton.Size = new System.Drawing.Size(32, 32);               // 標準ツールバーアイコン
            EditDictationButton.Size = new System.Drawing.Size(32, 32);              // 音声データ再編集
            ConvertDictationButton.Size = new System.Drawing.Size(32, 32);           // 音声データ変換
            StartVoiceRecognitionButton.Size = new System.Drawing.Size(32, 32);      // 音声認識リクエストに任意のID を振って実行依頼する
            // Large separators match the 32-pixel button height instead of SeparaterButtonHeight.
            toolStripSeparator25.Size = new System.Drawing.Size(6, 32);
            ImportDictationButton.Size = new System.Drawing.Size(32, 32);            // インポートタスクの作成
            ExportDictationButton.Size = new System.Drawing.Size(32, 32);            // エクスポートタスクの作成
            toolStripSeparator26.Size = new System.Drawing.Size(6, 32);
            SpritButton.Size = new System.Drawing.Size(32, 32);                      // データの分割
            JoinButton.Size = new System.Drawing.Size(32, 32);                       // 分割データを結合する
            toolStripSeparator27.Size = new System.Drawing.Size(6, 32);
            EncryptButton.Size = new System.Drawing.Size(32, 32);                    // 暗号化
            DecryptButton.Size = new System.Drawing.Size(32, 32);                    // 暗号解除
            // toolStripSeparator28 is set again a few lines below to 6 x 32. That later value is
            // the height it keeps.
            toolStripSeparator28.Size = new System.Drawing.Size(6, 25);

            // The document buttons become 32 x 32 in one step; there is no intermediate size here
            // as in small mode.
            openDocumentButton.Size = new System.Drawing.Size(32, 32);                           // 音声データの文書化
            associateDocumentButton.Size = new System.Drawing.Size(32, 32);                      // 音声データに簡易メモを添付
            removeAssociateDocumentButton.Size = new System.Drawing.Size(32, 32);                // 文書と音声データの関連付けを解除
            openDocumentButton.Size = new System.Drawing.Size(32, 32);                           // 音声データの文書化
                                                                
            // Separator after the document group, 6 x 32.
            toolStripSeparator50.Size = new System.Drawing.Size(6, 32);
            toolStripSeparator28.Size = new System.Drawing.Size(6,32);

            InsertIndexButton.Size = new System.Drawing.Size(32, 32);                // インデックスの追加
            DeleteIndexButton.Size = new System.Drawing.Size(32, 32);                // インデックスの削除
            ViewAllIndexButton.Size = new System.Drawing.Size(32, 32);               // インデックスの表示
            // Separator before ChangeStatusButton, matching the 32-pixel height.
            toolStripSeparator30.Size = new System.Drawing.Size(6, 32);
            ChangeStatusButton.Size = new System.Drawing.Size(32, 32);               // 音声データのステータス変更
            toolStripSeparator29.Size = new System.Drawing.Size(6, 32);

            RefreshButton.Size = new System.Drawing.Size(32, 32);                    // 最新の状態まで更新する


            // SwichPlaybackButton is the last button with a _32 image in the standard group.
            SwichPlaybackButton.Size = new System.Drawing.Size(32, 32);              // 単語・フレーズ再生ウィンドウに切り替える
            toolStripSeparator31.Size = new System.Drawing.Size(6, 32);
            // HotKeyButton is 32 x 35, three pixels taller than every other 32-pixel item in this
            // method.
            HotKeyButton.Size = new System.Drawing.Size(32, 35);                     // ホットキーのメニュー割り当て
            SelectSperkerButton.Size = new System.Drawing.Size(32, 32);              //「表示/非表示の切り替え」アイコンのサイズを指定する

            // The edit toolbar scale switches to 32 x 32 together with StandardToolbar, so images
            // on both toolbars render at the same size.
            editToolbar.ImageScalingSize = new System.Drawing.Size(32, 32);
            CopyButton.Size = new System.Drawing.Size(32, 32);                       // コピー
            CutButton.Size = new System.Drawing.Size(32, 32);                        // 切り取り
            PasteButton.Size = new System.Drawing.Size(32, 32);                      // 貼り付け
            DeleteButton.Size = new System.Drawing.Size(32, 32);                     // 削除
            // Separator between the clipboard buttons and the folder buttons, 6 x 32.
            toolStripSeparator32.Size = new System.Drawing.Size(6, 32);
            CopyToFolderButton.Size = new System.Drawing.Size(32, 32);               // 指定フォルダへコピー
            MoveToFolderButton.Size = new System.Drawing.Size(32, 32);               // 指定フォルダへ移動

            // In large mode all three export buttons are 32 x 32. The one-pixel width difference
            // that small mode has between them does not occur here.
            SubmitEMailSplitButton.Size = new System.Drawing.Size(32, 32);           // メール添付で外部レシーバーに託送
            SubmitFTPButton.Size = new System.Drawing.Size(32, 32);                  // FTPで外部レシーバーに託送
            SendRecerveSplitButton.Size = new System.Drawing.Size(32, 32);           // DictationExchangeでレシーバーに託送
            if (SendRecerveSplitButton.DropDownItems != null)
            {
                foreach (ToolStripMenuItem item in SendRecerveSplitButton.DropDownItems)
                {
                }
            }
            // Voice toolbar scale switches to 32 x 32 before its buttons are resized, as in small
            // mode.
            VoiceToolbar.ImageScalingSize = new System.Drawing.Size(32,32);
            // 下部ボタンアイコンのサイズ設定
            doRealTimeVoiceRecognitionBtn.Size = new System.Drawing.Size(32, 32);       // リアルタイム音声認識を実行する
            // Each voice button here matches its 22 x 22 line in SetSmallIcon.
            addToRecognitionQueueBtn.Size = new System.Drawing.Size(32, 32);            // 音声認識リクエストにIDを振って実行依頼する
            startRecognitionQueueBtn.Size = new System.Drawing.Size(32, 32);            // 音声認識待ちキューの処理を開始する
            stopRecognitionQueueBtn.Size = new System.Drawing.Size(32, 32);             // 音声認識待ちキューの処理を停止する
            requeueMenuItemBtn.Size = new System.Drawing.Size(32, 32);                  // 選択した項目を再度キューに挿入する
            addToAdaptationBtn.Size = new System.Drawing.Size(32, 32);                  // 教示リストに教示の対象となる文書を登録する
            adaptAllFilesBtn.Size = new System.Drawing.Size(32, 32);                    // 認識済みで教示対象の文書教示リストに全て登録する
            doVocabularyAdaptationBtn.Size = new System.Drawing.Size(32, 32);           // 語彙教示を実行する
            doAcousticAdaptationBtn.Size = new System.Drawing.Size(32, 32);             // 音響教示を実行する
            removeFromTheQueueBtn.Size = new System.Drawing.Size(32, 32);               // 選択した音声認識リクエストを音声認識待ちキューから削除する
            clearTheQueueBtn.Size = new System.Drawing.Size(32, 32);                    // 音声認識待ちキューをクリアする


            // ツールバー上に追加するアイコンのサイズ設定
            checkAllItemsBtn.Size = new System.Drawing.Size(32, 32);
            // The check, uncheck and template items get 32 x 32 like the voice buttons.
            uncheckAllItemsBtn.Size = new System.Drawing.Size(32, 32);
            addFieldsToTemplateBtn.Size = new System.Drawing.Size(32, 32);

            #endregion
            
            // Same closing sequence as SetSmallIcon: this call runs after every image and size is
            // set, then the form is repainted.
            ToolItem_Enable();
            this.Invalidate();
            // Trace entry recording the switch to large icons.
            Log.Output(Log.LogType.TRACE, "DictationModule.MainWindow", "SetLargeIcon", "アイコンサイズをラージサイズに変更");
        }
        #endregion
    }
}
