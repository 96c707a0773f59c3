/*
 * Reads an older module's option settings from the registry and moves them into the option fields
 * that the base converter holds, then writes everything to XML and sets the apply flag.
 * R4OptionConveterTM drives the run: it returns 0 at once when IsExec reports nothing to convert,
 * and otherwise calls a fixed sequence of readers. Each reader fills one shared base-class field,
 * such as folderDesignFolderList, workflowReceive, workflowNotification, workflowTranscription or
 * mailFtpSendReceive. GetFolderDesignFolderList first rebuilds the folder table through
 * IntiFolderList, which also reads tempCustomFolderList, so the order of the calls matters. An
 * exception in any reader ends the run with -1 before anything is written.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.Win32;
using OptionManagement;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// R4オプション継承クラス(TM)
    /// </summary>
    class R4OptionConvertTM : R4OptionConverter
    {
        /// <summary>
        /// コンストラクタ
		/// </summary>
		/// <param name="optionManager">オプションマネージャ</param>
		/// <param name="mType">モジュールタイプ</param>
        public R4OptionConvertTM(OptionManager optionManager, ModuleType mType)
                : base(optionManager, mType)
        {
            // All real setup happens in the base constructor; this body only brackets the call
            // with start and end log entries.
            WriteLogMessageStart("R4OptionConvert", "R4OptionConvert");
            WriteLogMessageEnd();
        }

        /// <summary>
        /// モジュール継承処理
        /// </summary>
        /// <returns>0(継承済み含む)：成功</returns>
        public int R4OptionConveterTM()
        {
            // Returns 0 both for a completed conversion and for one that is already done; -1 means
            // a reader threw and nothing was saved.
            WriteLogMessageStart("R4OptionConvert", "R4OptionConveterTM");
            //レジストリを一通り確認する
            bool rCheck = IsExec();
            // When IsExec returns false, the method still reports success, so a caller can run it
            // again with no harm and no rewrite of the XML.
            if (rCheck == false)
            {
                WriteLogMessage("オプション継承済み（TM)");
                WriteLogMessageEnd();
                return 0;
            }


            // The int results of the readers are ignored. A reader that returns -1 because its
            // registry key is missing leaves its field partly filled, and the run goes on. Only an
            // exception, for example a failed cast of a registry value, takes the catch path.
            try
            {

                GetMailFtpPopSmtpAddress();
                GetCustomFolderInfo();
                GetMailFtpMail();
                GetMailFtpFTP();

                // Runs after GetCustomFolderInfo in this sequence, because IntiFolderList appends
                // the entries of tempCustomFolderList to the folder table.
                GetFolderDesignFolderList();

                GetWorkflowGeneral();
                GetWorkflowDownload();
                GetWorkflowDownloadRename();
                GetWorkflowReceive();
                GetWorkflowNotification();
                GetWorkflowTranscription();

                GetUserSetting();
                GetSendReceive();

            }
            catch (Exception ex)
            {
                // On failure, neither SetAllDataToXML nor SetApplyFlag runs, so the converted
                // state is left unsaved and unflagged.
                Trace.WriteLine("Abort TranscriptionModule");
                System.Diagnostics.Trace.WriteLine(ex);
                WriteLogMessage("DEBUG_INFO");
                WriteLogMessageEnd();
                return -1;
            }

            // XML is written only after every reader has finished without throwing, and the apply
            // flag is set only after the XML is written.
            SetAllDataToXML();
            SetApplyFlag(1);
            WriteLogMessageEnd();
            return 0;
        }

        protected int IntiFolderList()
        {
            // Builds the folder table: each fixed folder type is paired with the registry value
            // names that hold its enable flag, path and display name. A null key name means the
            // folder has no such value. For example, DOWNLOAD has neither a path nor a name, and
            // the four system folders have no name.
            WriteLogMessageStart("R4OptionConvert", "R4OptionConveterTM");

            // A new list replaces any earlier one, so calling this again does not duplicate
            // entries.
            folderDesignFolderList.folderList = new ArrayList();

            FolderList fa = new FolderList();
            fa.folderType = (int)FolderType.DOWNLOAD;
            fa.keyFolderEnable = "DownTrayEnable";
            fa.keyFolderPath = null;
            fa.keyFolderName = null;
            folderDesignFolderList.folderList.Add(fa);

            fa = new FolderList();
            fa.folderType = (int)FolderType.CUST_FOLDER_A;
            fa.keyFolderEnable = "FolderAEnable";
            fa.keyFolderPath = "FolderAPath";
            fa.keyFolderName = "FolderAName";
            folderDesignFolderList.folderList.Add(fa);

            fa = new FolderList();
            fa.folderType = (int)FolderType.CUST_FOLDER_B;
            fa.keyFolderEnable = "FolderBEnable";
            fa.keyFolderPath = "FolderBPath";
            fa.keyFolderName = "FolderBName";
            folderDesignFolderList.folderList.Add(fa);

            fa = new FolderList();
            fa.folderType = (int)FolderType.CUST_FOLDER_C;
            fa.keyFolderEnable = "FolderCEnable";
            fa.keyFolderPath = "FolderCPath";
            fa.keyFolderName = "FolderCName";
            folderDesignFolderList.folderList.Add(fa);

            fa = new FolderList();
            fa.folderType = (int)FolderType.CUST_FOLDER_D;
            fa.keyFolderEnable = "FolderDEnable";
            fa.keyFolderPath = "FolderDPath";
            fa.keyFolderName = "FolderDName";
            folderDesignFolderList.folderList.Add(fa);

            fa = new FolderList();
            fa.folderType = (int)FolderType.CUST_FOLDER_E;
            fa.keyFolderEnable = "FolderEEnable";
            fa.keyFolderPath = "FolderEPath";
            fa.keyFolderName = "FolderEName";
            folderDesignFolderList.folderList.Add(fa);

            fa = new FolderList();
            fa.folderType = (int)FolderType.CUST_FOLDER_F;
            fa.keyFolderEnable = "FolderFEnable";
            fa.keyFolderPath = "FolderFPath";
            fa.keyFolderName = "FolderFName";
            folderDesignFolderList.folderList.Add(fa);

            fa = new FolderList();
            fa.folderType = (int)FolderType.CUST_FOLDER_G;
            fa.keyFolderEnable = "FolderGEnable";
            fa.keyFolderPath = "FolderGPath";
            fa.keyFolderName = "FolderGName";
            folderDesignFolderList.folderList.Add(fa);

            fa = new FolderList();
            fa.folderType = (int)FolderType.INBOX;
            fa.keyFolderEnable = "InboxEnable";
            fa.keyFolderPath = "InboxPath";
            fa.keyFolderName = null;
            folderDesignFolderList.folderList.Add(fa);

            fa = new FolderList();
            fa.folderType = (int)FolderType.DOCUMENTS;
            fa.keyFolderEnable = "DocumentFolderEnable";
            fa.keyFolderPath = "DocumentsPath";
            fa.keyFolderName = null;
            folderDesignFolderList.folderList.Add(fa);

            fa = new FolderList();
            fa.folderType = (int)FolderType.SENT_ITEMS;
            fa.keyFolderEnable = "SentItemEnable";
            fa.keyFolderPath = "SentItemsPath";
            fa.keyFolderName = null;
            folderDesignFolderList.folderList.Add(fa);

            fa = new FolderList();
            fa.folderType = (int)FolderType.FINISHED;
            fa.keyFolderEnable = "FinishedEnable";
            fa.keyFolderPath = "TransEndPath";
            fa.keyFolderName = null;
            folderDesignFolderList.folderList.Add(fa);

           
                // After the 12 fixed entries, each custom folder is appended with its id as
                // folderType and its name and path already filled, and with no registry key names.
                // For example, with three custom folders the table holds 15 entries.
                FolderList l;
                // The loop dereferences tempCustomFolderList and its customFolderList. If either
                // is null, the NullReferenceException reaches the catch in R4OptionConveterTM,
                // which returns -1.
                foreach (CustomFolder i in tempCustomFolderList.customFolderList)
                {
                    l = new FolderList();
                    l.folderType = i.id;
                    l.attributesName = i.name;
                    l.attributesPath = i.fullPath;
                    folderDesignFolderList.folderList.Add(l);
                    WriteLogMessage("DEBUG_INFO");
                }
           

            WriteLogMessageEnd();
            return 0;
        }

        /// <summary>
        /// フォルダデザイン一覧読み込み
        /// </summary>
        protected int GetFolderDesignFolderList()
        {
            WriteLogMessageStart("R4OptionConvert", "GetFolderDesignFolderList");

            // The table is rebuilt on every call before any values are read into it.
            IntiFolderList();

            // -1 marks auto and wav as not read. They keep that value when only all-users
            // conversion is on or when a registry value is absent.
            object rValue = null;
            string szPassword = null;
            int auto = -1;
            int wav = -1;

            //カレントユーザのみ
            if (isConvertCurrentUser)
            {
                //MYレジストリ
                RegistryKey UserRegKey = CommonRegKey.OpenSubKey(this.RegkeyGeneral, false);
                if (UserRegKey != null)
                {
                    //パスワード
                    rValue = UserRegKey.GetValue("Password");
                    // The password is stored as a byte array and decrypted through
                    // GetDecryptPassword. A value of another registry type makes the byte[] cast
                    // throw.
                    if (rValue != null)
                    {
                        //パスワードを複合化して取り出す
                        byte[] szTempPassword = (byte[])rValue;
                        string passWord = null;
                        GetDecryptPassword(szTempPassword, out passWord);
                        szPassword = passWord;
                        WriteLogMessage("DEBUG_INFO");
                    }
                    else
                    {
                        //設定が無かった場合は空
                        szPassword = "";
                        WriteLogMessage("DEBUG_INFO");
                    }
                    UserRegKey.Close();
                }

                UserRegKey = CommonRegKey.OpenSubKey(this.RegkeyDownload, false);
                if (UserRegKey != null)
                {

                    //自動ダウンロード
                    rValue = UserRegKey.GetValue("Auto");
                    if (rValue != null)
                    {
                        // The cast needs a DWORD value. Any other registry type throws
                        // InvalidCastException, which aborts the whole conversion through the
                        // outer catch.
                        auto = (int)rValue;
                        WriteLogMessage("DEBUG_INFO");
                    }

                    //フォーマット変換有無
                    rValue = UserRegKey.GetValue("Wav");
                    if (rValue != null)
                    {
                        wav = (int)rValue;
                        WriteLogMessage("DEBUG_INFO");
                    }

                    UserRegKey.Close();

                }
            }
            else
            {
                WriteLogMessage("DEBUG_INFO");
            }

            // The two flags act on their own: an entry can get the current-user download settings,
            // the all-users attributes, both or neither.
            foreach (FolderList folderList in folderDesignFolderList.folderList)
            {
                WriteLogMessage("DEBUG_INFO");
                //MYレジストリがあれば操作
                if (isConvertCurrentUser)
                {
                    FolderType ftNum = (FolderType)(int)folderList.folderType;
                    switch (ftNum)
                    {
                        // DOWNLOAD and folders A to G share the single Auto and Wav values read
                        // above. Every other type, including custom folders whose id matches none
                        // of these cases, gets -1 for both.
                        case FolderType.DOWNLOAD:
                        case FolderType.CUST_FOLDER_A:
                        case FolderType.CUST_FOLDER_B:
                        case FolderType.CUST_FOLDER_C:
                        case FolderType.CUST_FOLDER_D:
                        case FolderType.CUST_FOLDER_E:
                        case FolderType.CUST_FOLDER_F:
                        case FolderType.CUST_FOLDER_G:
                            folderList.autoDownload = auto;
                            folderList.formatConversionEnabled = wav;
                            WriteLogMessage("DEBUG_INFO");

                            break;
                        default:
                            folderList.autoDownload = -1;
                            folderList.formatConversionEnabled = -1;
                            WriteLogMessage("DEBUG_INFO");
                            break;
                    }
                }

                if (isConvertAllUsers)
                {
                    WriteLogMessage("DEBUG_INFO");

                    FolderList ff = null;
                    ff = folderList;
                    FolderList tempFolderParam = ff;
                    // GetFolderAttribute fills the entry by ref, and its enabled, name and path
                    // results are then copied back onto the loop entry.
                    GetFolderAttribute(ref tempFolderParam);
                    folderList.attributesEnabled = tempFolderParam.attributesEnabled;
                    folderList.attributesName = tempFolderParam.attributesName;
                    folderList.attributesPath = tempFolderParam.attributesPath;
                    

                    // Encryption, password and ownership are looked up only for entries with a
                    // known path. For example, with a decrypted password "abc", each such entry
                    // gets attributesPassword "abc"; with no stored password, the field is left as
                    // it was.
                    if (folderList.attributesPath != null)
                    {
                        folderList.attributesEncryption = GetFolderListEncriptyon(folderList.attributesPath);

                        if (!string.IsNullOrEmpty(szPassword))
                        {
                            folderList.attributesPassword = szPassword;
                            WriteLogMessage("DEBUG_INFO");
                        }
                        else
                        {
                            WriteLogMessage("DEBUG_INFO");
                        }

                        folderList.attributesOwnership = GetFolderListOwnership(folderList.attributesPath);
                    }
                }
            }

            WriteLogMessageEnd();
            return 0;
        }

        protected int GetWorkflowReceive()
        {
            WriteLogMessageStart("R4OptionConvert", "GetWorkflowReceive");

            // The object is replaced and its extension list allocated before the key check, so a
            // missing Receive key leaves an empty list and returns -1.
            workflowReceive = new WorkflowReceiveInfo();
            workflowReceive.dictationExtList = new ArrayList();
            RegistryKey regKey;
            object s = null;
            regKey = CommonRegKey.OpenSubKey(RegkeyReceive, false);
            if (regKey == null)
            {
                WriteLogMessageNoRegKey(RegkeyReceive);
                WriteLogMessage("データ無し終了");
                WriteLogMessageEnd();
                return -1;
            }
            // Each extension defaults to 1 (enabled) when its value is absent. The list order is
            // always DSS, MP3, WMA, WAV, and a non-DWORD value makes the int cast throw.
            s = regKey.GetValue("DSS File Receive", (int)1);
            ExtentionList extList = new ExtentionList();
            extList.extention = "DSS";
            extList.enable = (int)s;
            workflowReceive.dictationExtList.Add(extList);
            extList = new ExtentionList();
            s = regKey.GetValue("MP3 File Receive", (int)1);
            extList.extention = "MP3";
            extList.enable = (int)s;
            workflowReceive.dictationExtList.Add(extList);
            extList = new ExtentionList();
            s = regKey.GetValue("WMA File Receive", (int)1);
            extList.extention = "WMA";
            extList.enable = (int)s;
            workflowReceive.dictationExtList.Add(extList);
            extList = new ExtentionList();
            s = regKey.GetValue("WAV File Receive", (int)1);
            extList.extention = "WAV";
            extList.enable = (int)s;
            workflowReceive.dictationExtList.Add(extList);

            WriteLogMessageEnd();
            return 0;
        }

        protected int GetWorkflowNotification()
        {
            WriteLogMessageStart("R4OptionConvert", "GetWorkflowNotification");

            // A fresh object is assigned even when the General key is missing, so its fields then
            // keep their type defaults.
            workflowNotification = new WorkflowNotificationInfo();

            RegistryKey regKey;
            object s = null;
            regKey = CommonRegKey.OpenSubKey(RegkeyGeneral, false);
            if (regKey == null)
            {
                WriteLogMessageNoRegKey(RegkeyGeneral);
                WriteLogMessageEnd();
                return -1;
            }
            // The three notification switches default to 1 when absent, and the sound file
            // defaults to "Notify.wav".
            s = regKey.GetValue("Notice", (int)1);
            workflowNotification.notifyNewDictation = (int)s;
            s = regKey.GetValue("Pop-up", (int)1);
            workflowNotification.notifyDialogNotification = (int)s;
            s = regKey.GetValue("Sound", (int)1);
            workflowNotification.soundNotification = (int)s;
            s = regKey.GetValue("SoundFilePath", (string)"Notify.wav");
            workflowNotification.soundFile = (string)s;
            WriteLogMessageEnd();
            return 0;
        }

        protected int GetWorkflowTranscription()
        {
            WriteLogMessageStart("R4OptionConvert", "GetWorkflowTranscription");
            workflowTranscription = new WorkflowTranscriptionInfo();
            RegistryKey regKey;
            object s = null;
            regKey = CommonRegKey.OpenSubKey(RegkeyDocuments, false);
            if (regKey == null)
            {
                WriteLogMessageNoRegKey(RegkeyDocuments);
                WriteLogMessageEnd();
                return -1;
            }
            // Control, the word-processor enable flag and the selected word-processor name all
            // come from the Documents key, with defaults 0, 0 and an empty string.
            s = regKey.GetValue("Control", (int)0);
            int Control = (int)s;
            s = regKey.GetValue("WordSoft Enable", (int)0);
            int enable = (int)s;
            s = regKey.GetValue("WordSoft", (string)"");
            string wordSoftName = (string)s;
            RegistryKey regKeyWordSoft = null;
            regKeyWordSoft = regKey.OpenSubKey("Word", false);
            RegistryKey regKeyWordSoftName = null;
            // The lookup of Word, then the named subkey, then FilePath is chained with null
            // checks, so s stays null if any step is missing.
            regKeyWordSoftName = regKeyWordSoft != null ? regKeyWordSoft.OpenSubKey(wordSoftName) : null;
            s = regKeyWordSoftName != null ? regKeyWordSoftName.GetValue("FilePath") : null;
            // Opening a word processor at start is on if either flag is 1. For example, Control=0
            // and enable=1 give start 1 and value 1; Control=1 gives start 1 and value 2 whatever
            // enable is.
            if (Control == 1
             || enable == 1)
            {
                workflowTranscription.openWordProcessorStart = 1;
                WriteLogMessage("DEBUG_INFO");
            }
            else
            {
                workflowTranscription.openWordProcessorStart = 0;
                WriteLogMessage("DEBUG_INFO");
            }
            if (Control == 1)
            {
                workflowTranscription.openWordProcessorValue = 2;
                WriteLogMessage("DEBUG_INFO");
            }
            else
            {
                workflowTranscription.openWordProcessorValue = 1;
                WriteLogMessage("DEBUG_INFO");
            }
            // With no FilePath found, openWordProcessorWordProcessor is left unset.
            if (s != null)
            {
                workflowTranscription.openWordProcessorWordProcessor = (string)s;
                WriteLogMessage("DEBUG_INFO");
            }
            RegistryKey regKeyTemplate = regKey.OpenSubKey("Template");
            // A missing Template subkey counts as zero entries, so the loop below runs only when
            // regKeyTemplate was opened.
            s = regKeyTemplate != null ? regKeyTemplate.GetValue("EntryCount", (int)0) : (int)0;
            int entData = (int)s;
            WriteLogMessage("DEBUG_INFO");
            // With no entries, templateList is null rather than an empty list, so readers of this
            // field must allow for null.
            if (entData > 0)
            {
                workflowTranscription.templateList = new ArrayList();
                WriteLogMessage("DEBUG_INFO");
            }
            else
            {
                workflowTranscription.templateList = null;
                WriteLogMessage("DEBUG_INFO");
            }
            // Entries are numbered from 1 with three-digit zero padding. For example, i=7 reads
            // AuthorID007, WorkTypeID007 and FilePath007, and any absent value becomes an empty
            // string.
            for (int i = 1; i <= entData; i++)
            {
                string valueAuthorID = string.Format("AuthorID{0:000}", i);
                string valueWorkTypeID = string.Format("WorkTypeID{0:000}", i);
                string valueFilePath = string.Format("FilePath{0:000}", i);
                s = regKeyTemplate.GetValue(valueAuthorID, "");
                string author = (string)s;
                s = regKeyTemplate.GetValue(valueWorkTypeID, "");
                string workType = (string)s;
                s = regKeyTemplate.GetValue(valueFilePath, "");
                string name = (string)s;
                TemplateInfo template = new TemplateInfo();
                template.author = author;
                template.workType = workType;
                template.name = name;
                workflowTranscription.templateList.Add(template);
                WriteLogMessage("DEBUG_INFO");
            }
            WriteLogMessageEnd();
            return 0;
        }

        protected int GetSendReceive()
        {
            WriteLogMessageStart("R4OptionConvert", "GetSendReceive");

            // Send settings come from the Documents key and receive settings from the Receive key,
            // in that order.
            mailFtpSendReceive = new MailFtpSendReceive();
            RegistryKey regKey;
            object s = null;
            regKey = CommonRegKey.OpenSubKey(RegkeyDocuments, false);
            if (regKey == null)
            {
                WriteLogMessageNoRegKey(RegkeyDocuments);
                WriteLogMessageEnd();
                return -1;
            }
            s = regKey.GetValue("AutoSend", (int)0);
            mailFtpSendReceive.automaticallySend = (int)s;
            // sendFunction is 2 only when AutoSend is exactly 1; 0 or any other value gives 1.
            if (mailFtpSendReceive.automaticallySend == 1)
            {
                mailFtpSendReceive.sendFunction = 2;
                WriteLogMessage("DEBUG_INFO");
            }
            else
            {
                mailFtpSendReceive.sendFunction = 1;
                WriteLogMessage("DEBUG_INFO");
            }
            // The send interval defaults to 480 and the receive interval to 10 when the values are
            // absent.
            s = regKey.GetValue("SendTime", (int)480);
            mailFtpSendReceive.sendInterval = (int)s;
            // A missing Receive key returns -1 after the send fields are already set, so the
            // receive fields keep their type defaults.
            regKey = CommonRegKey.OpenSubKey(RegkeyReceive, false);
            if (regKey == null)
            {
                WriteLogMessageNoRegKey(RegkeyReceive);
                WriteLogMessageEnd();
                return -1;
            }
            s = regKey.GetValue("AutoReceive", (int)0);
            mailFtpSendReceive.automaticallyReceive = (int)s;
            s = regKey.GetValue("ReceiveTime", (int)10);
            mailFtpSendReceive.receiveInterval = (int)s;

            WriteLogMessageEnd();
            return 0;
        }
    }
}
