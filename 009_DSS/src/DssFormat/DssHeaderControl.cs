/*
 * Wraps a native DSS header library behind a managed object. Static DssHeaderInitialize, or its
 * _VPN variant, must run first; GetHeaderControl then opens a file and returns an instance that
 * holds the native handle. Each property or Get/Set method forwards to one DssFormatWrapper call
 * on that handle, converting native structures to managed types and back, with strings cut by
 * LeftString and uint.MaxValue marking the end of the index mark and verbal comment lists.
 * Operations record their outcome in lastErrorResult, and the native-backed properties,
 * GetHeaderControl and DSSNewHeader also raise DssHeaderException on failure when the process-wide
 * EnableThrowException flag is on. Four setters retry transient failures; Dispose or the finalizer
 * closes the handle, and DssHeaderFinalize ends the library.
 */
using System;

namespace DSS.DssFormat
{
    /// <summary>
    /// Instances come only from GetHeaderControl, because the constructor is private. A handle of 0
    /// stands for "no file open", and every native-backed member tests it first, so a closed object
    /// or one whose open failed returns ErrorFail without calling the library.
    /// </summary>
    public sealed class DssHeaderControl : IDisposable
    {
        #region Constants____

        /// <summary>
        /// 著者IDの長さ。NULL終端文字列を含みます。
        /// </summary>
        public const int DssLengthAuthorID = 16;
        /// <summary>
        /// タイピストIDの長さです。NULL終端文字列を含みます。
        /// </summary>
        public const int DssLengthTypistID = 16;
        /// <summary>
        /// 業務区分IDの長さです。NULL終端文字列を含みます。
        /// </summary>
        public const int DssLengthWorktypeID = 16;
        /// <summary>
        /// オプションアイテム名の長さです。NULL終端文字列を含みます。
        /// </summary>
        public const int DssLengthOptionItemName = 8;
        /// <summary>
        /// 共通形式時のオプションアイテム名の長さです。NULL終端文字列を含みます。
        /// </summary>
        public const int DssLengthOptionItemNamePro = 16;
        /// <summary>
        /// オプションアイテムIDの長さです。NULL終端文字列を含みます。
        /// </summary>
        public const int DssLengthOptionItemID = 20;
        /// <summary>
        /// 備考の長さです。NULL終端文字列を含みます。
        /// </summary>
        public const int DssLengthNotes = 100;
        /// <summary>
        /// 音声データの所定の位置を示す情報(インデックスマーク)が指定可能な
        /// 個数の最大値です。
        /// </summary>
        public const int DssSizeIndexMark = 32;
        /// <summary>
        /// 音声データの所定の部分に対する再生時間に関するメッセージ(ボイステキスト)
        /// が指定可能な個数の最大値です。
        /// </summary>
        public const int DssSizeVerbalComment = 32;
        /// <summary>
        /// オプションアイテムが指定可能な個数の最大値です。
        /// </summary>
        public const int DssSizeOptionItem = 10;

        /// <summary>
        /// 優先レベルの最小値です。
        /// </summary>
        public const int DssMinPriorityLevel = 0;
        /// <summary>
        /// 優先レベルの最大値です。
        /// </summary>
        public const int DssMaxPriorityLevel = 15;
        /// <summary>
        /// ジョブナンバーの最小値です。
        /// </summary>
        public const int DssMinJobNumber = 1;
        /// <summary>
        /// ジョブナンバーの最大値です。
        /// </summary>
        public const int DssMaxJobNumber = 99999999;
        /// <summary>
        /// Pause in milliseconds passed to Thread.Sleep between attempts in the retrying setters.
        /// The sleep also follows the last failed attempt, so with HEADER_RETRY_MAX_COUNT of 5 a
        /// setter that keeps failing makes five calls and waits about 500 ms in all.
        /// </summary>
        private const int HEADER_RETRY_WAIT_TIME = 100;
        /// <summary>
        /// Upper bound on native calls per retrying setter (TypistID, ProcessWord, StatusWord,
        /// AttributeFlag); the loop counter starts at 0 and stops before reaching this value.
        /// </summary>
        private const int HEADER_RETRY_MAX_COUNT = 5;
        #endregion
        /// <summary>
        /// Static, so the choice between returning result codes and throwing DssHeaderException
        /// applies to every instance in the process at once; it is read only by
        /// ThrowExceptionForHeaderResult.
        /// </summary>
        private static bool enableThrowException;
        /// <summary>
        /// Native file handle from DssOpenFileW; 0 means no file is open, and CloseFile resets it
        /// to 0 after closing so a repeated close skips the native call.
        /// </summary>
        private uint handle;
        /// <summary>
        /// Set only on a successful open; CloseFile does not clear it, so FilePath still reports
        /// the last opened path after Dispose.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Option item count read from the library when the file opens; it stays 0 when that query
        /// fails and is reset to 0 on close.
        /// </summary>
        private int optionItemCapacity;
        /// <summary>
        /// Created on open with a reference to this instance and set to null on close, so the
        /// IndexMarks property returns null whenever no file is open.
        /// </summary>
        private DssHeaderIndexMarks indexmarks;
        /// <summary>
        /// Same lifetime as indexmarks: built on a successful open, dropped on close, so
        /// VerbalComments is null for a closed object.
        /// </summary>
        private DssHeaderVerbalComments verbalComments;
        /// <summary>
        /// Internal, so it can be read or set from elsewhere in the assembly; LastError returns the
        /// value left by the most recent operation that stored a result.
        /// </summary>
        internal DssHeaderResult lastErrorResult;

        /// <summary>
        /// Fixed at construction from GetHeaderControl's isVPN argument and exposed only through
        /// IsVpnMode; nothing in this class branches on it.
        /// </summary>
        private readonly bool isVpnMode;

        /// <summary>
        /// Private so that construction and opening happen together in GetHeaderControl; the new
        /// object starts with handle 0 and null collections.
        /// </summary>
        private DssHeaderControl(bool isVpn)
        {
            isVpnMode = isVpn;
        }
        /// <summary>
        /// The finalizer reuses Dispose. Dispose does not suppress finalization, so CloseFile can
        /// run a second time; that run finds handle 0, skips DssCloseFile and only clears fields.
        /// </summary>
        ~DssHeaderControl()
        {
            this.Dispose();
        }
        #region Implement IDisposable____

        /// <summary>
        /// 内部で利用しているリソースを解放します。
        /// </summary>
        public void Dispose()
        {
            // The result of CloseFile is discarded, so a failed native close is not reported
            // through Dispose, and the fields are cleared either way.
            this.CloseFile();
        }
        #endregion


