/*
 * Gives every result the program returns a number: 0 is success, 1 is false, and failures are
 * negative. The first block counts up by one from Error (-100000) to ErrorImportExportODI
 * (-99934). Later blocks add alias names for those numbers, names that carry a number in their
 * text, and further codes from -99933 down to -100172, of which -99934 to -100000 repeat numbers
 * from the first block. Because C# enum members are only numbers, any two names with one number
 * compare equal, cannot both be case labels in one switch, and ToString on such a value may print
 * any of its names.
 */
namespace DSS
{
	/// <summary>
	/// 戻り値の情報を列挙した列挙型
	/// </summary>
	public enum ResultCode
	{
		//レスポンス
		Success												=     0,	//成功
		/// <summary>
		/// True shares 0 with Success, so the two are the same value. False is 1, and the only
		/// other positive numbers are the glossary ids further down.
		/// </summary>
		True												=     0,	//成功
		False												=     1,	//失敗

		/// <summary>
		/// From here each code is one above the one before, ending at -99934; the next number up,
		/// -99933, is already ABNORMAL.
		/// </summary>
		Error												=-100000,	//エラー（不明）
		ErrorCancel											= -99999,	//ユーザによる処理中断
		ErrorInvalidArgument								= -99998,	//引数の内容不正
		ErrorArgumentIsNull									= -99997,	//引数がnull
		ErrorNoData											= -99996,	//該当データ無し
		ErrorNotSpecified									= -99995,	//データ未指定
		/// <summary>
		/// ErrorNoFound (-99994) and ErrorNoData (-99996) carry the same comment but are different
		/// numbers, so they do not compare equal.
		/// </summary>
		ErrorNoFound										= -99994,	//該当データ無し
		ErrorAdditionalLimit								= -99993,	//超過状態
		ErrorExecutionRestriction							= -99992,	//実行不可
		ErrorEncrypt										= -99991,	//Encrypt失敗
                                                                	
		ErrorFileIO											= -99990,	//ファイルＩＯエラー
		ErrorFileAccess										= -99989,	//(アクセス権エラー)
		ErrorFilePathLength									= -99988,	//パス長が正しくない
		ErrorFileOpen										= -99987,	//ファイルオープンエラー
		ErrorFileNotFound									= -99986,	//ファイルが存在しない
		ErrorFileNotOpen									= -99985,	//ファイルがオープンされていない
		ErrorFileReadOnly									= -99984,	//指定したファイルは読込み専用形式で保存されている
		ErrorFileLocked										= -99983,	//指定したファイルはロック中
		ErrorFreeDiskSpace									= -99982,	//容量不足
		ErrorDecryptionFailure								= -99981,	//しおり・コメント復号化失敗
		ErrorPasswordNecessary								= -99980,	//復号化のパスワードを入力
		ErrorCryptAPI										= -99979,	//復号化の鍵得失敗／指定した鍵なし
		ErrorOverData										= -99978,	//書き出し可能量超過
		ErrorAudio											= -99977,	//Audio Device、Audio Playerの関しエラー
                                                                	
		ErrorTimeout										= -99976,	//処理のタイムアウト
		ErrorLicense										= -99975,	//ライセンスキーの確認でエラー
		ErrorNoDevice										= -99974,	//デバイスが接続されていない／ドライバに異常
		ErrorGetAnyData										= -99973,	//GetDataで対象の情報が見つからなかった
		ErrorSetAnyData										= -99972,	//引数の取得情報と対象情報が異なる
		ErrorNoAudioMode									= -99971,	//再生／録音待機状態になっていない
		ErrorUntilMatch										= -99970,	//UntilMarch待機中
		ErrorNoMatch										= -99969,	//UntilMarch待機中に指定のMark受信を完了せずにStop
		ErrorFlush											= -99968,	//Flush中の実行不可
		ErrorNoSupport										= -99967,	//非対応
		ErrorModeChanging									= -99966,	//サブ関数実行中
		ErrorAsyncCommand									= -99965,	//非同期処理中
                                                                	
		ErrorDirectoryAccess								= -99964,	//(アクセス権エラー)
		ErrorDirectoryNotFound								= -99963,	//ディレクトリがない
		ErrorDirectoryNameLength							= -99962,	//フォルダ名が長すぎる
		ErrorDirectoryIsRegisterd							= -99961,	//指定したディレクトリは登録済
                                                                	
