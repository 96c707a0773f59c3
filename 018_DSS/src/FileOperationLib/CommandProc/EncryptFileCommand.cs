/*
 * Encrypts a batch of dictation and document files on a worker thread, holding the PC folder root
 * lock for the whole batch. The thread gathers the items that are not yet encrypted, then
 * validates each one and gets its password, either from the folder settings or from a dialog. It
 * converts the item with FileCopyAutoConvert and swaps the old entry for the new one in the
 * folder's item list. FileCopyProgress and UpdateProgressNotify share currentItem, progresCurrent
 * and progresMax through Interlocked calls to drive the progress display. At the end the thread
 * reports a single completion result unless the command was aborted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using OptionManagement;
using DSS.CommonGUILib;
using DSS.DictationLib;
using DSS.DssFormat;
using DSS.FileOperationLib.CommandParams;
using DSS.FileOperationLib.Log;
using DSS.FolderLib;
using DSS.GUIResourceLib;

namespace DSS.FileOperationLib.CommandProc
{
	/// <summary>
	/// Summary description for EncryptFileCommand.
	/// </summary>
	internal sealed class EncryptFileCommand : CommandBase
	{
		private const string className = "EncryptFileCommand";
		/// <summary>
		/// Index of the item being converted; it is multiplied by 100 in FileCopyProgress to place
		/// the current file within the overall progress range.
		/// </summary>
		private long currentItem; // 処理中ファイル
		/// <summary>
		/// Overall progress on a scale of 0 to progresMax, where each item covers 100 units.
		/// </summary>
		private long progresCurrent; // 総合進捗
		private string fromFileName = ""; // ファイル暗号化と削除の場合、処理中のファイル名
		private string toFileName = ""; // ファイル暗号化と削除の場合、暗号化と削除後のファイル名
		/// <summary>
		/// Stays at -1 until the item count is known, so UpdateProgressNotify reports nothing
		/// before then.
		/// </summary>
		private long progresMax = (-1);

		/// <summary>
		/// Uses DoEncryptDictationFile as the command type and passes a one-second TimeSpan to the
		/// base class.
		/// </summary>
		internal EncryptFileCommand(DateTime started): base( AsyncCommand.DoEncryptDictationFile, started, new TimeSpan(0,0,0,1,0))
		{
            Logging.Debug(className,"Constructor",Logging.Args(started));
		}
		internal EncryptFileCommand(DateTime started, AsyncCommand command): base( command, started, new TimeSpan(0,0,0,1,0))
		{
            Logging.Debug(className,"Constructor",Logging.Args(started,command));
		}

		public override sealed void UpdateProgressNotify()
		{
			long progress = 0;
			long max = Interlocked.Read(ref this.progresMax);
			long current = Interlocked.Read(ref this.progresCurrent);

			// A negative maximum means no item has been counted yet, so no progress is sent.
			if( max < 0) return;
			
			if( 0 < max)
			{
				// Converts units to a percentage, for example 140 of 300 gives 46.
				progress = (long)(((double)current / (double)max) * 100);
			}
            SetProgress((int)progress, this.fromFileName, this.toFileName, 0);
		}

		public override sealed void ThreadFunc(object param)
		{
			if( Thread.CurrentThread.Name == null)
			{
				Thread.CurrentThread.Name = EncryptFileCommand.className;
			}
            EncryptFileParam execParam = param as EncryptFileParam;
			bool completed= false;
			bool aborted = false;
			ResultCode rc = ResultCode.SUCCESS;
			List<ERROR_WORKITEM> errors = null;
			// With no folder, or with neither list given, the thread ends the progress display and
			// finishes without sending a completion notification.
			if( execParam == null || execParam.Folder == null || (execParam.DictationList == null && execParam.DocumentList == null))
			{
				Logging.Warn(EncryptFileCommand.className, "ThreadFunc", ResultCode.INVALID_PARAMETER.ToString());
				this.EndProgress();
				AfterProcess( this);
				return;
			}

			lock( FileOperation.Instance.Processor.PCFolderRootSync)
			{
				// Holds the unencrypted items from both lists, dictations first, in their list
				// order.
				List<WorkItemProperties> cache = new List<WorkItemProperties>();
                if (execParam.DictationList != null)
                {
                    // 伝票の暗号化可能なアイテムのキャッシュ
                    foreach (DictationReference dref in execParam.DictationList)
                    {
                        Folder sf = FileOperation.Instance.Processor.GetFolderAutoJudge(execParam.Folder, dref.FilePath);
                        // A missing folder, or a folder without items, stops collecting the rest
                        // of this list; a missing cached item only skips that reference.
                        if (sf == null) break;
                        if (sf.WorkItems == null) break;
                        WorkItemProperties wp = FileOperationProcessor.GetWorkItemPropertiesFromCache(sf, dref.FilePath);
                        if (wp == null) continue;
                        if (wp.IsEncrypted == false)
                        {
                            cache.Add(wp);
                        }
                    }
                }

                if (execParam.DocumentList != null)
                {
                    // 文書の暗号化可能なアイテムのキャッシュ
                    foreach (DocumentReference dref in execParam.DocumentList)
                    {
                        Folder sf = FileOperation.Instance.Processor.GetFolderAutoJudge(execParam.Folder, dref.FilePath);
                        if (sf == null) break;
                        if (sf.WorkItems == null) break;
                        WorkItemProperties wp = FileOperationProcessor.GetWorkItemPropertiesFromCache(sf, dref.FilePath);
                        if (wp == null) continue;
                        if (wp.IsEncrypted == false)
                        {
                            cache.Add(wp);
                        }
                    }
                }


                // When nothing is left to encrypt, the loop is skipped and no error entry is
                // recorded.
                if ( cache.Count == 0 )
				{
					rc = ResultCode.INTERRUPTED_TRANSACTION_FILE_DELETED;
					Logging.Warn(EncryptFileCommand.className, "ThreadFunc", rc.ToString());
				}
				else
				{
					// 進捗バーの更新 （総アイテム数から計算）
					Interlocked.Exchange(ref progresMax, cache.Count*100);

					ModuleType moduleType = FileOperation.Instance.Processor.MyModuleType;

					// progresMax is the item count times 100, so with 3 items the second file
					// (currentItem 1) at 40% copy progress gives 140 of 300.
					for( int i=0; i<cache.Count; i++)
					{
						aborted = this.IsAborted();
						completed = this.IsCanceled();
						if( aborted || completed) 
						{
							break;
						}

	                    // 音声か文書フォルダか判定
	                    Folder sdestfolder = FileOperation.Instance.Processor.GetFolderAutoJudge(execParam.Folder, cache[i].FilePath);
	                    // A missing destination folder, or a missing folder reference, stops the
	                    // whole batch rather than skipping the item.
	                    if (sdestfolder == null || sdestfolder.WorkItems == null)
	                    {
	                        Logging.Error(EncryptFileCommand.className, "ThreadFunc", "Get dest folder:" + Logging.Str(execParam.Folder.TargetPath));
	                        break;
	                    }

	                    FolderReference destfref = null;

	                    FileOperation.Instance.Processor.GetPCFolderReference(out destfref,sdestfolder, false);

	                    if (destfref == null)
	                    {
	                        break;
	                    }

						// Items in folders that fail the access check, or that validation reports
						// as FOLDER_NOT_ACCESS, are skipped without an error entry and without
						// moving currentItem forward.
						if( CheckFolderAccess( destfref.TargetPath.PathIs) == false)
						{
							continue; // check2
						}

						WorkItemProperties finalProperties = null;

						// 実行可能かどうか
						rc = this.IsValidateExecuteWorkItemProperties( cache[i], out finalProperties, execParam.Folder, MainCommand.EncryptDictationFile, moduleType);
						if( rc == ResultCode.FOLDER_NOT_ACCESS) // preload
						{
							continue;
						}
						// Any other validation failure is collected into errors, which later turns
						// the completion result into SPLIT_COMPLETED_WITH_ERROR.
						if( rc != ResultCode.SUCCESS)
						{
							if( errors == null)
							{
								errors = new List<ERROR_WORKITEM>();
							}
							ERROR_WORKITEM each;
							each.code = rc;
							each.item = cache[i];
							each.strFolderName = "";
							errors.Add(each);
							continue; // check3
						}

						// From here on the validated properties returned by the check take the
						// place of the cached entry.
						cache[i] = finalProperties;

						// The folder password is used only if the module is the transcription
						// module, or the folder has no auto-encryption setting, or that setting is
						// enabled, and only when the password is enabled and non-empty. Otherwise
						// the user is asked.
						string password = null;
	                    EncryptionFormatType engtype = default(EncryptionFormatType);
						bool passwordchanged = false;

						// Type1の場合、無条件にパスワードをフォルダプロパティから取りにいくように変更
						if (FileOperation.Instance.Processor.MyModuleType == ModuleType.TranscriptionModule ||
							execParam.Folder.AutoEncryption == null ||
							(execParam.Folder.AutoEncryption != null && execParam.Folder.AutoEncryption.Enabled))
						{
							// パスワードがフォルダにあるかどうか
							if (execParam.Folder.Password != null && execParam.Folder.Password.Enabled && execParam.Folder.Password.PasswordIs != null &&
								execParam.Folder.Password.PasswordIs.Length > 0)
							{
								password = execParam.Folder.Password.PasswordIs;
	                            engtype = execParam.Folder.EncryptionFormat.EncryptionFormatIs;
							}
						}

						if(string.IsNullOrEmpty( password))
						{
	                        // DS2 files get the professional variant of the password dialog.
	                        EncryptionPasswordDialog dlg = null;
	                        // パスワード入力ダイアログ
	                        if (cache[i].FileFormat == DssFileFormat.DS2)
	                        {
	                            dlg = new EncryptionProPasswordDialog();
	                        }
	                        else
	                        {
	                            dlg = new EncryptionPasswordDialog();
	                        }

	                        dlg.FileName = cache[i].FileName;
							if( ProgressWindow.ShowForm(dlg) == DialogResult.OK)
							{
								password = dlg.Password;
								passwordchanged = true;
	                            engtype = (EncryptionFormatType)dlg.EncryptionFormat;
	                            Logging.Info(EncryptFileCommand.className, "ThreadFunc", "input password");
							}
							else
							{
								// 最後のファイルでなければ次に進むか確認
								if( (i + 1) < cache.Count)
								{
									// Cancelling the dialog before the last item asks whether to
									// go on, and No stops the batch. Cancelling on the last item,
									// or answering Yes, leaves the password empty, so the item is
									// skipped but still counted in the progress.
									DialogResult res = ProgressWindow.ShowMessageBox(string.Format(Glossary.GetString(3020)),  Glossary.GetString(3019), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
									if( res == DialogResult.No)
									{
	                                    dlg.Dispose();
										break; // check4
									}
								}
							}
	                        dlg.Dispose();
						}
						if(!string.IsNullOrEmpty( password))
						{
							// Folder watching is paused while the file is rewritten and resumed
							// after the conversion attempt.
							sdestfolder.SuspendWatch();

							FileCopyAutoConvert duty = new FileCopyAutoConvert(destfref, cache[i]);
							// 進捗表示用デリゲート
							duty.UpdateProgress = new FileCopyAutoConvert.ProgressCallback(this.FileCopyProgress);

							// パスワードをプロパティセット
							duty.EncryptPassword = password;
							// NONE keeps the audio format unchanged, so the duty only encrypts.
							duty.ConvertFormat = OptionManagement.AudioFormat.NONE;

							// Only a format chosen in the dialog is assigned to the duty. A
							// password taken from the folder leaves the duty's own format setting
							// as it is.
							if(passwordchanged)
							{
								duty.EncryptionFormat = engtype;
							}

							string path = cache[i].FilePath;
							string output = duty.OutputPath;
							// 進捗ダイアログのFromToのファイル名を代表のキャッシュから引っ張る
							this.fromFileName = cache[i].FileName;
							this.toFileName = Path.GetFileName(output);
						
							this.UpdateProgressNotify();

							DialogResult result = DialogResult.Yes;
							// The overwrite question appears only when the output path differs
							// from the source, compared case-insensitively, and a file already
							// exists there. Answering No skips the conversion.
							if (String.Compare(path, output, true) != 0 && System.IO.File.Exists( output))
							{
								result = ProgressWindow.ShowMessageBox(string.Format( Glossary.GetString( 1333), Path.GetFileName(output)),
									Glossary.GetString( 1300),
									MessageBoxButtons.YesNo,
									MessageBoxIcon.Question);
							}
									
							if (result == DialogResult.Yes)
							{
	                            WorkItemProperties convProperties = null;
	                            WorkItemProperties oldProperties = null;

								// While this runs, the duty calls FileCopyProgress with the
								// per-file percentage.
								rc = duty.Execute( false, out convProperties, out oldProperties);

								aborted = this.IsAborted();
								completed = this.IsCanceled();

								if( rc == ResultCode.SUCCESS)
								{
									// 完了後処理
									// 保存場所を設定
	                                // 外部連携はcacheから取得しているのでlinkedinfoは無し
	                                FileOperation.Instance.Processor.SetEncryptedLocation(convProperties, !passwordchanged);
									FileOperation.Instance.Processor.OperationLog.ItemEncrypted((WorkItemProperties) cache[i]);

									if( passwordchanged)
									{
	                                    FileOperation.Instance.Processor.OperationLog.ManualEncrypted(convProperties.FileName, password);
									}
									// Under the folder's item lock, any replaced output entry and
									// the source entry are removed before the encrypted entry is
									// added. Linked items are then pointed at the new file path.
									lock( sdestfolder.workItemSync)
									{
										if( oldProperties != null)
	                                    {
											sdestfolder.DeleteItem( oldProperties, Folder.EventType.Innner);
										}
										sdestfolder.DeleteItem(cache[i], Folder.EventType.Innner);
										sdestfolder.AddItem( convProperties, Folder.EventType.Innner);

	                                    bool refreshed = false;
	                                    FileOperation.Instance.Processor.UpdateLinkedItemTargetFile(cache[i], convProperties.FilePath, out refreshed);
	                                }
								}
								else if( !aborted && !completed)
								{
	                                // Failures are recorded only when the user did not abort or
	                                // cancel, so a cancelled copy does not show up as an error.
	                                if (errors == null)
	                                {
	                                    errors = new List<ERROR_WORKITEM>();
	                                }
	                                {
	                                    ERROR_WORKITEM each;
	                                    each.code = rc;
	                                    each.item = cache[i];
	                                    each.strFolderName = "";
	                                    errors.Add(each);
	                                }
								}
	                            Logging.FailedError(rc, EncryptFileCommand.className, "ThreadFunc", rc.ToString());
							}
							sdestfolder.ResumeWatch();
						}

						// The index advances even for items that were skipped for lack of a
						// password or an overwrite refusal.
						Interlocked.Increment(ref this.currentItem);
						this.UpdateProgressNotify();
					} // for

					// Canceled is read only when the command was not aborted.
					aborted = this.IsAborted();
					if( !aborted)
					{
						completed = this.IsCanceled();
					}
				}
			} // lock

			// An aborted run sends no item refresh and no completion result; it only runs
			// AfterProcess.
			if( !aborted)
			{
				FileOperation.Instance.Processor.NotifyAllWorkItems();
                
                this.EndProgress();

				// Any collected error, including validation failures, changes the reported result
				// from SUCCESS to SPLIT_COMPLETED_WITH_ERROR.
				if( errors != null && 0 < errors.Count)
				{
                    FileOperation.Instance.Processor.NotifyAsyncCommandCompleted( this.CommandType, ResultCode.SPLIT_COMPLETED_WITH_ERROR, errors);
				}
				else 
				{
                    FileOperation.Instance.Processor.NotifyAsyncCommandCompleted( this.CommandType, ResultCode.SUCCESS, errors);
				}
			}

			AfterProcess( this);
		}

		/// <summary>
		/// Progress callback for the copy. It combines the file percentage with the item index into
		/// overall units and refreshes the display only when the value changes. It returns true
		/// once the command is aborted or canceled, and that value is handed back to the copy as
		/// the callback result.
		/// </summary>
		internal bool FileCopyProgress(int progress)
		{
			long curr = Interlocked.Read( ref this.currentItem);

			long curtotal = curr * 100 + progress;

			long last = Interlocked.Read( ref this.progresCurrent);
			if( last != curtotal)
			{
				Interlocked.Exchange( ref this.progresCurrent, curtotal);
				this.UpdateProgressNotify();
			}
			
			if(this.IsAborted() || this.IsCanceled())
			{
				return true;
			}
			return false;
		}
	}
}
