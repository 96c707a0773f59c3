/*
 * Handles the dictation-header side of FileOperationProcessor: opening a dictation for editing,
 * writing header fields through DssHeaderControl, and changing the priority level, priority status
 * or process status of one dictation. Each Change method validates its arguments, takes
 * PCFolderRootSync and then the folder's workItemSync, and finds the item by IDString. It suspends
 * the folder watch while the work is done and resumes it afterwards, and only after both locks are
 * released raises ChangeItem and a SyncNotify notice. The header setters write fields in a fixed
 * order, with the Cancel attribute first and Lock last, and skip the gated fields after the first
 * LastError that is not Success. UpdateLastInputOptionItem instead rewrites the worktype option
 * configuration held by MyOptionmanager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.DssFormat;
using DSS.FileOperationLib.Log;
using DSS.FolderLib;
using DSS.GUIResourceLib;
using DSS.UtilityLib;

using OptionManagement;


namespace DSS.FileOperationLib
{
	/// <summary>
	/// FileOperationProcessor of FileOperationController
	/// </summary>
	internal partial class FileOperationProcessor
	{
		/// <summary>
		/// Edit the specified dictation.
		/// </summary>
		/// <param name="targetDictationRef">target dictation reference</param>
		/// <param name="commandSpec">command specification</param>
		/// <param name="calledFromChangeStatus">True:called from ChangeDictationProcessStatus, False:Other than Above</param>
		/// <param name="calledFromEditJobData">True if called from EditJobData</param>
		/// <returns>result code</returns>
		internal ResultCode EditDictation(DSS.DictationLib.DictationReference targetDictationRef, out CommandSpecification commandSpec,
			bool calledFromChangeStatus, bool calledFromEditJobData)
		{
			// The online check, command validation and confirmation dialogs run only when
			// calledFromChangeStatus is false; otherwise control goes straight to the
			// three-argument EditDictation overload below.
			if(calledFromChangeStatus == false)
			{
				//----------------------------
				//parameters
				//----------------------------
				DSS.DictationLib.WorkItemProperties refereshTargetWorkItem = null;
				DSS.DictationLib.DictationReference refereshTargetDictationRef = null;
				// commandSpec is assigned first so that every early return below leaves the out
				// parameter set; on the normal path the overload call replaces it.
				commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);
				// A null reference or a null IDString is rejected before anything touches the
				// folders, since IDString is used later both as a path and as the WorkItems key.
				if(targetDictationRef == null || targetDictationRef.IDString == null)
				{
					string resValue = ResultCode.INVALID_ARGUMENTS.ToString();
					Logging.Error(CLASSNAME, "EditDictation", resValue);
					return ResultCode.INVALID_ARGUMENTS;
				}
				// An offline folder is reported to listeners through NotifySyncCommandError and
				// returned as VOICE_NOT_FOUND, with no validation and no dialog.
				if(DSS.UtilityLib.FolderAccessChecker.GetInstance().IsOnline(targetDictationRef.FolderPath) == false)
				{
					NotifySyncCommandError(ResultCode.VOICE_NOT_FOUND, targetDictationRef);
					return ResultCode.VOICE_NOT_FOUND;
				}

				//------------------------------------------------------------
				//Execute Command validation
				//------------------------------------------------------------
				FolderReference folderRef;
				// Validation runs only when a FolderReference can be built; otherwise the error
				// code from CreateFolderReference drives the failure branch below.
				ResultCode validateResultCode = CreateFolderReference(out folderRef, targetDictationRef.FolderPath);
				DSS.DictationLib.DictationReference latestDictationRef = targetDictationRef;
				if(validateResultCode == ResultCode.SUCCESS)
				{
					// GetLatestDictation replaces the local copy by ref, so validation and both
					// dialogs judge the current state, while targetDictationRef stays the object
					// that is edited and notified.
					GetLatestDictation(ref latestDictationRef);
					validateResultCode = ValidateExecuteCommand.ValidateCommnad(latestDictationRef, folderRef, MainCommand.EditDictation, MyModuleType);
				}
                Folder sourceFolder = null;
				// On a validation failure the folder's list entry is refreshed and a SyncNotify
				// notice is raised so the item shows its real state. The specific code goes to
				// NotifySyncCommandError, and the caller only sees COMMAND_CANCELED.
				if(validateResultCode != ResultCode.SUCCESS)
				{
					//datail refresh target dictation information.
                    sourceFolder = GetFolder(Path.GetDirectoryName(latestDictationRef.IDString));
					if(sourceFolder != null)
					{
						// TryGetValue leaves refereshTargetWorkItem null when the item is gone; the
						// list entry is then not refreshed.
						sourceFolder.WorkItems.TryGetValue(latestDictationRef.IDString, out refereshTargetWorkItem);
						if(refereshTargetWorkItem != null)
						{
							refereshTargetDictationRef = new DictationReference(refereshTargetWorkItem);
							sourceFolder.ChangeItem(refereshTargetDictationRef, Folder.EventType.Innner);
						}
					}
					SyncNotify syncNotify = new SyncNotify();
					syncNotify.ChangedItemNotice(); 
					NotifySyncCommandError(validateResultCode, latestDictationRef);
					return ResultCode.COMMAND_CANCELED;
				}
				// A status that needs confirmation shows an OK/Cancel box. OK first moves the
				// dictation to Waiting/Edited and then continues; Cancel refreshes the list entry
				// and cancels.
				if(ValidateExecuteCommand.IsShowDialogOfUnacceptableStatus(latestDictationRef, folderRef, MainCommand.EditDictation, MyModuleType))
				{
					// The message joins two glossary strings with a line break, the first
					// formatted with the file name and the current status; a third glossary string
					// is the caption.
					string statusMessage = string.Format(Glossary.GetString(3057), latestDictationRef.FileName, latestDictationRef.DictationStatus);
					StringBuilder messageBuilder = new StringBuilder();
					messageBuilder.Append(statusMessage);
					messageBuilder.Append(Environment.NewLine);
					messageBuilder.Append(Glossary.GetString(3058));
					if(MessageBox.Show(messageBuilder.ToString(), Glossary.GetString(2784),
						MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
					{
						//datail refresh target dictation information.
						sourceFolder = GetFolder(Path.GetDirectoryName(latestDictationRef.IDString));
						// This is the same refresh as in the validation-failure branch, so the
						// list entry is redrawn after the user declines.
						sourceFolder.WorkItems.TryGetValue(latestDictationRef.IDString, out refereshTargetWorkItem);
						refereshTargetDictationRef = new DictationReference(refereshTargetWorkItem);
						sourceFolder.ChangeItem(refereshTargetDictationRef, Folder.EventType.Innner);
						SyncNotify syncNotify = new SyncNotify();
						syncNotify.ChangedItemNotice();
						return ResultCode.COMMAND_CANCELED;
					}
					// The reference is updated in memory, and ChangeDictationProcessStatus writes
					// the same Waiting/Edited pair under the folder locks; its command
					// specification is not used further here.
					targetDictationRef.DictationProcess = DictationProcess.Waiting;
					targetDictationRef.DictationStatus = DictationStatus.Edited;
					CommandSpecification statusCommandSpec;
					ChangeDictationProcessStatus(targetDictationRef, DictationProcess.Waiting, DictationStatus.Edited, out statusCommandSpec);
				}
				// The Yes/No question about another typist's transcription appears only when the
				// validator asks for it. Because of short-circuit evaluation no box is shown
				// otherwise, and answering No cancels before any edit.
				if (ValidateExecuteCommand.IsShowDialogOfOthersTranscription(latestDictationRef, folderRef, MainCommand.EditDictation, MyModuleType)
						 && MessageBox.Show(string.Format(Glossary.GetString(3056), latestDictationRef.FileName, latestDictationRef.TypistID), Glossary.GetString(2784),
						MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
				{
					// Declining here returns COMMAND_CANCELED without refreshing the list entry,
					// unlike the other cancel paths above.
					return ResultCode.COMMAND_CANCELED;
				}
			}

			// The overload that takes calledFromEditJobData does the actual edit and sets
			// commandSpec for every path that reaches this line.
			ResultCode resultCode = EditDictation(targetDictationRef, calledFromEditJobData, out commandSpec);
			// Only calls made from a status change publish a ChangeCompleted event. It lists the
			// single edited file, built from FilePath with a null second argument, under the
			// ChangeProcessStatus command type.
			if(resultCode == ResultCode.SUCCESS && calledFromChangeStatus)
			{
				ChangedFile changedFile = new ChangedFile(targetDictationRef.FilePath, null);
				List<ChangedFile> changedFileList = new List<ChangedFile>();
				changedFileList.Add(changedFile);
				NotifyChangeCompleted(changedFileList, ChangeCompletedEventArgs.CommandType.ChangeProcessStatus);
			}
           
            return resultCode;
		}

		/// <summary>
		/// Set header information for HeaderControl.
		/// </summary>
		/// <param name="headerControl">header control</param>
		/// <param name="headerInfo">tentatively headerInfo</param>
		/// <returns>return code</returns>
		internal DssHeaderResult SetHeaderInfoToHeaderControl(DssHeaderControl headerControl, ref DssHeaderInfo headerInfo, DictationReference dictation)
		{
			//---------------------------- 
			//SetHeaderInfo
			//---------------------------- 
			DssHeaderResult result = headerControl.SetHeaderInfo(headerInfo);

			//Recovery for mark.
			if(result == DssHeaderResult.ErrorShortBuffer || result == DssHeaderResult.ErrorLongIndexMark)
			{
                // Index-mark recovery needs the dictation's own IndexMark list; when dictation is
                // null, the short-buffer or long-index-mark error is returned unchanged.
                if (dictation != null)
                {
                    // RecoveryHeaderIndexMark writes the whole header again with an empty mark
                    // array and then re-inserts the dictation's marks. Its result replaces the
                    // first SetHeaderInfo error, and headerInfo comes back holding the marks the
                    // control accepted.
                    result = RecoveryHeaderIndexMark(headerControl, ref headerInfo, dictation.IndexMark);
                }
			}
		
			//---------------------------- 
			//After SetHeaderInfo Editted with AppDialog
			//---------------------------- 
			if(result == (DssHeaderResult)3 || result == DssHeaderResult.ErrorInvalidPriority)
			{
				// For the raw value 3 or ErrorInvalidPriority, the fields are written one by one
				// instead. result is reset to Success so the chain below starts, and each gated
				// step runs only while the previous LastError was Success.
				result = DssHeaderResult.Success;

				//AttributeFlag = __Lock
				if(headerInfo.AttributeFlag == DssAttributeFlag.Cancel)
				{

					// Cancel is applied before any other field, so the fields below are written
					// after the attribute change. The outcome of each setter is read from
					// LastError, not from the assignment.
					headerControl.AttributeFlag = DssAttributeFlag.Cancel;
					result = headerControl.LastError;
				}
						
				//PriorityLevel
				if(result == DssHeaderResult.Success)
				{
					// Priority level, author ID, process word and status word follow in this
					// order; the first LastError that is not Success skips every later field in
					// this group.
					headerControl.PriorityLevel = headerInfo.PriorityLevel;
					result = headerControl.LastError;
				}

				//AuthorID
				if(result == DssHeaderResult.Success)
				{
					headerControl.AuthorID = headerInfo.AuthorID;
					result = headerControl.LastError;
				}

				//ProcessWord
				if(result == DssHeaderResult.Success)
				{
					headerControl.ProcessWord = headerInfo.ProcessWord;
					result = headerControl.LastError;
				}

				//StatusWord
				if(result == DssHeaderResult.Success)
				{
					headerControl.StatusWord = headerInfo.StatusWord;
					result = headerControl.LastError;
				}

				//AttributeFlag = _Lock
				if(headerInfo.AttributeFlag == DssAttributeFlag.Lock)
				{
					// Lock is applied last, after all the fields above. This step checks only the
					// flag, not result, so whenever the flag is Lock its LastError becomes the
					// returned value.
					headerControl.AttributeFlag = DssAttributeFlag.Lock;
					result = headerControl.LastError;
				}
			}
			// Any other SetHeaderInfo error, including one that remains after index-mark recovery,
			// is returned unchanged.
			return result;
		}

		/// <summary>
		/// Set updated header information for HeaderControl.
		/// </summary>
		/// <param name="headerControl">header control</param>
		/// <param name="headerInfo">tentatively headerInfo</param>
		/// <returns>return code</returns>
		internal DssHeaderResult SetUpdatedHeaderInfoToHeaderControl(DssHeaderControl headerControl, DssHeaderInfo headerInfo,
										bool isLockInfoChanged, bool isPriorityLevelChanged, bool isAuthorIDChanged, bool isProcessStatusChanged)
		{
			// Only fields whose flag is true are written, in the same order as
			// SetHeaderInfoToHeaderControl: Cancel attribute, priority level, author ID, process
			// and status words, and Lock attribute.
			DssHeaderResult result = DssHeaderResult.Success;
			if(headerControl == null)
			{
				result = DssHeaderResult.ErrorHeaderControl;
			}

			//AttributeFlag = __Lock
			if(isLockInfoChanged && headerInfo.AttributeFlag == DssAttributeFlag.Cancel)
			{
				headerControl.AttributeFlag = DssAttributeFlag.Cancel;
				result = headerControl.LastError;
				if(result != DssHeaderResult.Success)
				{
					Logging.Error(CLASSNAME, "SetUpdatedHeaderInfoToHeaderControl",
						string.Format("SetAttributeFlag_Failed({0})", result.ToString()));
				}
			}

			//PriorityLevel
			if(isPriorityLevelChanged && result == DssHeaderResult.Success)
			{
				headerControl.PriorityLevel = headerInfo.PriorityLevel;
				result = headerControl.LastError;
				if(result != DssHeaderResult.Success)
				{
					Logging.Error(CLASSNAME, "SetUpdatedHeaderInfoToHeaderControl",
						string.Format("SetPriorityLevel_Failed({0})", result.ToString()));
				}
			}

			//AuthorID
			if(isAuthorIDChanged && result == DssHeaderResult.Success)
			{
				headerControl.AuthorID = headerInfo.AuthorID;
				result = headerControl.LastError;
				if(result != DssHeaderResult.Success)
				{
					Logging.Error(CLASSNAME, "SetUpdatedHeaderInfoToHeaderControl",
						string.Format("SetAuthorID_Failed({0})", result.ToString()));
				}
			}

			//ProcessWord and StatusWord
			//Set ProcessWord and StatusWord at once when either changed.
			if(isProcessStatusChanged && result == DssHeaderResult.Success)
			{
				headerControl.ProcessWord = headerInfo.ProcessWord;
				result = headerControl.LastError;
				if(result != DssHeaderResult.Success)
				{
					Logging.Error(CLASSNAME, "SetUpdatedHeaderInfoToHeaderControl",
						string.Format("SetProcessWord_Failed({0})", result.ToString()));
				}
			}

			//ProcessWord and StatusWord
			//Set ProcessWord and StatusWord at once when either changed.
			if(isProcessStatusChanged && result == DssHeaderResult.Success)
			{
				// StatusWord is skipped when ProcessWord has just failed, because this block also
				// requires a Success result.
				headerControl.StatusWord = headerInfo.StatusWord;
				result = headerControl.LastError;
				if(result != DssHeaderResult.Success)
				{
					Logging.Error(CLASSNAME, "SetUpdatedHeaderInfoToHeaderControl",
						string.Format("SetStatusWord_Failed({0})", result.ToString()));
				}
			}

			//AttributeFlag = _Lock
			if(isLockInfoChanged && headerInfo.AttributeFlag == DssAttributeFlag.Lock)
			{
				// Lock is written last so that it follows every field change above; when it runs,
				// its LastError becomes the method's result.
				headerControl.AttributeFlag = DssAttributeFlag.Lock;
				result = headerControl.LastError;
				if(result != DssHeaderResult.Success)
				{
					Logging.Error(CLASSNAME, "SetUpdatedHeaderInfoToHeaderControl",
						string.Format("SetAttributeFlag_Failed({0})", result.ToString()));
				}
			}
			return result;
		}

		/// <summary>
		/// Set updated optional header information for HeaderControl.
		/// </summary>
		/// <param name="headerControl">header control</param>
		/// <param name="optionalheaderinfo">tentatively OptionalInfo</param>
		/// <returns>return code</returns>
		internal DssHeaderResult SetUpdatedOptionalHeaderInfoToHeaderControl(DssHeaderControl headerControl, DssOptionalInfo optionalheaderinfo, 
																					bool isPriorityStatusChanged ,bool isWorkTypeChanged ,bool isOptionItemChanged ,bool isNotesChanged)
		{
			// A null headerControl yields ErrorHeaderControl, and because every step below
			// requires a Success result, no setter is touched.
			DssHeaderResult result = DssHeaderResult.Success;
			if(headerControl == null)
			{
				result = DssHeaderResult.ErrorHeaderControl;
			}

			//PriorityStatus
			if(isPriorityStatusChanged && result == DssHeaderResult.Success)
			{
				// Priority status, work type ID, option items and notes are written in this order,
				// each only when its flag is set. The first LastError that is not Success is
				// logged and skips the rest.
				headerControl.PriorityStatus = optionalheaderinfo.PriorityStatus;
				result = headerControl.LastError;
				if(result != DssHeaderResult.Success)
				{
					Logging.Error(CLASSNAME, "SetUpdatedOptionalHeaderInfoToHeaderControl",
						string.Format("SetPriorityStatus_Failed({0})", result.ToString()));
				}
			}

			//WorkTypeID
			if(isWorkTypeChanged && result == DssHeaderResult.Success)
			{
				headerControl.WorkTypeID = optionalheaderinfo.WorkTypeID;
				result = headerControl.LastError;
				if(result != DssHeaderResult.Success)
				{
					Logging.Error(CLASSNAME, "SetUpdatedOptionalHeaderInfoToHeaderControl",
						string.Format("SetWorkTypeID_Failed({0})", result.ToString()));
				}
			}

			//OptionItem
			if(isOptionItemChanged && result == DssHeaderResult.Success)
			{
                // The option item collection is assigned as a whole, so the control receives the
                // full list from optionalheaderinfo, not only the changed items.
                headerControl.OptionItems = optionalheaderinfo.OptionItems;
                result = headerControl.LastError;
                if (result != DssHeaderResult.Success)
                {
                    Logging.Error(CLASSNAME, "SetUpdatedOptionalHeaderInfoToHeaderControl", string.Format("SetOptionItem_Failed({0})", result.ToString()));
                }
				
			}

			//Notes
			if(isNotesChanged && result == DssHeaderResult.Success)
			{
				headerControl.Notes = optionalheaderinfo.Notes;
				result = headerControl.LastError;
				if(result != DssHeaderResult.Success)
				{
					Logging.Error(CLASSNAME, "SetUpdatedOptionalHeaderInfoToHeaderControl",
						string.Format("SetNotes_Failed({0})", result.ToString()));
				}
			}

			// When no flag is set and the control is present, this returns Success without any
			// write.
			return result;
		}


		/// <summary>
		/// Recovery DSS Header IndexMark
		/// </summary>
		/// <param name="headerControl">header control</param>
		/// <param name="headerInfo">tentatively headerInfo</param>
		/// <param name="indexMarks">dictation IndexMark</param>
		/// <returns>return code</returns>
		internal DssHeaderResult RecoveryHeaderIndexMark(DssHeaderControl headerControl, ref DssHeaderInfo headerInfo, 
													List<int> indexMarks)
		{
			// A null control is reported before headerInfo is modified, so the caller's header
			// info keeps its marks.
			if(headerControl == null)
			{
				return DssHeaderResult.ErrorHeaderControl;
			}

			DssHeaderResult result = DssHeaderResult.Success;
			if(indexMarks != null)
			{
				//Clear IndexMark.
				headerInfo.IndexMarks = new int[0];
				// Writing with an empty mark array first removes the marks from the header data.
				// If even this write fails, no mark is inserted and its error is returned.
				result = headerControl.SetHeaderInfo(headerInfo);
				if(result == DssHeaderResult.Success)
				{
					for(int i = 0 ; i < indexMarks.Count ; i++)
					{
						// Marks are inserted in list order. For example, a list of 1200 and 3400
						// gives Insert(1200) and then Insert(3400) on the control.
						headerControl.IndexMarks.Insert(indexMarks[i]);
					}

					// headerInfo is a ref parameter, so the caller's copy now holds the control's
					// Items, the marks as the control stores them, rather than the input list.
					headerInfo.IndexMarks = headerControl.IndexMarks.Items;
				}
			}
			else
			{
				//Clear IndexMark.
				headerInfo.IndexMarks = new int[0];
				// A null list means there are no marks to restore, so the header is written with
				// none.
				result = headerControl.SetHeaderInfo(headerInfo);
			}

			return result;
		}


		/// <summary>
		/// Update LastInputOptionItem.
		/// </summary>
		/// <param name="workTypeId">Work type of updated LastInputOptionItem</param>
		/// <param name="optionItemLabel">LastInputOptionItem label</param>
		/// <param name="optionItemValue">LastInputOptionItem value</param>
        /// <param name="newData">True if it is EditJob in Add mode</param>
        /// <param name="fromEditJobData">True if the message is transferred from EditJobData</param>
		/// <returns>SUCCESS or error code</returns>
		internal ResultCode UpdateLastInputOptionItem(string workTypeId, string optionItemLabel, string optionItemValue,
                                                        bool newData, bool fromEditJobData)
		{
			// Without an option manager there is no configuration to update. This returns
			// ERROR_PARAM2, the same code used when the worktype configuration is missing.
			if(MyOptionmanager == null)
			{
				return ResultCode.ERROR_PARAM2;
			}
			
			// Work type and label must be non-empty, but the value only has to be non-null; an
			// empty value is a valid input and is treated specially in the EditJobData branch.
			if(string.IsNullOrEmpty(workTypeId) ||
				string.IsNullOrEmpty(optionItemLabel) ||
				optionItemValue == null)
			{
				return ResultCode.INVALID_ARGUMENTS;
			} 

			//Get Worktype from OptionManager
			CfgWfWorktype cfgWfWorktype;
            ((IOptionManager)MyOptionmanager).GetCfgWfWorktype(out cfgWfWorktype);
			// Failure is judged from the out value: a null configuration or a null worktype list
			// returns ERROR_PARAM2.
			if(cfgWfWorktype == null || cfgWfWorktype.arrWorktypeIDList == null)
			{
				return ResultCode.ERROR_PARAM2;
			}
		   	
			// validationCode stays ERROR_OPERATION_FAILED unless at least one option item matches
			// both the work type and the label; in that case nothing is saved.
			ResultCode validationCode = ResultCode.ERROR_OPERATION_FAILED;
			// The worktype list is rebuilt into finalArray in its original order with every entry
			// carried over, and it replaces the configuration's list only on success.
			ArrayList finalArray = new ArrayList();
			foreach(CfgWfWorktypeID worktypeID in cfgWfWorktype.arrWorktypeIDList)
			{
				// Work types with no ID, no option list, or an ID that differs ignoring case are
				// copied over unchanged; for example, a workTypeId of "ab" matches a configured
				// "AB".
				if(string.IsNullOrEmpty(worktypeID.strId) 
					|| worktypeID.arrOptionItemList == null
					|| worktypeID.strId.ToUpper() != workTypeId.ToUpper())
				{
					finalArray.Add(worktypeID);
					continue;
				}

				
				// Within a matching work type, the option items are rebuilt the same way; an item
				// whose label is empty or differs ignoring case is kept as it is.
				ArrayList worktypeIDArray = new ArrayList();
				foreach(CfgWfOptionItem optionItem in worktypeID.arrOptionItemList)
				{
                    if (string.IsNullOrEmpty(optionItem.strLabel) || optionItem.strLabel.ToUpper() != optionItemLabel.ToUpper())
					{
						worktypeIDArray.Add(optionItem);
						continue;
					}

					//Update LastInputOptionItem
                    if (newData)
                    {
                        string compareValue = string.Empty;
                        // A uiInitDisplay value outside the three handled cases leaves
                        // compareValue as the empty string.
                        switch (optionItem.uiInitDisplay)
                        {
                            case (uint)DictationLib.Constants.OPTION_ITEM_INIT_DISPLAY_TYPE.DEFAULT:
                                compareValue = optionItem.strDefault;
                                break;
                            case (uint)DictationLib.Constants.OPTION_ITEM_INIT_DISPLAY_TYPE.BLANK:
                                compareValue = string.Empty;
                                break;
                            case (uint)DictationLib.Constants.OPTION_ITEM_INIT_DISPLAY_TYPE.LAST_INPUT_VALUE:
                                compareValue = optionItem.strValueInputLastTime;
                                break;
                        }

                        if (optionItemValue.ToUpper() != compareValue.ToUpper())
                        {
                            optionItem.strValueInputLastTime = optionItemValue.ToUpper();
                        }
                    }
                    else if(fromEditJobData)
                    {
                        // From EditJobData, the value is stored unless the item is disabled, or
                        // unless it is displayed blank and the value is empty; a blank-display
                        // item left empty therefore keeps its previous last input.
                        if (optionItem.uiEnable != (uint)DSS.DictationLib.Constants.OPTION_ITEM_INIT_ENABLE_TYPE.DISABLE &&
                            !(optionItem.uiInitDisplay == (uint)DSS.DictationLib.Constants.OPTION_ITEM_INIT_DISPLAY_TYPE.BLANK && optionItemValue == string.Empty))
                        {
                            optionItem.strValueInputLastTime = optionItemValue.ToUpper();
                        }
                    }
                    else
                    {
                        // Any other caller stores the value unconditionally; every stored value is
                        // upper-cased.
                        optionItem.strValueInputLastTime = optionItemValue.ToUpper();
                    }
					// A matching label counts as success even when the branches above chose not to
					// store the value, so the configuration is still saved.
					validationCode = ResultCode.SUCCESS;
				
					worktypeIDArray.Add(optionItem);
				}
                // Both loops visit every work type and every item, so when several entries match
                // ignoring case, all of them are updated.
                worktypeID.arrOptionItemList = worktypeIDArray;
                finalArray.Add(worktypeID);
			}

			//Save LastInputOptionItem to OptionManager only when validation is succeed.
			if(validationCode == ResultCode.SUCCESS)
			{
                cfgWfWorktype.arrWorktypeIDList = finalArray;

                // Saving replaces the whole worktype configuration; a SetCfgWfWorktype return
                // other than Success turns the result into OPERATION_FAILED.
                if (MyOptionmanager.SetCfgWfWorktype(cfgWfWorktype) != Return.Success)
				{
					validationCode = ResultCode.OPERATION_FAILED;
				}
			}

			return validationCode;
		}


		/// <summary>
		/// Change priority level of the specified dictation.
		/// </summary>
		/// <param name="targetDictationRef">target dictation reference</param>
		/// <param name="priorityLevel">priority level</param>
		/// <param name="commandSpec">command specification</param>
		/// <returns>return code</returns>
		internal ResultCode ChangeDictationPriorityLevel(DictationReference targetDictationRef, int priorityLevel,
															out CommandSpecification commandSpec)
		{
			//----------------------------
			//parameters
			//----------------------------
			commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);
			// resultCode changes only on the folder and item lookup failures, which return at
			// once; exceptions during the edit are logged by the catch below and do not change it.
			ResultCode resultCode = ResultCode.SUCCESS;
			DictationLib.WorkItemProperties wiProp = null;
            Folder srcFolder = null;

			if(targetDictationRef == null)
			{
				string resValue = ResultCode.INVALID_ARGUMENTS.ToString();
				Logging.Error(CLASSNAME, "ChangeDictationPriorityLevel", resValue);
				return ResultCode.INVALID_ARGUMENTS;
			}
			// Levels 0 through 15 inclusive are accepted; for example, 16 or -1 returns
			// INVALID_PARAM1 before the Info log entry is written.
			if(priorityLevel < 0 || priorityLevel > 15)
			{
				string resValue = ResultCode.INVALID_PARAM1.ToString();
				Logging.Error(CLASSNAME, "ChangeDictationPriorityLevel", resValue);
				return ResultCode.INVALID_PARAM1;
			}

			//----------------------------
			//exec
			//----------------------------
			Logging.Info(CLASSNAME, "ChangeDictationPriorityLevel", 
				Logging.Args(targetDictationRef.FilePath, priorityLevel));

			// A locked dictation is refused with a warning, not an error, before any lock or file
			// is taken.
			if(targetDictationRef.IsLocked)
			{
				Logging.Warn(CLASSNAME, "ChangeDictationPriorityLevel", 
					ResultCode.CANNOT_OPERATE_LOCKED_DICT.ToString());
				return ResultCode.CANNOT_OPERATE_LOCKED_DICT;
			}

			// PCFolderRootSync is taken before the folder's workItemSync, the same order used by
			// every Change method in this file; new code that takes both should keep that order.
			lock(PCFolderRootSync)
			{
				// Set to source folder
				srcFolder = GetFolder(Path.GetDirectoryName(targetDictationRef.IDString));
				// The folder is found from the directory part of IDString, and the item by the
				// full IDString as the WorkItems key. If either lookup fails, INVALID_PARAM2 is
				// returned inside the locks, before SuspendWatch.
				if(srcFolder == null)
				{
					Logging.Error(CLASSNAME, "ChangeDictationPriorityLevel", 
						"Get source folder:" + Logging.Str(targetDictationRef.IDString));
					resultCode = ResultCode.INVALID_PARAM2;
					return resultCode;
				}

				lock(srcFolder.workItemSync)
				{
					srcFolder.WorkItems.TryGetValue(targetDictationRef.IDString, out wiProp);
					if(wiProp == null)
					{
						Logging.Error(CLASSNAME, "ChangeDictationPriorityLevel", 
							"Get item:" + Logging.Str(targetDictationRef.IDString));
						resultCode = ResultCode.INVALID_PARAM2;
						return resultCode;
					}

					// Set watch flag
					srcFolder.SuspendWatch();

					//
					// Do the specified operation.
					//
					try
					{
						//
						// Edit Header.
						//
						DssHeaderControl header = DssHeaderControl.GetHeaderControl(
							targetDictationRef.IDString, false);

						//Set PriorityLevel to Header.
						if(header != null)
						{
							// The priority is written and the instruction comment resynchronised
							// only when the file actually has a header; the control is disposed
							// whether or not it had one.
							if(header.HasHeader == true)
							{
								//Set PriorityLevel to Header.
								header.PriorityLevel = priorityLevel;
								// SyncHeaderToInstructionComment runs while the header control is
								// still open and the folder watch is suspended.
								SyncHeaderToInstructionComment(targetDictationRef);
							}
							
							header.Dispose();
							header = null;
						}

						// The in-memory item and the dictation XML are updated even when the file
						// has no header or no header control could be opened.
						if(resultCode == ResultCode.SUCCESS)
						{
							// Change local item
							wiProp.PriorityLevel = priorityLevel;
							
							// The XML file is locked around load, change, validation and save;
							// when LoadFromManageFile fails, nothing is written but the lock is
							// still released.
							DictationXML xmlFile = new DictationXML(targetDictationRef.IDString);
							xmlFile.Lock();
							if(xmlFile.LoadFromManageFile())
							{
								// The XML takes its value from wiProp, which was just set, so the
								// item and the file agree; Save also receives wiProp.
								xmlFile.PriorityLevel = wiProp.PriorityLevel;
								xmlFile.ValidateDictationXML("ChangeDictationPriorityLevel");
								xmlFile.Save(wiProp);
							}
							xmlFile.Unlock();
						}

						//release to Device
						DeviceFlush(wiProp);
					}
					catch(Exception anyException)
					{
						// Exceptions are logged and not rethrown, so ResumeWatch below is still
						// reached and the method goes on to the notification step.
						Logging.Error(CLASSNAME, "ChangeDictationPriorityLevel", string.Empty, anyException);
					}

					//
					// Set watch flag
					//
					srcFolder.ResumeWatch();
				}
			}

			// Notifications are raised after both locks are released: ChangeItem reports the item
			// with the Innner event type, and SyncNotify announces the change.
			if(resultCode == ResultCode.SUCCESS)
			{
				//Notify item changed.
				srcFolder.ChangeItem(wiProp, Folder.EventType.Innner);
				SyncNotify syncNotify = new SyncNotify();
				syncNotify.ChangedItemNotice(); 
			}
			return resultCode;
		}


		/// <summary>
		/// Change priority information of the specified dictation.
		/// </summary>
		/// <param name="targetDictationRef">target dictation reference</param>
		/// <param name="priority">Priority status</param>
		/// <param name="commandSpec">command specification</param>
		/// <returns>return code</returns>
		internal ResultCode ChangeDictationPriority(DictationReference targetDictationRef, DssPriorityStatus priority,
														   out CommandSpecification commandSpec)
		{
			//----------------------------
			//parameters
			//----------------------------
			commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);
			ResultCode resultCode = ResultCode.SUCCESS;
			DictationLib.WorkItemProperties wiProp = null;
            Folder srcFolder = null;

			if(targetDictationRef == null)
			{
				string resValue = ResultCode.INVALID_ARGUMENTS.ToString();
				Logging.Error(CLASSNAME, "ChangeDictationPriority", resValue);
				return ResultCode.INVALID_ARGUMENTS;
			}
			// Only Normal and High are accepted; any other DssPriorityStatus value returns
			// INVALID_PARAM1.
			if((priority != DssPriorityStatus.Normal) && (priority != DssPriorityStatus.High))
			{
				string resValue = ResultCode.INVALID_PARAM1.ToString();
				Logging.Error(CLASSNAME, "ChangeDictationPriority", resValue);
				return ResultCode.INVALID_PARAM1;
			}

			//----------------------------
			//exec
			//----------------------------
			Logging.Info(CLASSNAME, "ChangeDictationPriority", 
				Logging.Args(targetDictationRef.FilePath, priority));

			// The rest follows the same flow as ChangeDictationPriorityLevel: the lock check, both
			// locks, the header write only when HasHeader, then the item, the XML file and
			// DeviceFlush, all between SuspendWatch and ResumeWatch.
			if(targetDictationRef.IsLocked)
			{
				Logging.Warn(CLASSNAME, "ChangeDictationPriority", 
					ResultCode.CANNOT_OPERATE_LOCKED_DICT.ToString());
				return ResultCode.CANNOT_OPERATE_LOCKED_DICT;
			}

			lock(PCFolderRootSync)
			{
				// Set to source folder
                srcFolder = GetFolder(Path.GetDirectoryName(targetDictationRef.IDString));
				if(srcFolder == null)
				{
					Logging.Error(CLASSNAME, "ChangeDictationPriority", 
						"Get source folder:" + Logging.Str(targetDictationRef.IDString));
					resultCode = ResultCode.INVALID_PARAM2;
					return resultCode;
				}

				lock(srcFolder.workItemSync)
				{
					srcFolder.WorkItems.TryGetValue(targetDictationRef.IDString, out wiProp);
					if(wiProp == null)
					{
						Logging.Error(CLASSNAME, "ChangeDictationPriority", 
							"Get item:" + Logging.Str(targetDictationRef.IDString));
						resultCode = ResultCode.INVALID_PARAM2;
						return resultCode;
					}

					// Set watch flag
					srcFolder.SuspendWatch();

					//
					// Do the specified operation.
					//
					try
					{
						//
						// Edit Header.
						//
						DssHeaderControl header = DssHeaderControl.GetHeaderControl(
							targetDictationRef.IDString, false);

						//Set PriorityStatus to Header.
						if(header != null)
						{
							if(header.HasHeader == true)
							{
								//Set PriorityStatus to Header.
								header.PriorityStatus = priority;
								SyncHeaderToInstructionComment(targetDictationRef);
							}
							
							header.Dispose();
							header = null;
						}

						if(resultCode == ResultCode.SUCCESS)
						{
							// Change local item
							wiProp.PriorityStatus = priority;
							
							// PriorityStatus is copied from wiProp into the manage XML under the
							// file lock, and ValidateDictationXML is called with this method's
							// name before saving.
							DictationXML xmlFile = new DictationXML(targetDictationRef.IDString);
							xmlFile.Lock();
							if(xmlFile.LoadFromManageFile())
							{
								xmlFile.PriorityStatus = wiProp.PriorityStatus;
								xmlFile.ValidateDictationXML("ChangeDictationPriority");
								xmlFile.Save(wiProp);
							}
							xmlFile.Unlock();
						}

						//release to Device
						DeviceFlush(wiProp);

					}
					catch(Exception anyException)
					{
						// As in ChangeDictationPriorityLevel, the exception is logged and
						// swallowed, so the watch is resumed and resultCode keeps its value.
						Logging.Error(CLASSNAME, "ChangeDictationPriority", string.Empty, anyException);
					}

					//
					// Set watch flag
					//
					srcFolder.ResumeWatch();
				}
			}

			// The changed item is notified only on SUCCESS, outside both locks.
			if(resultCode == ResultCode.SUCCESS)
			{
				//Notify item changed.
                srcFolder.ChangeItem(wiProp, Folder.EventType.Innner);
				SyncNotify syncNotify = new SyncNotify();
				syncNotify.ChangedItemNotice(); 
			}

			return resultCode;
		}

		
		/// <summary>
		/// Change Processing Status of the specified dictation.
		/// </summary>
		/// <param name="targetDictationRef">target dictation reference</param>
		/// <param name="process">dictation process</param>
		/// <param name="status">dictation sub status</param>
		/// <param name="commandSpec">command specification</param>
		/// <returns>return code</returns>
		internal ResultCode ChangeDictationProcessStatus(DictationReference targetDictationRef, DictationProcess process, DictationStatus status,
																out CommandSpecification commandSpec)
		{
			//----------------------------
			//parameters
			//----------------------------
			commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);
			ResultCode resultCode = ResultCode.SUCCESS;
			DictationLib.WorkItemProperties wiProp = null;
            Folder srcFolder = null;

			if(targetDictationRef == null)
			{
				string resValue = ResultCode.INVALID_ARGUMENTS.ToString();
				Logging.Error(CLASSNAME, "ChangeDictationProcessStatus", resValue);
				return ResultCode.INVALID_ARGUMENTS;
			}
			// -1 (Unknown) is accepted alongside the enums' other values and is passed on to
			// FileOperationUtilities.ChangeDictationProcessStatus as is.
			if(!Enum.IsDefined(typeof(DictationProcess), process))
			{
				string resValue = ResultCode.INVALID_PARAM1.ToString();
				Logging.Error(CLASSNAME, "ChangeDictationProcessStatus", resValue);
				return ResultCode.INVALID_PARAM1;
			}
			// Both values must be defined members of their enums; an undefined cast integer
			// returns INVALID_PARAM1, whichever argument it is in.
			if(!Enum.IsDefined(typeof(DictationStatus), status))
			{
				string resValue = ResultCode.INVALID_PARAM1.ToString();
				Logging.Error(CLASSNAME, "ChangeDictationProcessStatus", resValue);
				return ResultCode.INVALID_PARAM1;
			}

			//----------------------------
			//exec
			//----------------------------
			if(targetDictationRef.IsLocked)
			{
				Logging.Warn(CLASSNAME, "ChangeDictationProcessStatus", 
					ResultCode.CANNOT_OPERATE_LOCKED_DICT.ToString());
				return ResultCode.CANNOT_OPERATE_LOCKED_DICT;
			}

			// Here the lock check comes before the Info log, so a refused locked dictation is
			// logged only as a warning.
			Logging.Info(CLASSNAME, "ChangeDictationProcessStatus", 
				Logging.Args(targetDictationRef.FilePath, process, status));

			lock(PCFolderRootSync)
			{
				// Set to source folder
                srcFolder = GetFolder(Path.GetDirectoryName(targetDictationRef.IDString));
				if(srcFolder == null)
				{
					Logging.Error(CLASSNAME, "ChangeDictationProcessStatus", 
						"Get source folder:" + Logging.Str(targetDictationRef.IDString));
					resultCode = ResultCode.INVALID_PARAM2;
					return resultCode;
				}

				// The actual change is delegated to
				// FileOperationUtilities.ChangeDictationProcessStatus with both flags true. Its
				// result code is returned unchanged and decides whether notifications follow.
				lock(srcFolder.workItemSync)
				{
					srcFolder.WorkItems.TryGetValue(targetDictationRef.IDString, out wiProp);
					if(wiProp == null)
					{
						Logging.Error(CLASSNAME, "ChangeDictationProcessStatus", 
							"Get item:" + Logging.Str(targetDictationRef.IDString));
						resultCode = ResultCode.INVALID_PARAM2;
						return resultCode;
					}

					// Set watch flag
					srcFolder.SuspendWatch();

					//Do actual change Status
					resultCode = FileOperationUtilities.ChangeDictationProcessStatus(wiProp, process, status, true, true);

					// Set watch flag
					srcFolder.ResumeWatch();
				}
			}
		
			// On success the folder item and SyncNotify are notified outside both locks, as in the
			// priority methods.
			if(resultCode == ResultCode.SUCCESS)
			{
				//Notify item changed.
                srcFolder.ChangeItem(wiProp, Folder.EventType.Innner);
				SyncNotify syncNotify = new SyncNotify();
				syncNotify.ChangedItemNotice(); 
			}

			return resultCode;
		}
		
		
		/// <summary>
		/// Change Processing Status of the specified dictation.
		/// </summary>
		/// <param name="targetDictationRef">target dictation reference</param>
		/// <param name="process">dictation process</param>
		/// <param name="status">dictation sub status</param>
		/// <param name="commandSpec">command specification</param>
		/// <returns>return code</returns>
		internal ResultCode ChangeDictationProcessStatus_ForDNS(DictationReference targetDictationRef, DictationProcess process, DictationStatus status,
																out CommandSpecification commandSpec)
		{
			//----------------------------
			//parameters
			//----------------------------
			commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);
			// Validation and locking match ChangeDictationProcessStatus, except that there is no
			// IsLocked check and the log entries use the name ChangeDictationProcessStatus.
			ResultCode resultCode = ResultCode.SUCCESS;
			DictationLib.WorkItemProperties wiProp = null;
            Folder srcFolder = null;

			if(targetDictationRef == null)
			{
				string resValue = ResultCode.INVALID_ARGUMENTS.ToString();
				Logging.Error(CLASSNAME, "ChangeDictationProcessStatus", resValue);
				return ResultCode.INVALID_ARGUMENTS;
			}
			if(!Enum.IsDefined(typeof(DictationProcess), process))
			{
				string resValue = ResultCode.INVALID_PARAM1.ToString();
				Logging.Error(CLASSNAME, "ChangeDictationProcessStatus", resValue);
				return ResultCode.INVALID_PARAM1;
			}
			if(!Enum.IsDefined(typeof(DictationStatus), status))
			{
				string resValue = ResultCode.INVALID_PARAM1.ToString();
				Logging.Error(CLASSNAME, "ChangeDictationProcessStatus", resValue);
				return ResultCode.INVALID_PARAM1;
			}

			//----------------------------
			//exec
			//----------------------------
			Logging.Info(CLASSNAME, "ChangeDictationProcessStatus", 
				Logging.Args(targetDictationRef.FilePath, process, status));

			lock(PCFolderRootSync)
			{
				// Set to source folder
                srcFolder = GetFolder(Path.GetDirectoryName(targetDictationRef.IDString));
				if(srcFolder == null)
				{
					Logging.Error(CLASSNAME, "ChangeDictationProcessStatus", 
						"Get source folder:" + Logging.Str(targetDictationRef.IDString));
					resultCode = ResultCode.INVALID_PARAM2;
					return resultCode;
				}

				// This delegates to FileOperationUtilities.ChangeDictationProcessStatus_ForDNS
				// with the first flag false and the second true, where the plain variant passes
				// true for both.
				lock(srcFolder.workItemSync)
				{
					srcFolder.WorkItems.TryGetValue(targetDictationRef.IDString, out wiProp);
					if(wiProp == null)
					{
						Logging.Error(CLASSNAME, "ChangeDictationProcessStatus", 
							"Get item:" + Logging.Str(targetDictationRef.IDString));
						resultCode = ResultCode.INVALID_PARAM2;
						return resultCode;
					}

					// Set watch flag
					srcFolder.SuspendWatch();

					//Do actual change Status
					resultCode = FileOperationUtilities.ChangeDictationProcessStatus_ForDNS(wiProp, process, status, false, true);

					// Set watch flag
					srcFolder.ResumeWatch();
				}
			}
		
			// Notification follows only on SUCCESS, as in the other Change methods.
			if(resultCode == ResultCode.SUCCESS)
			{
				//Notify item changed.
                srcFolder.ChangeItem(wiProp, Folder.EventType.Innner);
				SyncNotify syncNotify = new SyncNotify();
				syncNotify.ChangedItemNotice(); 
			}

			return resultCode;
		}
		
	}
}
