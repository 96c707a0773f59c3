/*
 * Fills bracketed placeholder tags in the editor document with details of the dictation held by
 * vrEventOperation.CurrentDictation. SetVRTagValues first calls FillFileDetails to copy the
 * dictation into a VRMCommon.DORVETROFile. FillFileDetails hands the dictation's option items to
 * FillOptionItemData, which fills up to ten numbered name/value slots. SetVRTagValues then calls
 * ReplaceTag once per tag, and in the finished state it also stamps FinishDateTime and passes true
 * as the auto-update flag. Each of the three methods catches and logs its own exceptions instead
 * of passing them to the caller, and the file also holds a rich text box key handler and the
 * form's Dispose override.
 */
using System;
using System.Windows.Forms;
using System.Text;

using DSS;
using DSS.GUIResourceLib;
using DSS.GUIControlLib;

using OptionManagement;

namespace BririRa
{
	public partial class TCWMainWnd : System.Windows.Forms.Form
	{

        /// <summary>
        /// Any nState other than WordState.WE_Finished still replaces every tag, but with
        /// bAutoUpdateFields left false. In the finished state FinishDateTime is overwritten with
        /// the current time on each call, so a second call moves the recorded finish time.
        /// </summary>
        public void SetVRTagValues(int nState)
        {
            try
            {
                // Returning here leaves both the document's tags and FinishDateTime untouched.
                if (!_bAutoReplaceFields) { return; }
                //Word Options
                bool bAutoUpdateFields = false;
                VRMCommon.DORVETROFile oDORVETROFile = new VRMCommon.DORVETROFile();
                VRMCommon.DORVETROUser oDORVETROUser = new VRMCommon.DORVETROUser();
                //Fill file detail
                FillFileDetails(ref oDORVETROFile);
                // The same tags are written with a different last argument depending on nState:
                // true only in the finished state, false otherwise.
                if (nState == (int)WordState.WE_Finished)
                {
                    bAutoUpdateFields = true;
                    FinishDateTime = DateTime.Now;
                    string sTranscriptionFinishedDate = FormatDateTime(FinishDateTime);
                    if (_oModuleType == OptionManagement.ModuleType.Transcription)
                    {
                         // The finish-time tag always receives true, regardless of
                         // bAutoUpdateFields, and is filled only for the Transcription module.
                         ReplaceTag("[TRANSCRIPTION_FINISH_DATE_TIME]", sTranscriptionFinishedDate, true);
                    }
                }
                // The start date is read and formatted ahead of all the tag calls. A failure in
                // CurrentDictation or FormatDateTime therefore lands in the catch block before any
                // tag below is replaced.
                string sTranscriptionStartedDate = FormatDateTime(this.vrEventOperation.CurrentDictation.TranscriptionStartedDate);
                ReplaceTag("[FILE_NAME]", oDORVETROFile.FileName, bAutoUpdateFields);
                ReplaceTag("[AUTHOR_ID]", oDORVETROFile.AuthorID, bAutoUpdateFields);
                ReplaceTag("[WORKTYPE_ID]", oDORVETROFile.WorkTypeID, bAutoUpdateFields);
                ReplaceTag("[COMMENT]", oDORVETROFile.Comment, bAutoUpdateFields);
                ReplaceTag("[PRIORITY]", oDORVETROFile.Priority, bAutoUpdateFields);

                // All date tags go through the same FormatDateTime as the start and finish times,
                // so they share one format.
                ReplaceTag("[CREATED_DATE_TIME]", FormatDateTime(oDORVETROFile.CreateDate), bAutoUpdateFields);
                ReplaceTag("[DOWNLOADED_DATE_TIME]", FormatDateTime(oDORVETROFile.DownloadDate), bAutoUpdateFields);
                // RecordingTime is already text here, built by GetRecordingTimeString in
                // FillFileDetails.
                ReplaceTag("[DURATION]", oDORVETROFile.RecordingTime, bAutoUpdateFields);

                // Pairs 1 to 10 mirror the ten slots that FillOptionItemData fills. A slot with no
                // matching option item in the dictation keeps whatever value DORVETROFile starts
                // with.
                ReplaceTag("[OPTION_ITEM_NAME_1]", oDORVETROFile.OptionItemName1, bAutoUpdateFields);
                ReplaceTag("[OPTION_ITEM_VALUE_1]", oDORVETROFile.OptionItemValue1, bAutoUpdateFields);

                ReplaceTag("[OPTION_ITEM_NAME_2]", oDORVETROFile.OptionItemName2, bAutoUpdateFields);
                ReplaceTag("[OPTION_ITEM_VALUE_2]", oDORVETROFile.OptionItemValue2, bAutoUpdateFields);

                ReplaceTag("[OPTION_ITEM_NAME_3]", oDORVETROFile.OptionItemName3, bAutoUpdateFields);
                ReplaceTag("[OPTION_ITEM_VALUE_3]", oDORVETROFile.OptionItemValue3, bAutoUpdateFields);

                ReplaceTag("[OPTION_ITEM_NAME_4]", oDORVETROFile.OptionItemName4, bAutoUpdateFields);
                ReplaceTag("[OPTION_ITEM_VALUE_4]", oDORVETROFile.OptionItemValue4, bAutoUpdateFields);

                ReplaceTag("[OPTION_ITEM_NAME_5]", oDORVETROFile.OptionItemName5, bAutoUpdateFields);
                ReplaceTag("[OPTION_ITEM_VALUE_5]", oDORVETROFile.OptionItemValue5, bAutoUpdateFields);

                ReplaceTag("[OPTION_ITEM_NAME_6]", oDORVETROFile.OptionItemName6, bAutoUpdateFields);
                ReplaceTag("[OPTION_ITEM_VALUE_6]", oDORVETROFile.OptionItemValue6, bAutoUpdateFields);

                ReplaceTag("[OPTION_ITEM_NAME_7]", oDORVETROFile.OptionItemName7, bAutoUpdateFields);
                ReplaceTag("[OPTION_ITEM_VALUE_7]", oDORVETROFile.OptionItemValue7, bAutoUpdateFields);

                ReplaceTag("[OPTION_ITEM_NAME_8]", oDORVETROFile.OptionItemName8, bAutoUpdateFields);
                ReplaceTag("[OPTION_ITEM_VALUE_8]", oDORVETROFile.OptionItemValue8, bAutoUpdateFields);

                ReplaceTag("[OPTION_ITEM_NAME_9]", oDORVETROFile.OptionItemName9, bAutoUpdateFields);
                ReplaceTag("[OPTION_ITEM_VALUE_9]", oDORVETROFile.OptionItemValue9, bAutoUpdateFields);

                ReplaceTag("[OPTION_ITEM_NAME_10]", oDORVETROFile.OptionItemName10, bAutoUpdateFields);
                ReplaceTag("[OPTION_ITEM_VALUE_10]", oDORVETROFile.OptionItemValue10, bAutoUpdateFields);
                if (_oModuleType == OptionManagement.ModuleType.Transcription)
                {
                    // Unlike the finish tag, the start tag follows bAutoUpdateFields, so it is
                    // only auto-updated in the finished state.
                    ReplaceTag("[TRANSCRIPTION_START_DATE_TIME]", sTranscriptionStartedDate, bAutoUpdateFields);
                }   
            }
            catch (Exception exp) 
            {
                // Because the exception is only logged, a failure partway through leaves the
                // document partly updated and the caller is not told.
                VRLog.Output(VRLog.LogType.Error, "TCMainWnd", "FormatDateTime", string.Empty, exp);
            }
        }