		ErrorDisplayNameIsRegisterd							= -99960,	//指定した名称は登録済
		ErrorTargetIsNotLocalMachine						= -99959,	//編集対象となるファイルがローカルマシン外から指定された。
                                                                	
		ErrorInvalidLangSetting								= -99958,	//不正な言語コードもしくはGetRecDesk
		ErrorDisposed										= -99957,	//Dispose済のオブジェクトを利用しようとした
                                                                	
		ErrorStatusTranscriptionInProgress					= -99956,	//処理状況「浄書処理・実行中」
		ErrorStatusTranscriptionPending						= -99955,	//処理状況「浄書処理・準備中」
		ErrorStatusTranscriptionFinished					= -99954,	//処理状況「浄書処理・完了」
                                                                	
		ErrorStatusVoiceRecognitionInProgress				= -99953,	//処理状況「音声認識処理・実行中」
		ErrorStatusVoiceRecognitionPending					= -99952,	//処理状況「音声認識処理・準備中」
		ErrorStatusVoiceRecognitionFinished					= -99951,	//処理状況「音声認識処理・完了」
		ErrorStatusVoiceRecognitionWaiting					= -99950,	//処理状況「音声認識処理・待機中」
                                                                	
		ErrorFileAnotherProcessUsing						= -99949,	//別プロセスがファイルを使用中
		ErrorFileNameIsRegisterd							= -99948,	//指定したファイル名は登録済

		ErrorFolderPathLength								= -99947,	//フォルダ名・パスが長すぎる

		ErrorDeviceNotFound									= -99946,	//指定したデバイスがみつからない

		ErrorRestoreOriginalFolderNotFound					= -99945,	//復元対象の元フォルダが無い

		ErrorInvalidFolder									= -99944,	//不正なフォルダ名

		ErrorInvalidFileName								= -99943,	//不正なファイル名

		ErrorInvalidFolderName								= -99942,	//不正なフォルダ名

		ErrorInCreatingFile									= -99941,	//ファイル作成エラー
                                                                	
		ErrorInCreatingFolder								= -99940,	//フォルダ作成エラー
                                                                	
		ErrorMovingFile										= -99939,	//ファイル移動エラー

		ErrorCantDeleteFile									= -99938,	//ファイル削除エラー

		ErrorDownloadFileFromDevice 						= -99937,	//デバイスからのファイル転送エラー

		ErrorDeviceFolderSelected 							= -99936,	//フォルダが選択されている

		ErrorSetAuthorID	    							= -99935,    //作成データなし

		ErrorImportExportODI							    = -99934,	//録音を他人へ転送する際に、ODIインポート

