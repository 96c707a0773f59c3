/*
 * Moves one dictation audio file from a source folder to a destination folder, choosing the
 * destination, the file name and whether to convert or encrypt. Callers first call the public
 * SetRoutingInformation, which fills routingInfo and DestinationFolder from advanced routing
 * rules, a specific folder or the download folder matching the source folder type, then switches
 * to an offline folder when the destination cannot be reached. SetRenamedFileName may then rebuild
 * routingInfo.DestinationFileName from header-derived properties that subclasses fill in. Copy
 * runs last: EnablesFileEdit decides whether editing is needed, and Copy calls the subclass's
 * CopyWithoutEdit and CopyWithEdit, which rely on the protected helpers CopyWithConvertedFormat,
 * CopyWithEncryption, Copy(source, destination) and ExistsSameDictation. Decryption passwords come
 * from callbacks registered by the caller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.IO;
using System.Text;
using DSS.DssFormat;

using DSS.App.FileDownloader.Properties;

namespace DSS.App.FileDownloader
{
  /// <summary>
  /// Subclasses set FileName, SourceFolder, TempFolder and the header-derived properties before
  /// routing, and implement the two copy steps that Copy calls.
  /// </summary>
  public abstract class DictationFile
  {
    #region Constants
    /// <summary>Unit of copy (128Kbyte)</summary>
    private const int UnitCopySize = 0x20000;

    /// <summary>Recoding time threshold margin 300msec</summary>
    protected const int RecodingTimeThresholdMargin = 300;

    /// <summary>
    /// Placeholder token that SetRenamedFileName puts into the new name for the downloaded-date
    /// field; ReplaceDownloadedDate later swaps it for the formatted DownloadDateTime. It contains
    /// no invalid file name characters, so the replacement pass in SetRenamedFileName leaves it
    /// intact.
    /// </summary>
    private const string DownloadedDateReplacer = ")#%" + "Download" + "#" + "Date" + "!$(";
    #endregion
    #region Enum
    /// <summary>
    /// NotOperation is returned when nothing was copied, such as when conversion is not possible.
    /// NotOccurredBecauseSameDictation comes from the ExistsSameDictation check, and Cancel is
    /// returned when the decryption password prompt yields null.
    /// </summary>
    public enum OperationResult
    {
      NotOperation,
      Success,
      NotOccurredBecauseSameDictation,
      Cancel
    }

    public enum FormatAttribute
    {
      None,

      PCM4410kHz16bitStereo,
      PCM4410kHz16bitMono,

      PCM3200kHz16bitStereo,
      PCM3200kHz16bitMono,

      PCM2205kHz16bitStereo,
      PCM2205kHz16bitMono,

      PCM1600kHz16bitStereo,
      PCM1600kHz16bitMono,

      PCM1200kHz16bitStereo,
      PCM1200kHz16bitMono,

      PCM11025kHz16bitStereo,
      PCM11025kHz16bitMono,

      PCM800kHz16bitStereo,
      PCM800kHz16bitMono,

      DSS63kbps8kHzMonoLP,
      DSS137kbps12kHzMonoSP,

      DSSPro63kbps8kHzMonoLP,
      DSSPro137kbps12kHzMonoSP,
      DSSPro28kbps16kHzMonoQP,

      WMA8kbps800kHzMonoCBR,
      WMA16kbps2205kHzMonoCBR,
      WMA32kbps4410kHzMonoCBR,
      WMA48kbps4410kHzMonoCBR,

      WMA12kbps800kHzStereoCBR,
      WMA32kbps2250kHzStereoCBR,
      WMA64kbps4410kHzStereoCBR,
      WMA128kbps4410kHzStereoCBR,

      WMA64kbps4410kHzMonoCBR,
    }
    #endregion

    #region Members
    /// <summary>
    /// Both callbacks are multicast delegates built up with +=; for the Func, invoking it returns
    /// the value of the last registered handler.
    /// </summary>
    private Func<string, string> getDecryptionPasswordCallback;
    private Action<string> informDecryptionFailedCallback;
    #endregion

    #region Abstract method
    /// <summary>
    /// Implementations report the path of the plain copy through the out parameter; Copy may delete
    /// that file after a successful conversion. Returning NotOccurredBecauseSameDictation makes
    /// Copy stop before any edit step.
    /// </summary>
    protected abstract OperationResult CopyWithoutEdit(out string copiedFilePath);
    protected abstract OperationResult CopyWithEdit();
    #endregion

    /// <summary>
    /// Upper-case forms of the extensions that GetFileFormatFromExtension recognises; the
    /// $-prefixed ones are the names ConvertFilePath gives encrypted output.
    /// </summary>
    public static readonly string[] SupportedAudioFileExtensions = new string[]
	  {
		  ".DSS", ".DS2", ".WAV", ".WMA", ".MP3",
		  ".$DSS", ".$WAV", ".$WMA", ".$MP3"
	  };

    #region Properties

    public string FileName
    {
      get;
      protected set;
    }

    /// <summary>
    /// Readable only inside this class, where routing rules and renaming compare or insert it.
    /// </summary>
    protected string AuthorID
    {
      private get;
      set;
    }

    protected string WorktypeID
    {
      get;
      set;
    }

    public DssFileFormat FileFormat
    {
      get;
      protected set;
    }

    public DictationTrayFolder DestinationFolder
    {
      get;
      protected set;
    }

    public DssQuality DssFormatQuality
    {
      get;
      protected set;
    }

    /// <summary>
    /// Reads through SourceFolder, so it needs SourceFolder to be set first.
    /// </summary>
    public DictationFolder.FolderType SourceFolderType
    {
      get
      {
        return SourceFolder.Type;
      }
    }

    protected bool IsEncryped
    {
      get;
      set;
    }

    public bool IsLocked
    {
      get;
      protected set;
    }

    protected DateTime RecordingStartDateTime
    {
      get;
      set;
    }

    protected DateTime RecordingEndDateTime
    {
      private get;
      set;
    }

    protected DssPriorityStatus PriorityStatus
    {
      private get;
      set;
    }

    protected int PriorityLevel
    {
      private get;
      set;
    }

    protected DssOptionItem[] OptionItems
    {
      private get;
      set;
    }

    protected string Notes
    {
      private get;
      set;
    }

    protected DictationFolder SourceFolder
    {
      get;
      set;
    }

    protected TempFolder TempFolder
    {
      get;
      set;
    }
    #endregion

    #region Properties of routing information
    /// <summary>
    /// routingInfo is a field and not a property, so member assignments such as
    /// routingInfo.EncryptionPassword = ... change the stored struct. Turning it into a property
    /// would make those assignments fail to compile.
    /// </summary>
    protected struct RoutingInformation
    {
      public string DestinationFolderPath;
      public string DestinationFileName;
      public bool EnablesFileEdit;
      public bool EnablesEncryption;
      public string EncryptionPassword;
      public Encrypter.DssProEncryptionFormat EncryptionFormat;
    }

    /// <summary>
    /// Holds the per-file routing state. Later steps, such as the password prompt or offline
    /// rerouting, change it without touching the DestinationFolder object it was copied from.
    /// </summary>
    protected RoutingInformation routingInfo;

    public string DestinationFolderPath
    {
      get
      {
        return routingInfo.DestinationFolderPath;
      }
    }

    public bool EnablesEncryption
    {
      get
      {
        return routingInfo.EnablesEncryption;
      }
    }

    public string EncryptionPassword
    {
      get
      {
        return routingInfo.EncryptionPassword;
      }
    }

    public Encrypter.DssProEncryptionFormat EncryptionVersion
    {
      get
      {
        return routingInfo.EncryptionFormat;
      }
    }

    /// <summary>
    /// Set to true when a specific folder ID cannot be resolved or its subfolder does not exist;
    /// the shown code never resets it to false.
    /// </summary>
    public bool CanNotGetSpecificFolder
    {
      get;
      private set;
    }

    /// <summary>
    /// Assigned before the reachability check, so it still holds the resolved path when the folder
    /// is then rejected as unreachable.
    /// </summary>
    public string DestinationSpecificFolderPath
    {
      get;
      private set;
    }
    #endregion

    #region Members extracted from header
    /// <summary>
    /// ExistsSameDictation compares this against the header's RecTimeLength, which it treats as
    /// milliseconds, within a 300 ms margin.
    /// </summary>
    public int RecordingTime
    {
      get;
      protected set;
    }

    /// <summary>
    /// IDファイルから取得した転送日時
    /// </summary>
    public DateTime DownloadDateTime
    {
      private get;
      set;
    }

    /// <summary>
    /// IDファイルから取得したジョブ番号
    /// </summary>
    protected int JobNumber
    {
      get;
      set;
    }
    #endregion
    #region Private methods
    /// <summary>
    /// Returns false only when no destination folder can be found. The default file name is the
    /// unchanged FileName. With advanced download enabled, the specific-folder rule falls back to
    /// the source-type folder when it fails, while other rule types return straight away, because
    /// the rule search already tries that fallback itself. After any successful choice,
    /// SetRoutesToOffline may redirect routingInfo to the offline root; its result is ignored.
    /// </summary>
    public bool SetRoutingInformation(List<DownloadFolder> downloadFolderList, ConfigBase config)
    {
      //
      // 基本振り分け
      //
      routingInfo.DestinationFileName = FileName;
      bool setResult = false;
      if (config.EnablesAdvancedDownload)
      {
        switch (config.AdvancedDownloadRoutingRule)
        {
          case ConfigBase.AdvancedDownloadRoutingRuleType.SpecificFolder:
            {
              // On failure setResult stays false, so the source-type lookup below runs instead.
              setResult = this.SetRoutingInformation(config.AdvancedDownlaodSpecificFolderID);
            }
            break;
          default:
            {
              setResult = this.SetRoutingInformationFromAdvancedDownloadRules(downloadFolderList, config.AdvancedDownlaodRoutingRuleList);
              if (setResult == false)
              {
                return false;
              }
            }
            break;
        }
      }
      if(setResult == false)
      {
        setResult = SetRoutingInformationFromDestinationFolder(downloadFolderList);
        if (setResult == false)
        {
          return false;
        }
      }

      //オフライン振り分け
      SetRoutesToOffline(config.OfflineFolderPath);

      return true;
    }
    /// <summary>
    /// 指定されたフォルダの情報を使用して振り分け先を設定する
    /// </summary>
    /// <param name="folderID"></param>
    private bool SetRoutingInformation(string folderID)
    {
      try
      {
        // Resolves the folder ID through a newly created config rather than the config passed to
        // the public overload.
        ConfigBase config = ConfigBase.CreateInstance(true);
        FolderInfoXml info = config.CreateFolderInfo(folderID);
        DictationTrayFolder dictationTrayFolder = DictationTrayFolder.CreateInstance(config, info);
        DestinationSpecificFolderPath = dictationTrayFolder.FolderPath;
        // Only subfolders get a directory existence check; other folder types are accepted without
        // one.
        if (dictationTrayFolder.Type == DictationFolder.FolderType.SubFolder &&
            !Directory.Exists(dictationTrayFolder.FolderPath))
        {
          // Cannot specify a folder that can not be reached.
          CanNotGetSpecificFolder = true;
          return false;
        }
        SetRoutingInformation(dictationTrayFolder);
        return true;
      }
      catch(Exception exception)
      {
        // Any failure while resolving the folder is logged and treated like an unreachable folder.
        DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", exception);
        // Cannot specify a folder that can not be reached.
        CanNotGetSpecificFolder = true;
        return false;
      }
    }
    /// <summary>
    /// 指定された情報で振り分け先を設定する
    /// </summary>
    /// <param name="folder"></param>
    private void SetRoutingInformation(DictationTrayFolder folder)
    {
      // Copies the folder's path, encryption flag, password and encryption format into
      // routingInfo. Later edits to routingInfo, such as a password entered in the dialog,
      // therefore do not change the folder's own settings.
      if (folder == null)
      {
        throw new ArgumentNullException("folder");
      }

      // 振り分け先フォルダ情報の保持
      DestinationFolder = folder;

      // 振り分け先パスの設定
      routingInfo.DestinationFolderPath = DestinationFolder.FolderPath;

      // 暗号化の有無
      routingInfo.EnablesEncryption = DestinationFolder.EnablesEncryption;

      // 暗号化パスワード
      routingInfo.EncryptionPassword = DestinationFolder.EncryptionPassword;
      
      // 暗号化ファイルバージョン
      routingInfo.EncryptionFormat = DestinationFolder.EncryptionFormat;
    }
    /// <summary>
    /// 指定されたダウンロードフォルダの情報を使用して振り分け先を設定する
    /// </summary>
    /// <param name="downlaodFolderList"></param>
    private bool SetRoutingInformationFromDestinationFolder(List<DownloadFolder> downlaodFolderList)
    {
      // The first folder in list order whose type equals the source folder's type wins; an empty
      // list or no match returns false. The cast throws if that entry is not a
      // DictationTrayFolder.
      foreach (DownloadFolder folder in downlaodFolderList)
      {
        if (SourceFolder.Type == folder.Type)
        {
          SetRoutingInformation((DictationTrayFolder)folder);
          return true;
        }
      }
      return false;
    }
    /// <summary>
    /// ファイルの録音情報から振り分け先を設定する
    /// </summary>
    private bool SetRoutingInformationFromAdvancedDownloadRules(List<DownloadFolder> downlaodFolderList, List<ConfigBase.RoutingRuleInfo> specificRuleList)
    {
      // Cleared so that the check after the loop can tell whether any rule set a destination. The
      // sort below reorders the caller's list in place, and List.Sort is not stable, so rules with
      // equal Priority may be tried in either order.
      DestinationFolder = null;
      // 指定ルールを優先順位でソート
      specificRuleList.Sort((ConfigBase.RoutingRuleInfo x, ConfigBase.RoutingRuleInfo y) =>
        {
          return x.Priority.CompareTo(y.Priority);
        });

      // An empty AuthorID or WorktypeID in a rule matches any value, but a rule with both empty is
      // skipped with a warning. For example, a rule with no AuthorID and WorktypeID "W1" matches
      // any file whose WorktypeID is "W1".
      foreach (ConfigBase.RoutingRuleInfo rule in specificRuleList)
      {
        // AuthorID&WorktypeIDを設定しているのにAuthorID&WorktypeIDを取得できない場合エラー
        if (String.IsNullOrEmpty(rule.AuthorID) && String.IsNullOrEmpty(rule.WorktypeID))
        {
          DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "Author ID and Worktype ID are null or empty (Processing can not occur)", (Exception)null);
        }
        // AuthorIDがファイルと等しいか
        else if (String.IsNullOrEmpty(rule.AuthorID) || rule.AuthorID == this.AuthorID)
        {
          // WorktypeIDがファイルと等しいか
          if (String.IsNullOrEmpty(rule.WorktypeID) || rule.WorktypeID == this.WorktypeID)
          {
            // 振分け先フォルダを指定していない場合エラー
            if (String.IsNullOrEmpty(rule.SpecificFolderID))
            {
              DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "SpecificFolderID is null or empty (Processing can not occur)", (Exception)null);
            }
            else
            {
              // 優先順位に登録されているフォルダへ設定
              this.SetRoutingInformation(rule.SpecificFolderID);
              // The loop stops at the first matching rule that has a folder ID, even when that
              // folder proves unreachable. In that case DestinationFolder stays null and the
              // source-type fallback below is used.
              break;
            }
          }
        }
      }
      // ルールで対応したフォルダがなければダウンロードフォルダのフォルダを利用する
      if (this.DestinationFolder == null)
      {
        // Runs when no rule matched or the matched folder was rejected.
        if (!this.SetRoutingInformationFromDestinationFolder(downlaodFolderList))
        {
          return false;
        }
      }
      return true;
    }
    /// <summary>
    /// Offline振り分け情報の設定
    /// </summary>
    /// <param name="offlineFolderRootPath"></param>
    private bool SetRoutesToOffline(string offlineFolderRootPath)
    {
      // Returns false and leaves routing unchanged when the destination is online. Otherwise it
      // points routingInfo at the offline root and wraps the previous DestinationFolder in an
      // OfflineFolder. The encryption settings already in routingInfo stay as they were.
      bool online = false;
      // Tries the online check up to twice and sleeps 300 ms, reusing RecodingTimeThresholdMargin,
      // after each failed check, including the last one.
      for (int i = 0; i < 2; i++)		// 2度リトライさせる
      {
        // フォルダへ接続確認
        online = FolderAccessChecker.GetInstance().IsOnline(
            routingInfo.DestinationFolderPath);
        if(online)
        {
          break;
        }
        // OLIFF-5354対応
        // ドライブが見えない問題対応のためリトライの前にタイムを取る
        System.Threading.Thread.Sleep(RecodingTimeThresholdMargin);
      }
      if(online)
      {
        return false;
      }

      // オフラインフォルダ接続先パス決定
      string folderName = DictationFolder.GetFolderName(SourceFolder.Type);
      // The offline path is the offline root plus the source folder type's folder name, so root
      // "C:\Offline" and folder name "X" give "C:\Offline\X".
      string onlineFolderPath = Path.Combine(offlineFolderRootPath, folderName);
      routingInfo.DestinationFolderPath = onlineFolderPath;

      // オフラインフォルダインスタンス生成
      DictationTrayFolder parentFolder = DestinationFolder;
      // From here on EnablesFileEdit and Copy read EnablesFormatConvert and the other folder
      // settings from this OfflineFolder.
      DestinationFolder = new OfflineFolder(
          SourceFolder.Type,
          onlineFolderPath,
          parentFolder);
      return true;
    }

    /// <summary>
    /// Set a new file name according to the file name format.
    /// </summary>
    /// <param name="formatList"></param>
    /// <param name="separator"></param>
    public void SetRenamedFileName(List<ConfigBase.RenameFormatInfo> formatList, ConfigBase.RenameSeparator separator)
    {
      // An unrecognised separator value leaves the separator empty, just as None does.
      string separatorText = string.Empty;

      switch (separator)
      {
        case ConfigBase.RenameSeparator.None:
          separatorText = string.Empty;
          break;
        case ConfigBase.RenameSeparator.Space:
          separatorText = " ";
          break;
        case ConfigBase.RenameSeparator.Hyphen:
          separatorText = "-";
          break;
        case ConfigBase.RenameSeparator.Period:
          separatorText = ".";
          break;
        case ConfigBase.RenameSeparator.Underscore:
          separatorText = "_";
          break;
      }

      // Sorts the caller's list in place, so the enabled fields are joined in ascending Priority
      // order.
      formatList.Sort((ConfigBase.RenameFormatInfo x, ConfigBase.RenameFormatInfo y) =>
      {
        return x.Priority.CompareTo(y.Priority);
      });

      string renamedText = string.Empty;
      // Only enabled fields are added, with the separator placed between fields, never at the
      // start. A missing value becomes "#". For example, FileName "DICT0001.DSS", AuthorID "AB",
      // an empty WorktypeID and Hyphen give "DICT0001-AB-#" and, after the extension is added,
      // "DICT0001-AB-#.DSS".
      foreach (ConfigBase.RenameFormatInfo rename in formatList)
      {
        if (rename.Enables == true)
        {
          if (renamedText.Length > 0)
          {
            renamedText += separatorText;
          }

          switch (rename.Format)
          {
            case ConfigBase.RenameFormat.FileName:
              if (this.FileName != null && this.FileName.Length > 0)
              {
                renamedText += Path.GetFileNameWithoutExtension(FileName);
              }
              else
              {
                renamedText += "#";
              }
              break;
            case ConfigBase.RenameFormat.AuthorID:
              if (this.AuthorID != null && this.AuthorID.Length > 0)
              {
                renamedText += this.AuthorID;
              }
              else
              {
                renamedText += "#";
              }
              break;
            case ConfigBase.RenameFormat.WorktypeID:
              if (this.WorktypeID != null && this.WorktypeID.Length > 0)
              {
                renamedText += this.WorktypeID;
              }
              else
              {
                renamedText += "#";
              }
              break;
            case ConfigBase.RenameFormat.JobNumber:
              if (this.JobNumber > 0)
              {
                renamedText += this.JobNumber;
              }
              else
              {
                renamedText += "#";
              }
              break;
            case ConfigBase.RenameFormat.Priority:
              if (this.PriorityStatus == DssPriorityStatus.True)
              {
                // Always adds one of two glossary strings, chosen by whether the priority status
                // is True, and never adds "#".
                renamedText += Glossary.GetString(2036);
              }
              else
              {
                renamedText += Glossary.GetString(2037);
              }
              break;
            case ConfigBase.RenameFormat.PriorityLevel:
              if (this.PriorityLevel > 0)
              {
                renamedText += this.PriorityLevel;
              }
              else
              {
                renamedText += "#";
              }
              break;
            case ConfigBase.RenameFormat.CreatedDate:
              {
                if (this.RecordingStartDateTime != DateTime.MinValue)
                {
                  string dtText = GetDateTimeText(RecordingStartDateTime);
                  renamedText += dtText;
                }
                else
                {
                  renamedText += "#";
                }
              }
              break;
            case ConfigBase.RenameFormat.CompletedDate:
              {
                if (this.RecordingEndDateTime != DateTime.MinValue)
                {
                  string dtText = GetDateTimeText(RecordingEndDateTime);
                  renamedText += dtText;
                }
                else
                {
                  renamedText += "#";
                }
              }
              break;
            case ConfigBase.RenameFormat.DownloadedDate:
              {
                // Only the placeholder is written here, because the real date is filled in later
                // by ReplaceDownloadedDate.
                renamedText += DownloadedDateReplacer;
              }
              break;
            case ConfigBase.RenameFormat.OptionItem1:
            case ConfigBase.RenameFormat.OptionItem2:
            case ConfigBase.RenameFormat.OptionItem3:
            case ConfigBase.RenameFormat.OptionItem4:
            case ConfigBase.RenameFormat.OptionItem5:
            case ConfigBase.RenameFormat.OptionItem6:
            case ConfigBase.RenameFormat.OptionItem7:
            case ConfigBase.RenameFormat.OptionItem8:
            case ConfigBase.RenameFormat.OptionItem9:
            case ConfigBase.RenameFormat.OptionItem10:
              {
                if (this.OptionItems != null)
                {
                  // The index is the distance from OptionItem1, so OptionItem3 maps to
                  // OptionItems[2] when the enum values run consecutively. An index past the end
                  // of the array, or an item with neither Name nor Id, yields "#". Name and Id are
                  // joined with no separator.
                  int optionIndex = (int)rename.Format - (int)ConfigBase.RenameFormat.OptionItem1;
                  string itemText = String.Empty;
                  if (optionIndex < this.OptionItems.Length)
                  {
                    if (this.OptionItems[optionIndex].Name != null && this.OptionItems[optionIndex].Name.Length > 0)
                    {
                      itemText += this.OptionItems[optionIndex].Name;
                    }
                    if (this.OptionItems[optionIndex].Id != null && this.OptionItems[optionIndex].Id.Length > 0)
                    {
                      itemText += this.OptionItems[optionIndex].Id;
                    }
                  }
                  if (itemText.Length > 0)
                  {
                    renamedText += itemText;
                  }
                  else
                  {
                    renamedText += "#";
                  }
                }
                else
                {
                  renamedText += "#";
                }
              }
              break;
            case ConfigBase.RenameFormat.Comment:
              if (this.Notes != null && this.Notes.Length > 0)
              {
                renamedText += this.Notes;
              }
              else
              {
                renamedText += "#";
              }
              break;
          }
        }
      }

      // With no enabled fields, DestinationFileName keeps the value set earlier, the unchanged
      // FileName.
      if (renamedText.Length == 0)
      {
        return;
      }

      // Replace not allowed letter with '#'s
      char[] invalidChars = Path.GetInvalidFileNameChars();
      // Turns every character that Path.GetInvalidFileNameChars reports into "#", so field values
      // such as Notes cannot add path separators.
      foreach (char ch in invalidChars)
      {
        renamedText = renamedText.Replace(ch.ToString(), "#");
      }

      // Set 200 letters length to improve performance
      if (renamedText.Length > 200)
      {
        // Cuts the name at 200 characters before the original extension is added back. A
        // placeholder token cut in half here will not be found by ReplaceDownloadedDate.
        renamedText = renamedText.Substring(0, 200);
      }

      // The extension always comes from the original FileName, whatever fields were chosen.
      renamedText += Path.GetExtension(this.FileName);

      routingInfo.DestinationFileName = renamedText;
    }
    /// <summary>
    /// Must run after SetRenamedFileName to have any effect. When DownloadDateTime was never set,
    /// the placeholder token stays in the file name.
    /// </summary>
    protected void ReplaceDownloadedDate()
    {
      if (this.DownloadDateTime == DateTime.MinValue)
      {
        // 転送未実施のファイルはダウンロード日を置換しない
        return;
      }
      string dateDttm = this.GetDateTimeText(this.DownloadDateTime);
      routingInfo.DestinationFileName = routingInfo.DestinationFileName.Replace(DownloadedDateReplacer, dateDttm);
    }
    /// <summary>
    /// Builds a compact timestamp from the current culture: the short date pattern followed
    /// directly by the long time pattern, with single-letter fields doubled, then separators and
    /// invalid characters stripped. With en-US patterns "M/d/yyyy" and "h:mm:ss tt", the format
    /// becomes "MM/dd/yyyyhh:mm:ss tt", and the result is month, day, year, hour, minute and second
    /// as digits followed by the AM/PM designator.
    /// </summary>
    private string GetDateTimeText(DateTime dt)
    {
      DateTimeFormatInfo info = DateTimeFormatInfo.CurrentInfo;

      string yyyymmdd = info.ShortDatePattern;
      yyyymmdd = ConvertDigitOneToTwo(yyyymmdd, 'M');
      yyyymmdd = ConvertDigitOneToTwo(yyyymmdd, 'd');

      string timehhmmss = info.LongTimePattern;
      timehhmmss = ConvertDigitOneToTwo(timehhmmss, 'H');
      timehhmmss = ConvertDigitOneToTwo(timehhmmss, 'h');
      timehhmmss = ConvertDigitOneToTwo(timehhmmss, 'm');
      timehhmmss = ConvertDigitOneToTwo(timehhmmss, 's');

      // In a custom format string "/" and ":" stand for the culture's date and time separators,
      // which the replacements below remove when they are one of the listed characters.
      string dtText = dt.ToString(yyyymmdd + timehhmmss);

      #region 置換文字列
      dtText = dtText.Replace("/", string.Empty);
      dtText = dtText.Replace("-", string.Empty);
      dtText = dtText.Replace(".", string.Empty);
      dtText = dtText.Replace(":", string.Empty);
      dtText = dtText.Replace(" ", string.Empty);
      #endregion

      // Remove not allowed letters
      char[] invalidChars = Path.GetInvalidFileNameChars();
      foreach (char ch in invalidChars)
      {
        dtText = dtText.Replace(ch.ToString(), string.Empty);
      }

      invalidChars = Path.GetInvalidPathChars();
      foreach (char ch in invalidChars)
      {
        dtText = dtText.Replace(ch.ToString(), string.Empty);
      }

      return dtText;
    }
    /// <summary>
    /// Doubles each lone occurrence of letter outside single-quoted literal text, so "M/d/yyyy"
    /// with 'M' becomes "MM/d/yyyy". Runs of two or more letters, such as "MMM", are left as they
    /// are.
    /// </summary>
    private string ConvertDigitOneToTwo(string text, char letter)
    {
      string convertedText = text;

      bool isSkip = false;
      for (int i = 0; i < convertedText.Length; i++)
      {
        char currentChar = convertedText.ToCharArray(i, 1)[0];
        // A single quote switches literal mode on or off, so letters inside quotes are never
        // changed.
        if (currentChar.Equals('\''))
        {
          if (isSkip)
          {
            isSkip = false;
          }
          else
          {
            isSkip = true;
          }
        }
        else if (!isSkip && currentChar.Equals(letter))
        {
          // Looks at the character after the match to tell a lone letter from a run.
          i++;
          if (i >= convertedText.Length)
          {
            // The match was the last character, so a second copy is inserted next to it; "h:mm:s"
            // with 's' ends as "h:mm:ss".
            convertedText = convertedText.Insert(i - 1, letter.ToString());
            break;
          }

          char nextChar = convertedText.ToCharArray(i, 1)[0];

          // A different following character means the letter was alone, so a copy is inserted; for
          // example "d/" becomes "dd/".
          if (!letter.Equals(nextChar))
          {
            convertedText = convertedText.Insert(i, letter.ToString());
          }
          i++;
          // Skips the rest of the run, then steps back one so that the outer loop's increment
          // lands on the first different character.
          for (; i < convertedText.Length; i++)
          {
            char ch = convertedText.ToCharArray(i, 1)[0];
            if (!letter.Equals(ch))
            {
              i--;
              break;
            }
          }
        }
      }
      return convertedText;
    }
    #region エンコード処理をするかどうか判断する
    /// <summary>
    /// Decides whether Copy must run the edit step, meaning format conversion or encryption. It may
    /// show a modal password dialog and change routingInfo as a side effect.
    /// </summary>
    private bool EnablesFileEdit()
    {
      // フォーマット変換設定をせずに暗号変換した場合
      if (this.IsEncryped && this.DestinationFolder.EnablesFormatConvert == false &&
          this.routingInfo.EnablesEncryption == true)
      {
        // The source is already encrypted and no conversion is set, so the encrypted file is
        // copied as it is.
        return false;
      }
      //
      // 暗号化設定されており、パスワードが設定されていない場合
      //
      if (IsEncryped == false)
      {
        // Only an exactly empty password opens the prompt; OK stores the entered password and
        // format in routingInfo only.
        if (routingInfo.EnablesEncryption && routingInfo.EncryptionPassword == String.Empty)
        {
          using(EncryptionProPasswordDialog d = new EncryptionProPasswordDialog())
          {
            d.FileName = FileName;
            d.Password = routingInfo.EncryptionPassword;
			d.EncryptionFormat = routingInfo.EncryptionFormat;
            d.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            d.ShowInTaskbar = true;
            d.ShowIcon = true;
            d.Icon = Resources.Icon_FD;
            // Cancel turns encryption off for this file alone, so Copy then takes the plain-copy
            // branch.
            if (d.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
            {
              routingInfo.EncryptionPassword = d.Password;
			  routingInfo.EncryptionFormat = d.EncryptionFormat;
            }
            else
            {
              // キャンセルの場合
              this.routingInfo.EnablesEncryption = false;
            }
          }
        }
      }

      //
      // いずれかの設定が有効と判定した場合エンコード処理
      //
      if (DestinationFolder.EnablesFormatConvert || routingInfo.EnablesEncryption)
      {
        // Conversion or encryption that is still enabled after the prompt means the edit step
        // runs.
        return true;
      }

      return false;
    }
    #endregion
    #endregion

    #region Methods
    /// <summary>
    /// EnablesFileEdit must run first because cancelling its prompt turns encryption off, which
    /// changes the branch below. An encrypted source, or a destination without encryption, gets a
    /// plain copy first, and an unencrypted source bound for encryption skips it. The edit step
    /// follows when enabled. The first result is returned unless it is not Success, in which case
    /// the edit result replaces it.
    /// </summary>
    public OperationResult Copy()
    {
      OperationResult ope = OperationResult.NotOperation;
      routingInfo.EnablesFileEdit = EnablesFileEdit();

      string tempFilePath = string.Empty;

      // Normal or Encrypt Only
      // or Not Encrypted and Format Converted or Format Converted and Encrypt file
      if (this.IsEncryped == true || this.routingInfo.EnablesEncryption == false)
      {     
        // A duplicate reported here ends the whole operation, including any conversion.
        ope = CopyWithoutEdit(out tempFilePath);
        if (ope == OperationResult.NotOccurredBecauseSameDictation)
        {
          return ope;
        }
      }
      try
      {
        if (routingInfo.EnablesFileEdit)
        {
          OperationResult secondOperation = OperationResult.NotOperation;
          // Format Converted
          secondOperation = CopyWithEdit();
          #region 変換後にIFファイルを削除する場合
          { // 厳しく
            // The plain copy is removed only when conversion is enabled, original deletion is
            // configured and both steps succeeded. The read-only flag is cleared first because
            // File.Delete fails on read-only files.
            if (this.DestinationFolder.EnablesFormatConvert == true &&
                this.DestinationFolder.DeletesOriginalFileInFormatConversion == true &&
                ope == OperationResult.Success &&
                secondOperation == OperationResult.Success)
            {
              FileInfo info = new FileInfo(tempFilePath);
              if (info.IsReadOnly)
              {
                info.IsReadOnly = false;
              }
              File.Delete(tempFilePath);
            }
          }
          #endregion

          if (ope != OperationResult.Success)
          {
            ope = secondOperation;
          }
        }
      }
      catch (Exception e)
      {
        // An exception in the edit step is only logged when the plain copy already succeeded;
        // otherwise it is rethrown to the caller.
        if (ope == OperationResult.Success)
        {
          // Sonic_IMの転送で2つのファイルが転送中="ダウンロード開始"表示になる　の対応
          // 事象 = 1つめの処理が成功しているときにはアプリケーションエラーにしない
          DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "Exception", e);
        }
        else
        {
          throw e;
        }
      }

      return ope;
    }
    /// <summary>
    /// Decrypts if needed, converts the file into TempFolder and copies the result to the
    /// destination. The first password tried is the routing password from the destination folder;
    /// after that the caller is asked again until a password passes DecryptTest or the callback
    /// returns null.
    /// </summary>
    protected OperationResult CopyWithConvertedFormat(string tempFilePath)
    {
      string decryptPassword = String.Empty;

      // Encrypted and need to decrypt
      if (this.IsEncryped == true)
      {
        // Inputted password decrypt true
        if (DecryptTest(tempFilePath, this.EncryptionPassword))
        {
          decryptPassword = this.EncryptionPassword;
        }
        else
        {
          // Loops until a password works or the callback returns null. With no callback
          // registered, ExecuteGetDecryptionPasswordCallback returns null, so this returns Cancel
          // at once.
          while (true)
          {
            // Show new decrypt password dialog
            string newPassword = ExecuteGetDecryptionPasswordCallback(FileName);

            if (newPassword == null)
            {
              return OperationResult.Cancel;
            }
            if (DecryptTest(tempFilePath, newPassword))
            {
              decryptPassword = newPassword;
              break;
            }
            ExecuteInformDecryptionFailedCallback(FileName);
          }
        }
      }
      // Convert format
      string convertedFilePath = ConvertFormat(tempFilePath, decryptPassword);
      // An empty path means FormatConverter reported that conversion is not possible.
      if (string.IsNullOrEmpty(convertedFilePath))
      {
        return OperationResult.NotOperation;
      }

      // Copy file in staging folder to destination folder
      string copiedFilePath = Path.Combine(routingInfo.DestinationFolderPath, Path.GetFileName(convertedFilePath));
      
      // Need to create directory for customized dictation
      DirectoryInfo destinationDirInfo = new DirectoryInfo(Path.GetDirectoryName(copiedFilePath));
      if (!destinationDirInfo.Exists)
      {
        destinationDirInfo.Create();
      }
      // The name actually written may have a numeric suffix, so the returned path is the one made
      // read-only.
      copiedFilePath = Copy(convertedFilePath, copiedFilePath);

      if (IsLocked)
      {
        FileInfo tempInfo = new FileInfo(copiedFilePath);
        tempInfo.IsReadOnly = IsLocked;
      }
      return OperationResult.Success;
    }
    /// <summary>
    /// Encrypts the temp file and copies the result to the destination unless the same recording is
    /// already there, checked by header times and length. Unlike the conversion path, the copy is
    /// skipped on a duplicate rather than written under a new name.
    /// </summary>
    protected OperationResult CopyWithEncryption(string tempFilePath)
    {
      string convertedFilePath = string.Empty;

      // Encrypt Source file
      convertedFilePath = Encrypt(tempFilePath, this.FileFormat, routingInfo.EncryptionPassword, routingInfo.EncryptionFormat);

      // Copy file in staging folder to destination folder
      string copiedFilePath = Path.Combine(routingInfo.DestinationFolderPath, Path.GetFileName(convertedFilePath));
      DirectoryInfo destinationDirInfo = new DirectoryInfo(Path.GetDirectoryName(copiedFilePath));

      // Need to create directory for customized dictation
      if (!destinationDirInfo.Exists)
      {
        destinationDirInfo.Create();
      }

      // Same dictation cannot be exist.
      OperationResult ope = OperationResult.NotOperation;
      if (ExistsSameDictation(copiedFilePath, RecodingTimeThresholdMargin))
      {
        ope = OperationResult.NotOccurredBecauseSameDictation;
      }
      else
      {
        this.Copy(convertedFilePath, copiedFilePath);
        ope = OperationResult.Success;
      }

      return ope;
    }
    /// <summary>
    /// Copy with unit
    /// </summary>
    /// <param name="sourceFilePath"></param>
    /// <param name="destinationFilePath"></param>
    /// <returns></returns>
    protected string Copy(string sourceFilePath, string destinationFilePath)
    {
      // Open source stream file
      using (FileStream sourceStream =
             new FileStream(sourceFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
      {
        // Copy with duplicated name

        #region Open destination stream file and Copy file.
        {
          // Finds a free name: if the destination exists, GetAvoidDuplicationFilePath gives
          // "name_1.ext" or the next free number, and the next pass sees that it does not exist.
          // An empty result falls back to the original path.
          string avoidedFilePath = destinationFilePath;

          do
          {
            if (!File.Exists(avoidedFilePath))
            {
              break;
            }

            avoidedFilePath = GetAvoidDuplicationFilePath(avoidedFilePath);
          } while (!string.IsNullOrEmpty(avoidedFilePath));

          if (string.IsNullOrEmpty(avoidedFilePath))
          {
            avoidedFilePath = destinationFilePath;
          }
          try
          {
            // CreateNew makes the open throw if a file already exists at the path.
            using (FileStream destinationStream =
                  new FileStream(avoidedFilePath, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None))
            {
                byte[] buffer = new byte[UnitCopySize];
                bool isStop = false;
                while (!isStop)
                {
                  // Copies in 128 KB chunks and stops after a short read. A 300 KB file is written
                  // as 128 KB, 128 KB and 44 KB, and a file of exactly 256 KB takes one more,
                  // empty, read.
                  var readBytesSize = sourceStream.Read(buffer, 0, UnitCopySize);
                  if (readBytesSize < UnitCopySize)
                  {
                    isStop = true;
                  }

                  if (readBytesSize == 0)
                  {
                    break;
                  }

                  destinationStream.Write(buffer, 0, readBytesSize);
                }
              }
            }catch(Exception)
            {
              // Failed to copy
              try
              {
                // On any failure the file at the destination path is deleted if present, errors
                // from that delete are ignored, and the original exception is rethrown.
                if (File.Exists(avoidedFilePath))
                {
                  File.Delete(avoidedFilePath);
                }
              }catch(Exception)
              {
                // delete dss file  that file copy is faile.
              }
              throw;
            }
            #region set attribute as the same to source file
            {
              // Only the read-only attribute is carried over, and only when the source has it set.
              FileInfo sourceInfo = new FileInfo(sourceFilePath);
              if (sourceInfo.IsReadOnly)
              {
                FileInfo destinationInfo = new FileInfo(avoidedFilePath);
                destinationInfo.IsReadOnly = sourceInfo.IsReadOnly;
              }
            }
          #endregion
          // Callers use this returned path because it may differ from the requested destination.
          return avoidedFilePath;
        }
        #endregion
      }
    }

    /// <summary>
    /// If there is same dictation already in destination folder, then return true;
    /// </summary>
    /// <param name="filePath"></param>
    /// <returns></returns>
    protected bool ExistsSameDictation(string filePath, int recodingTimeThresholdMargin)
    {
      // File not exists
      if (!File.Exists(filePath))
      {
        // A missing file, or one whose header cannot be read, counts as a different dictation.
        return false;
      }

      // Load source file information
      int cRecordingTime = 0;
      DateTime cRecordingStartDateTime = DateTime.MinValue;
      DateTime cRecordingEndDateTime = DateTime.MinValue;

      // This static switch is left set to true after the method returns, so header errors throw
      // DssHeaderException, which is caught below.
      DssHeaderControl.EnableThrowException = true;
      try
      {
        using (DssHeaderControl headerControl = DssHeaderControl.GetHeaderControl(filePath, false))
        {
          cRecordingTime = headerControl.RecTimeLength;

          bool headerSucceeded = false;
          if (headerControl.HasHeader)
          {
            DssHeaderInfo headerInfo;
            DssHeaderResult getHeaderResult = headerControl.GetHeaderInfo(out headerInfo);
            if (getHeaderResult == DssHeaderResult.Success)
            {
              cRecordingStartDateTime = headerInfo.RecStartDateTime;
              cRecordingEndDateTime = headerInfo.RecEndDateTime;
              headerSucceeded = true;
            }
            else
            {
              DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "result=[{0}]", getHeaderResult.ToString());
            }
          }

          // Without a usable header, the file's last write time stands in for the start, and the
          // end is the start plus the recording length in milliseconds.
          if (!headerSucceeded)
          {
            // Request:6270 : Improve client performance, if header is not exist.
            int cRecordingTimeAsMillisecond = headerControl.RecTimeLength;

            // Set recording start date time.
            FileInfo fileInfo = new FileInfo(filePath);
            // For example, a length of 90500 ms gives an end time 1 minute 30.5 seconds after the
            // start.
            var timeSpan = new TimeSpan(0, 0, 0, 0, cRecordingTimeAsMillisecond);

            cRecordingStartDateTime = fileInfo.LastWriteTime;
            cRecordingEndDateTime = cRecordingStartDateTime + timeSpan;
          }
        }
      }
      catch (DssHeaderException x)
      {
        DebugLogWritter.Warn(MethodBase.GetCurrentMethod(), "DssHeaderException", x);
        return false; // IO Error: not dictation file
      }
      // 厳しく判定する
      if (RecordingStartDateTime.Year == cRecordingStartDateTime.Year &&
           RecordingStartDateTime.Month == cRecordingStartDateTime.Month &&
           RecordingStartDateTime.Day == cRecordingStartDateTime.Day &&
           RecordingStartDateTime.Hour == cRecordingStartDateTime.Hour &&
           RecordingStartDateTime.Minute == cRecordingStartDateTime.Minute &&
           RecordingStartDateTime.Second == cRecordingStartDateTime.Second &&
           RecordingEndDateTime.Year == cRecordingEndDateTime.Year &&
           RecordingEndDateTime.Month == cRecordingEndDateTime.Month &&
           RecordingEndDateTime.Day == cRecordingEndDateTime.Day &&
           RecordingEndDateTime.Hour == cRecordingEndDateTime.Hour &&
           RecordingEndDateTime.Minute == cRecordingEndDateTime.Minute &&
           RecordingEndDateTime.Second == cRecordingEndDateTime.Second &&
           Math.Abs(RecordingTime - cRecordingTime) <= recodingTimeThresholdMargin)
      {
        // Start and end are compared only to the second, and lengths may differ by at most the
        // margin. With the 300 ms margin, 60000 against 60250 matches, but 60000 against 60400
        // does not.
        return true; // Same dictation
      }

      return false; // Different dictation
    }
    #endregion

    #region Private methods
    private string ConvertFormat(string sourceFilePath, string decryptionPassword)
    {
      // Converts into the temp folder and returns the new path, or an empty string when
      // FormatConverter reports that conversion is not possible.
      FormatConverter fc = new FormatConverter(this, sourceFilePath, decryptionPassword, TempFolder.FolderPath);

      if (!fc.IsConvertPossible())
      {
        return String.Empty;
      }
      return fc.StartConvert();
    }
    private bool DecryptTest(string filePath, string decryptionPassword)
    {
      Decrypter d = new Decrypter();
      return d.DecryptTest(filePath, decryptionPassword);
    }
    private string Encrypt(string sourceFilePath, DssFileFormat fileFormat, string encryptionPassword, Encrypter.DssProEncryptionFormat encryptionVersion = Encrypter.DssProEncryptionFormat.Standard)
    {
      Encrypter e = new Encrypter();
      // Returns the path of the encrypted file produced by Encrypter, which CopyWithEncryption
      // then copies to the destination.
      return e.Encrypt(sourceFilePath,
                       sourceFilePath,
                       fileFormat,
                       encryptionPassword,
                       encryptionVersion);
    }
    /// <summary>
    /// Maps a format to its extension, using the $-prefixed form when encryption is on. DS2 keeps
    /// ".ds2" either way, and any other format returns an empty string rather than a path. For
    /// example, "a.wav" with WAV and encryption gives "a.$wav".
    /// </summary>
    public static string ConvertFilePath(string filePath, DssFileFormat fileFormat, bool enablesEncryption)
    {
      string extension = String.Empty;
      if (enablesEncryption)
      {
        switch (fileFormat)
        {
          case DssFileFormat.DSS:
            extension = ".$dss";
            break;
          case DssFileFormat.DS2:
            extension = ".ds2";
            break;
          case DssFileFormat.WAV:
            extension = ".$wav";
            break;
          case DssFileFormat.WMA:
            extension = ".$wma";
            break;
          case DssFileFormat.MP3:
            extension = ".$mp3";
            break;
          default:
            extension = String.Empty;
            break;
        }
      }
      else
      {
        switch (fileFormat)
        {
          case DssFileFormat.DSS:
            extension = ".dss";
            break;
          case DssFileFormat.DS2:
            extension = ".ds2";
            break;
          case DssFileFormat.WAV:
            extension = ".wav";
            break;
          case DssFileFormat.WMA:
            extension = ".wma";
            break;
          case DssFileFormat.MP3:
            extension = ".mp3";
            break;
          default:
            extension = String.Empty;
            break;
        }
      }

      if (String.IsNullOrEmpty(extension))
      {
        return string.Empty;
      }

      return Path.ChangeExtension(filePath, extension);
    }

    /// <summary>
    /// Numbers from the given base name, so "C:\d\rec.dss" tries "C:\d\rec_1.dss", then "rec_2.dss"
    /// and so on, and returns the first path that does not exist. Passing "rec_1.dss" tries
    /// "rec_1_1.dss".
    /// </summary>
    public static string GetAvoidDuplicationFilePath(string sourceFilePath)
    {
      string directory = Path.GetDirectoryName(sourceFilePath);
      string filename = Path.GetFileNameWithoutExtension(sourceFilePath);
      string path = Path.Combine(directory, filename);
      string extension = Path.GetExtension(sourceFilePath);

      StringBuilder sb = new StringBuilder();
      for (ulong i = 1; i <= ulong.MaxValue; i++)
      {
        sb.Append(path);
        sb.Append("_");
        sb.Append(i.ToString());
        sb.Append(extension);

        if (!File.Exists(sb.ToString()))
        {
          break;
        }
        sb.Clear();
      }

      return sb.ToString();
    }

    #endregion

    public void AddGetDecryptionPasswordCallback(Func<String, String> function)
    {
      // Adds a handler without replacing earlier ones; only the last handler's return value
      // reaches CopyWithConvertedFormat.
      this.getDecryptionPasswordCallback += function;
    }
    public void AddInformDecryptionFailedCallback(Action<String> function)
    {
      this.informDecryptionFailedCallback += function;
    }
    public bool EnablesReadOnlyModeAtSourceFolder()
    {
      // Sources that are not device folders report false.
      DeviceDictationFolder folder = SourceFolder as DeviceDictationFolder;
      if (folder == null)
      {
        return false;
      }
      return folder.EnablesReadOnlyMode;
    }
    public bool GetReadOnlyAttrAccess(out bool readOnlyAttr)
    {
      MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();
      
      // When the source is not a device folder, both the result and readOnlyAttr are false and an
      // error is logged.
      bool result = false;
      readOnlyAttr = false;
      
      DeviceDictationFolder deviceDictationFolder = this.SourceFolder as DeviceDictationFolder;
      if (deviceDictationFolder != null)
      {
        result = deviceDictationFolder.GetReadOnlyAttrAccess(out readOnlyAttr);
      }
      else
      {
        DebugLogWritter.Error(method, "Can't get ReadOnlyAttribute, because SourceFolder is not DeviceDictationFolder.", (Exception)null);
      }
      return result;
    }
    public void SetReadOnlyAttrAccess(bool readOnlyAttr)
    {
      MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();
      
      // When the source is not a device folder, nothing changes and only an error is logged.
      DeviceDictationFolder deviceDictationFolder = this.SourceFolder as DeviceDictationFolder;
      if (deviceDictationFolder != null)
      {
        deviceDictationFolder.SetReadOnlyAttrAccess(readOnlyAttr);
      }
      else
      {
        DebugLogWritter.Error(method, "Can't set ReadOnlyAttribute, because SourceFolder is not DeviceDictationFolder.", (Exception)null);
      }
    }
    public bool IsDS9500()
    {
      MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();
      
      // Returns the device folder's answer, or false with a logged error for any other source
      // folder.
      bool result = false;
      DeviceDictationFolder deviceDictationFolder = this.SourceFolder as DeviceDictationFolder;
      if (deviceDictationFolder != null)
      {
        result = deviceDictationFolder.IsDS9500();
      }
      else
      {
        DebugLogWritter.Error(method, "Can't set ReadOnlyAttribute, because SourceFolder is not DeviceDictationFolder.", (Exception)null);
      }
      return result;
    }

    private String ExecuteGetDecryptionPasswordCallback(String fileName)
    {
      // Returning null here is read by CopyWithConvertedFormat as the user cancelling.
      if (this.getDecryptionPasswordCallback == null)
      {
        DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "this.getDecryptionPasswordCallback = null", (Exception)null);
        return null;
      }
      return this.getDecryptionPasswordCallback.Invoke(fileName);
    }

    private void ExecuteInformDecryptionFailedCallback(String fileName)
    {
      if (this.informDecryptionFailedCallback == null)
      {
        DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "this.informDecryptionFailedCallback = null", (Exception)null);
        return;
      }
      this.informDecryptionFailedCallback.Invoke(fileName);
    }
    protected DssFileFormat GetFileFormatFromExtension(string filePath)
    {
      // Lower-casing makes the match case-insensitive, and each $-prefixed extension maps to the
      // same format as its plain form. For example, ".$WMA" gives WMA, while an unlisted extension
      // gives Unknown.
      string extension = Path.GetExtension(filePath).ToLower();
      DssFileFormat fileFormat = DssFileFormat.Unknown;
      switch (extension)
      {
        case ".dss":
        case ".$dss":
          fileFormat = DssFileFormat.DSS;
          break;
        case ".ds2":
          fileFormat = DssFileFormat.DS2;
          break;
        case ".wav":
        case ".$wav":
          fileFormat = DssFileFormat.WAV;
          break;
        case ".wma":
        case ".$wma":
          fileFormat = DssFileFormat.WMA;
          break;
        case ".mp3":
        case ".$mp3":
          fileFormat = DssFileFormat.MP3;
          break;
        default:
          fileFormat = DssFileFormat.Unknown;
          break;
      }

      return fileFormat;
    }
  }
}