        /// <summary>
        /// Copies fields one by one from the current dictation into the caller's variable through
        /// ref. If an assignment throws, fields already set stay filled and later ones are skipped,
        /// since the catch only logs.
        /// </summary>
        public void FillFileDetails(ref VRMCommon.DORVETROFile oDORVETROFile)
        {
            try
            {
                oDORVETROFile.AuthorID = vrEventOperation.CurrentDictation.AuthorID;
                oDORVETROFile.FileName = vrEventOperation.CurrentDictation.FileName;
                oDORVETROFile.WorkTypeID = vrEventOperation.CurrentDictation.WorkTypeID;

                oDORVETROFile.Comment = vrEventOperation.CurrentDictation.Notes;
                // Priority becomes a display string: glossary entry 1129 when the status is
                // Urgency, and entry 1090 for every other status. PriorityLevel carries the
                // numeric level separately.
                oDORVETROFile.Priority = (vrEventOperation.CurrentDictation.PriorityStatus == DSS.DssFormat.DssPriorityStatus.Urgency ? DSS.GUIResourceLib.Glossary.GetString(1129) : DSS.GUIResourceLib.Glossary.GetString(1090));
                oDORVETROFile.PriorityLevel = vrEventOperation.CurrentDictation.PriorityLevel;
                oDORVETROFile.JobNumber = vrEventOperation.CurrentDictation.JobNumber;
                oDORVETROFile.CreateDate = vrEventOperation.CurrentDictation.CreatedDate;
                oDORVETROFile.CompletedDate = vrEventOperation.CurrentDictation.CompletedDate;
                oDORVETROFile.DownloadDate = vrEventOperation.CurrentDictation.DownloadDate;
                // The recording time is converted to text here so that SetVRTagValues can pass it
                // straight to ReplaceTag.
                oDORVETROFile.RecordingTime = GetRecordingTimeString(vrEventOperation.CurrentDictation.RecordingTime);
                DSS.DssFormat.DssOptionItem[] optionItems;
                // ToArray hands FillOptionItemData a fixed array that it can index by position.
                optionItems = vrEventOperation.CurrentDictation.OptionItemData.ToArray();
                FillOptionItemData(optionItems, ref oDORVETROFile);
            }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCMainWnd", "FillFileDetails", string.Empty, exp);
            }
       }
        /// <summary>
        /// Array position maps to a numbered slot: index 0 goes to
        /// OptionItemName1/OptionItemValue1, and index 9 goes to slot 10. Each slot stores the
        /// item's Name and uses its Id as the value. With 12 items, indexes 10 and 11 fall to the
        /// default case; with 3 items, slots 4 to 10 are never assigned.
        /// </summary>
        public void FillOptionItemData(DSS.DssFormat.DssOptionItem[] optionItems, ref VRMCommon.DORVETROFile oDORVETROFile)
        {
            try
            {
                for (int index = 0; index < optionItems.Length; index++)
                {
                    switch (index)
                    {
                        case 0:
                            oDORVETROFile.OptionItemName1 = optionItems[index].Name;
                            oDORVETROFile.OptionItemValue1 = optionItems[index].Id;
                            break;
                        case 1:
                            oDORVETROFile.OptionItemName2 = optionItems[index].Name;
                            oDORVETROFile.OptionItemValue2 = optionItems[index].Id;
                            break;
                        case 2:
                            oDORVETROFile.OptionItemName3 = optionItems[index].Name;
                            oDORVETROFile.OptionItemValue3 = optionItems[index].Id;
                            break;
                        case 3:
                            oDORVETROFile.OptionItemName4 = optionItems[index].Name;
                            oDORVETROFile.OptionItemValue4 = optionItems[index].Id;
                            break;
                        case 4:
                            oDORVETROFile.OptionItemName5 = optionItems[index].Name;
                            oDORVETROFile.OptionItemValue5 = optionItems[index].Id;
                            break;
                        case 5:
                            oDORVETROFile.OptionItemName6 = optionItems[index].Name;
                            oDORVETROFile.OptionItemValue6 = optionItems[index].Id;
                            break;
                        case 6:
                            oDORVETROFile.OptionItemName7 = optionItems[index].Name;
                            oDORVETROFile.OptionItemValue7 = optionItems[index].Id;
                            break;
                        case 7:
                            oDORVETROFile.OptionItemName8 = optionItems[index].Name;
                            oDORVETROFile.OptionItemValue8 = optionItems[index].Id;
                            break;
                        case 8:
                            oDORVETROFile.OptionItemName9 = optionItems[index].Name;
                            oDORVETROFile.OptionItemValue9 = optionItems[index].Id;
                            break;
                        case 9:
                            oDORVETROFile.OptionItemName10 = optionItems[index].Name;
                            oDORVETROFile.OptionItemValue10 = optionItems[index].Id;
                            break;
                        // Items past the tenth have no slot in DORVETROFile and are skipped.
                        default:
                            break;
                    }
                }
        }
            catch (Exception exp)
            {
                VRLog.Output(VRLog.LogType.Error, "TCMainWnd", "FillOptionItemData", string.Empty, exp);
            }
        }

        /// <summary>
        /// Modifiers are compared for an exact match, so only plain Ctrl and Ctrl+Shift
        /// combinations reach the switches. Ctrl+Alt+I, for example, passes through untouched.
        /// </summary>
        private void TCWRichTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.B:
                        break;
                    case Keys.I:
                        e.SuppressKeyPress = true;
                        break;
                }
            }
            else if (e.Modifiers == (Keys.Shift | Keys.Control))
            {
                switch (e.KeyCode)
                {
                    case Keys.L:
                        break;
                }
            }
        }

        /// <summary>
        /// Contained components are released only when disposing is true, meaning an explicit
        /// Dispose call rather than finalization. base.Dispose runs in both cases so the form's own
        /// resources are freed.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components stays null when no designer container was ever created, hence the
				// check before disposing it.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

	}
}