		// Other names the callers give the values above
		Continue = Success, FileOpsOk = Success, NoError = Success, NORMAL = Success, Normal = Success, OK = Success,
		PL_Successful = Success, RESULT_SUCCESS = Success, S_OK = Success, SCP_OK = Success, SS_SUCCESS = Success,
		SUCCEED = Success, SUCCESS = Success, SUCCESS_OK = Success, Successful = Success, SuccessProcess = Success,
		/// <summary>
		/// SUCCESS_FALSE is False, 1, not a kind of Success.
		/// </summary>
		SUCCESS_FALSE = False,
		/// <summary>
		/// All of these are Error, -100000, the lowest number in the first block.
		/// </summary>
		CommonError_Unknown = Error, E_ERROR = Error, E_FAIL = Error, E_FAILURE = Error, ERR_FAILED = Error,
		ERROR_FAILURE = Error, Error_Unknown = Error, ErrorUnknown = Error, FAIL = Error, Fail = Error,
		FAIL_UNEXPECTED = Error, Failed = Error, FAILED = Error, Failure = Error, FileOpsErrorUnknown = Error,
		GeneralError = Error, GenericError = Error, SYS_ERR = Error, SYSTEM_ERROR = Error, UNEXPECTED_ERROR = Error,
		UnexpectedError = Error, Unknown = Error, UNKNOWN_ERROR = Error, UnknownError = Error,
		/// <summary>
		/// All of these are ErrorCancel, -99999.
		/// </summary>
		ABORT = ErrorCancel, Aborted = ErrorCancel, Cancel = ErrorCancel, CANCELLED = ErrorCancel,
		COMMAND_CANCELED = ErrorCancel, CONVERT_CANCEL = ErrorCancel, E_ABORT = ErrorCancel, ERROR_CANCEL = ErrorCancel,
		FileOpsCanceled = ErrorCancel, USER_CANCEL = ErrorCancel, USERCANCELED = ErrorCancel,
		/// <summary>
		/// All of these are ErrorInvalidArgument, -99998.
		/// </summary>
		APP_ERROR_INVALID_ARGUMENT = ErrorInvalidArgument, ARGUMENT = ErrorInvalidArgument,
		ARGUMENT_ILLEGAL = ErrorInvalidArgument, ArgumentError = ErrorInvalidArgument,
		ArgumentException = ErrorInvalidArgument, ArgumentInvalid = ErrorInvalidArgument,
		CommonPBadParam = ErrorInvalidArgument, E_INVALID_ARG = ErrorInvalidArgument, E_INVALID_PARAM = ErrorInvalidArgument,
		E_INVALIDARG = ErrorInvalidArgument, ERR_COMMON_PRM = ErrorInvalidArgument,
		ERR_INVALID_ARGUMENT = ErrorInvalidArgument, ERR_PARAM = ErrorInvalidArgument,
		ERROR_INVALID_ARGS = ErrorInvalidArgument, Error_InvalidArgument = ErrorInvalidArgument,
		Error_InvalidArgumentValue = ErrorInvalidArgument, ERROR_PARAMETER = ErrorInvalidArgument,
		FAIL_INVALID_ARG = ErrorInvalidArgument, FAIL_INVALID_ARGUMENTS = ErrorInvalidArgument,
		FailedInvalidParameters = ErrorInvalidArgument, FileOpsErrorInvalidParam = ErrorInvalidArgument,
		FO_ERR_INVALID_PARAM = ErrorInvalidArgument, FoInvalidParameter = ErrorInvalidArgument,
		GenericError_InvalidParam = ErrorInvalidArgument, INCORRECT_PARAMETER = ErrorInvalidArgument,
		INVALID_ARG = ErrorInvalidArgument, INVALID_ARGUMENT = ErrorInvalidArgument,
		INVALID_ARGUMENTS = ErrorInvalidArgument, INVALID_PARAM = ErrorInvalidArgument,
		INVALID_PARAMERTER = ErrorInvalidArgument, INVALID_PARAMETER = ErrorInvalidArgument,
		INVALIDARG = ErrorInvalidArgument, InvalidArgument = ErrorInvalidArgument, INVALIDARGUMENT = ErrorInvalidArgument,
		InvalidArguments = ErrorInvalidArgument, InvalidArgumentValue = ErrorInvalidArgument,
		InvalidInput = ErrorInvalidArgument, InvalidParam = ErrorInvalidArgument, InvalidParameter = ErrorInvalidArgument,
		PARA_ERROR = ErrorInvalidArgument, ParameterError = ErrorInvalidArgument, PL_InvalidParam = ErrorInvalidArgument,
		PRMERR = ErrorInvalidArgument, SS_E_INCORRECT_PARAM = ErrorInvalidArgument,
		/// <summary>
		/// All of these are ErrorArgumentIsNull, -99997.
		/// </summary>
		ERR_NOPTR = ErrorArgumentIsNull, GenericError_InvalidNull = ErrorArgumentIsNull,
		INVALID_POINTER = ErrorArgumentIsNull, NullObjectReference = ErrorArgumentIsNull, PointerError = ErrorArgumentIsNull,
		NO_DATA = ErrorNoData,
		ENTRY_NOT_EXIST = ErrorNoFound, FAIL_NOT_FOUND = ErrorNoFound, FailedNotFound = ErrorNoFound,
		FailNotFound = ErrorNoFound, NoExist = ErrorNoFound, NotFound = ErrorNoFound,
		CannotOperate = ErrorExecutionRestriction, ExecutionRestriction = ErrorExecutionRestriction,
		E_ENCRYPT = ErrorEncrypt,
		ERR_ACCESS_DENIED = ErrorFileAccess, ERROR_EXECUTE_CANT_ACCESS_FILE = ErrorFileAccess,
		PLAYER_FILE_ACCESS_DENIED = ErrorFileAccess,
		FILENAMETOOLONG = ErrorFilePathLength, FileOpsErrorToolongFilepath = ErrorFilePathLength,
		PATHTOOLONG = ErrorFilePathLength, PathTooLongErr = ErrorFilePathLength,
		PLAYER_FILE_OPEN_FAILED = ErrorFileOpen,
		DictationInfo_FileNotFound = ErrorFileNotFound, FILE_NOT_EXIST = ErrorFileNotFound, FileNotFound = ErrorFileNotFound,
		FILENOTFOUND = ErrorFileNotFound, FileOpsErrorReadFileNotExists = ErrorFileNotFound,
		INPUT_FILE_NOT_FOUND = ErrorFileNotFound, PL_FileIsNotFound = ErrorFileNotFound,
		PLAYER_FILE_NOT_FOUND = ErrorFileNotFound, UsrWCFile_FileNotExist = ErrorFileNotFound,
		PL_FileHasBeenLocked = ErrorFileLocked,
		PLAYER_DISK_FULL = ErrorFreeDiskSpace,
		PLAYER_DEVICE_ERROR = ErrorAudio,
		DeviceNotExist = ErrorNoDevice,
		PLAYER_NOT_SUPPORTED = ErrorNoSupport, UnsupportedError = ErrorNoSupport,
		AsyncCommandError = ErrorAsyncCommand,
		FOLDER_NOT_ACCESS = ErrorDirectoryAccess,
		/// <summary>
		/// All of these are ErrorDirectoryNotFound, -99963.
		/// </summary>
		DestFolderAccessFailure_NotExistsDirectory = ErrorDirectoryNotFound, ERR_FOLDER_NOT_FOUND = ErrorDirectoryNotFound,
		ERROR_EXECUTE_DEVICE_NOT_EXIST_DIRECTORY = ErrorDirectoryNotFound, ErrorFolderNotFound = ErrorDirectoryNotFound,
		FO_ERR_NO_SUCH_FOLDER = ErrorDirectoryNotFound, PathNotFound = ErrorDirectoryNotFound,
		PL_FolderIsNotFound = ErrorDirectoryNotFound, SourceFolderDoesNotExistsError = ErrorDirectoryNotFound,
		TargetFolderNotFound = ErrorDirectoryNotFound, UsrWCFolder_PathSetError_FolderNotExist = ErrorDirectoryNotFound,
		AddFolder_NameDuplicateErr = ErrorDisplayNameIsRegisterd, DupFolderNameWasRegisterd = ErrorDisplayNameIsRegisterd,
		PL_AlreadyDisposed = ErrorDisposed,
		FolderPathTooLong = ErrorFolderPathLength, FoPathTooLong = ErrorFolderPathLength,
		DSSDDE_EngDevice_DeviceNotFoundError = ErrorDeviceNotFound, SpecifiedDeviceNotFound = ErrorDeviceNotFound,
		InvalidFolder = ErrorInvalidFolder,
		FILENAMEINVALID = ErrorInvalidFileName, SS_E_INVALID_FILENAME = ErrorInvalidFileName,
		FolderCreateError = ErrorInCreatingFolder,
		DeleteFileError = ErrorCantDeleteFile,
		/// <summary>
		/// DRLED_CONTROL_TIMEOUT is ErrorTimeout, -99976, so it also equals
		/// DRLED_NOT_SUPPORT_OPTION and ERR_TIMEOUT further down.
		/// </summary>
		DRLED_CONTROL_TIMEOUT = ErrorTimeout,

