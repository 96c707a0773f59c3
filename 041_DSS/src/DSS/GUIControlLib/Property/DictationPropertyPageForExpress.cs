/*
 * Property-grid page for dictation files in Express mode. It hides the sending, receiving,
 * transcription, backup, document, voice-recognition and job-number properties by overriding each
 * one with Browsable(false) and a getter that just returns the base value. Author and WorkType are
 * overridden so that edits are checked through StringCheck, the checked text is stored on the
 * dictation, and EditDictationMethod is then called. The Dictation setter keeps optionItem matched
 * to the assigned dictation.
 */
using System;
using System.ComponentModel;
using DSS.UtilityLib;

using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.Property
{
    /// <summary>
    /// Expressモード用ディクテーションプロパティページクラス
    /// </summary>
    public class DictationPropertyPageForExpress : DictationFilePropertyPage
    {
        #region プロパティ *****************************************************************
        /// <summary>
        /// 自利用では送信日時なし
        /// </summary>
        [Browsable(false)]
        public override DateTime SentDate
        {
            // The override only attaches Browsable(false), so the grid leaves this row out while
            // code can still read the value through the base class.
            get
            {
                // 新官公と非表示属性が違うので、どちらも指定
                return base.SentDate;
            }
        }

        /// <summary>
        /// 自利用では指示者コメント欄なし
        /// </summary>
        [Browsable(false)]
        public override string InstructionComment
        {
            get
            {
                // 新官公と非表示属性が違うので、どちらも指定
                return base.InstructionComment;
            }
        }

        /// <summary>
        /// 自利用引き取り日時なし
        /// </summary>
        [Browsable(false)]
        public override DateTime Download
        {
            get
            {
                // 新官公と非表示属性が違うので、どちらも指定
                return base.Download;
            }
        }

        /// <summary>
        /// 自利用ではバックアップ日時なし
        /// </summary>
        [Browsable(false)]
        public override DateTime BackupDate
        {
            get
            {
                // 新官公と非表示属性が違うので、どちらも指定
                return base.BackupDate;
            }
        }

        /// <summary>
        /// 自利用ではファイル消去日時なし
        /// </summary>
        [Browsable(false)]
        public override DateTime DeleteDate
        {
            get
            {
                // 新官公と非表示属性が違うので、どちらも指定
                return base.DeleteDate;
            }
        }

        /// <summary>
        /// 自利用には音声認識なし
        /// </summary>
        [Browsable(false)]
        public override string VoiceRecognition
        {
            get
            {
                // 新官公と非表示属性が違うので、どちらも指定
                return base.VoiceRecognition;
            }
        }

        /// <summary>
        /// 自利用では保管場所なし
        /// </summary>
        [Browsable(false)]
        public override string OriginalLocation
        {
            get
            {
                // 新官公と非表示属性が違うので、どちらも指定
                return base.OriginalLocation;
            }
        }

        /// <summary>
        /// 自利用では文字起こし者なし
        /// </summary>
        [Browsable(false)]
        public override string Transcriptionist
        {
            get
            {
                // 新官公と非表示属性が違うので、どちらも指定
                return base.Transcriptionist;
            }
        }

        /// <summary>
        /// 自利用では文字起こし開始日時なし
        /// </summary>
        [Browsable(false)]
        public override DateTime TranscriptionStarted
        {
            get
            {
                // 新官公と非表示属性が違うので、どちらも指定
                return base.TranscriptionStarted;
            }
        }

        /// <summary>
        /// 自利用では文字起こし終了日時なし
        /// </summary>
        [Browsable(false)]
        public override DateTime TranscriptionCompleted
        {
            get
            {
                // 新官公と非表示属性が違うので、どちらも指定
                return base.TranscriptionCompleted;
            }
        }

        /// <summary>
        /// 自利用では文書なし
        /// </summary>
        [Browsable(false)]
        public override string Document
        {
            get
            {
                // 新官公と非表示属性が違うので、どちらも指定
                return base.Document;
            }
        }

        /// <summary>
        /// 自利用では受信者なし
        /// </summary>
        [Browsable(false)]
        public override string Receiver
        {
            get
            {
                // 新官公と非表示属性が違うので、どちらも指定
                return base.Receiver;
            }
        }

        /// <summary>
        /// 自利用では送信者なし
        /// </summary>
        [Browsable(false)]
        public override string Sender
        {
            get
            {
                // 新官公と非表示属性が違うので、どちらも指定
                return base.Sender;
            }
        }
        
        /// <summary>
        /// 自利用では受信日時なし
        /// </summary>
        [Browsable(false)]
        public override DateTime ReceivedDate
        {
            get
            {
                // 新官公と非表示属性が違うので、どちらも指定
                return base.ReceivedDate;
            }
        }

        /// <summary>
        /// 自利用では転送日時なし
        /// </summary>
        [Browsable(false)]
        public override DateTime ForwardedDate
        {
            get
            {
                // 新官公と非表示属性が違うので、どちらも指定
                return base.ForwardedDate;
            }
        }

        /// <summary>
        /// 自利用ではJobNumberなし
        /// </summary>
        [Browsable(false)]
        public override int JobNumber
        {
            // Hidden in the same way; this is the only integer property the page hides.
            get
            {
                // 新官公と非表示属性が違うので、どちらも指定
                return base.JobNumber;
            }
        }

        #region Author及びWorkType対応
        /// <summary>
        /// ファイル情報
        /// </summary>
        [Browsable(false)]
        public override DSS.DictationLib.DictationReference Dictation
        {
            get
            {
                // Returns the field that the setter below assigns.
                return this.dictation;
            }
            set
            {
                // The value must not be null: OptionItemData is dereferenced right after the field
                // is assigned.
                this.dictation = value;
                this.optionItem.Dictation = this.dictation;
                if (this.dictation.OptionItemData != null)
                {
                    // optionItem receives an array built from the dictation's option data. When
                    // there is none, Options is reset to null, so options from a previously
                    // assigned dictation do not carry over.
                    this.optionItem.Options = this.dictation.OptionItemData.ToArray();
                }
                else
                {
                    this.optionItem.Options = null;
                }
            }
        }

        /// <summary>
        /// Expressプロパティ画面のAuthorでのバージョンチェック無効化を行う
        /// 利用頻度が極端に低いと思われるため、基底クラスに
        /// 影響が出ない対応としている
        /// </summary>
        [ResourceCategory(Glossary.FILEINFO)]
        [ResourceDescription(Glossary.CP_DESC_DICTATE_AUTHOR)]
        [ReadOnly(false)]
        [ColumnType(DSSDataGridView.ColumnType.Author)]
        public override string Author
        {
            get
            {
                // A null AuthorID is shown as an empty string. Any other value is shown in upper
                // case, so "abc" appears as "ABC", while the stored ID keeps its case.
                if (this.dictation.AuthorID == null)
                {
                    return "";
                }
                else
                {
                    return (this.dictation.AuthorID.ToUpper());
                }
            }
            set
            {
                // string.Compare is case-sensitive, so writing "ABC" over a stored "abc" counts as
                // a change. Writing identical text does nothing and skips EditDictationMethod.
                if (string.Compare(this.dictation.AuthorID, value) != 0)
                {
                    StringCheck.CheckStringResult checkResult
                        = StringCheck.CheckVer3AuthorIDString(value, 0);

                    // The dictation stores the checked result string, not the raw input, so the
                    // value saved can differ from what was typed.
                    this.dictation.AuthorID = checkResult.resultCheckStr;

                    // Runs only after the ID is updated, so the edit sees the new Author; it
                    // writes its output to the commandSpec field.
                    EditDictationMethod(this.dictation, out this.commandSpec);
                }
            }
        }

        /// <summary>
        /// プロパティ画面のWorkTypeでのバージョンチェック無効化を行う
        /// </summary>
        [ResourceCategory(Glossary.FILEINFO)]
        [ResourceDescription(Glossary.CP_DESC_DICTATE_WORKTYPE)]
        [ReadOnly(false)]
        [ColumnType(DSSDataGridView.ColumnType.WorkType)]
        public override string WorkType
        {
            get
            {
                // Unlike Author, the WorkType ID is returned as stored, with no null-to-empty
                // conversion and no upper-casing.
                return this.dictation.WorkTypeID;
            }
            set
            {
                if (string.Compare(this.dictation.WorkTypeID, value) != 0)
                {
                    StringCheck.CheckStringResult checkResult
                        = StringCheck.CheckWorktypeIDString(value, 0);

                    this.dictation.WorkTypeID = checkResult.resultCheckStr;

                    // Option items are refreshed for the new WorkType before EditDictationMethod
                    // runs, so the edit includes them.
                    DSSDataGridView.SetOptionItems(this.dictation.WorkTypeID, this.dictation);
                        
                    EditDictationMethod(this.dictation, out this.commandSpec);
                }
            }
        }
        #endregion

        #endregion
    }
}
