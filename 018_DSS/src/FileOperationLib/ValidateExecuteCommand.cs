/*
 * Decides whether a main command may run on a selected work item, and whether warning dialogs must
 * come first when transcribing. The four-argument ValidateCommnad calls the five-argument overload
 * with isCmdCheck false. If that returns anything but OK, it replaces the result with an error
 * code chosen from the item's DictationProcess and DictationStatus. The five-argument overload
 * first handles null items, DocumentReference items, ".dra" files and unknown states. It then
 * sends the item to a per-folder command table, or falls through to the download-folder tables
 * chosen by process and status. StatusCheckForTranscribe chains IsShowDialogOfUnacceptableStatus,
 * a typist check and IsShowDialogOfOthersTranscription, showing message boxes along the way. The
 * class keeps no state; every decision reads only the arguments and the current Windows user and
 * machine names.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using DSS.DictationLib;
using DSS.FolderLib;

using DSS.FileOperationLib.Log;

using DSS.GUIResourceLib;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// Every member is static and works only from its arguments and Environment values, so callers
    /// may use the methods in any order and from any number of places without setup.
    /// </summary>
    static internal class ValidateExecuteCommand
    {
        /// <summary>
        /// 選択した WorkItem に対して，選択したコマンドの実行の可否を Validate する．
        /// </summary>
        /// <param name="targetWorkItem">選択した WorkItem．</param>
        /// <param name="targetFolder">選択した WorkItem が所属する Folder．</param>
        /// <param name="command">Validate 対象のコマンド．</param>
        /// <param name="type">録音 or 校正 or 入力・音声認識のモジュールタイプ</param>
        static internal ResultCode ValidateCommnad(WorkItemProperties targetWorkItem, FolderReference targetFolder,
                                                   MainCommand command, ModuleType type)
        {
            // This initial OK is never returned as is, because the assignment inside the if
            // condition replaces it straight away with the inner overload's result.
            ResultCode result = ReturnCode.OK;
            // The inner call runs with isCmdCheck false, so every item that is not handled earlier
            // and not sent to a per-folder table goes through the full download-folder status
            // table, Jog and Shuttle included. Any non-OK inner result is dropped here and
            // replaced by a status-based code, whatever rule actually rejected the command.
            if ((result = ValidateCommnad(targetWorkItem, targetFolder, command, type, false)) != ReturnCode.OK)
            {
                // This default is kept when the process is neither Transcription nor
                // VoiceRecognition, or when the status matches no case below. For example, an item
                // in Recording process whose command is refused still reports
                // FinishedTranscriptionError.
                ResultCode err_code = ReturnCode.FinishedTranscriptionError;
                // 文字起こし処理中のファイルの場合
                if (true == (targetWorkItem.DictationProcess == DictationProcess.Transcription))
                {
                    // For Transcription items, the error code tracks the stage: Inprogress gives
                    // SeparatedInputError, Done gives SeparatedTranscriptionError and Finished
                    // gives SeparatedEditionError. Any other status keeps
                    // FinishedTranscriptionError.
                    switch (targetWorkItem.DictationStatus)
                    {
                        case DictationStatus.Inprogress:
                            // Inprogress maps to the input-stage error for transcription items.
                            err_code = ReturnCode.SeparatedInputError;
                            break;
                        case DictationStatus.Done:
                            err_code = ReturnCode.SeparatedTranscriptionError;
                            break;
                        case DictationStatus.Finished:
                            err_code = ReturnCode.SeparatedEditionError;
                            break;
                        default:
                            break;
                    }
                }
                else if (DictationProcess.VoiceRecognition == targetWorkItem.DictationProcess)
                {
                    // VoiceRecognition items use the same three stage mappings with their own
                    // codes, plus a fourth case for WaitingForAutoCorrecting. Any other status
                    // keeps FinishedTranscriptionError.
                    switch (targetWorkItem.DictationStatus)
                    {
                        case DictationStatus.Inprogress:
                            err_code = ReturnCode.SpeechRecognitionInputError;
                            break;
                        case DictationStatus.Done:
                            err_code = ReturnCode.SpeechRecognitionTranscriptionError;
                            break;
                        case DictationStatus.Finished:
                            err_code = ReturnCode.SpeechRecognitionEditionError;
                            break;
                        case DictationStatus.WaitingForAutoCorrecting:
                            // WaitingForAutoCorrecting gets its own code only on the
                            // VoiceRecognition path. A Transcription item in that status keeps the
                            // default error.
                            err_code = ReturnCode.SpeechRecognitionWaitingForAutoCorrectingError;
                            break;
                        default:
                            break;
                    }
                }
                // The original rejection reason is overwritten here. For example, a ".dra" file in
                // Transcription/Done rejected with CommandIsInvalid reaches the caller as
                // SeparatedTranscriptionError.
                result = err_code;
            }
            // On success this is the OK returned by the inner overload. On failure it is the
            // status-based code chosen above.
            return result;
        }
        /// <summary>
        /// 選択した WorkItem に対して，フォルダ毎に選択したコマンドの実行の可否を Validate する．
        /// </summary>
        /// <param name="targetWorkItem">選択した WorkItem．</param>
        /// <param name="targetFolder">選択した WorkItem が所属する Folder．</param>
        /// <param name="command">Validate 対象のコマンド．</param>
        /// <param name="type">録音 or 校正 or 入力・音声認識のモジュールタイプ</param>
        /// <param name="isCmdCheck">コマンドチェックかどうか</param>
        static internal ResultCode ValidateCommnad(WorkItemProperties targetWorkItem, FolderReference targetFolder,
                                                   MainCommand command, ModuleType type, bool isCmdCheck)
        {
            // WorkItem に対する操作が何も許可されていない場合
            if (null == targetWorkItem)
            {
                // A null item passes every command, so callers that need an item must check for
                // one themselves. The wrapper above would still read properties of the item if
                // this ever returned non-OK, which is why this early exit returns OK.
                return ReturnCode.OK;
            }

            // PUSHed 文字起こしデータは最初にチェックしてしまう
            if (targetWorkItem is DocumentReference)
            {
                // DocumentReference items pass before the file-name extension is read. Because of
                // this order, their FileName is never touched here and no folder or status rule
                // limits them.
                return ReturnCode.OK;
            }
            // 暗号化ファイルの場合
            if (Path.GetExtension(targetWorkItem.FileName).ToLower() == ".dra")
            {
                // For ".dra" files the extension is lowercased first, so ".DRA" matches too.
                // FileName must be non-null at this point because ToLower is called on the
                // extension. Only the four listed commands survive this step; a surviving command
                // is not yet approved and still goes through the unknown-state and folder checks
                // below.
                switch (command)
                {
                    // この４つ以外は、実行不可
                    case MainCommand.PlayDictation: // 「録音再生」
                        // break, not return: PlayDictation on a ".dra" file must still pass the
                        // later checks.
                        break;
                    // PlayTranscription on a ".dra" file also continues to the later checks.
                    case MainCommand.PlayTranscription: // 「文字起こし再生」
                        break;
                    // ConvertToDictation continues too, and can still be refused by the
                    // speech-recognition folder rule further down.
                    case MainCommand.ConvertToDictation: // 「変換する」
                        break;
                    // AddTrailingNoise is the last permitted ".dra" command and likewise
                    // continues.
                    case MainCommand.AddTrailingNoise: // 「透かし情報付加」
                        break;

                    // Any command outside the four above is refused for ".dra" files before folder
                    // or status is considered.
                    default:
                        // CommandIsInvalid here becomes a status-based code in the four-argument
                        // wrapper.
                        return ReturnCode.CommandIsInvalid;
                }
            }

            // ステータスが共有領域などで取得できない状態（-1）の場合は、実行不可能
            if (targetWorkItem.DictationStatus == DictationStatus.Unknown || targetWorkItem.DictationProcess == DictationProcess.Unknown)
            {
                // When either the status or the process is Unknown, only Transcribe is allowed,
                // and it returns OK straight away without any folder check. Every other command is
                // refused. In the wrapper, an item whose process is Unknown ends up with
                // FinishedTranscriptionError.
                if (command == MainCommand.Transcribe)
                {
                    // Transcribe skips the folder tables entirely for items in an unknown state.
                    return ReturnCode.OK;
                }
                // Unknown-state items refuse every other command here, before folder dispatch.
                return ReturnCode.CommandIsInvalid;
            }

            // 「録音機から入力」、「音声認識」保留時の場合
            if (targetFolder != null && targetFolder.FolderType == FolderType.RecordingTray)
            {
                // From here each matching folder type returns its table's answer directly. For
                // those folders, isCmdCheck and the download-folder status tables below are never
                // consulted.
                return ValidateCommandRecordingFolder(targetWorkItem, command, type);
            }
            else if (targetFolder != null && (targetFolder.FolderType == FolderType.DictationOutBox || targetFolder.FolderType == FolderType.DocumentOutBox))
            {
                // DictationOutBox and DocumentOutBox share one table, while the e-mail and FTP
                // variants below use separate tables.
                return ValidateCommandOutbox(targetWorkItem, command, type);
            }
            else if (targetFolder != null && (targetFolder.FolderType == FolderType.DocumentEMail || targetFolder.FolderType == FolderType.DocumentFTP))
            {
                // Document e-mail and FTP folders use ValidateCommandDocOutbox, which refuses
                // everything for the dictation module.
                return ValidateCommandDocOutbox(targetWorkItem, command, type);
            }
            else if (targetFolder != null && (targetFolder.FolderType == FolderType.DictationEmail || targetFolder.FolderType == FolderType.DictationFTP))
            {
                // Dictation e-mail and FTP folders use ValidateCommandDicOutbox, which adds an
                // adaptation-data check for non-dictation modules.
                return ValidateCommandDicOutbox(targetWorkItem, command, type);
            }
            else if (targetFolder != null && (targetFolder.FolderType == FolderType.SentItem || targetFolder.FolderType == FolderType.Forwarded))
            {
                // Sent and forwarded items share a single table.
                return ValidateCommandSentItem(targetWorkItem, command, type);
            }
            else if (targetFolder != null && targetFolder.FolderType == FolderType.Backup)
            {
                // Backup items use their own allow-list.
                return ValidateCommandBackup(targetWorkItem, command, type);
            }
            else if (targetFolder != null && targetFolder.FolderType == FolderType.Finished)
            {
                // Finished items use the allow-list that also includes ConvertToDictation.
                return ValidateCommandFinished(targetWorkItem, command, type);
            }
            else if (targetFolder != null && targetFolder.FolderType == FolderType.RecycleBox)
            {
                // RecycleBox items use an allow-list that has the same entries as Backup.
                return ValidateCommandRecycleBox(targetWorkItem, command, type);
            }
            else if (null != targetFolder && (targetFolder.FolderType == FolderType.SpeechRecognitionQueue
                || targetFolder.FolderType == FolderType.SpeechRecognitionFinished
                || targetFolder.FolderType == FolderType.AdaptationWaitingList))
            {
                // 「音声認識保留中」「音声認識終了」「辞書学習準備中」にあるファイルは変換できない。
                if (command == MainCommand.ConvertToDictation)
                {
                    // In the speech-recognition queue, speech-recognition finished and adaptation
                    // waiting folders, only ConvertToDictation is refused here. Every other
                    // command does not return; it falls through to the isCmdCheck test and the
                    // download-folder status tables.
                    return ReturnCode.CommandIsInvalid;
                }
            }
            else if (null != targetFolder && targetFolder.FolderType == FolderType.Adaptation)
            {
                // The Adaptation folder returns directly from its short allow-list.
                return ValidateCommandAdaptation(targetWorkItem, command, type);
            }
            else if (null != targetFolder && targetFolder.FolderType == FolderType.AdaptationForwarded)
            {
                // AdaptationForwarded returns directly and allows only playback, and only for
                // non-dictation modules.
                return ValidateCommandAdaptationFwd(targetWorkItem, command, type);
            }
            // 文字起こし担当プロセス用フォルダ
            else if (null != targetFolder && targetFolder.FolderType == FolderType.TranscriptionistTray)
            {
                // TranscriptionistTray blocks Reverse and FillOut outright. Other commands fall
                // through to the status-based checks below, like the speech-recognition folders.
                if (command == MainCommand.Reverse || command == MainCommand.FillOut)
                {
                    return ReturnCode.CommandIsInvalid;
                }
            }

            // Only reached for items with no folder, in a folder type not dispatched above, or in
            // the fall-through folders. A command check then accepts every command except Jog and
            // Shuttle, which are still checked against the item's process and status.
            if ((isCmdCheck == true) && (command != MainCommand.Jog) && (command != MainCommand.Shuttle))
            {
                // OK here skips the download-folder table for non-jog/shuttle commands when
                // isCmdCheck is true. The four-argument wrapper always passes false, so it never
                // takes this exit.
                return ReturnCode.OK;
            }
            // This is also where items with a null folder end up, so it applies the strictest
            // status-driven rules.
            return ValidateCommandDownloadFolder(targetWorkItem, command, type);
        }
        /// <summary>
        /// 録音機フォルダ内のファイルに対する各コマンドの可否を Validate する．
        /// </summary>
        /// <param name="targetWorkItem">派生クラスの判定が必要な WorkItem．</param>
        /// <param name="command">Validate 対象のコマンド．</param>
        /// <param name="type">録音 or 校正 or 入力・音声認識のモジュールタイプ</param>
        static private ResultCode ValidateCommandRecordingFolder(WorkItemProperties targetWorkItem, MainCommand command, ModuleType type)
        {
            // 入力・音声認識モジュールの場合は，現在保持している機能を使える様にしておく
            if (ModuleType.DictationModule == type)
            {
                // The dictation module uses a deny-list: the listed transcription, job-status and
                // jog/shuttle commands are refused, and every other command, including commands
                // added later, is allowed. Other module types are refused everything in the
                // recording tray.
                switch (command)
                {
                    case MainCommand.TranscribeAssistantShort:
                    case MainCommand.Transcribe:
                    case MainCommand.ReturnJob:
                    case MainCommand.VoiceRecognitionCorrect:
                    case MainCommand.EditJobStatus:

                    // SPEECH_ENHANCE
                    case MainCommand.Jog:
                    case MainCommand.Shuttle:
                        // The seven cases above share this one CommandIsInvalid.
                        return ReturnCode.CommandIsInvalid;

                    default:
                        // Any unlisted command passes for the dictation module, because this is a
                        // deny-list.
                        return ReturnCode.OK;
                }
            }
            // 校正・移管の場合は，実行を許可しない様にする
            else return ReturnCode.CommandIsInvalid;
        }
        /// <summary>
        /// 外に行けるフォルダ内のファイルに対する各コマンドの可否を Validate する．
        /// </summary>
        /// <param name="targetWorkItem">派生クラスの判定が必要な WorkItem．</param>
        /// <param name="command">Validate 対象のコマンド．</param>
        /// <param name="type">録音 or 校正 or 入力・音声認識のモジュールタイプ</param>
        static private ResultCode ValidateCommandOutbox(WorkItemProperties targetWorkItem, MainCommand command, ModuleType type)
        {
            // 入力・音声認識モジュールで，Email/FTP フォルダ内のファイルの場合
            if (ModuleType.DictationModule == type)
            {
                // This is an allow-list; any command not listed is refused. The dictation module
                // may also use MigrateDictation, which other modules cannot.
                switch (command)
                {
                    case MainCommand.PlayDictation:
                    case MainCommand.QuickDictation:
                    case MainCommand.EditSummaryInformation:
                    case MainCommand.UseTemplate:
                    case MainCommand.UseOrganization:
                    case MainCommand.RegisterTemplate:
                    case MainCommand.MigrateDictation:
                        // The seven allowed commands share this one return.
                        return ReturnCode.OK;
                    default:
                        return ReturnCode.CommandIsInvalid;
                }
            }
            // 校正・移管で，Email/FTP フォルダ内のファイルの場合
            switch (command)
            {
                // Non-dictation modules get the same list without MigrateDictation, so, for
                // example, MigrateDictation on a DocumentOutBox item is refused there.
                case MainCommand.PlayDictation:
                case MainCommand.QuickDictation:
                case MainCommand.EditSummaryInformation:
                case MainCommand.UseTemplate:
                case MainCommand.UseOrganization:
                case MainCommand.RegisterTemplate:
                    return ReturnCode.OK;
                default:
                    return ReturnCode.CommandIsInvalid;
            }
        }
        /// <summary>
        /// DicOutbox フォルダ内のファイルに対する各コマンドの可否を Validate する．
        /// </summary>
        /// <param name="targetWorkItem">派生クラスの判定が必要な WorkItem．</param>
        /// <param name="command">Validate 対象のコマンド．</param>
        /// <param name="type">録音 or 校正 or 入力・音声認識のモジュールタイプ</param>
        static private ResultCode ValidateCommandDicOutbox(WorkItemProperties targetWorkItem, MainCommand command, ModuleType type)
        {
            // 入力・音声認識モジュールで，Email/FTP フォルダ内のファイルの場合
            if (ModuleType.DictationModule == type)
            {
                // For the dictation module this list matches ValidateCommandOutbox, and no
                // adaptation check is made.
                switch (command)
                {
                    case MainCommand.PlayDictation:
                    case MainCommand.QuickDictation:
                    case MainCommand.EditSummaryInformation:
                    case MainCommand.UseTemplate:
                    case MainCommand.UseOrganization:
                    case MainCommand.RegisterTemplate:
                    case MainCommand.MigrateDictation:
                        return ReturnCode.OK;
                    default:
                        return ReturnCode.CommandIsInvalid;
                }
            }
            // 校正・移管で，Email/FTP フォルダ内のファイルの場合
            switch (command)
            {
                // Other modules may use MigrateWithOption here but not MigrateDictation, the
                // reverse of the dictation-module list.
                case MainCommand.PlayDictation:
                case MainCommand.QuickDictation:
                case MainCommand.EditSummaryInformation:
                case MainCommand.MigrateWithOption:
                    return ReturnCode.OK;
                case MainCommand.UseTemplate:
                case MainCommand.UseOrganization:
                case MainCommand.RegisterTemplate:
                    // Template and organization commands are refused for items flagged as
                    // adaptation data. For example, UseTemplate on such an item returns
                    // CommandIsInvalid, while PlayDictation on the same item is still OK.
                    if (targetWorkItem.IsAdaptationData == true)
                    {
                        return ReturnCode.CommandIsInvalid;
                    }
                    // For items that are not adaptation data, the three template and organization
                    // commands are allowed.
                    return ReturnCode.OK;
                default:
                    return ReturnCode.CommandIsInvalid;
            }
        }
        /// <summary>
        /// DocOutbox フォルダ内のファイルに対する各コマンドの可否を Validate する．
        /// </summary>
        /// <param name="targetWorkItem">派生クラスの判定が必要な WorkItem．</param>
        /// <param name="command">Validate 対象のコマンド．</param>
        /// <param name="type">録音 or 校正 or 入力・音声認識のモジュールタイプ</param>
        static private ResultCode ValidateCommandDocOutbox(WorkItemProperties targetWorkItem, MainCommand command, ModuleType type)
        {
            // 録音モジュールで，DocOutbox フォルダ内のファイルの場合
            if (ModuleType.DictationModule == type)
            {
                // The dictation module may do nothing with items in the document e-mail or FTP
                // folders, whatever the command.
                return ReturnCode.CommandIsInvalid;
            }
            // 入力・音声認識モジュールで，EMail/FTP フォルダ内のファイルの場合
            switch (command)
            {
                // Non-dictation modules get this allow-list, which includes MigrateWithOption;
                // anything else is refused.
                case MainCommand.PlayDictation:
                case MainCommand.QuickDictation:
                case MainCommand.EditSummaryInformation:
                case MainCommand.UseTemplate:
                case MainCommand.MigrateWithOption:
                case MainCommand.UseOrganization:
                case MainCommand.RegisterTemplate:
                    return ReturnCode.OK;

                default:
                    return ReturnCode.CommandIsInvalid;
            }
        }
        /// <summary>
        /// SentItem/Forwarded フォルダ内のファイルに対する各コマンドの可否を Validate する．
        /// </summary>
        /// <param name="targetWorkItem">派生クラスの判定が必要な WorkItem．</param>
        /// <param name="command">Validate 対象のコマンド．</param>
        /// <param name="type">録音 or 校正 or 入力・音声認識のモジュールタイプ</param>
        static private ResultCode ValidateCommandSentItem(WorkItemProperties targetWorkItem, MainCommand command, ModuleType type)
        {
            // 入力・音声認識モジュールで，SentItem/Forwarded フォルダ内のファイルの場合
            if (ModuleType.DictationModule == type)
            {
                // Compared with the outbox tables, sent and forwarded items also allow
                // PlayTranscription, template and organization selection, and Shuttle. Jog is not
                // listed, so jogging is refused while shuttling is allowed.
                switch (command)
                {
                    case MainCommand.PlayDictation:
                    case MainCommand.QuickDictation:
                    case MainCommand.PlayTranscription:
                    case MainCommand.SelectTemplate:
                    case MainCommand.SelectOrganization:
                    case MainCommand.EditSummaryInformation:
                    case MainCommand.UseTemplate:
                    case MainCommand.UseOrganization:
                    case MainCommand.RegisterTemplate:
                    case MainCommand.MigrateDictation:
                    // SPEECH_ENHANCE
                    case MainCommand.Shuttle:

                        // All eleven listed commands share this OK.
                        return ReturnCode.OK;

                    default:
                        return ReturnCode.CommandIsInvalid;
                }
            }
            // 校正・移管で，SentItem/Forwarded フォルダ内のファイルの場合
            switch (command)
            {
                // Non-dictation modules get the same list minus MigrateDictation.
                case MainCommand.PlayDictation:
                case MainCommand.QuickDictation:
                case MainCommand.PlayTranscription:
                case MainCommand.SelectTemplate:
                case MainCommand.SelectOrganization:
                case MainCommand.EditSummaryInformation:
                case MainCommand.UseTemplate:
                case MainCommand.UseOrganization:
                case MainCommand.RegisterTemplate:

                // SPEECH_ENHANCE
                case MainCommand.Shuttle:
                    // All ten listed commands share this OK.
                    return ReturnCode.OK;

                default:
                    return ReturnCode.CommandIsInvalid;
            }
        }
        /// <summary>
        /// Backup フォルダ内のファイルに対する各コマンドの可否を Validate する．
        /// </summary>
        /// <param name="targetWorkItem">派生クラスの判定が必要な WorkItem．</param>
        /// <param name="command">Validate 対象のコマンド．</param>
        /// <param name="type">録音 or 校正 or 入力・音声認識のモジュールタイプ</param>
        static private ResultCode ValidateCommandBackup(WorkItemProperties targetWorkItem, MainCommand command, ModuleType type)
        {
            // 入力・音声認識モジュールで，Backup フォルダ内のファイルの場合
            if (ModuleType.DictationModule == type)
            {
                // Backup items allow playback, summary editing, template and organization use and
                // Shuttle. MigrateDictation is allowed only for the dictation module.
                switch (command)
                {
                    case MainCommand.PlayDictation:
                    case MainCommand.QuickDictation:
                    case MainCommand.EditSummaryInformation:
                    case MainCommand.UseTemplate:
                    case MainCommand.UseOrganization:
                    case MainCommand.RegisterTemplate:
                    case MainCommand.MigrateDictation:

                    // SPEECH_ENHANCE
                    case MainCommand.Shuttle:
                        // Any command not listed falls to the default below and is refused.
                        return ReturnCode.OK;
                    default:
                        return ReturnCode.CommandIsInvalid;
                }
            }
            // 校正・移管で，Backup フォルダ内のファイルの場合
            switch (command)
            {
                // This is the non-dictation list: the dictation list without MigrateDictation.
                case MainCommand.PlayDictation:
                case MainCommand.QuickDictation:
                case MainCommand.EditSummaryInformation:
                case MainCommand.UseTemplate:
                case MainCommand.UseOrganization:
                case MainCommand.RegisterTemplate:

                // SPEECH_ENHANCE
                case MainCommand.Shuttle:
                    return ReturnCode.OK;

                default:
                    return ReturnCode.CommandIsInvalid;
            }
        }
        /// <summary>
        /// Finished フォルダ内のファイルに対する各コマンドの可否を Validate する．
        /// </summary>
        /// <param name="targetWorkItem">派生クラスの判定が必要な WorkItem．</param>
        /// <param name="command">Validate 対象のコマンド．</param>
        /// <param name="type">録音 or 校正 or 入力・音声認識のモジュールタイプ</param>
        static private ResultCode ValidateCommandFinished(WorkItemProperties targetWorkItem, MainCommand command, ModuleType type)
        {
            // 入力・音声認識モジュールで，Finished フォルダ内のファイルの場合
            if (ModuleType.DictationModule == type)
            {
                // Finished is the only per-folder table that allows ConvertToDictation, and it
                // allows it for both module types.
                switch (command)
                {
                    case MainCommand.PlayDictation:
                    case MainCommand.QuickDictation:
                    case MainCommand.ConvertToDictation:
                    case MainCommand.PlayTranscription:
                    case MainCommand.SelectTemplate:
                    case MainCommand.SelectOrganization:
                    case MainCommand.EditSummaryInformation:
                    case MainCommand.UseTemplate:
                    case MainCommand.UseOrganization:
                    case MainCommand.RegisterTemplate:
                    case MainCommand.MigrateDictation:

                    // SPEECH_ENHANCE
                    case MainCommand.Shuttle:

                        // The twelve listed commands share this OK.
                        return ReturnCode.OK;
                    default:
                        return ReturnCode.CommandIsInvalid;
                }
            }
            // 校正・移管で，Finished フォルダ内のファイルの場合
            switch (command)
            {
                // The non-dictation list is identical except that MigrateDictation is missing.
                case MainCommand.PlayDictation:
                case MainCommand.QuickDictation:
                case MainCommand.ConvertToDictation:
                case MainCommand.PlayTranscription:
                case MainCommand.SelectTemplate:
                case MainCommand.SelectOrganization:
                case MainCommand.EditSummaryInformation:
                case MainCommand.UseTemplate:
                case MainCommand.UseOrganization:
                case MainCommand.RegisterTemplate:

                // SPEECH_ENHANCE
                case MainCommand.Shuttle:
                    return ReturnCode.OK;

                default:
                    return ReturnCode.CommandIsInvalid;
            }
        }
        /// <summary>
        /// RecycleBox フォルダ内のファイルに対する各コマンドの可否を Validate する．
        /// </summary>
        /// <param name="targetWorkItem">派生クラスの判定が必要な WorkItem．</param>
        /// <param name="command">Validate 対象のコマンド．</param>
        /// <param name="type">録音 or 校正 or 入力・音声認識のモジュールタイプ</param>
        static private ResultCode ValidateCommandRecycleBox(WorkItemProperties targetWorkItem, MainCommand command, ModuleType type)
        {
            // 入力・音声認識モジュールで，RecycleBox フォルダ内のファイルの場合
            if (ModuleType.DictationModule == type)
            {
                // RecycleBox rules have the same entries as Backup, so deleted items can still be
                // played and migrated by the dictation module.
                switch (command)
                {
                    case MainCommand.PlayDictation:
                    case MainCommand.QuickDictation:
                    case MainCommand.EditSummaryInformation:
                    case MainCommand.UseTemplate:
                    case MainCommand.UseOrganization:
                    case MainCommand.RegisterTemplate:
                    case MainCommand.MigrateDictation:

                    // SPEECH_ENHANCE
                    case MainCommand.Shuttle:
                        return ReturnCode.OK;
                    default:
                        return ReturnCode.CommandIsInvalid;
                }
            }
            // 校正・移管で，RecycleBox フォルダ内のファイルの場合
            switch (command)
            {
                // The non-dictation list again drops MigrateDictation.
                case MainCommand.PlayDictation:
                case MainCommand.QuickDictation:
                case MainCommand.EditSummaryInformation:
                case MainCommand.UseTemplate:
                case MainCommand.UseOrganization:
                case MainCommand.RegisterTemplate:

                // SPEECH_ENHANCE
                case MainCommand.Shuttle:
                    return ReturnCode.OK;

                default:
                    return ReturnCode.CommandIsInvalid;
            }
        }
        /// <summary>
        /// 辞書語句学習準備中フォルダ内のファイルに対する各コマンドの可否を Validate する．
        /// </summary>
        /// <param name="targetWorkItem">派生クラスの判定が必要な WorkItem．</param>
        /// <param name="command">Validate 対象のコマンド．</param>
        /// <param name="type">録音 or 校正 or 入力・音声認識のモジュールタイプ</param>
        static private ResultCode ValidateCommandAdaptation(WorkItemProperties targetWorkItem, MainCommand command, ModuleType type)
        {
            // 入力・音声認識モジュールで，辞書語句学習中フォルダ内のファイルの場合
            if (ModuleType.DictationModule == type)
            {
                // In the dictation module, only the three listed commands pass. Any other
                // dictation-module command skips the else-if and reaches the final
                // CommandIsInvalid.
                if (command == MainCommand.PlayDictation
                 || command == MainCommand.QuickDictation
                 || command == MainCommand.DeleteFromProperties)
                {
                    return ReturnCode.OK;
                }
            }
            // 校正・移管で，辞書語句学習中フォルダ内のファイルの場合
            else if (command == MainCommand.PlayDictation
                  || command == MainCommand.QuickDictation
                  || command == MainCommand.TranscribeAssistantShort
                  || command == MainCommand.DeleteFromProperties)
            {
                return ReturnCode.OK;
            }
            // The shared rejection for both module types when no allowed command matched.
            return ReturnCode.CommandIsInvalid;
        }
        /// <summary>
        /// 辞書語句学習終了フォルダ内のファイルに対する各コマンドの可否を Validate する．
        /// </summary>
        /// <param name="targetWorkItem">派生クラスの判定が必要な WorkItem．</param>
        /// <param name="command">Validate 対象のコマンド．</param>
        /// <param name="type">録音 or 校正 or 入力・音声認識のモジュールタイプ</param>
        static private ResultCode ValidateCommandAdaptationFwd(WorkItemProperties targetWorkItem, MainCommand command, ModuleType type)
        {
            // 入力・音声認識モジュールで
            if (ModuleType.DictationModule == type)
            {
                // The dictation module cannot act on adaptation-forwarded items at all.
                return ReturnCode.CommandIsInvalid;
            }
            // 校正・移管で，辞書語句学習終了フォルダ内のファイルの場合
            else if (command == MainCommand.PlayDictation
                  || command == MainCommand.QuickDictation)
            {
                // Other modules may only play, using PlayDictation or QuickDictation.
                return ReturnCode.OK;
            }
            return ReturnCode.CommandIsInvalid;
        }
        /// <summary>
        /// ダウンロードフォルダ内のファイルに対する各コマンドの可否を Validate する．
        /// </summary>
        /// <param name="targetWorkItem">派生クラスの判定が必要な WorkItem．</param>
        /// <param name="command">Validate 対象のコマンド．</param>
        /// <param name="type">録音 or 校正 or 入力・音声認識のモジュールタイプ</param>
        static ResultCode ValidateCommandDownloadFolder(WorkItemProperties targetWorkItem, MainCommand command, ModuleType type)
        {
            // Every switch branch overwrites this value, so the initial CommandIsInvalid only
            // documents the default.
            ResultCode result = ReturnCode.CommandIsInvalid;

            // The table is chosen by the item's current process. Each helper then checks the
            // status within that process.
            switch (targetWorkItem.DictationProcess)
            {
                case DictationProcess.Recording: result = ValidateCommandDownloadFolderOfRecording(targetWorkItem, command, type); break;
                case DictationProcess.Transcription: result = ValidateCommandDownloadFolderOfTranscription(targetWorkItem, command, type); break;
                case DictationProcess.VoiceRecognition: result = ValidateCommandDownloadFolderOfVoiceRecognition(targetWorkItem, command, type); break;
                case DictationProcess.Sending: result = ValidateCommandDownloadFolderOfSending(targetWorkItem, command, type); break;
                case DictationProcess.Delete: result = ValidateCommandDownloadFolderOfDelete(targetWorkItem, command, type); break;

                // Any process not listed is refused. Unknown never gets here from ValidateCommnad,
                // because that state was handled earlier.
                default: result = ReturnCode.CommandIsInvalid; break;
            }

            return result;
        }
        /// <summary>
        /// ダウンロードフォルダ内の録音中のファイルに対する各コマンドの可否を Validate する．
        /// </summary>
        /// <param name="targetWorkItem">WorkItemProperties．</param>
        /// <param name="command">MainCommand．</param>
        /// <param name="type">録音 or 校正 or 入力・音声認識のモジュールタイプ</param>
        static private ResultCode ValidateCommandDownloadFolderOfRecording(WorkItemProperties targetWorkItem, MainCommand command, ModuleType type)
        {
            ResultCode result = ReturnCode.CommandIsInvalid;
            // Recording items use deny-lists that depend only on status and command. In
            // Inprogress, Done or Recording, only VoiceRecognitionCorrect, EditJobStatus and Jog
            // are refused. For example, Transcribe on a Done recording returns OK.
            if (targetWorkItem.DictationStatus == DictationStatus.Inprogress ||
                targetWorkItem.DictationStatus == DictationStatus.Done ||
                targetWorkItem.DictationStatus == DictationStatus.Recording)
            {
                if (command == MainCommand.VoiceRecognitionCorrect
                    || command == MainCommand.EditJobStatus
                    || command == MainCommand.Jog)
                {
                    // These three commands are refused while recording is still under way.
                    result = ReturnCode.CommandIsInvalid;
                }
                else
                {
                    // Every other command passes in these three statuses.
                    result = ReturnCode.OK;
                }
            }
            else if (targetWorkItem.DictationStatus == DictationStatus.Finished)
            {
                // Once Finished, EditJobStatus and Shuttle are refused, and Jog becomes allowed.
                if (command == MainCommand.EditJobStatus ||
                    command == MainCommand.Shuttle)
                {
                    result = ReturnCode.CommandIsInvalid;
                }
                else
                {
                    result = ReturnCode.OK;
                }
            }
            else
            {
                // Any other recording status refuses every command.
                result = ReturnCode.CommandIsInvalid;
            }
            return result;
        }
        /// <summary>
        /// ダウンロードフォルダ内の文字起こし処理中のファイルに対する各コマンドの可否を Validate する．
        /// </summary>
        /// <param name="targetWorkItem">派生クラスの判定が必要な WorkItem．</param>
        /// <param name="command">Validate 対象のコマンド．</param>
        /// <param name="type">録音 or 校正 or 入力・音声認識のモジュールタイプ</param>
        static private ResultCode ValidateCommandDownloadFolderOfTranscription(WorkItemProperties targetWorkItem, MainCommand command, ModuleType type)
        {
            ResultCode result = ReturnCode.CommandIsInvalid;

            //  ダウンロードファイルが文字起こし中で，DictationStatus == DICTATION_STATUS_ON_PROCESS の場合．
            if (targetWorkItem.DictationStatus == DictationStatus.Inprogress)
            {
                // In Inprogress, the dictation module may only edit summary information or jog.
                // Other modules may pick a template, transcribe, run the transcription assistant
                // or jog.
                if (ModuleType.DictationModule == type)
                {
                    if (command == MainCommand.EditSummaryInformation ||
                        command == MainCommand.Jog)
                    {
                        result = ReturnCode.OK;
                    }
                    else
                    {
                        // All other dictation-module commands are refused at this stage.
                        result = ReturnCode.CommandIsInvalid;
                    }
                }
                else
                {
                    if (command == MainCommand.SelectTemplate ||
                         command == MainCommand.Transcribe ||
                         command == MainCommand.TranscribeAssistant ||
                         command == MainCommand.Jog)
                    {
                        result = ReturnCode.OK;
                    }
                    else
                    {
                        // All other non-dictation commands are refused at this stage.
                        result = ReturnCode.CommandIsInvalid;
                    }
                }
            }
            else if (targetWorkItem.DictationStatus == DictationStatus.Done)
            {
                // Done keeps the same two-command limit for the dictation module.
                if (ModuleType.DictationModule == type)
                {
                    if (command == MainCommand.EditSummaryInformation ||
                        command == MainCommand.Jog)
                    {
                        result = ReturnCode.OK;
                    }
                    else
                    {
                        result = ReturnCode.CommandIsInvalid;
                    }
                }
                else
                {
                    // In Done, other modules also gain AbortDocument, PlayTranscription,
                    // SelectOrganization and EditSummaryInformation on top of the Inprogress list.
                    if (command == MainCommand.AbortDocument ||
                         command == MainCommand.PlayTranscription ||
                         command == MainCommand.SelectTemplate ||
                         command == MainCommand.SelectOrganization ||
                         command == MainCommand.EditSummaryInformation ||
                         command == MainCommand.Transcribe ||
                         command == MainCommand.TranscribeAssistant ||
                         command == MainCommand.Jog)
                    {
                        result = ReturnCode.OK;
                    }
                    else
                    {
                        result = ReturnCode.CommandIsInvalid;
                    }
                }
            }
            else if (targetWorkItem.DictationStatus == DictationStatus.Finished)
            {
                // Finished transcriptions allow Transcribe and EditJobStatus for both module
                // types. The dictation module alone adds MigrateDictation, and other modules alone
                // add AbortDocument. Jog is refused for both.
                if (ModuleType.DictationModule == type)
                {
                    switch (command)
                    {
                        case MainCommand.PlayDictation:
                        case MainCommand.QuickDictation:
                        case MainCommand.PlayTranscription:
                        case MainCommand.SelectTemplate:
                        case MainCommand.SelectOrganization:
                        case MainCommand.EditSummaryInformation:
                        case MainCommand.UseTemplate:
                        case MainCommand.UseOrganization:
                        case MainCommand.RegisterTemplate:
                        case MainCommand.MigrateDictation:
                        case MainCommand.Transcribe:
                        case MainCommand.EditJobStatus:
                        // The thirteen dictation-module commands share this OK.
                        case MainCommand.Shuttle: result = ReturnCode.OK; break;

                        default: result = ReturnCode.CommandIsInvalid; break;
                    }
                }
                else
                {
                    switch (command)
                    {
                        case MainCommand.AbortDocument:
                        case MainCommand.PlayDictation:
                        case MainCommand.QuickDictation:
                        case MainCommand.PlayTranscription:
                        case MainCommand.SelectTemplate:
                        case MainCommand.SelectOrganization:
                        case MainCommand.EditSummaryInformation:
                        case MainCommand.UseTemplate:
                        case MainCommand.UseOrganization:
                        case MainCommand.RegisterTemplate:
                        case MainCommand.Transcribe:
                        case MainCommand.EditJobStatus:
                        case MainCommand.Shuttle:
                            // The thirteen non-dictation commands share this OK.
                            result = ReturnCode.OK;
                            break;

                        default:
                            result = ReturnCode.CommandIsInvalid;
                            break;
                    }
                }
            }
            else
            {
                // Statuses other than Inprogress, Done and Finished, such as
                // WaitingForAutoCorrecting, refuse every command for transcription items.
                result = ReturnCode.CommandIsInvalid;
            }
            return result;
        }
        /// <summary>
        /// ダウンロードフォルダ内の音声認識中のファイルに対する各コマンドの可否を Validate する．
        /// </summary>
        /// <param name="targetWorkItem">派生クラスの判定が必要な WorkItem．</param>
        /// <param name="command">Validate 対象のコマンド．</param>
        /// <param name="type">録音 or 校正 or 入力・音声認識のモジュールタイプ</param>
        static private ResultCode ValidateCommandDownloadFolderOfVoiceRecognition(WorkItemProperties targetWorkItem, MainCommand command, ModuleType type)
        {
            ResultCode result = ReturnCode.CommandIsInvalid;

            //  ダウンロードファイルが音声認識中で，DictationStatus == DICTATION_STATUS_ON_VOICERECOGNITION の場合．
            if (targetWorkItem.DictationStatus == DictationStatus.WaitingForAutoCorrecting)
            {
                // While waiting for auto correction, both modules may edit summary information,
                // transcribe, return the job, correct the recognition and jog. Only non-dictation
                // modules may also use TranscribeAssistant.
                if (ModuleType.DictationModule == type)
                {
                    switch (command)
                    {
                        case MainCommand.EditSummaryInformation:
                        case MainCommand.Transcribe:
                        case MainCommand.ReturnJob:
                        case MainCommand.VoiceRecognitionCorrect:
                        case MainCommand.Jog:

                            // The five dictation-module commands share this OK.
                            result = ReturnCode.OK;
                            break;

                        default:
                            result = ReturnCode.CommandIsInvalid;
                            break;
                    }
                }
                else
                {
                    switch (command)
                    {
                        case MainCommand.EditSummaryInformation:
                        case MainCommand.Transcribe:
                        case MainCommand.TranscribeAssistant:
                        case MainCommand.ReturnJob:
                        case MainCommand.VoiceRecognitionCorrect:
                        case MainCommand.Jog:

                            // The six non-dictation commands share this OK.
                            result = ReturnCode.OK;
                            break;

                        default:
                            result = ReturnCode.CommandIsInvalid;
                            break;
                    }
                }
            }
            else if (targetWorkItem.DictationStatus == DictationStatus.Inprogress)
            {
                // The Inprogress lists are identical for both modules: summary editing, Transcribe
                // and Shuttle.
                if (ModuleType.DictationModule == type)
                {
                    switch (command)
                    {
                        case MainCommand.EditSummaryInformation:
                        case MainCommand.Transcribe:
                        case MainCommand.Shuttle:
                            // Dictation-module OK for the three Inprogress commands.
                            result = ReturnCode.OK;
                            break;

                        default:
                            result = ReturnCode.CommandIsInvalid;
                            break;
                    }
                }
                else
                {
                    switch (command)
                    {
                        case MainCommand.EditSummaryInformation:
                        case MainCommand.Transcribe:
                        case MainCommand.Shuttle:
                            // Non-dictation OK for the same three Inprogress commands.
                            result = ReturnCode.OK;
                            break;

                        default:
                            result = ReturnCode.CommandIsInvalid;
                            break;
                    }
                }
            }
            else if (targetWorkItem.DictationStatus == DictationStatus.Done)
            {
                if (ModuleType.DictationModule == type)
                {
                    // In Done, the dictation module may abort, select template or organization,
                    // edit summary information or transcribe.
                    if (command == MainCommand.AbortDocument ||
                        command == MainCommand.SelectTemplate ||
                        command == MainCommand.SelectOrganization ||
                        command == MainCommand.EditSummaryInformation ||
                        command == MainCommand.Transcribe)
                    {
                        result = ReturnCode.OK;
                    }
                    else
                    {
                        result = ReturnCode.CommandIsInvalid;
                    }
                }
                else
                {
                    // In Done, other modules additionally get PlayTranscription and
                    // TranscribeAssistant.
                    if (command == MainCommand.AbortDocument ||
                        command == MainCommand.PlayTranscription ||
                        command == MainCommand.SelectTemplate ||
                        command == MainCommand.SelectOrganization ||
                        command == MainCommand.EditSummaryInformation ||
                        command == MainCommand.Transcribe ||
                        command == MainCommand.TranscribeAssistant)
                    {
                        result = ReturnCode.OK;
                    }
                    else
                    {
                        result = ReturnCode.CommandIsInvalid;
                    }
                }
            }
            else if (targetWorkItem.DictationStatus == DictationStatus.Finished)
            {
                // Finished recognitions have the widest lists, with both Jog and Shuttle allowed.
                // The dictation module adds MigrateDictation, and other modules add
                // TranscribeAssistant instead.
                if (ModuleType.DictationModule == type)
                {
                    switch (command)
                    {
                        case MainCommand.PlayDictation:
                        case MainCommand.QuickDictation:
                        case MainCommand.PlayTranscription:
                        case MainCommand.SelectTemplate:
                        case MainCommand.SelectOrganization:
                        case MainCommand.EditSummaryInformation:
                        case MainCommand.UseTemplate:
                        case MainCommand.MigrateWithOption:
                        case MainCommand.DeleteFromProperties:
                        case MainCommand.UseOrganization:
                        case MainCommand.RegisterTemplate:
                        case MainCommand.TranscribeAssistantShort:
                        case MainCommand.MigrateDictation:
                        case MainCommand.Transcribe:

                        // SPEECH_ENHANCE
                        case MainCommand.Jog:
                        case MainCommand.Shuttle:

                            // The sixteen dictation-module commands share this OK.
                            result = ReturnCode.OK;
                            break;
                        default:
                            result = ReturnCode.CommandIsInvalid;
                            break;
                    }
                }
                else
                {
                    switch (command)
                    {
                        case MainCommand.PlayDictation:
                        case MainCommand.QuickDictation:
                        case MainCommand.PlayTranscription:
                        case MainCommand.SelectTemplate:
                        case MainCommand.SelectOrganization:
                        case MainCommand.EditSummaryInformation:
                        case MainCommand.UseTemplate:
                        case MainCommand.MigrateWithOption:
                        case MainCommand.DeleteFromProperties:
                        case MainCommand.UseOrganization:
                        case MainCommand.RegisterTemplate:
                        case MainCommand.TranscribeAssistantShort:
                        case MainCommand.Transcribe:
                        case MainCommand.TranscribeAssistant:

                        // SPEECH_ENHANCE
                        case MainCommand.Jog:
                        case MainCommand.Shuttle:
                            // The sixteen non-dictation commands share this OK.
                            result = ReturnCode.OK;
                            break;
                        default:
                            result = ReturnCode.CommandIsInvalid;
                            break;
                    }
                }
            }
            else
            {
                // Any other status refuses every voice-recognition command.
                result = ReturnCode.CommandIsInvalid;
            }
            return result;
        }
        /// <summary>
        /// ダウンロードフォルダ内の送信中のファイルに対する各コマンドの可否を Validate する．
        /// </summary>
        /// <param name="targetWorkItem">派生クラスの判定が必要な WorkItem．</param>
        /// <param name="command">Validate 対象のコマンド．</param>
        /// <param name="type">録音 or 校正 or 入力・音声認識のモジュールタイプ</param>
        static private ResultCode ValidateCommandDownloadFolderOfSending(WorkItemProperties targetWorkItem, MainCommand command, ModuleType type)
        {
            ResultCode result = ReturnCode.CommandIsInvalid;
            // Items being sent use a deny-list in four statuses: only VoiceRecognitionCorrect and
            // EditJobStatus are refused. For example, Transcribe on a Sending/Inprogress item
            // returns OK, though the status dialog may still warn about it.
            if (targetWorkItem.DictationStatus == DictationStatus.WaitingForAutoCorrecting
                || targetWorkItem.DictationStatus == DictationStatus.Inprogress
                || targetWorkItem.DictationStatus == DictationStatus.Sending
                || targetWorkItem.DictationStatus == DictationStatus.Finished)
            {
                if (command == MainCommand.VoiceRecognitionCorrect
                    || command == MainCommand.EditJobStatus)
                {
                    result = ReturnCode.CommandIsInvalid;
                }
                else
                {
                    result = ReturnCode.OK;
                }
            }
            else
            {
                // Any other sending status refuses every command.
                result = ReturnCode.CommandIsInvalid;
            }
            return result;
        }
        /// <summary>
        /// ダウンロードフォルダ内の削除中のファイルに対する各コマンドの可否を Validate する．
        /// </summary>
        /// <param name="targetWorkItem">派生クラスの判定が必要な WorkItem．</param>
        /// <param name="command">Validate 対象のコマンド．</param>
        /// <param name="type">録音 or 校正 or 入力・音声認識のモジュールタイプ</param>
        static private ResultCode ValidateCommandDownloadFolderOfDelete(WorkItemProperties targetWorkItem, MainCommand command, ModuleType type)
        {
            ResultCode result = ReturnCode.CommandIsInvalid;
            // Items in the Delete process are usable only once Finished, and then every command
            // except VoiceRecognitionCorrect and EditJobStatus passes.
            if (targetWorkItem.DictationStatus == DictationStatus.Finished)
            {
                if ((command == MainCommand.VoiceRecognitionCorrect)
                    || (command == MainCommand.EditJobStatus))
                {
                    result = ReturnCode.CommandIsInvalid;
                }
                else
                {
                    result = ReturnCode.OK;
                }
            }
            else
            {
                // Delete items in any other status refuse every command.
                result = ReturnCode.CommandIsInvalid;
            }
            return result;
        }
        /// <summary>
        /// Status を考慮して警告ダイアログを出すかを判定する．
        /// </summary>
        /// <param name="targetWorkItem">判定対象の WorkItem．</param>
        /// <param name="targetFolder">WorkItem が所属する Folder．</param>
        /// <param name="command">MainCommand</param>
        /// <param name="type">録音 or 校正 or 入力・音声認識のモジュールタイプ</param>
        static internal bool IsShowDialogOfUnacceptableStatus(WorkItemProperties targetWorkItem, FolderReference targetFolder, MainCommand command, ModuleType type)
        {
            // False means no warning. It stays false unless one of the specific process and status
            // cases below sets it.
            bool result = false;

            if (null == targetWorkItem)
            {
                // A null item never triggers the warning.
                return result;
            }

            // The negation means the warning is considered only when there is no folder, or when
            // the folder is not one of the listed outbox, e-mail, FTP, sent, backup, finished or
            // recycle folders. Items in those folders never get this dialog.
            if (targetFolder == null
                || !((targetFolder.FolderType == FolderType.RecordingTray)
                    || (targetFolder.FolderType == FolderType.DictationOutBox)
                    || (targetFolder.FolderType == FolderType.DictationEmail)
                    || (targetFolder.FolderType == FolderType.DictationFTP)
                    || (targetFolder.FolderType == FolderType.DocumentOutBox)
                    || (targetFolder.FolderType == FolderType.DocumentEMail)
                    || (targetFolder.FolderType == FolderType.DocumentFTP)
                    || (targetFolder.FolderType == FolderType.SentItem)
                    || (targetFolder.FolderType == FolderType.Forwarded)
                    || (targetFolder.FolderType == FolderType.Backup)
                    || (targetFolder.FolderType == FolderType.Backup)
                    || (targetFolder.FolderType == FolderType.Finished)
                    || (targetFolder.FolderType == FolderType.RecycleBox)))
            {

                // Logs the process so it is clear which branch below was taken.
                Logging.Info(MethodBase.GetCurrentMethod().DeclaringType.Name,
                MethodBase.GetCurrentMethod().Name,
                "targetWorkItem.DictationProcess=[{0}]", targetWorkItem.DictationProcess);

                // Recording items in Inprogress always warn. In Done or Recording, the dictation
                // module warns only for AbortDocument, TranscribeAssistantShort and ReturnJob,
                // while any other module warns for every command.
                if (targetWorkItem.DictationProcess == DictationProcess.Recording)
                {
                    if (targetWorkItem.DictationStatus == DictationStatus.Inprogress)
                    {
                        // Inprogress recordings warn for every command and module type.
                        result = true;
                    }
                    else if (targetWorkItem.DictationStatus == DictationStatus.Done
                            || targetWorkItem.DictationStatus == DictationStatus.Recording)
                    {
                        if (ModuleType.DictationModule == type)
                        {
                            if (command == MainCommand.AbortDocument
                                || command == MainCommand.TranscribeAssistantShort
                                || command == MainCommand.ReturnJob)
                            {
                                result = true;
                            }
                        }
                        else
                        {
                            // Non-dictation modules warn for every command on a Done or Recording
                            // item.
                            result = true;
                        }
                    }
                }
                else if (targetWorkItem.DictationProcess == DictationProcess.Sending)
                {
                    // Items being sent warn while WaitingForAutoCorrecting or Inprogress, for
                    // every command and module.
                    if (targetWorkItem.DictationStatus == DictationStatus.WaitingForAutoCorrecting
                        || targetWorkItem.DictationStatus == DictationStatus.Inprogress)
                    {
                        result = true;
                    }
                }
                else if (targetWorkItem.DictationProcess == DictationProcess.Delete)
                {
                    // Delete items warn once Finished, which is the only status in which
                    // ValidateCommandDownloadFolderOfDelete allows commands.
                    if (targetWorkItem.DictationStatus == DictationStatus.Finished)
                    {
                        result = true;
                    }
                }
            }
            // Transcription and VoiceRecognition items never set the flag here; the other-typist
            // check covers them.
            return result;
        }
        /// <summary>
        /// 担当者が自分でない場合の警告ダイアログを表示するかを判定する．
        /// </summary>
        /// <param name="targetWorkItem">判定対象の WorkItem．</param>
        /// <param name="targetFolder">WorkItem が所属する Folder．</param>
        /// <param name="command">MainCommand</param>
        /// <param name="type">録音 or 校正 or 入力・音声認識のモジュールタイプ</param>
        static internal bool IsShowDialogOfOthersTranscription(WorkItemProperties targetWorkItem, FolderReference targetFolder, MainCommand command, ModuleType type)
        {
            // False means no warning about another person's job.
            bool result = false;

            if (null == targetWorkItem)
            {
                return result;
            }

            // The typist is compared with the Windows user name using ordinal, case-sensitive
            // string equality. A match means the job is the user's own, so no warning is shown.
            if (targetWorkItem.TypistID == System.Environment.UserName)
            {
                return result;
            }

            // The same folder filter as IsShowDialogOfUnacceptableStatus applies: only items with
            // no folder or in unlisted folder types are considered.
            if (targetFolder == null
                || !((targetFolder.FolderType == FolderType.RecordingTray)
                    || (targetFolder.FolderType == FolderType.DictationOutBox)
                    || (targetFolder.FolderType == FolderType.DictationEmail)
                    || (targetFolder.FolderType == FolderType.DictationFTP)
                    || (targetFolder.FolderType == FolderType.DocumentOutBox)
                    || (targetFolder.FolderType == FolderType.DocumentEMail)
                    || (targetFolder.FolderType == FolderType.DocumentFTP)
                    || (targetFolder.FolderType == FolderType.SentItem)
                    || (targetFolder.FolderType == FolderType.Forwarded)
                    || (targetFolder.FolderType == FolderType.Backup)
                    || (targetFolder.FolderType == FolderType.Backup)
                    || (targetFolder.FolderType == FolderType.Finished)
                    || (targetFolder.FolderType == FolderType.RecycleBox)))
            {

                // For another typist's transcription, the transcription module warns on Transcribe
                // in Inprogress and Finished. In Done it warns on AbortDocument, Transcribe,
                // TranscribeAssistant and Jog. In Done, every other module type warns only on Jog.
                if (targetWorkItem.DictationProcess == DictationProcess.Transcription)
                {
                    if (targetWorkItem.DictationStatus == DictationStatus.Inprogress)
                    {
                        // Inprogress warns only when the transcription module runs Transcribe.
                        if (type == ModuleType.TranscriptionModule && command == MainCommand.Transcribe)
                        {
                            result = true;
                        }
                    }
                    else if (targetWorkItem.DictationStatus == DictationStatus.Done)
                    {
                        if (type == ModuleType.TranscriptionModule)
                        {
                            if (command == MainCommand.AbortDocument ||
                             command == MainCommand.Transcribe ||
                             command == MainCommand.TranscribeAssistant ||
                             command == MainCommand.Jog)
                            {
                                result = true;
                            }
                        }
                        else if (command == MainCommand.Jog)
                        {
                            // Non-transcription modules warn on Jog only, for Done transcriptions.
                            result = true;
                        }
                    }
                    else if (targetWorkItem.DictationStatus == DictationStatus.Finished)
                    {
                        // Finished transcriptions warn only when the transcription module runs
                        // Transcribe.
                        if (type == ModuleType.TranscriptionModule && command == MainCommand.Transcribe)
                        {
                            result = true;
                        }
                    }
                }
                else if (targetWorkItem.DictationProcess == DictationProcess.VoiceRecognition)
                {
                    // In Inprogress and WaitingForAutoCorrecting, both branches test the same
                    // command, so Transcribe warns for every module type.
                    if (targetWorkItem.DictationStatus == DictationStatus.Inprogress
                        || targetWorkItem.DictationStatus == DictationStatus.WaitingForAutoCorrecting)
                    {
                        if (ModuleType.DictationModule == type)
                        {
                            if (command == MainCommand.Transcribe)
                            {
                                result = true;
                            }
                        }
                        else
                        {
                            if (command == MainCommand.Transcribe)
                            {
                                result = true;
                            }
                        }
                    }
                    else if (targetWorkItem.DictationStatus == DictationStatus.Done)
                    {
                        // In Done, the dictation module warns only on Transcribe. Other modules
                        // warn on the same four commands as a Done transcription.
                        if (ModuleType.DictationModule == type)
                        {
                            if (command == MainCommand.Transcribe)
                            {
                                result = true;
                            }
                        }
                        else
                        {
                            if (command == MainCommand.AbortDocument ||
                                command == MainCommand.Transcribe ||
                                command == MainCommand.TranscribeAssistant ||
                                command == MainCommand.Jog)
                            {
                                result = true;
                            }
                        }
                    }
                    else if (targetWorkItem.DictationStatus == DictationStatus.Finished)
                    {
                        // Finished recognitions warn only when the transcription module runs
                        // Transcribe.
                        if (type == ModuleType.TranscriptionModule && command == MainCommand.Transcribe)
                        {
                            result = true;
                        }
                    }
                }
            }
            // Any process other than Transcription or VoiceRecognition returns false.
            return result;
        }
        /// <summary>
        /// Returns true when the command may go ahead and false when it must stop, asking the user
        /// on the way where needed. The unacceptable-status warning comes first. The user's own
        /// items are accepted next. Another typist's in-progress transcription is blocked for
        /// TranscribeAssistant and Jog. Last comes the Yes/No other-typist warning. A
        /// DictationReference is accepted wherever WorkItemProperties is expected.
        /// </summary>
        static internal bool StatusCheckForTranscribe(DictationReference targetDictationRef, FolderReference targetFolderReference, MainCommand command, ModuleType type)
        {
            // With no item there is nothing to check, so the command is stopped rather than
            // allowed.
            if (targetDictationRef == null) return false;

            // Logs the command and module type for tracing which dialogs followed.
            Logging.Info(MethodBase.GetCurrentMethod().DeclaringType.Name,
            MethodBase.GetCurrentMethod().Name,
            "command=[{0}] type=[{1}]", command, type);

            // When this warning applies, the user may still go ahead with OK; only Cancel stops
            // the command.
            if (ValidateExecuteCommand.IsShowDialogOfUnacceptableStatus(targetDictationRef, targetFolderReference, command, type))
            {
                // The first message line is a glossary format string filled with the item's file
                // name and current status.
                string tempStr1 = string.Format(Glossary.GetString(3057), targetDictationRef.FileName, targetDictationRef.DictationStatus);
                System.Text.StringBuilder tempStrBuf = new System.Text.StringBuilder();
                // The message is the formatted line, a line break, then a second glossary line.
                tempStrBuf.Append(tempStr1); tempStrBuf.Append(Environment.NewLine);
                tempStrBuf.Append(Glossary.GetString(3058));
                // Cancel ends the check with false; OK falls through to the typist checks.
                if (MessageBox.Show(tempStrBuf.ToString(), Glossary.GetString(2784), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel) return false;
            }

            // Logs both names compared on the next line, so a mismatch in case or spelling can be
            // traced.
            Logging.Info(MethodBase.GetCurrentMethod().DeclaringType.Name,
            MethodBase.GetCurrentMethod().Name,
            "targetDictationRef.TypistID=[{0}] Environment.UserName=[{1}]", targetDictationRef.TypistID, Environment.UserName);

            // The user's own items return true here, so the other-typist dialog below is never
            // shown for them.
            if (targetDictationRef.TypistID == Environment.UserName)
                return true;
            else
            {
                // Logs process and status before the blocking check below.
                Logging.Info(MethodBase.GetCurrentMethod().DeclaringType.Name,
                  MethodBase.GetCurrentMethod().Name,
                "targetDictationRef.DictationProcess=[{0}] targetDictationRef.DictationStatus=[{1}]", targetDictationRef.DictationProcess, targetDictationRef.DictationStatus);

                // Another typist's Transcription/Inprogress item cannot be used with
                // TranscribeAssistant or Jog. This shows an OK-only message and stops without
                // asking. Transcribe in that state is not blocked here and may reach the Yes/No
                // question below.
                if ((targetDictationRef.DictationProcess == DictationProcess.Transcription) && (targetDictationRef.DictationStatus == DictationStatus.Inprogress))
                {
                    if ((command == MainCommand.TranscribeAssistant) ||
                             (command == MainCommand.Jog))
                    {
                        // The message is formatted with the file name and the other typist's ID.
                        MessageBox.Show(string.Format(Glossary.GetString(3395), targetDictationRef.FileName.ToString(), targetDictationRef.TypistID), Glossary.GetString(2784), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // Stops the command after the OK-only notice, whatever the user clicks.
                        return false;
                    }
                }
            }
            // Answering No stops the command. Answering Yes, or the dialog not applying, lets it
            // proceed.
            if (IsShowDialogOfOthersTranscription(targetDictationRef, targetFolderReference, command, type))
            {
                // The Yes/No prompt is formatted with the file name and the other typist's ID, and
                // No returns false.
                if (MessageBox.Show(string.Format(Glossary.GetString(3056), targetDictationRef.FileName, targetDictationRef.TypistID), Glossary.GetString(2784), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No) return false;
            }

            // True after all applicable dialogs have been passed.
            return true;
        }
        /// <summary>
        /// Returns false only when the item and its author exist and the author's host name and
        /// user name both equal the local machine and user names. Any other case returns true,
        /// including a null item or author. For example, the same user name on a different machine
        /// returns true.
        /// </summary>
        static internal bool IsShowDialogOfOthreDictation(DictationReference targetDictation)
        {
            // Starts as true, so a missing item or author leads to the dialog rather than skipping
            // it.
            bool showDialog = true;

            if (targetDictation != null && targetDictation.Author != null && targetDictation.Author.HostName == Environment.MachineName && targetDictation.Author.UserName == Environment.UserName)
            {
                // Both names must match: host name and user name together identify the local
                // author.
                showDialog = false;
            }

            return showDialog;
        }
    }
}
