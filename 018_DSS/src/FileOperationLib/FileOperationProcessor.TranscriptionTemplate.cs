/*
 * Starts transcription of a dictation and picks the file to open for it. First it marks the
 * dictation's managed XML file, and its DSS header when one can be read, as being worked on by the
 * current typist. SelectTemplateApprication then chooses a target file in priority order: a linked
 * or speech-recognition work document, then a configured template, then a word processor path.
 * CheckTemplateApprication validates that choice. ReadyToTemplate creates a new document from a
 * template in the MyDocument folder and links it back to the dictation, while ReadyToLinkedFile
 * moves an already linked document out of outbox, mail, FTP or sent folders into MyDocument.
 * Folder watching is suspended around each file change and resumed afterwards, and each managed
 * XML file is held between Lock and Unlock while it is loaded and saved; EventCode flags are ORed
 * into the caller's notifyChanged.
 */
using System;

namespace DSS.FileOperationLib
{
    internal partial class FileOperationProcessor

    {
        /// <summary>
        /// このクラスが管理しているFolderの送信 & Watch中のファイルを一時的に排他
        /// </summary>
        /// <param name="targetDictationRef"></param>
        /// <param name="transcriptionist"></param>
        /// <param name="startedDate"></param>
        /// <param name="notifyChanged"></param>
        /// <param name="dictationItem"></param>
        /// <returns>成否</returns>
        private bool UpdateManagedFileForStartTranscription(DSS.DictationLib.DictationReference targetDictationRef, string transcriptionist, DateTime startedDate, ref uint notifyChanged, ref DSS.DictationLib.WorkItemProperties dictationItem)
        {
            // Becomes true only when a DSS header exists and was read without error. It gates both
            // the header edits made by the helper calls and the write-back to dssHeaderControl
            // near the end.
            bool updateHeaderStruct = false;
            // Records whether the transcription start date was set in this call, so the managed
            // file receives the date only in that case.
            bool dictationChanged = false;

            var manageFile = new DSS.DictationXMLLib.DictationXML(dictationItem.FilePath);
            // Starts as Success so that when no header is written back, the managed XML is still
            // validated and saved below.
            DSS.DssFormat.DssHeaderResult lastError = DSS.DssFormat.DssHeaderResult.Success;
            // The lock is taken before loading and released only after the optional save, so the
            // load, modify and save steps run as one locked sequence. Every normal path reaches
            // Unlock.
            manageFile.Lock();
            manageFile.LoadFromManageFile();

            // The control may be null, which is checked below. The using block disposes it only
            // after the edited header values have been assigned back to it.
            using (DSS.DssFormat.DssHeaderControl dssHeaderControl = DSS.DssFormat.DssHeaderControl.GetHeaderControl(targetDictationRef.IDString, false))
            {
                DSS.DssFormat.DssHeaderInfo dssHeaderInfo = new DSS.DssFormat.DssHeaderInfo();
                if (dssHeaderControl != null && dssHeaderControl.HasHeader)
                {
                    // The header fields are copied into a local DssHeaderInfo so the update
                    // helpers can edit the copy by ref. The copy is assigned back to the control
                    // only when updateHeaderStruct is true.
                    dssHeaderInfo.TypistID = dssHeaderControl.TypistID;
                    dssHeaderInfo.StatusWord = dssHeaderControl.StatusWord;
                    dssHeaderInfo.ProcessWord = dssHeaderControl.ProcessWord;

                    // If reading the header reported an error, the values are still copied and
                    // logged, but they are never written back.
                    if (dssHeaderControl.LastError == DSS.DssFormat.DssHeaderResult.Success)
                    {
                        updateHeaderStruct = true;
                    }
                    Log.Logging.Info(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, "dssHeaderInfo.TypistID=[{0}] dssHeaderInfo.StatusWord=[{1}] dssHeaderInfo.ProcessWord=[{2}] updateHeaderStruct=true", dssHeaderInfo.TypistID, dssHeaderInfo.StatusWord, dssHeaderInfo.ProcessWord);
                }

                // The start date is replaced when the item is not already in the Working process
                // or has no start date yet. Example: an item already Bit4_Working with a start
                // date keeps its original date on reopening.
                if (dictationItem.DictationProcess != DictationProcess.Bit4_Working || dictationItem.TranscriptionStartedDate == DateTime.MinValue)
                {
                    dictationChanged = true;
                    dictationItem.TranscriptionStartedDate = startedDate;
                }

                // The Transcriptionist record is the local machine and user, while TypistID takes
                // the caller's transcriptionist string. TypistID has to be set before the
                // following call, which receives the item, the header copy by ref and the managed
                // file.
                dictationItem.Transcriptionist = new UserInfo(Environment.MachineName, Environment.UserName);
                dictationItem.TypistID = transcriptionist;
                UpdateDictationTypsitID(dictationItem, updateHeaderStruct, ref dssHeaderInfo, true, manageFile);

                // Process and status are assigned before UpdateDictationProcessStatus is called,
                // so that call is handed the item already in the Working/Download state.
                dictationItem.DictationProcess = DictationProcess.Bit4_Working;
                dictationItem.DictationStatus = DictationStatus.Download;
                UpdateDictationProcessStatus(dictationItem, updateHeaderStruct, ref dssHeaderInfo, true, manageFile);

                //↓ 暗号化返信の追加した機能
                if (dictationItem.ReplyEncryption != null && dictationItem.ReplyEncryption.EncryptionType == ReplyEncryption.EncryptionPlace.ThisPC)
                {
                    // The reply encryption settings are copied only when encryption happens on
                    // this PC and the managed file has no password yet, so an existing password is
                    // never overwritten here.
                    if (string.IsNullOrEmpty(manageFile.RoutingAttribute.Password)) { manageFile.RoutingAttribute = dictationItem.ReplyEncryption; }
                }

                if (dictationItem.EditHistory == null)
                {
                    // The queue is created on demand so the Enqueue below never runs on a null
                    // history.
                    dictationItem.EditHistory = new System.Collections.Generic.Queue<EditJobHistory>();
                }

                // Each call appends exactly one manual Transcriptionist entry, stamped with the
                // local machine, user and current time. The whole queue is then handed to the
                // managed file.
                EditJobHistory historyData = new EditJobHistory();
                historyData.Editor = new UserInfo(Environment.MachineName, Environment.UserName);
                historyData.EditDate = DateTime.Now;
                historyData.Kind = EditJobHistory.JobKind.Transcriptionist;
                historyData.Category = EditJobHistory.HistoryKind.Manual;

                dictationItem.EditHistory.Enqueue(historyData);
                manageFile.EditHistory = dictationItem.EditHistory;

                if (dictationChanged)
                {
                    manageFile.TranscriptionStartedDate = dictationItem.TranscriptionStartedDate;
                }
                // The flag is ORed in, so any flags the caller already set in notifyChanged are
                // kept.
                notifyChanged |= (uint)EventCode.DictationItemEvent;

                if (updateHeaderStruct)
                {
                    // dssHeaderControl cannot be null here, because updateHeaderStruct is set only
                    // inside the non-null branch above. LastError is read after the three
                    // assignments, so it reflects the write.
                    dssHeaderControl.TypistID = dssHeaderInfo.TypistID;
                    dssHeaderControl.StatusWord = dssHeaderInfo.StatusWord;
                    dssHeaderControl.ProcessWord = dssHeaderInfo.ProcessWord;
                    lastError = dssHeaderControl.LastError;

                    SyncHeaderToInstructionComment(dictationItem);
                }
            }

            // A header without a write area is treated as success, so the XML is still saved for
            // such files.
            if (lastError == DSS.DssFormat.DssHeaderResult.NotExistsWriteArea)
            {
                lastError = DSS.DssFormat.DssHeaderResult.Success;
            }

            // Any other header error skips validation and saving of the managed XML, but the lock
            // is still released and DeviceFlush still runs.
            if (lastError == DSS.DssFormat.DssHeaderResult.Success)
            {
                manageFile.ValidateDictationXML("UpdateManagedFileForStartTranscription");

                Log.Logging.Info(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, "dictationItem.TypistID=[{0}] dictationItem.DictationProcess=[{1}] dictationItem.DictationStatus=[{2}]", dictationItem.TypistID, dictationItem.DictationProcess, dictationItem.DictationStatus);
                var isSuccessSave = manageFile.Save(dictationItem);
                Log.Logging.Info(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, "manageFile.Save() isSuccessSave=[{0}]", isSuccessSave);
            }
            manageFile.Unlock();

            DeviceFlush(dictationItem);
            // The return value does not reflect lastError or isSuccessSave; this method returns
            // true on every path that completes without an exception.
            return true;
        }