        /// <summary>
        /// ヘッダ制御ライブラリの初期化を行います。
        /// </summary>
        /// <returns></returns>
        public static DssHeaderResult DssHeaderInitialize()
        {
            // Starts as ErrorFail so that an exception from the wrapper, which the empty catch
            // swallows, still yields a failure code.
            DssHeaderResult result = DssHeaderResult.ErrorFail;
            // The debug log starts before the library, and DssHeaderFinalize stops it after the
            // library ends, so the log stays open across the library's whole lifetime.
            Log.DebugLogWritter.Initialize();

            try
            {
                result = DssFormatWrapper.DssHeaderInitialize();
            }
            catch (Exception)
            {
            }

            // Nothing is thrown here even when EnableThrowException is set; callers must inspect
            // the returned code.
            return result;
        }

        /// <summary>
        /// ヘッダ制御ライブラリの終了を行います。
        /// 他の処理を行うためには、再度初期化してください。
        /// </summary>
        /// <returns></returns>
        public static DssHeaderResult DssHeaderFinalize()
        {
            // Same ErrorFail default as in DssHeaderInitialize, used when the wrapper call throws.
            DssHeaderResult result = DssHeaderResult.ErrorFail;
            try
            {
                result = DssFormatWrapper.DssHeaderFinalize();
            }
            catch (Exception)
            {
            }
            // Runs after the try/catch, so the debug log is stopped whether finalization
            // succeeded, failed or threw.
            Log.DebugLogWritter.Terminate();
            return result;
        }