		// Codes that carry their number in the name: an error code (a number above 99900 is the
		// error code -number above), or a glossary text id that the callers hand to Glossary.GetString
		BS_SETTINGS_FOLDER_CANNOT_CONSTRAINTS_198 = -198,
		UIWarningDlg_TITLE_ERROR_1020 = 1020,
		UIWarningDlg_TITLE_SIMPLE_CHANGE_1296 = 1296,
		UIWarningDlg_FIlE_TARGET_NAME_ALREADY_EXIST_1333 = 1333,
		UIWarningDlg_FIlE_DEFAULT_PASSWORD_WRONG_2944 = 2944,
		UIConfirmDlg_FILE_WILL_DELETE_AGREE_3049 = 3049,
		SB_VALIDTION_ERROR_FILE_PASSWORD_81981 = -81981,
		PARAMETER_ERROR_98998 = -98998,
		/// <summary>
		/// These repeat first-block numbers one for one. STATUS_TRANSCRIPTION_FINISHED_99954 is
		/// ErrorStatusTranscriptionFinished, DATA_ERROR_99964 is ErrorDirectoryAccess,
		/// BS_SETTINGS_FOLDER_NOT_EXIST_99965 is ErrorAsyncCommand and NO_SEVEN_PARENT_99986 is
		/// ErrorFileNotFound. NOT_PROCESS_BY_ME_GOOD_99992 is ErrorExecutionRestriction,
		/// UN_EXPECTED_99995 is ErrorNotSpecified, SUCCESS_NOTHING_TO_PROCESS_99996 is ErrorNoData,
		/// INVALID_PARAMETER_VALUE_99997 is ErrorArgumentIsNull and ORVALID_PARAMETER_99998 is
		/// ErrorInvalidArgument.
		/// </summary>
		STATUS_TRANSCRIPTION_FINISHED_99954 = -99954,
		DATA_ERROR_99964 = -99964,
		BS_SETTINGS_FOLDER_NOT_EXIST_99965 = -99965,
		NO_SEVEN_PARENT_99986 = -99986,
		NOT_PROCESS_BY_ME_GOOD_99992 = -99992,
		UN_EXPECTED_99995 = -99995,
		SUCCESS_NOTHING_TO_PROCESS_99996 = -99996,
		INVALID_PARAMETER_VALUE_99997 = -99997,
		ORVALID_PARAMETER_99998 = -99998,