        /// <summary>
        /// エディタを判定しパスを検索
        /// </summary>
        /// <param name="dictationItem"></param>
        /// <param name="targetFilePath"></param>
        /// <param name="bootType"></param>
        /// <returns></returns>
        private ResultCode SelectTemplateApprication(DSS.DictationLib.WorkItemProperties dictationItem, out string targetFilePath, out BootType bootType)
        {
            // The initial value is overwritten by the first lookup; the out parameters are
            // initialised so they are assigned on every path.
            ResultCode ret = MyResultCode.RESULT_FILE_NOT_LINKED;
            bootType = BootType.None;
            targetFilePath = null;

            //ドキュメントによって連携ファイルをチェック
            ret = GetLinkedFilePath(dictationItem, out targetFilePath);
            // This is a priority cascade: the linked or speech-recognition document wins, then a
            // template, then a word processor. Each later lookup runs only when the previous one
            // did not return SUCCESS.
            if (ResultCode.SUCCESS == ret)
            {
                bootType = BootType.LinkedFile;
            }
            else
            {
                //テンプレートファイルのパスを取得
                ret = GetTranscriptionTemplate(dictationItem, out targetFilePath);
                if (ResultCode.SUCCESS == ret)
                {
                    bootType = BootType.Template;
                }
                else
                {
                    //ワードプロセッサのパスを取得
                    ret = GetTranscriptionApplication(dictationItem, out targetFilePath);
                    if (ResultCode.SUCCESS == ret)
                    {
                        bootType = BootType.Application;
                    }
                }
            }

            //該当するいずれかの機能はTrue
            if (ResultCode.SUCCESS == ret && false == CheckTemplateApprication(targetFilePath, bootType))
            {
                // Only a failed template check shows a warning dialog built from glossary strings
                // 3375 and 1011. Linked files and applications fail without a dialog and are only
                // logged inside CheckTemplateApprication. Both branches reset the outputs the same
                // way.
                if (BootType.Template == bootType)
                {
                    //テンプレートのチェックでエラーの場合はメッセージを表示
                    System.Windows.Forms.MessageBox.Show(DSS.GUIResourceLib.Glossary.GetString(3375), DSS.GUIResourceLib.Glossary.GetString(1011), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    // On a failed check the path becomes an empty string rather than null, and
                    // bootType returns to None.
                    targetFilePath = string.Empty;
                    bootType = BootType.None;
                    ret = MyResultCode.RESULT_ERROR;
                }
                else
                {
                    targetFilePath = string.Empty;
                    bootType = BootType.None;
                    ret = MyResultCode.RESULT_ERROR;
                }
            }

            // Example: with no linked document, uiOpenWordProcessor set to 0 and no automatic
            // routing rule hit, all three lookups return RESULT_FILE_NOT_LINKED. The method then
            // returns that code with BootType.None.
            return ret;
        }

        /// <summary>
        /// ファイルの存在チェック・サイズチェック
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        private bool CheckTemplateApprication(string file, BootType bootType)
        {
            bool ret = true;

            // An existing linked file or application passes on existence alone; only a template
            // additionally goes through FilePreCheckCopy.
            if (System.IO.File.Exists(file))
            {
                if (BootType.Template == bootType)
                {
                    System.IO.FileInfo outFileInfo = null;
                    if (ResultCode.SUCCESS != FileOperationUtilities.FilePreCheckCopy(file, out outFileInfo))
                    {
                        ret = false;
                    }
                }
            }
            else
            {
                // File.Exists returns false for a null or empty path, so an unset path also lands
                // here. BootType.None logs nothing but still fails the check.
                switch (bootType)
                {
                    case BootType.LinkedFile:
                        Log.Logging.Error(CLASSNAME, "CheckTemplateApprication", Log.Logging.Str(@"Not Exists(LinkedFile) : " + file));
                        break;
                    case BootType.Template:
                        Log.Logging.Error(CLASSNAME, "CheckTemplateApprication", Log.Logging.Str(@"Not Exists(Template) : " + file));
                        break;
                    case BootType.Application:
                        Log.Logging.Error(CLASSNAME, "CheckTemplateApprication", Log.Logging.Str(@"Not Exists(Application) : " + file));
                        break;
                }
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// 振分属性の自動Ｗｏｒｄ起動をチェック
        /// </summary>
        /// <param name="dictation"></param>
        /// <returns></returns>
        private bool IsRoutingRuleAutomaticDocumentFormAdderss(DSS.DictationLib.WorkItemProperties dictation)
        {
            //受信ジョブ以外はOFF
            if (dictation.ReceiveInfo == null) { return false; }

            //ルールの列挙
            OptionManagement.CfgWfAuthorRule authorRule;
            ((OptionManagement.IOptionManager)MyOptionmanager).GetCfgWfAuthorRule(out authorRule);

            // Set to false when the job has no e-mail information or the bare address cannot be
            // extracted from the sender. In that case the second, bare-address pass is skipped.
            bool isSuccessMailAddress = true;
            string senderAddressWithName = string.Empty;
            string senderAddress = string.Empty;
            if (dictation.ReceiveInfo.EMail != null)
            {
                // The From value may carry a display name; senderAddress receives only the address
                // part extracted from it.
                senderAddressWithName = dictation.ReceiveInfo.EMail.From;

                //氏名付きメールアドレス→メールアドレスのみ抽出
                if (false == FileOperation.Instance.Processor.ExtractAddress(senderAddressWithName, out senderAddress))
                { isSuccessMailAddress = false; }
            }
            else
            {
                isSuccessMailAddress = false;
            }

            // Runs at most two passes. Pass 0 matches mail rules against the full sender string
            // with the last argument false, and pass 1 matches against the extracted address with
            // true. FTP rules are checked only in pass 0.
            for (int authorLoop = 0; authorLoop < 2; authorLoop++)
            {
                //振り分けルールをチェック
                foreach (OptionManagement.CfgWfAuthorRuleDetail ruleDetail in authorRule.cntAuthorRuleList)
                {
                    //自動で条件が有効
                    if (1u == ((OptionManagement.CfgWfRuleDetail)ruleDetail).uiAutomatic)
                    {
                        //メール情報有
                        if (1u == ruleDetail.uiSenderType)
                        {
                            // An e-mail rule is skipped when there is no mail data or no processor
                            // instance. Because of continue, a rule with uiSenderType 1 never
                            // falls through to the FTP check.
                            if (dictation.ReceiveInfo.EMail == null || FileOperation.Instance == null || FileOperation.Instance.Processor == null)
                            { continue; }

                            bool isHit = false;
                            if (authorLoop == 0)
                            { isHit = FileOperation.Instance.Processor.IsSameMailAddressForRouting(ruleDetail.clsMailSender, senderAddressWithName, false); }
                            else
                            { isHit = FileOperation.Instance.Processor.IsSameMailAddressForRouting(ruleDetail.clsMailSender, senderAddress, true); }
                            if (true != isHit)
                            { continue; }

                            // The first automatic rule that matches ends the search with true,
                            // regardless of the rule's position in the list.
                            return true;
                        }

                        //FTP情報有
                        if (authorLoop != 1)
                        {
                            // The rule's FTP sender stores a profile number; it is resolved to a
                            // profile through the option manager and compared by exact profile
                            // name with the FTP profile the job was received through.
                            OptionManagement.CfgMfFTPProfile ftpProfile = null;
                            ((OptionManagement.IOptionManager)MyOptionmanager).GetCfgMfFTPProfile(ruleDetail.clsFTPSender.uiProfile, out ftpProfile);

                            if (null != ftpProfile && null != dictation.ReceiveInfo.FTP)
                            {
                                if (dictation.ReceiveInfo.FTP.Profile == ftpProfile.strProfileName)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                // Without a usable bare address the second pass would repeat the same FTP-free
                // mail checks with nothing to compare, so the loop ends after pass 0.
                if (!isSuccessMailAddress)
                {
                    break;
                }
            }

            // Reached when no automatic rule matched in either pass, including when the rule list
            // has no automatic entries.
            return false;
        }

        /// <summary>
        /// リンクファイルをチェックしてリンクファイルがあればパスを返す
        /// </summary>
        /// <param name="dictation"></param>
        /// <param name="filepath"></param>
        /// <returns></returns>
        private ResultCode GetLinkedFilePath(DSS.DictationLib.WorkItemProperties dictation, out string filepath)
        {
            filepath = string.Empty;

            // VRWorkDoc takes precedence over LinkFilePath. A whitespace-only VRWorkDoc is
            // ignored, while LinkFilePath is only tested for null or empty.
            if (!string.IsNullOrWhiteSpace(dictation.VRWorkDoc))
            {
                filepath = dictation.VRWorkDoc;
                return ResultCode.SUCCESS;
            }

            if (!string.IsNullOrEmpty(dictation.LinkFilePath))
            {
                filepath = dictation.LinkFilePath;
                return ResultCode.SUCCESS;
            }
            // Neither path set, so SelectTemplateApprication moves on to the template lookup.
            return MyResultCode.RESULT_FILE_NOT_LINKED;
        }

        /// <summary>
        /// テンプレートを選定
        /// </summary>
        /// <param name="dictation"></param>
        /// <param name="filepath"></param>
        /// <returns></returns>
        private ResultCode GetTranscriptionTemplate(DSS.DictationLib.WorkItemProperties dictation, out string filepath)
        {
            ResultCode retCode = MyResultCode.RESULT_FILE_NOT_LINKED;
            filepath = string.Empty;
            OptionManagement.CfgWfTransctiption transcription = null;
            // If the transcription settings cannot be read, neither a template nor a word
            // processor can be chosen from them, and the failure is reported as not linked.
            if (((OptionManagement.IOptionManager)MyOptionmanager).GetCfgWfTransctiption(out transcription) != OptionManagement.Return.NoErr || transcription == null)
            {
                Log.Logging.Error(CLASSNAME, "GetTranscriptionTemplate", "GetCfgWfTransctiption");
                return MyResultCode.RESULT_FILE_NOT_LINKED;
            }

            //ルーティング設定がワードプロセッサにアドレスを追加する（return_PC_WP）の場合はオプションでテンプレートを使用しなくてもWordProcessorを開く
            bool addressFlag = this.IsRoutingRuleAutomaticDocumentFormAdderss(dictation);
            // uiOpenWordProcessor 0 disables opening, unless an automatic routing rule for this
            // received job matched. In that case a template is used even though the option is off.
            if (false == addressFlag && 0 == transcription.uiOpenWordProcessor)
            {
                return MyResultCode.RESULT_FILE_NOT_LINKED;
            }

            //テンプレート使用
            if (2 == transcription.uiOpenWordProcessorValue || addressFlag)
            {
                // Templates are used when the option value is 2 or a routing rule matched;
                // otherwise this method returns RESULT_FILE_NOT_LINKED and the word processor
                // lookup runs next.
                bool hitTemplate = false;
                //Author・WorkTypeが一致したものを使用
                if (null != transcription.cntOpenWordProcessorTemplateList)
                {
                    // The first template in list order wins, and an empty author or work type acts
                    // as a wildcard. Example: for [{"", "Letter"}, {"A1", ""}] and a dictation
                    // with author A1 and work type Letter, the first entry is chosen.
                    foreach (OptionManagement.CfgWfTemplate template in transcription.cntOpenWordProcessorTemplateList)
                    {
                        if (0 == template.strAuthor.CompareTo(dictation.AuthorID)
                            || string.IsNullOrEmpty(template.strAuthor))
                        {
                            if (0 == template.strWorkType.CompareTo(dictation.WorkTypeID)
                                || string.IsNullOrEmpty(template.strWorkType))
                            {
                                hitTemplate = true;
                                // A matched template's name is used as stored, without the alias
                                // resolution applied to the default template below.
                                filepath = template.strName;
                                break;
                            }
                        }
                    }
                }

                //ヒットしなければデフォルトテンプレートを使用
                if (!hitTemplate)
                {
                    string defaultTemplateName = string.Empty;
                    // The default template setting is resolved through Alias2Dir. If that yields
                    // an empty string, the raw setting is used instead.
                    MyOptionmanager.Alias2Dir(transcription.strOpenWordProcessorDefaultTemplate, out defaultTemplateName);
                    if (string.IsNullOrEmpty(defaultTemplateName)) { defaultTemplateName = transcription.strOpenWordProcessorDefaultTemplate; }
                    filepath = defaultTemplateName;
                }
                // SUCCESS is returned even when the resulting path is empty or missing;
                // CheckTemplateApprication rejects such a path afterwards.
                retCode = ResultCode.SUCCESS;
            }
            return retCode;
        }

        /// <summary>
        /// ワードプロセッサを選定
        /// </summary>
        /// <param name="dictation"></param>
        /// <param name="filepath"></param>
        /// <returns></returns>
        private ResultCode GetTranscriptionApplication(DSS.DictationLib.WorkItemProperties dictation, out string filepath)
        {
            filepath = string.Empty;
            OptionManagement.CfgWfTransctiption transcription = null;
            if (((OptionManagement.IOptionManager)MyOptionmanager).GetCfgWfTransctiption(out transcription) != OptionManagement.Return.NoErr || transcription == null)
            {
                Log.Logging.Error(CLASSNAME, "GetTranscriptionTemplate", "GetCfgWfTransctiption");
                return MyResultCode.RESULT_FILE_NOT_LINKED;
            }

            // With opening disabled there is no application to choose, and the caller ends with
            // BootType.None.
            if (0 == transcription.uiOpenWordProcessor)
            {
                return MyResultCode.RESULT_FILE_NOT_LINKED;
            }

            // Only value 1 supplies a path. Any other value returns SUCCESS with an empty path,
            // which CheckTemplateApprication then rejects because File.Exists of an empty string
            // is false.
            if (1 == transcription.uiOpenWordProcessorValue)
            {
                filepath = transcription.strOpenWordProcessorWordProcessor;
            }
            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// テンプレートからPC情報の作成、ワークテーブルに追加
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="dictationItem"></param>
        /// <param name="dictationsFolderManaged"></param>
        /// <param name="startedDate"></param>
        /// <param name="transcriptionist"></param>
        /// <param name="notifyChanged"></param>
        /// <returns></returns>
        private ResultCode ReadyToTemplate(ref string filepath, DSS.DictationLib.WorkItemProperties dictationItem, DSS.FolderLib.Folder dictationsFolderManaged, DateTime startedDate, string transcriptionist, ref uint notifyChanged)
        {
            // The template path is kept here because filepath is overwritten with the new document
            // path before the copy or creation below.
            string tplFilePath = filepath;

            //保存用フォルダを取得
            DSS.FolderLib.Folder sourceFolder = GetFolderFromType(FolderType.MyDocument);
            if (null == sourceFolder)
            {
                Log.Logging.Error(CLASSNAME, "ReadyToTemplate", "Get folder:" + FolderType.MyDocument);
                return MyResultCode.RESULT_FILE_NOT_LINKED;
            }

            // If the MyDocument target path is not yet a managed folder, the directory is created
            // and registered as a managed sub folder. Failing either step returns without creating
            // anything.
            string saveFolderPath = sourceFolder.TargetPath;

            DSS.FolderLib.Folder targetDocumentsFolderManaged = GetFolder(saveFolderPath);
            if (null == targetDocumentsFolderManaged)
            {
                try
                {
                    System.IO.Directory.CreateDirectory(saveFolderPath);
                }
                catch (Exception ex)
                {
                    Log.Logging.Error(CLASSNAME, "ReadyToTemplate", "Directory.CreateDirectory()", ex);
                    return MyResultCode.RESULT_FILE_NOT_LINKED;
                }

                if (false == MakePCFolderObject(saveFolderPath, FoldersTargetFile.Document, FolderType.SubFolder, sourceFolder, sourceFolder.Extentions, true, out targetDocumentsFolderManaged))
                {
                    Log.Logging.Error(CLASSNAME, "ReadyToTemplate", "MakePCFolderObject");
                    return MyResultCode.RESULT_FILE_NOT_LINKED;
                }
                this.SetManagedFolder(targetDocumentsFolderManaged);
                // Setting DocumentItemEvent here also suppresses the explicit AddItem further
                // down, because that call is made only while the flag is clear.
                notifyChanged |= (uint)EventCode.DocumentItemEvent;
            }
            // The new document takes the dictation's file name with the template's extension, then
            // passes through ExchangeDocumentsExt. Example: dictation D001.DS2 with template
            // Letter.dotx gives D001.dotx before that exchange.
            string targetFilePath = Path2.Combine(targetDocumentsFolderManaged.TargetPath, dictationItem.FileName);

            targetFilePath = System.IO.Path.ChangeExtension(targetFilePath, System.IO.Path.GetExtension(filepath));
            targetFilePath = FileOperationUtilities.ExchangeDocumentsExt(targetFilePath);

            //同名時にシーケンス文字列をつける
            if (System.IO.File.Exists(targetFilePath))
            {
                // An existing file of the same name is never overwritten; a sequential name is
                // generated instead.
                UtilityLib.FilenameGenerater.GetSequentialName(out targetFilePath, targetFilePath);
            }
            filepath = targetFilePath;
            ResultCode ret = ResultCode.SUCCESS;
            DSS.DictationLib.WorkItemProperties documentItem = null;
            // Watching is suspended while the document is created so the folder's own watcher does
            // not pick up the half-written file. The code between here and ResumeWatch sets ret
            // instead of returning.
            targetDocumentsFolderManaged.SuspendWatch();

            using (DSS.DictationLib.FileAccessAuthority FileWriteAuth = DSS.DictationLib.FileAccessAuthority.GetAuthority(filepath))
            {
                // The extension is upper-cased before comparison, so entries in word2007Extensions
                // match only when they are stored in upper case.
                string extension = System.IO.Path.GetExtension(filepath).ToUpper();
                bool wordProcessorFlag = false;     //ワードプロセッサ2007以降
                foreach (string extention in this.word2007Extensions)
                {
                    if (extention == extension)
                    {
                        wordProcessorFlag = true;
                        break;
                    }
                }

                if (wordProcessorFlag)
                {
                    bool created = false;
                    //Interop版Wordで試行
                    try
                    {
                        // Newer Word formats try three creation methods in turn: the Interop-based
                        // creation, then CreateNewWordFile, then a plain file copy of the
                        // template. Exceptions from the first two are logged and only cause the
                        // next fallback.
                        created = WordController.WordCommand.CreateNewXmlDocWordFile(tplFilePath, targetFilePath);
                    }
                    catch(Exception ex)
                    {
                        Log.Logging.Error(CLASSNAME, "ReadyToTemplate", "WordCommand.CreateNewXmlDocWordFile", ex);
                    }
                    if (!created)
                    {
                        //C++版Wordで試行
                        try
                        {
                            created = CreateNewWordFile(tplFilePath, targetFilePath);
                        }
                        catch(Exception ex)
                        {
                            Log.Logging.Error(CLASSNAME, "ReadyToTemplate", "FileOperationProcessor.CreateNewWordFile", ex);
                        }

                        if(!created)
                        {
                            FileOperationUtilities.CopyFile(new System.IO.FileInfo(tplFilePath), targetFilePath);
                        }
                    }
                }
                else
                {
                    // Any other format is created by copying the template file unchanged.
                    FileOperationUtilities.CopyFile(new System.IO.FileInfo(tplFilePath), targetFilePath);
                }

                // A document work item is built from the new file and the dictation's typist and
                // start date; a null result marks the whole operation as failed.
                MakeNewDocumentPropertyFromDictation(new System.IO.FileInfo(targetFilePath), dictationItem, transcriptionist, startedDate, out documentItem, true);
                if (documentItem == null)
                {
                    Log.Logging.Error(CLASSNAME, "ReadyToTemplate", "MakeNewDocumentPropertyFromDictation");
                    //そのまま抜けるとResumeWatchが呼ばれないため、retに設定して抜ける
                    ret = MyResultCode.RESULT_FILE_NOT_LINKED;
                }
                else
                {
                    // notifyChanged is passed by ref and may already carry DocumentItemEvent,
                    // either from the caller or from the folder creation above. In that case the
                    // item is not added here.
                    if ((notifyChanged & (uint)EventCode.DocumentItemEvent) == 0) { targetDocumentsFolderManaged.AddItem(documentItem, DSS.FolderLib.Folder.EventType.Innner); }

                    //テンプレートからのファイル作成に少し間をおく
                    System.Threading.Thread.Sleep(50);
                }
            }

            targetDocumentsFolderManaged.ResumeWatch();

            // On failure the dictation is left unlinked, and the document file that was already
            // created stays in place.
            if (ret != ResultCode.SUCCESS)
            {
                return ret;
            }

            // The second phase links the dictation to the new document; the dictation folder's
            // watching is suspended for its XML update.
            dictationsFolderManaged.SuspendWatch();
            //音声ファイルのリンク設定
            dictationItem.LinkFilePath = targetFilePath;

            // The in-memory LinkFilePath is set even if the managed file fails to load, in which
            // case the XML is left unchanged and not saved.
            var targetXMLNode = new DSS.DictationXMLLib.DictationXML(dictationItem.FilePath);
            targetXMLNode.Lock();
            if (targetXMLNode.LoadFromManageFile())
            {
                targetXMLNode.LinkFilePath = dictationItem.LinkFilePath;
                targetXMLNode.ValidateDictationXML("ReadyToTemplate");
                targetXMLNode.Save(dictationItem);
            }
            targetXMLNode.Unlock();
            // ChangeItem publishes the updated dictation to the managed folder as an internal
            // event, before watching resumes.
            dictationsFolderManaged.ChangeItem(dictationItem, DSS.FolderLib.Folder.EventType.Innner);
            notifyChanged |= (uint)EventCode.DictationItemEvent;

            //テンプレートからのファイル作成に少し間をおく
            System.Threading.Thread.Sleep(50);
            dictationsFolderManaged.ResumeWatch();
            // Both event flags are set on success, whether or not the document flag was set
            // earlier in this call.
            notifyChanged |= (uint)EventCode.DocumentItemEvent;

            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// DNSなどの音声認識アプリとのリンクファイルに保存
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="dictationItem"></param>
        /// <param name="saveFolder"></param>
        /// <param name="isFinished"></param>
        /// <returns></returns>
        public ResultCode LinkDocumentToDictationForDNS(ref string filepath, DSS.DictationLib.WorkItemProperties dictationItem, string saveFolder, bool isFinished)
        {
            DSS.FolderLib.Folder dictationsFolderManaged = GetFolder(dictationItem.FolderPath);
            string oldFile = filepath;
            // The document is renamed to a file name derived from the dictation's file path and
            // the document's original extension, then moved there. filepath returns that new name.
            filepath = FileOperationUtilities.GetVRTempDocFileName(dictationItem.FilePath, System.IO.Path.GetExtension(filepath));

            FileOperationUtilities.MoveFile(new System.IO.FileInfo(oldFile), filepath);

            dictationsFolderManaged.SuspendWatch();

            //音声ファイルのリンク設定
            dictationItem.LinkFilePath = string.Empty;
            // LinkFilePath is cleared and VRWorkDoc set, so GetLinkedFilePath returns this work
            // document the next time a file is selected.
            dictationItem.VRWorkDoc = filepath;

            var targetXMLNode = new DSS.DictationXMLLib.DictationXML(dictationItem.FilePath);
            targetXMLNode.Lock();
            // Both fields are written to the managed XML only when it loads; the in-memory item is
            // changed and announced through ChangeItem either way.
            if (targetXMLNode.LoadFromManageFile())
            {
                targetXMLNode.LinkFilePath = dictationItem.LinkFilePath;
                targetXMLNode.VRWorkDoc = dictationItem.VRWorkDoc;
                targetXMLNode.ValidateDictationXML("LinkDocumentToDictation");
                targetXMLNode.Save(dictationItem);
            }
            targetXMLNode.Unlock();
            dictationsFolderManaged.ChangeItem(dictationItem, DSS.FolderLib.Folder.EventType.Innner);
            dictationsFolderManaged.ResumeWatch();

            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// リンクファイルを作成
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        private ResultCode ReadyToLinkedFile(ref string filepath)
        {
            // The linked document's own folder has to be a managed folder; otherwise the link
            // cannot be prepared and nothing is moved.
            string sourceFolderPath = System.IO.Path.GetDirectoryName(filepath);

            DSS.FolderLib.Folder sourceFolderManaged = GetFolder(sourceFolderPath);

            if (null == sourceFolderManaged)
            {
                Log.Logging.Error(CLASSNAME, "ReadyToLinkedFile", "Get source folder:" + Log.Logging.Str(sourceFolderPath));
                return MyResultCode.RESULT_FILE_NOT_LINKED;
            }

            // filepath is replaced only when the move produced a new path. Otherwise the original
            // path is kept and SUCCESS is still returned.
            string tempFilePath = MoveLinkDocFileToMyDocument(filepath, sourceFolderManaged);
            if (!string.IsNullOrEmpty(tempFilePath))
            {
                filepath = tempFilePath;
            }

            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// 該当フォルダ（絶対に存在するフォルダでしか呼ばないこ）からMyDocumentにファイルを移動する
        /// </summary>
        /// <param name="linkDocFilePath"></param>
        /// <param name="documentsFolderManaged"></param>
        /// <returns></returns>
        private string MoveLinkDocFileToMyDocument(string linkDocFilePath, DSS.FolderLib.Folder documentsFolderManaged)
        {
            // An empty return value means nothing was moved; every early exit returns it
            // unchanged.
            string strDestDocName = string.Empty;

            // Only documents in the outbox, e-mail, FTP or sent folders are moved. Documents
            // anywhere else stay where they are and keep their path.
            if ((FolderType.DocumentOutBox == documentsFolderManaged.MyFolderType) ||
                (FolderType.DocumentEMail == documentsFolderManaged.MyFolderType) ||
                (FolderType.DocumentFTP == documentsFolderManaged.MyFolderType) ||
                (FolderType.SentItem == documentsFolderManaged.MyFolderType)
                )
            {
                DSS.FolderLib.Folder mydocumentManaged = GetFolderFromType(FolderType.MyDocument);
                if (null == mydocumentManaged)
                {
                    return strDestDocName;
                }

                DSS.FolderLib.FolderReference myDocumentFolderRef = null;
                GetPCFolderReference(out myDocumentFolderRef, mydocumentManaged, false);

                if (null == myDocumentFolderRef)
                {
                    return strDestDocName;
                }

                // The document must already be cached as a work item of its folder; an uncached
                // file is left in place.
                DSS.DictationLib.WorkItemProperties orgDocumentItem = GetWorkItemPropertiesFromCache(documentsFolderManaged, linkDocFilePath);
                if (null == orgDocumentItem)
                {
                    return strDestDocName;
                }

                // Both folders stop watching from here on. Every return path after this point
                // resumes both, including the failed copy below.
                documentsFolderManaged.SuspendWatch();
                mydocumentManaged.SuspendWatch();

                //旧WFの文書ファイルのコピーコード
                FileCopyAutoConvert fileCopy = new FileCopyAutoConvert(myDocumentFolderRef, orgDocumentItem);
                fileCopy.UpdateProgress = null;
                fileCopy.ConvertFormat = OptionManagement.AudioFormat.Format_DAT;
                DSS.DictationLib.WorkItemProperties newDestDictationItem = null;
                DSS.DictationLib.WorkItemProperties orgLinkedDictationItem = null;
                if (ResultCode.SUCCESS != fileCopy.Execute(false, out newDestDictationItem, out orgLinkedDictationItem))
                {
                    documentsFolderManaged.ResumeWatch();
                    mydocumentManaged.ResumeWatch();
                    return strDestDocName;
                }

                // The returned path is the copied item's path. The copy is marked Working/Download
                // and written in full to a new managed file under lock.
                strDestDocName = newDestDictationItem.FilePath;
                newDestDictationItem.DictationProcess = DictationProcess.Bit4_Working;
                newDestDictationItem.DictationStatus = DictationStatus.Download;

                DSS.DictationXMLLib.DictationXML manageFile = new DSS.DictationXMLLib.DictationXML(newDestDictationItem.FilePath, newDestDictationItem.ObjectKind);
                manageFile.Lock();
                manageFile.SaveAll(newDestDictationItem);
                manageFile.Unlock();

                //音声を削除
                lock (documentsFolderManaged.workItemSync)
                {
                    // Removal from the source folder's item list happens under its workItemSync
                    // lock, together with the deletion of the original document item. The linked
                    // item is removed only when the copy returned one.
                    if (null != orgLinkedDictationItem)
                    {
                        //音声ファイルが消えたという通知（保存のキャンセルでOrgを混乱させないため）
                        documentsFolderManaged.DeleteItem(orgLinkedDictationItem, DSS.FolderLib.Folder.EventType.Innner);
                    }
                    //文書項目が消えたという通知
                    documentsFolderManaged.DeleteItem(orgDocumentItem, DSS.FolderLib.Folder.EventType.Innner);
                }

                //文書コピー
                lock (mydocumentManaged.workItemSync)
                {
                    // The new item is added and the link target updated under MyDocument's
                    // workItemSync lock. The success flag from the link update is not used.
                    mydocumentManaged.AddItem(newDestDictationItem, DSS.FolderLib.Folder.EventType.Innner);
                    bool isChangeSuccess;
                    //コピー音声とコピー文書をひもづけ
                    UpdateLinkedItemTargetFile(orgDocumentItem, newDestDictationItem.FilePath, out isChangeSuccess);
                }

                // Watching is resumed only after both folders' item lists have been updated under
                // their locks.
                documentsFolderManaged.ResumeWatch();
                mydocumentManaged.ResumeWatch();

                // A general change notice is raised after watching resumes, so listeners see the
                // finished move.
                var notifyObject = new SyncNotify();
                notifyObject.ChangedItemNotice();
            }
            // Outside the four source folder types, or on any early exit, this returns an empty
            // string and the caller keeps the original path.
            return strDestDocName;
        }
    }
}