        /// <summary>
        /// Initializes the header library for the files of a remote (VPN) client: the library that
        /// DssFormatHiddenWrapper's VPN entry points reach.
        /// </summary>
        public static DssHeaderResult DssHeaderInitialize_VPN()
        {
            // Calls the same DssFormatWrapper.DssHeaderInitialize as DssHeaderInitialize but
            // leaves the debug log untouched; a thrown exception again becomes ErrorFail.
            DssHeaderResult result = DssHeaderResult.ErrorFail;
            try
            {
                result = DssFormatWrapper.DssHeaderInitialize();
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Ends the header library for the files of a remote (VPN) client.
        /// </summary>
        public static DssHeaderResult DssHeaderFinalize_VPN()
        {
            // Mirror of DssHeaderFinalize without stopping the debug log; the returned code is
            // never turned into an exception.
            DssHeaderResult result = DssHeaderResult.ErrorFail;
            try
            {
                result = DssFormatWrapper.DssHeaderFinalize();
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// エラー時に戻り値ではなく例外への通知を有効にします。
        /// </summary>
        public static bool EnableThrowException
        {
            // Every check reads this static field at call time, so changing it also changes the
            // behavior of objects created earlier.
            get { return enableThrowException; }
            set { enableThrowException = value; }
        }

        /// <summary>
        /// ファイルからDSS制御オブジェクトを取得します。
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <returns></returns>
        public static DssHeaderControl GetHeaderControl(string path, bool isVPN)
        {
            // The VPN flag is fixed before opening; OpenFile's initial CloseFile does nothing here
            // because a fresh object has handle 0.
            DssHeaderControl control = new DssHeaderControl(isVPN);
            DssHeaderResult result = control.OpenFile(path);
            // On any failure the object is disposed and null is returned, so callers that leave
            // EnableThrowException off must test for null. Disposing it only resets fields, since
            // its handle is still 0.
            if (result != DssHeaderResult.NoError)
            {
                control.Dispose();
                control = null;
            }
            // Called on success too; with NoError, or with the flag off, it does nothing and the
            // method returns normally.
            ThrowExceptionForHeaderResult(result);

            return control;
        }
        /// <summary>
        /// DSSヘッダ情報を取得します。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public DssHeaderResult GetHeaderInfo(out DssHeaderInfo info)
        {
            DssHeaderResult result = DssHeaderResult.ErrorFail;
            // Assigned before the handle check, so the out parameter holds a default-constructed
            // value even when no file is open or the call fails.
            info = new DssHeaderInfo();
            if (0 != handle)
            {
                try
                {
                    DssFormatWrapper.DSSHEADERINFO headerinfo;
                    // Fetches the whole header in one native call; fields are converted only when
                    // it reports NoError.
                    result = DssFormatWrapper.DssGetHeaderInfo(handle, out headerinfo);
                    if (DssHeaderResult.NoError == result)
                    {
                        // Raw uint codes are cast straight to the enum types, so a code the enum
                        // does not name is kept as an unnamed enum value.
                        info.LicenseID = (DssLicenseID)headerinfo.LicenseID;
                        info.AuthorID = headerinfo.AuthorID;
                        info.JobNumber = (int)headerinfo.JobNumber;
                        info.ObjectWord = (DssObjectWord)headerinfo.ObjectWord;
                        info.ProcessWord = (DssProcessWord)headerinfo.ProcessWord;
                        info.StatusWord = (DssStatusWord)headerinfo.StatusWord;
                        // DSSTIME fields go straight into the DateTime constructor; a date such as
                        // month 0 makes it throw ArgumentOutOfRangeException, which the catch
                        // below turns into ErrorFail.
                        info.RecStartDateTime = new DateTime(
                            headerinfo.RecStartDateTime.Year,
                            headerinfo.RecStartDateTime.Month,
                            headerinfo.RecStartDateTime.Day,
                            headerinfo.RecStartDateTime.Hour,
                            headerinfo.RecStartDateTime.Minute,
                            headerinfo.RecStartDateTime.Second);
                        info.RecEndDateTime = new DateTime(
                            headerinfo.RecEndDateTime.Year,
                            headerinfo.RecEndDateTime.Month,
                            headerinfo.RecEndDateTime.Day,
                            headerinfo.RecEndDateTime.Hour,
                            headerinfo.RecEndDateTime.Minute,
                            headerinfo.RecEndDateTime.Second);

                        info.RecTimeLength = (int)headerinfo.RecTimeLength;
                        info.AttributeFlag = (DssAttributeFlag)headerinfo.AttributeFlag;
                        info.PriorityLevel = (int)headerinfo.PriorityLevel;
                        info.TypistID = headerinfo.TypistID;
                        // The capacity is passed through as reported; the IndexMarks array built
                        // below can be shorter than it.
                        info.IndexMarkCapacity = (int)headerinfo.IndexMarkCapacity;
                        int i;
                        int listNum = 0;
                        // Counts marks up to the first uint.MaxValue entry, the end marker
                        // SetHeaderInfo writes into unused slots. Example: capacity 32 with
                        // entries 100, 250, MaxValue gives listNum 2. If the native array were
                        // shorter than the capacity, indexing would throw and the catch would
                        // report ErrorFail.
                        for (i = 0; (i < headerinfo.IndexMarkCapacity); i++)
                        {
                            if (headerinfo.IndexMarks[i] == uint.MaxValue)
                            {
                                break;
                            }
                            listNum++;
                        }
                        info.IndexMarks = new int[listNum];
                        // Second pass copies only the counted marks, casting each uint to int, so
                        // the example above yields IndexMarks {100, 250}.
                        for (i = 0; (i < listNum); i++)
                        {
                            info.IndexMarks[i] = (int)headerinfo.IndexMarks[i];
                        }
                    }
                }
                catch (Exception)
                {
                    // Overwrites a NoError already returned by the library, so a failure while
                    // converting the fields is reported as a failure.
                    result = DssHeaderResult.ErrorFail;
                }
            }
            // Stored for LastError only; this method never raises DssHeaderException, whatever
            // EnableThrowException says.
            this.lastErrorResult = result;
            return result;
        }



        internal bool IsVpnMode
        {
            get
            {
                return isVpnMode;
            }
        }
        /// <summary>
        /// Raw native handle for use inside the assembly; it is 0 when no file is open and becomes
        /// 0 again after CloseFile.
        /// </summary>
        internal uint Handle
        {
            get { return handle; }
        }

        /// <summary>
        /// 最後に発生したエラーを取得します。
        /// </summary>
        public DssHeaderResult LastError
        {
            get { return this.lastErrorResult; }
        }

        /// <summary>
        /// DSSヘッダ情報を書き込みます。
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public DssHeaderResult SetHeaderInfo(DssHeaderInfo info)
        {
            DssHeaderResult result = DssHeaderResult.ErrorFail;
            if (0 != handle)
            {
                try
                {
                    // Built from scratch rather than read back first, so any native field not
                    // assigned below is written with the structure's default value.
                    DssFormatWrapper.DSSHEADERINFO headerinfo = new DssFormatWrapper.DSSHEADERINFO();
                    headerinfo.LicenseID = (uint)info.LicenseID;
                    // Strings are cut by LeftString to the field lengths; a null AuthorID or
                    // TypistID becomes an empty string.
                    headerinfo.AuthorID = LeftString(info.AuthorID,
                                                     DssHeaderControl.DssLengthAuthorID);
                    // Numeric values are cast to uint without checking them against the Min/Max
                    // constants declared above.
                    headerinfo.JobNumber = (uint)info.JobNumber;
                    headerinfo.ObjectWord = (uint)info.ObjectWord;
                    headerinfo.ProcessWord = (uint)info.ProcessWord;
                    headerinfo.StatusWord = (uint)info.StatusWord;
                    // Only the recording end time is copied, field by field to whole seconds;
                    // DateTime milliseconds are dropped.
                    headerinfo.RecEndDateTime.Year = (ushort)info.RecEndDateTime.Year;
                    headerinfo.RecEndDateTime.Month = (ushort)info.RecEndDateTime.Month;
                    headerinfo.RecEndDateTime.Day = (ushort)info.RecEndDateTime.Day;
                    headerinfo.RecEndDateTime.Hour = (ushort)info.RecEndDateTime.Hour;
                    headerinfo.RecEndDateTime.Minute = (ushort)info.RecEndDateTime.Minute;
                    headerinfo.RecEndDateTime.Second = (ushort)info.RecEndDateTime.Second;
                    headerinfo.RecTimeLength = (uint)info.RecTimeLength;
                    headerinfo.AttributeFlag = (uint)info.AttributeFlag;
                    headerinfo.PriorityLevel = (uint)info.PriorityLevel;
                    headerinfo.TypistID = LeftString(info.TypistID,
                                                     DssHeaderControl.DssLengthTypistID);

                    // All 32 slots are first filled with uint.MaxValue, the marker GetHeaderInfo
                    // reads as end of list, so slots past the supplied marks never carry values.
                    headerinfo.IndexMarks = new uint[DssSizeIndexMark];
                    int i;
                    for (i = 0; (i < DssSizeIndexMark); i++)
                    {
                        headerinfo.IndexMarks[i] = uint.MaxValue;
                    }
                    // A null IndexMarks leaves every slot at the end marker, which writes an empty
                    // list.
                    if (null != info.IndexMarks)
                    {
                        // Copies at most DssSizeIndexMark entries: with 40 marks given only the
                        // first 32 are written, and with 3 marks slots 0 to 2 are filled while
                        // slots 3 to 31 keep the end marker.
                        for (i = 0;
                             ((i < DssSizeIndexMark) && (i < info.IndexMarks.GetLength(0)));
                             i++)
                        {
                            headerinfo.IndexMarks[i] = (uint)info.IndexMarks[i];
                        }
                    }
                    // Any exception from the conversion or the call is swallowed, leaving
                    // ErrorFail; this method raises no DssHeaderException.
                    result = DssFormatWrapper.DssSetHeaderInfo(handle, ref headerinfo);
                }
                catch (Exception)
                {
                }
            }
            this.lastErrorResult = result;
            return result;
        }
        /// <summary>
        /// DSSヘッダ情報のオプショナル情報を取得します。
        /// </summary>
        /// <param name="optional"></param>
        /// <returns></returns>
        public DssHeaderResult GetOptionalHeaderInfo(out DssOptionalInfo optional)
        {
            DssHeaderResult result = DssHeaderResult.ErrorFail;
            // Set before the handle check, as in GetHeaderInfo, so the out parameter always has a
            // value.
            optional = new DssOptionalInfo();

            if (0 != handle)
            {
                try
                {
                    DssFormatWrapper.DSSOPTIONALINFO optionalinfo;
                    result = DssFormatWrapper.DssGetOptionalHeaderInfo(handle, out optionalinfo);
                    if (DssHeaderResult.NoError == result)
                    {
                        optional.PlaybackPosition = (int)optionalinfo.PlaybackPosition;
                        optional.Quality = (DssQuality)optionalinfo.Quality;
                        optional.DssStatus = (DssStatus)optionalinfo.DssStatus;
                        optional.PriorityStatus = (DssPriorityStatus)optionalinfo.PriorityStatus;
                        optional.WorkTypeID = optionalinfo.WorkTypeID;
                        // Option items are copied by count rather than by end marker: every slot
                        // up to the reported capacity is returned, whether or not its strings are
                        // empty.
                        optional.OptionItemCapacitiy = (int)optionalinfo.OptionItemCapacitiy;
                        optional.OptionItems = new DssOptionItem[optional.OptionItemCapacitiy];
                        int i = 0;
                        for (i = 0; i < optional.OptionItemCapacitiy; i++)
                        {
                            optional.OptionItems[i].Name = optionalinfo.OptionItems[i].Name;
                            optional.OptionItems[i].Id = optionalinfo.OptionItems[i].Id;
                        }
                        optional.VerbalCommentCapacitiy = (int)optionalinfo.VerbalCommentCapacitiy;
                        int listNum = 0;

                        // Verbal comments stop at the first StartTime equal to uint.MaxValue, the
                        // marker SetOptionalHeaderInfo writes into unused slots; EndTime is not
                        // examined. Example: start times 0, 5000, MaxValue give two comments.
                        for (i = 0; (i < optionalinfo.VerbalCommentCapacitiy); i++)
                        {
                            if (optionalinfo.VerbalComments[i].StartTime == uint.MaxValue)
                            {
                                break;
                            }
                            listNum++;
                        }
                        optional.VerbalComments = new DssVerbalComment[listNum];

                        for (i = 0; (i < listNum); i++)
                        {
                            optional.VerbalComments[i].StartTime = (int)optionalinfo.VerbalComments[i].StartTime;
                            optional.VerbalComments[i].EndTime = (int)optionalinfo.VerbalComments[i].EndTime;
                        }

                        // The notes string is taken as the wrapper returns it, without trimming.
                        optional.Notes = optionalinfo.Notes;
                    }
                }
                catch (Exception)
                {
                }
            }
            // The catch above does not reset result, so after an exception the stored value is
            // whatever result held when it was thrown; nothing is thrown to the caller.
            this.lastErrorResult = result;
            return result;
        }

        /// <summary>
        /// DSSヘッダ情報のオプショナル情報を書き込みます。
        /// </summary>
        /// <param name="optional"></param>
        /// <returns></returns>
        public DssHeaderResult SetOptionalHeaderInfo(DssOptionalInfo optional)
        {
            DssHeaderResult result = DssHeaderResult.ErrorFail;
            if (0 != handle)
            {
                try
                {
                    // A fresh structure is filled from the managed values; the status fields and
                    // playback position are cast to uint as given.
                    DssFormatWrapper.DSSOPTIONALINFO optionalinfo = new DssFormatWrapper.DSSOPTIONALINFO();
                    optionalinfo.PlaybackPosition = (uint)optional.PlaybackPosition;
                    optionalinfo.DssStatus = (uint)optional.DssStatus;
                    optionalinfo.PriorityStatus = (uint)optional.PriorityStatus;
                    // Work type ID is cut to DssLengthWorktypeID (16) characters; null becomes an
                    // empty string.
                    optionalinfo.WorkTypeID = LeftString(optional.WorkTypeID,
                                                         DssHeaderControl.DssLengthWorktypeID);

                    // All ten option slots start as empty strings, so slots beyond the supplied
                    // items are written blank rather than null.
                    optionalinfo.OptionItems = new DssFormatWrapper.DSSOPTIONITEM[DssSizeOptionItem];
                    int i = 0;
                    for (i = 0; (i < DssSizeOptionItem); i++)
                    {
                        optionalinfo.OptionItems[i].Name = "";
                        optionalinfo.OptionItems[i].Id = "";
                    }
                    if (null != optional.OptionItems)
                    {
                        // Copies at most ten items; names are cut to DssLengthOptionItemNamePro
                        // (16) and IDs to DssLengthOptionItemID (20), so a 20-character name keeps
                        // only its first 16 characters.
                        for (i = 0;
                             ((i < DssSizeOptionItem) && (i < optional.OptionItems.GetLength(0)));
                             i++)
                        {
                            optionalinfo.OptionItems[i].Name = LeftString(optional.OptionItems[i].Name,
                                                                          DssHeaderControl.DssLengthOptionItemNamePro);
                            optionalinfo.OptionItems[i].Id = LeftString(optional.OptionItems[i].Id,
                                                                        DssHeaderControl.DssLengthOptionItemID);
                        }
                    }
                    // Each of the 32 verbal comment slots starts with both times at uint.MaxValue,
                    // which GetOptionalHeaderInfo reads as end of list.
                    optionalinfo.VerbalComments = new DssFormatWrapper.DSSVERBALCOMMENT[DssSizeVerbalComment];
                    for (i = 0; (i < DssSizeVerbalComment); i++)
                    {
                        optionalinfo.VerbalComments[i].StartTime = uint.MaxValue;
                        optionalinfo.VerbalComments[i].EndTime = uint.MaxValue;
                    }
                    if (null != optional.VerbalComments)
                    {
                        // At most 32 comments are copied; with 2 supplied, slots 2 to 31 keep the
                        // end marker, so reading back gives exactly those 2.
                        for (i = 0;
                             ((i < DssSizeVerbalComment) && (i < optional.VerbalComments.GetLength(0)));
                             i++)
                        {
                            optionalinfo.VerbalComments[i].StartTime = (uint)optional.VerbalComments[i].StartTime;
                            optionalinfo.VerbalComments[i].EndTime = (uint)optional.VerbalComments[i].EndTime;
                        }
                    }
                    // Notes are cut to DssLengthNotes (100) characters; null becomes an empty
                    // string.
                    optionalinfo.Notes = LeftString(optional.Notes,
                                                    DssHeaderControl.DssLengthNotes);
                    // One native call writes the whole optional block; failure shows only in the
                    // returned code and LastError.
                    result = DssFormatWrapper.DssSetOptionalHeaderInfo(handle, ref optionalinfo);
                }
                catch (Exception)
                {
                }
            }
            this.lastErrorResult = result;
            return result;
        }



        /// <summary>
        /// ファイルパスを取得します。
        /// </summary>
        public string FilePath
        {
            get { return filePath; }
        }

        /// <summary>
        /// DSSファイルの形式を取得します。
        /// </summary>
        public DssFileFormat FileFormat
        {
            get
            {
                // Pattern shared by the native-backed properties: a default value, a handle check,
                // one wrapper call, the result stored in lastErrorResult, then an optional throw.
                // Here Unknown is returned when no file is open or the query fails with exceptions
                // off.
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                DssFileFormat filename = DssFileFormat.Unknown;
                if (0 != handle)
                {
                    uint ivalue = 0;
                    result = DssFormatWrapper.DssGetFileFormat(handle, out ivalue);
                    if (DssHeaderResult.NoError == result)
                    {
                        filename = (DssFileFormat)ivalue;
                    }
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
                return filename;
            }
        }
        /// <summary>
        /// DSSファイルの暗号化状態を取得します。
        /// </summary>
        public DssEncryptStatus EncryptionStatus
        {
            get
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                // NotEncrypted is also what a failed query returns with exceptions off, so only
                // LastError tells an unencrypted file apart from a failed read.
                DssEncryptStatus status = DssEncryptStatus.NotEncrypted;
                if (0 != handle)
                {
                    uint ivalue = 0;
                    result = DssFormatWrapper.DssGetEncryptStatus(handle, out ivalue);
                    if (DssHeaderResult.NoError == result)
                    {
                        status = (DssEncryptStatus)ivalue;
                    }
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
                return status;
            }
        }
        /// <summary>
        /// DSSヘッダの有無を取得します。
        /// </summary>
        public bool HasHeader
        {
            get
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                bool has = false;
                // Unlike the other getters this one catches exceptions and never calls
                // ThrowExceptionForHeaderResult, so a failure shows only as false together with
                // LastError.
                try
                {
                    if (0 != handle)
                    {
                        uint ivalue = 0;
                        result = DssFormatWrapper.DssGetFileFormat(handle, out ivalue);
                        if (DssHeaderResult.NoError == result)
                        {
                            DssFileFormat format = (DssFileFormat)ivalue;
                            // Only these five formats count as having a header; Unknown or any
                            // other format value yields false.
                            if ((DssFileFormat.DSS_SP3 == format)
                                || (DssFileFormat.DSS_SP == format)
                                || format == DssFileFormat.DSS_QP
                                || (DssFileFormat.DSS_ASFJAPAN == format)
                                || (DssFileFormat.DSSPRO == format))
                            {
                                has = true;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
                this.lastErrorResult = result;
                return has;
            }
        }

        /// <summary>
        /// ライセンスIDを取得します。
        /// </summary>
        public DssLicenseID LicenseID
        {
            get
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                // Unknown is returned when no file is open or the query fails with exceptions off.
                DssLicenseID id = DssLicenseID.Unknown;
                if (0 != handle)
                {
                    uint ivalue = 0;
                    result = DssFormatWrapper.DssGetLicenseID(handle, out ivalue);
                    if (DssHeaderResult.NoError == result)
                    {
                        id = (DssLicenseID)ivalue;
                    }
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
                return id;
            }
        }

        /// <summary>
        /// 著者IDを取得もしくは設定します。
        /// </summary>
        public string AuthorID
        {
            get
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                string id = "";
                if (0 != handle)
                {
                    // The buffer is DssLengthAuthorID + 16 = 32 characters; setting Length to
                    // Capacity gives the builder that many characters for the wrapper to fill
                    // before ToString reads it.
                    System.Text.StringBuilder sb = new System.Text.StringBuilder(DssLengthAuthorID + 16);
                    sb.Length = sb.Capacity;
                    result = DssFormatWrapper.DssGetAuthorID(handle, sb);
                    if (DssHeaderResult.NoError == result)
                    {
                        id = sb.ToString();
                    }
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
                return id;
            }
            set
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                if (0 != handle)
                {
                    // The value is passed unchanged, without the LeftString cut that SetHeaderInfo
                    // applies, so a string longer than 16 characters reaches the library as is.
                    result = DssFormatWrapper.DssSetAuthorID(handle, value);
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
            }
        }


        /// <summary>
        /// タイピストIDを取得もしくは設定します。
        /// </summary>
        public string TypistID
        {
            get
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                string id = "";
                if (0 != handle)
                {
                    // Same 32-character buffer scheme as AuthorID, from DssLengthTypistID + 16.
                    System.Text.StringBuilder sb = new System.Text.StringBuilder(DssLengthTypistID + 16);
                    sb.Length = sb.Capacity;
                    result = DssFormatWrapper.DssGetTypistID(handle, sb);
                    if (DssHeaderResult.NoError == result)
                    {
                        id = sb.ToString();
                    }
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
                return id;
            }
            set
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                if (0 != handle)
                {
                    int iRet = 0;
                    // Calls again while NeedRetry classes the result as transient: up to
                    // HEADER_RETRY_MAX_COUNT calls with HEADER_RETRY_WAIT_TIME ms of sleep after
                    // each failure. The last result is what gets stored and possibly thrown.
                    for (; iRet < HEADER_RETRY_MAX_COUNT; iRet++)
                    {
                        result = DssFormatWrapper.DssSetTypistID(handle, value);
                        if (false == NeedRetry(result))
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(HEADER_RETRY_WAIT_TIME);
                    }
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
            }
        }

        /// <summary>
        /// ジョブナンバーを取得もしくは設定します。
        /// </summary>
        public int JobNumber
        {
            get
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                int number = 0;
                if (0 != handle)
                {
                    uint ivalue = 0;
                    result = DssFormatWrapper.DssGetJobNumber(handle, out ivalue);
                    if (DssHeaderResult.NoError == result)
                    {
                        // Zero is returned when the read fails with exceptions off, which is below
                        // DssMinJobNumber.
                        number = (int)ivalue;
                    }
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
                return number;
            }
            set
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                if (0 != handle)
                {
                    // Cast to uint without checking DssMinJobNumber..DssMaxJobNumber.
                    result = DssFormatWrapper.DssSetJobNumber(handle, (uint)value);
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
            }
        }

        /// <summary>
        /// オブジェクトワードを取得もしくは設定します。
        /// </summary>
        public DssObjectWord ObjectWord
        {
            get
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                // Unknown is the fallback when no file is open or the read fails.
                DssObjectWord ObjWord = DssObjectWord.Unknown;
                if (0 != handle)
                {
                    uint value = 0;
                    result = DssFormatWrapper.DssGetObjectWord(handle, out value);
                    if (DssHeaderResult.NoError == result)
                    {
                        ObjWord = (DssObjectWord)value;
                    }
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
                return ObjWord;
            }
            set
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                if (0 != handle)
                {
                    result = DssFormatWrapper.DssSetObjectWord(handle, (uint)value);
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
            }
        }

        /// <summary>
        /// プロセスワードを取得もしくは設定します。
        /// </summary>
        public DssProcessWord ProcessWord
        {
            get
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                // None is the fallback value on failure.
                DssProcessWord prcessWord = DssProcessWord.None;
                if (0 != handle)
                {
                    uint value = 0;
                    result = DssFormatWrapper.DssGetProcessWord(handle, out value);
                    if (DssHeaderResult.NoError == result)
                    {
                        prcessWord = (DssProcessWord)value;
                    }
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
                return prcessWord;
            }
            set
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                if (0 != handle)
                {
                    int iRet = 0;
                    for (; iRet < HEADER_RETRY_MAX_COUNT; iRet++)
                    {
                        // Same bounded retry as the TypistID setter.
                        result = DssFormatWrapper.DssSetProcessWord(handle, (uint)value);
                        if (false == NeedRetry(result))
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(HEADER_RETRY_WAIT_TIME);
                    }
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
            }
        }

        /// <summary>
        /// ステータスワードを取得もしくは設定します。
        /// </summary>
        public DssStatusWord StatusWord
        {
            get
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                // None is the fallback value on failure.
                DssStatusWord stsWord = DssStatusWord.None;
                if (0 != handle)
                {
                    uint value = 0;
                    result = DssFormatWrapper.DssGetStatusWord(handle, out value);
                    if (DssHeaderResult.NoError == result)
                    {
                        stsWord = (DssStatusWord)value;
                    }
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
                return stsWord;
            }
            set
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                if (0 != handle)
                {
                    int iRet = 0;
                    for (; iRet < HEADER_RETRY_MAX_COUNT; iRet++)
                    {
                        // Same bounded retry as the TypistID setter.
                        result = DssFormatWrapper.DssSetStatusWord(handle, (uint)value);
                        if (false == NeedRetry(result))
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(HEADER_RETRY_WAIT_TIME);
                    }
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
            }
        }

        /// <summary>
        /// 優先レベルを取得もしくは設定します。
        /// </summary>
        public int PriorityLevel
        {
            get
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                int level = 0;
                if (0 != handle)
                {
                    uint value = 0;
                    result = DssFormatWrapper.DssGetPriorityLevel(handle, out value);
                    if (DssHeaderResult.NoError == result)
                    {
                        level = (int)value;
                    }
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
                return level;
            }
            set
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                if (0 != handle)
                {
                    // Passed through without clamping to DssMinPriorityLevel..DssMaxPriorityLevel
                    // (0 to 15).
                    result = DssFormatWrapper.DssSetPriorityLevel(handle, (uint)value);
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
            }
        }

        /// <summary>
        /// 録音開始日時を取得します。
        /// </summary>
        public DateTime RecStartDateTime
        {
            get
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                // Falls back to new DateTime(), that is DateTime.MinValue, when no file is open or
                // the read fails with exceptions off.
                DateTime recstart = new DateTime();
                if (0 != handle)
                {
                    DssFormatWrapper.DSSTIME value;
                    result = DssFormatWrapper.DssGetRecStartDateTime(handle, out value);
                    if (DssHeaderResult.NoError == result)
                    {
                        // No catch surrounds this constructor, so invalid DSSTIME fields make
                        // ArgumentOutOfRangeException reach the caller whatever
                        // EnableThrowException says, and lastErrorResult is then left unchanged.
                        recstart = new DateTime(value.Year, value.Month, value.Day,
                                                value.Hour, value.Minute, value.Second);

                    }
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
                return recstart;
            }
        }

        /// <summary>
        /// 録音停止日時を取得もしくは設定します。
        /// </summary>
        public DateTime RecEndDateTime
        {
            get
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                DateTime recstop = new DateTime();
                if (0 != handle)
                {
                    DssFormatWrapper.DSSTIME value;
                    result = DssFormatWrapper.DssGetRecEndDateTime(handle, out value);
                    if (DssHeaderResult.NoError == result)
                    {
                        // Same as RecStartDateTime: invalid fields throw
                        // ArgumentOutOfRangeException straight to the caller before
                        // lastErrorResult is updated.
                        recstop = new DateTime(value.Year, value.Month, value.Day,
                                               value.Hour, value.Minute, value.Second);

                    }
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
                return recstop;
            }
            set
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                if (0 != handle)
                {
                    DssFormatWrapper.DSSTIME recStopTime;
                    // Copied to whole seconds; each DateTime component fits in ushort, and
                    // milliseconds are dropped.
                    recStopTime.Year = (ushort)value.Year;
                    recStopTime.Month = (ushort)value.Month;
                    recStopTime.Day = (ushort)value.Day;
                    recStopTime.Hour = (ushort)value.Hour;
                    recStopTime.Minute = (ushort)value.Minute;
                    recStopTime.Second = (ushort)value.Second;
                    result = DssFormatWrapper.DssSetRecEndDateTime(handle, ref recStopTime);
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
            }
        }

        /// <summary>
        /// 録音時間（秒単位）を取得もしくは設定します。
        /// </summary>
        public int RecTimeLength
        {
            get
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                int length = 0;
                if (0 != handle)
                {
                    uint value = 0;
                    result = DssFormatWrapper.DssGetRecTimeLength(handle, out value);
                    if (DssHeaderResult.NoError == result)
                    {
                        length = (int)value;
                    }
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
                return length;
            }
            set
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                if (0 != handle)
                {
                    // Negative lengths are cast to uint as they are; no range check is made here.
                    result = DssFormatWrapper.DssSetRecTimeLength(handle, (uint)value);
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
            }
        }
        /// <summary>
        /// 音声データの所定の位置を示す情報(インデックスマーク)のコレクションを取得します。
        /// </summary>
        public DssHeaderIndexMarks IndexMarks
        {
            // Returns the collection built at open time, or null when no file is open.
            get { return indexmarks; }
        }

        /// <summary>
        /// 属性フラグを取得もしくは設定します。
        /// </summary>
        public DssAttributeFlag AttributeFlag
        {
            get
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                // WriteEnable is what a failed read returns with exceptions off.
                DssAttributeFlag flag = DssAttributeFlag.WriteEnable;
                if (0 != handle)
                {
                    uint value = 0;
                    result = DssFormatWrapper.DssGetAttributeFlag(handle, out value);
                    if (DssHeaderResult.NoError == result)
                    {
                        flag = (DssAttributeFlag)value;
                    }
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
                return flag;
            }
            set
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                if (0 != handle)
                {
                    int iRet = 0;
                    for (; iRet < HEADER_RETRY_MAX_COUNT; iRet++)
                    {
                        // Same bounded retry as the TypistID setter.
                        result = DssFormatWrapper.DssSetAttributeFlag(handle, (uint)value);
                        if (false == NeedRetry(result))
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(HEADER_RETRY_WAIT_TIME);
                    }
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
            }
        }
        /// <summary>
        /// 業務区分IDを取得もしくは設定します。
        /// </summary>
        public string WorkTypeID
        {
            get
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                string id = "";
                if (0 != handle)
                {
                    // Buffer of DssLengthWorktypeID + 16 = 32 characters, filled the same way as
                    // for AuthorID.
                    System.Text.StringBuilder sb = new System.Text.StringBuilder(DssLengthWorktypeID + 16);
                    sb.Length = sb.Capacity;
                    result = DssFormatWrapper.DssGetWorkTypeID(handle, sb);
                    if (DssHeaderResult.NoError == result)
                    {
                        id = sb.ToString();
                    }
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
                return id;
            }
            set
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                if (0 != handle)
                {
                    // Passed unchanged, without the 16-character LeftString cut that
                    // SetOptionalHeaderInfo applies.
                    result = DssFormatWrapper.DssSetWorkTypeID(handle, value);
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
            }
        }
        /// <summary>
        /// 音質を取得します。
        /// </summary>
        public DssQuality Quality
        {
            get
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                // Unknown is returned on failure with exceptions off.
                DssQuality quality = DssQuality.Unknown;
                if (0 != handle)
                {
                    uint value = 0;
                    result = DssFormatWrapper.DssGetQuality(handle, out value);
                    if (DssHeaderResult.NoError == result)
                    {
                        quality = (DssQuality)value;
                    }
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
                return quality;
            }
        }

        /// <summary>
        /// DSS音質の詳細情報を取得します。
        /// </summary>
        public DssQualityDetail QualityDetail
        {
            get
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                // Default-constructed on failure; on success Channels and BitsPerSample are copied
                // as they are, while SamplesPerSec and BitsPerSec are cast to int.
                DssQualityDetail detail = new DssQualityDetail();
                if (0 != handle)
                {
                    DssFormatWrapper.DSSQUALITYDETAIL qualitydetail;
                    result = DssFormatWrapper.DssGetQualityDetail(handle, out qualitydetail);
                    if (DssHeaderResult.NoError == result)
                    {
                        detail.Quality = (DssQuality)qualitydetail.Quality;
                        detail.Channels = qualitydetail.Channels;
                        detail.SamplesPerSec = (int)qualitydetail.SamplesPerSec;
                        detail.BitsPerSample = qualitydetail.BitsPerSample;
                        detail.BitsPerSec = (int)qualitydetail.BitsPerSec;
                    }
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
                return detail;
            }
        }

        /// <summary>
        /// DSSファイル更新ステータスを取得もしくは設定します。
        /// </summary>
        public DssStatus DssStatus
        {
            get
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                // None is the fallback value on failure.
                DssStatus value2 = DssStatus.None;
                if (0 != handle)
                {
                    uint value = 0;
                    result = DssFormatWrapper.DssGetDssStatus(handle, out value);
                    if (DssHeaderResult.NoError == result)
                    {
                        value2 = (DssStatus)value;
                    }
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
                return value2;
            }
            set
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                if (0 != handle)
                {
                    result = DssFormatWrapper.DssSetDssStatus(handle, (uint)value);
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
            }
        }

        /// <summary>
        /// DSS優先度ステータスを取得もしくは設定します。
        /// </summary>
        public DssPriorityStatus PriorityStatus
        {
            get
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                // Normal is what a failed read returns with exceptions off.
                DssPriorityStatus priority = DssPriorityStatus.Normal;
                if (0 != handle)
                {
                    uint value = 0;
                    result = DssFormatWrapper.DssGetPriorityStatus(handle, out value);
                    if (DssHeaderResult.NoError == result)
                    {
                        priority = (DssPriorityStatus)value;
                    }
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
                return priority;
            }
            set
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                if (0 != handle)
                {
                    result = DssFormatWrapper.DssSetPriorityStatus(handle, (uint)value);
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
            }
        }

        /// <summary>
        /// 再生位置（ポインタ位置）を取得もしくは設定します。
        /// </summary>
        public int PlaybackPosition
        {
            get
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                int position = 0;
                if (0 != handle)
                {
                    uint value = 0;
                    result = DssFormatWrapper.DssGetPlaybackPosition(handle, out value);
                    if (DssHeaderResult.NoError == result)
                    {
                        // Zero is the fallback value on failure with exceptions off.
                        position = (int)value;
                    }
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
                return position;
            }
            set
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                if (0 != handle)
                {
                    result = DssFormatWrapper.DssSetPlaybackPosition(handle, (uint)value);
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
            }
        }

        /// <summary>
        /// 備考を取得もしくは設定します。
        /// </summary>
        public string Notes
        {
            get
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                string value = "";
                if (0 != handle)
                {
                    // Buffer of DssLengthNotes + 100 = 200 characters, filled the same way as the
                    // ID buffers.
                    System.Text.StringBuilder sb = new System.Text.StringBuilder(DssLengthNotes + 100);
                    sb.Length = sb.Capacity;
                    result = DssFormatWrapper.DssGetNotes(handle, sb);
                    if (DssHeaderResult.NoError == result)
                    {
                        value = sb.ToString();
                    }
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
                return value;
            }
            set
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                if (0 != handle)
                {
                    // Passed unchanged, without the 100-character cut that SetOptionalHeaderInfo
                    // applies.
                    result = DssFormatWrapper.DssSetNotes(handle, value);
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
            }
        }

        /// <summary>
        /// オプションアイテムを取得もしくは設定します。
        /// </summary>
        public DssOptionItem[] OptionItems
        {
            get
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                // Starts as an empty array, so callers get zero items rather than null when the
                // read fails.
                DssOptionItem[] optionItems = new DssOptionItem[0];
                if (0 != handle)
                {
                    // Room for DssSizeOptionItem (10) items; the literal 10 passed as the maximum
                    // matches that length, and size reports how many slots the wrapper filled.
                    DssFormatWrapper.DSSOPTIONITEM[] valueArray = new DssFormatWrapper.DSSOPTIONITEM[DssSizeOptionItem];
                    uint size;
                    result = DssFormatWrapper.DssGetOptionItems(handle, valueArray, out size, 10);
                    // Only the first size entries are copied, so with size 3 the result has 3
                    // items; NoError with size 0 keeps the empty array.
                    if ((DssHeaderResult.NoError == result) && (0 < size))
                    {
                        optionItems = new DssOptionItem[size];
                        for (int i = 0; i < size; i++)
                        {
                            optionItems[i].Name = valueArray[i].Name;
                            optionItems[i].Id = valueArray[i].Id;
                        }
                    }
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
                return optionItems;
            }
            set
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                if (0 != handle)
                {
                    // A null value skips the native call, leaving ErrorFail stored and thrown if
                    // enabled; an empty array is sent with count 0.
                    DssFormatWrapper.DSSOPTIONITEM[] valueArray = new DssFormatWrapper.DSSOPTIONITEM[0];
                    if (null != value)
                    {
                        valueArray = new DssFormatWrapper.DSSOPTIONITEM[value.Length];
                        for (int i = 0; i < value.Length; i++)
                        {
                            // Names are cut to 16 and IDs to 20 characters; the whole array is
                            // sent, with no cap at ten items here.
                            valueArray[i].Name = LeftString(value[i].Name, DssHeaderControl.DssLengthOptionItemNamePro);
                            valueArray[i].Id = LeftString(value[i].Id, DssHeaderControl.DssLengthOptionItemID);
                        }
                        result = DssFormatWrapper.DssSetOptionItems(handle, valueArray, (uint)valueArray.Length);
                    }
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
            }
        }

        /// <summary>
        /// ボイスコメントのコレクションを取得します。
        /// </summary>
        public DssHeaderVerbalComments VerbalComments
        {
            // Returns the collection built at open time, or null when no file is open.
            get { return verbalComments; }
        }

        /// <summary>
        /// 自動音声認識状態を取得します。
        /// </summary>
        public DssAutoVoiceRecognition AutoVoiceRecognition
        {
            get
            {
                DssHeaderResult result = DssHeaderResult.ErrorFail;
                // Enable is what a failed read returns with exceptions off.
                DssAutoVoiceRecognition recogn = DssAutoVoiceRecognition.Enable;
                if (0 != handle)
                {
                    uint value = 0;
                    result = DssFormatWrapper.DssGetAutoVoiceRecognition(handle, out value);
                    if (DssHeaderResult.NoError == result)
                    {
                        recogn = (DssAutoVoiceRecognition)value;
                    }
                }
                this.lastErrorResult = result;
                DssHeaderControl.ThrowExceptionForHeaderResult(result);
                return recogn;
            }
        }

        /// <summary>
        /// 音声ファイルからDSSファイルを作成します。
        /// </summary>
        /// <param name="origin"></param>
        public void DSSNewHeader(string origin)
        {
            DssHeaderResult result = DssHeaderResult.ErrorFail;
            if (0 != handle)
            {
                // The origin path is passed as given to DssNewHeaderW on the file already open;
                // failure is reported through LastError and the optional exception.
                result = DssFormatWrapper.DssNewHeaderW(handle, origin);
            }
            this.lastErrorResult = result;
            DssHeaderControl.ThrowExceptionForHeaderResult(result);
        }

        private DssHeaderResult OpenFile(string path)
        {
            DssHeaderResult result = DssHeaderResult.ErrorFail;
            // Closes any file already held, so reopening through the same object does not leave
            // the earlier handle open.
            this.CloseFile();
            try
            {
                // This local hides the field; the field is assigned only after NoError, so a
                // failed open leaves handle 0.
                uint handle = 0;
                result = DssFormatWrapper.DssOpenFileW(out handle, path);
                if (DssHeaderResult.NoError == result)
                {
                    this.handle = handle;
                    filePath = path;
                    // Collections are created only on success and receive this instance.
                    indexmarks = new DssHeaderIndexMarks(this);
                    verbalComments = new DssHeaderVerbalComments(this);
                    uint optionItemCapacity = 0;
                    // A failed capacity query is ignored; the field keeps the 0 that CloseFile
                    // set.
                    if (DssHeaderResult.NoError == DssFormatWrapper.DssGetOptionItemCapacity(this.handle, out optionItemCapacity))
                    {
                        this.optionItemCapacity = (int)optionItemCapacity;
                    }
                }
            }
            catch (Exception)
            {
            }
            // Nothing is thrown here; GetHeaderControl decides whether a failure becomes an
            // exception.
            return result;
        }
        private DssHeaderResult CloseFile()
        {
            DssHeaderResult result = DssHeaderResult.ErrorFail;
            if (0 != handle)
            {
                try
                {
                    result = DssFormatWrapper.DssCloseFile(handle);
                }
                catch (Exception)
                {
                }
            }
            // Fields are cleared even when DssCloseFile fails or throws, so the object counts as
            // closed either way.
            handle = 0;
            indexmarks = null;
            verbalComments = null;
            optionItemCapacity = 0;
            // ErrorFail is returned when nothing was open, as well as when the native close fails.
            return result;
        }

        /// <summary>
        /// 文字列の左側を所定の文字標に切り出します
        /// </summary>
        /// <param name="text">検索対象文字列</param>
        /// <param name="length">指定文字長</param>
        /// <returns></returns>
        private string LeftString(string text, int length)
        {
            // Null text or a length of 0 or less gives an empty string. Example:
            // ("ABCDEFGHIJKLMNOPQRST", 16) gives "ABCDEFGHIJKLMNOP", and ("ABC", 16) gives "ABC".
            // Length is counted in UTF-16 chars, not bytes.
            string value = "";
            if ((null != text) && (0 < length))
            {

                if (text.Length > length)
                {
                    value = text.Substring(0, length);
                }
                else
                {
                    value = text;
                }
            }

            return value;
        }


        /// <summary>
        /// ファイルアクセスのリトライ要否を判断します。
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        private bool NeedRetry(DssHeaderResult result)
        {
            // Five codes count as transient, ErrorFail among them, so a generic failure is also
            // retried; any other code, NoError included, ends the retry loop at once.
            bool ret = false;
            //ポインタマネージャから返却されるエラーコードの内、
            //一時的なエラーコードの場合、処理をリトライする。
            if ((DssHeaderResult.ErrorFail == result)
                || (DssHeaderResult.ErrorHeaderHasProcess == result)
                || (DssHeaderResult.ErrorHeaderHasNoProcess == result)
                || (DssHeaderResult.ErrorRxFileHasHandle == result)
                || (DssHeaderResult.ErrorFileIO == result))
            {
                ret = true;
            }
            return ret;
        }

        internal static void ThrowExceptionForHeaderResult(DssHeaderResult headerResult)
        {
            // Throws only when both conditions hold, so NoError never throws and no failure throws
            // while the static flag is off.
            if (DssHeaderControl.enableThrowException && DssHeaderResult.NoError != headerResult)
            {
                throw new DssHeaderException(headerResult);
            }
        }
    }
}