		// Codes of their own, counting on from -99934
		ABNORMAL = -99933,
		/// <summary>
		/// ABNORMAL_ERROR through ERR_VR_BACKGROUNDVR_RUNNING (-99934 to -100000) reuse the first
		/// block's numbers one for one. ABNORMAL_ERROR equals ErrorImportExportODI, Bug (-99940)
		/// equals ErrorInCreatingFolder, ERR_MEMORY (-99999) equals ErrorCancel and therefore every
		/// cancel alias, and ERR_VR_BACKGROUNDVR_RUNNING equals Error. A check such as result ==
		/// ResultCode.ErrorCancel is therefore also true when the result is ERR_MEMORY.
		/// </summary>
		ABNORMAL_ERROR = -99934,
		ABORT_INVALID_VALUE = -99935,
		ALREADY_BUILDED = -99936,
		ALREADY_OPENED = -99937,
		AUTHENTICATION_REQUEST_REJECTED = -99938,
		AUTO_CONVERT_INVALID_RULE = -99939,
		Bug = -99940,
		CANNOT_OPERATE_LOCKED_DICT = -99941,
		CANNOT_UPLOAD__FREE_AREA = -99942,
		CANNOT_UPLOAD__SRC_IS_NOT_EXIST = -99943,
		CannotChangeForFileLockWarning = -99944,
		CanNotGetFolderReference = -99945,
		CatSpecifiedButNoKeyFile = -99946,
		ChangeStateError = -99947,
		CHK_STS_ERROR_OCCURRED_FOLDER_UPDATE = -99948,
		CHK_STS_VIRTUAL_FOLDER = -99949,
		CLEAN_DDSTRASH_FAILURE_INFFERBITAL = -99950,
		ClientType_Failed = -99951,
		Command_ExecutionNotFinished = -99952,
		CommandComplusfileOperation = -99953,
		CommandNotAsync = -99954,
		COMMANDPARAM_INVALID_ERROR = -99955,
		CommandReserveSomeTroubles = -99956,
		COMMON_FAILURE = -99957,
		ConfigError = -99958,
		COPY_FINISHED_WITH_ERROR = -99959,
		CopyNothingFile = -99960,
		DANGER = -99961,
		DATAACCESSERR = -99962,
		DevReturnParamsErrorSelectedDeviceIsNotConnectedWeb = -99963,
		DICTATION_EDIT_SYNC_OFFLINE = -99964,
		/// <summary>
		/// DictationItemNotFound is -99965, the same value as ErrorAsyncCommand and
		/// BS_SETTINGS_FOLDER_NOT_EXIST_99965.
		/// </summary>
		DictationItemNotFound = -99965,
		DirectoryMoveFailure = -99966,
		DNS_DICTATION_CANT_MOVE_DEPEND_ON_SETTING = -99967,
		DNS_DICTATION_REF_IS_NULL = -99968,
		DNS_OPERATION_CANCEL_WHEN_USER_ASKED = -99969,
		DNSDICTATION_COMMAND_ARG_INVALID_ERROR = -99970,
		DNSDICTATION_ERROR = -99971,
		DNSDICTATION_FOREIGN_TERMINATED_MODULE_ERROR = -99972,
		DOCUMENTNOTFOUND = -99973,
		DontDoItIsNullError = -99974,
		/// <summary>
		/// The three DRLED codes here take -99975 to -99977, the numbers of ErrorLicense,
		/// ErrorTimeout and ErrorAudio, so DRLED_NOT_SUPPORT_OPTION equals DRLED_CONTROL_TIMEOUT.
		/// </summary>
		DRLED_CONTROL_TYPE_ERROR = -99975,
		DRLED_NOT_SUPPORT_OPTION = -99976,
		DRLED_PARAM_CONTROLOBJ_ERROR = -99977,
		DSSMODULETYPE_ERROR = -99978,
		Dte_GetTargetProcess_Failed = -99979,
		Dte_Server_Exclusion = -99980,
		Dte_TargetProcess_Failed = -99981,
		E_API = -99982,
		E_DATA_INVALID = -99983,
		E_MIC_LEDCTRLMODECAHNGE = -99984,
		ERR_BUSY = -99985,
		ERR_COM = -99986,
		ERR_COMMON_FILE_NO_FUNCTION_FOR_FOLDERTYPE = -99987,
		ERR_COMMON_FILE_OPERATION_INSTANCE = -99988,
		ERR_COMMON_MULTI_INITIALIZE = -99989,
		ERR_COMMON_NOT_INITIALIZE_FILEOPELIB = -99990,
		ERR_DEVICE_ACCESS = -99991,
		ERR_FAILED_OTHER = -99992,
		ERR_GET_OPTIONSETTING = -99993,
		ERR_INTERNAL_EDIT_FILENAME_FAILED = -99994,
		ERR_INTERNAL_INTERRUPT = -99995,
		/// <summary>
		/// These three are -99996 to -99998, the numbers of ErrorNoData, ErrorArgumentIsNull and
		/// ErrorInvalidArgument.
		/// </summary>
		ERR_INVALID_DICTATIONSTATUS = -99996,
		ERR_INVALID_FOLDERPATH = -99997,
		ERR_INVALID_PATH = -99998,
		ERR_MEMORY = -99999,
		ERR_VR_BACKGROUNDVR_RUNNING = -100000,
		/// <summary>
		/// From here each numbered code is one below the one before, down to -100172, and none of
		/// these numbers belongs to an earlier name.
		/// </summary>
		Error_Busy = -100001,
		ERROR_CODE_UNDEFINED_BUG = -100002,
		ERROR_CONNECT = -100003,
		ERROR_CS_INITIALIZED = -100004,
		ERROR_DEVICE_VERSION = -100005,
		Error_DeviceDecision = -100006,
		ERROR_DLL_NOT_FOUND = -100007,
		ERROR_DLLCALL_FAILURE = -100008,
		ERROR_IF_GET_OS_SUPPORT_FIREWARE = -100009,
		ERROR_MEMORY = -100010,
		ERROR_NO_DEVICE_INFORMATION = -100011,
		ERROR_NOT_CURRENT_FORMAT_TYPE = -100012,
		Error_NotAvailable = -100013,
		ERROR_OPERATION_FAILED = -100014,
		ERROR_PARAM2 = -100015,
		ERROR_PARTIAL_FAILURE = -100016,
		Error_UnknownArguments = -100017,
		ErrorFolderIsOffline = -100018,
		ErrorNotCollect = -100019,
		ErrorWrongSource = -100020,
		EXCEPTION_ERROR = -100021,
		FAILED_CREATE_HISTORY = -100022,
		FailedImportExport = -100023,
		FailedInternal = -100024,
		FailedNoResource = -100025,
		FailedUnableOption = -100026,
		FailedUnableTrash = -100027,
		FailedWriteToXFSFile = -100028,
		FailInternal = -100029,
		FailToConnectServer = -100030,
		FatalError = -100031,
		FILE_COPY_FAILURE = -100032,
		FileCopyAutoConvertError = -100033,
		FileCopyAutoConvertTrashError = -100034,
		FileExists = -100035,
		FileFormatError = -100036,
		FILEOPERATION_FOCUS_NONConversionFolder = -100037,
		FileOpsErrorException = -100038,
		FileOpsErrorInitializeSource = -100039,
		FO_ERR_INSTRUCTION_COMMENT_NOT_FOUND = -100040,
		FO_ERR_INVALID_OUT_PATH = -100041,
		FO_ERR_INVALID_OWNERSHIP = -100042,
		FO_ERR_NOT_EXIST_INPUTOBJ = -100043,
		FO_ERR_NOT_FOUND_WORKITEM = -100044,
		FoChangeFolderPathFail = -100045,
		FoErrorCheckTargetPathIsSamePath = -100046,
		Folder_EndEditDictation_AlreadyDeleted_TargetItem = -100047,
		Folder_EndEditDictation_BadRequest = -100048,
		Folder_EndEditDictation_Device_Access_Error = -100049,
		Folder_EndEditDictation_NoSaveFolder = -100050,
		FolderGetError = -100051,
		FolderPassProcessFailed = -100052,
		FolderPathOverlapping = -100053,
		FolderWatchIsNotFound = -100054,
		FoRenameCustomFolderIsDuplicated = -100055,
		FoRenamedDownloadTray = -100056,
		FoRenameFolderFail = -100057,
		FoRenameFolderIsLocked = -100058,
		FoRenameFolderIsNotAllowed = -100059,
		FoRenameSubFolderIsDuplicated = -100060,
		FoRenameSubFolderIsNotOnline = -100061,
		FoUnknown = -100062,
		FreeError = -100063,
		GeneralErrorCommandTerminatedByInterrupt = -100064,
		GeneralErrorDeviceInformationParameterIsNull = -100065,
		GetFolderFailure = -100066,
		GetItemError = -100067,
		HAVE_RECERVED_SANITY_CHECK = -100068,
		IllegalDevice = -100069,
		ImportingItemError = -100070,
		IncorrectFormat = -100071,
		InitializeError = -100072,
		InternalError = -100073,
		INTERRUPTED_TRANSACTION_FILE_DELETED = -100074,
		Interruption_Normal = -100075,
		INVALID_FILE_FORMAT = -100076,
		INVALID_HISTORY = -100077,
		INVALID_PARAM1 = -100078,
		INVALID_PARAM2 = -100079,
		InvalidArgumentPath = -100080,
		InvalidFolderDesignFacade = -100081,
		InvalidOperation = -100082,
		InvalidProcedure = -100083,
		ItemGetError = -100084,
		ItemLockedWarn = -100085,
		ItemNotFoundError = -100086,
		LINKITEM = -100087,
		LogicError = -100088,
		MemoryError = -100089,
		MemoryNotEnough = -100090,
		MismatchError = -100091,
		NetworkStatusRestorationWarning = -100092,
		NO_CUR_INDEX = -100093,
		NoInformation = -100094,
		NOT_EQUAL = -100095,
		NotAllocated = -100096,
		NotAllowedEncrypedFile = -100097,
		NotEqual = -100098,
		NothingFiles = -100099,
		NotRegistered = -100100,
		NotSupportedFolder = -100101,
		OfflineError = -100102,
		OfflineNotSupport = -100103,
		OPERATION_FAILED = -100104,
		OutsidePlaybackTimeError = -100105,
		OVER_MAX_BOOKMARK = -100106,
		OverlapError = -100107,
		ParameterErrorOnFolderReferenceInformation = -100108,
		PathIsNotOnline = -100109,
		PathNameIsBad = -100110,
		PL_CriticalError = -100111,
		PL_FileHasBeenDestroyed = -100112,
		PL_InvalidOpenMode = -100113,
		PL_WrongCondition = -100114,
		PLAYER_BUFFERS_OUTSTANDING = -100115,
		PLAYER_FATAL = -100116,
		PLAYER_FILE_FORMAT_INVALID = -100117,
		PLAYER_FILE_READ_FAILED = -100118,
		PLAYER_FILE_WRITE_FAILED = -100119,
		PLAYER_NOT_INITIALIZED = -100120,
		PRGUNKONWN = -100121,
		PROCESS_FAILED = -100122,
		REMOTE_FILE_CHECK_ERROR = -100123,
		RESERVE_BUILD_DATA = -100124,
		RESULT_NONE_ASSIGNED = -100125,
		SAMENAME = -100126,
		SaveManagefileFail = -100127,
		SelectParentFolderError = -100128,
		SousaIsNG = -100129,
		SPLIT_COMPLETED_WITH_ERROR = -100130,
		SS_E_CANT_UPDATE_DEVICE_FOLDER = -100131,
		SS_E_FAILED_GET_DBINFO = -100132,
		SS_E_FAILED_GET_FOLDERINFO = -100133,
		SS_E_PROHIBITED_DROP = -100134,
		StatementLocked = -100135,
		SucceededBadFormat = -100136,
		SucceededFileExisted = -100137,
		SUCCESS_STOP_IN_PROCESS = -100138,
		SystemMalfunction = -100139,
		TargetProcessStd_NotFile = -100140,
		UnableToDeleteFolder = -100141,
		UncategorizedError = -100142,
		UNDEBUG_CONVERSION_MODULE = -100143,
		UnexpectedException = -100144,
		UnknownFolderType = -100145,
		UnsupportExtension = -100146,
		UTILITY_EXTERNAL = -100147,
		VALIDATE_CANCEL_ALL = -100148,
		VIRTUALFOLDER = -100149,
		VirtualFolder = -100150,
		VOICE_NOT_FOUND = -100151,
		WARN_PARAM = -100152,
		WARNING_FAILED_COPYFILE = -100153,
		WorkItemLoadFail = -100154,
		WorkItemManagementFileUpdateFailure = -100155,
		WRN_INTERNAL_COUNT_MISSING = -100156,
		/// <summary>
		/// The codes below continue the count at -100158 and down.
		/// </summary>
		RegisterOriginalHotkeyFail = -100157,
		// Results 041's kit names that the list above lacks: the file can't be encrypted (its
		// format), and the encryption had not the resources it needs
		ERR_ENCRYPTION_NOT_TARGET = -100158,
		ERR_ENCRYPT_INSUFFICIENT_RESOURCE = -100159,
		// Results 041's kit names that the list above lacks: the stand-alone play bar could not
		// start, the file was decrypted already, a folder's path could not be set, a folder is
		// damaged, a save failed, and no output file name could be made
		STAND_ALONE_PLAY_START_FAILED = -100160,
		/// <summary>
		/// These continue from -100160 to -100165, one lower per entry.
		/// </summary>
		ALREADYDECRYPTED = -100161,
		SetFolderPathError = -100162,
		SomethingDirectoryBad = -100163,
		SAVING_FAILED = -100164,
		CANT_CREATE_OUTPUT_FILENAME = -100165,
		// 027's conference recorder
		CoreAudioLibOtherError = -100166,
		/// <summary>
		/// These run on to -100172, the lowest number in this enum.
		/// </summary>
		CoreAudioLibNonPreparation = -100167,
		CoreAudioLibStartRecordingLimit = -100168,
		VideoConference_FileCombineError = -100169,
		ERROR_DEVICE_NOT_FOUND_SPEAKER_W_RECORD = -100170,
		ERROR_RECORD_CORE_W_RECORDINGINFO_SET = -100171,
		ERROR_RECORD_CORE_W_RECORDINGINFO_UPDATE = -100172,
		/// <summary>
		/// UndefinedError takes no new number: it is Error, -100000.
		/// </summary>
		UndefinedError = Error,

		// Other names 041's kit gives the values above
		FILE_PATH_TOO_LONGER = ErrorFilePathLength, NAME_ERROR_TOO_LONG = ErrorFilePathLength,
		ERR_ENCRYPT_COULD_NOT_DECRYPT = ErrorDecryptionFailure, ERR_INVALID_VALUE = ErrorInvalidArgument,
		INVALLID_PARAM = ErrorInvalidArgument, ERR_NOT_FOUND_VALID_VALUE = ErrorNoData, ERR_TIMEOUT = ErrorTimeout,
		NG = Error, UNDEFINED = Error, Cli_CancelByUsr = ErrorCancel,
		// Names the Express window gives the results of starting and ending a transcription
		Succeeded = Success, ResultExecutionLimitation = ErrorExecutionRestriction, ResultInterrupted = ErrorCancel,
		/// <summary>
		/// ResultFileNotFound is -99986, the same value as ERR_COM and NO_SEVEN_PARENT_99986.
		/// </summary>
		ResultFileNotFound = ErrorFileNotFound,

	}
}
