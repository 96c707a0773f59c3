using System;

namespace DraneNo
{
    /// <summary>
    /// ocApplicationType values
    /// <para>ocApplicationType属性値</para>
    /// </summary>
    public enum ocApplicationType : uint
    {
        /// <summary>
        /// Numbered by position, 0 to 3. Reordering changes what the other process receives.
        /// </summary>
        OC_APPLICATION_TYPE_R6_DM = 0,	// VelvodorCPtrR6_DM
        OC_APPLICATION_TYPE_R6_TM,       	// VelvodorCPtrR6_TM
        OC_APPLICATION_TYPE_R7_DM,     	// VelvodorCPtrR7_DM
        OC_APPLICATION_TYPE_R7_TM,     	// VelvodorCPtrR7_TM
        None = uint.MaxValue            	// No application named
    }

    /// <summary>
    /// ocRequestType values
    /// <para>ocRequestType属性値</para>
    /// </summary>
    public enum ocRequestType : uint
    {
        /// <summary>
        /// Values are assigned by position (GET=0 through QUERY=4) and travel between processes as
        /// numbers. Inserting or reordering members changes the meaning unless both applications
        /// are rebuilt with the same contract.
        /// </summary>
        OC_REQUEST_TYPE_PROFILE_GET = 0,        // GetProfile
        OC_REQUEST_TYPE_PROFILE_SAVE,           // SaveProfile
        OC_REQUEST_TYPE_LICENSE_START,          // StartLicenseManagement
        OC_REQUEST_TYPE_LICENSE_STOP,           // StopLicenseManagement
        OC_REQUEST_TYPE_LICENSE_QUERY,          // QueryLicenseManagement
        OC_REQUEST_TYPE_APPLICATION_STATUS,     // QueryApplicationStatus

        // The names the communicators of the SOLLATRA parts use
        CmdFetch = OC_REQUEST_TYPE_PROFILE_GET,
        CmdPush = OC_REQUEST_TYPE_PROFILE_SAVE,
        CmdStart = OC_REQUEST_TYPE_LICENSE_START,
        CmdStop = OC_REQUEST_TYPE_LICENSE_STOP,

        // Names the kit's OAT client gives the licence requests, and the licence termination the OAT sends it
        ocRequestTypeLicenseStart = OC_REQUEST_TYPE_LICENSE_START,
        ocRequestTypeLicenseStop = OC_REQUEST_TYPE_LICENSE_STOP, ocRequestTypeLicenseTerminate = 6,
    }

    /// <summary>
    /// ocResultCode values
    /// <para>ocResultCode属性値</para>
    /// </summary>
    public enum ocResultCode : uint
    {
        // Success
        // 成功
        S_OC_SUCCESS = 0,

        // General error
        // 全般エラー
        E_OC_INTERNAL_ERROR = 1,	// Internal error
        /// <summary>
        /// Implicitly 2, with the next member 3. Each group counts up from its explicit base, so a
        /// group may hold at most 999 members before running into the next one.
        /// </summary>
        E_OC_CANCEL,            	// Canceled
        E_OC_CALLBACK_NOT_SET,   	// Callback not set

        // Parameter error
        // パラメータエラー
        E_OC_ARGUMENT_IS_NULL = 1000,	// Argument is null
        E_OC_INVALID_ARGUMENT,       	// Invalid argument

        // Network error
        // ネットワークエラー
        E_OC_NETWORK_CONNECTION = 2000,	// Network connection error
        E_OC_NETWORK_TIMEOUT,	// Network timeout error

        // DB error
        // DBエラー
        E_OC_DB_CONNECTION    = 3000,	// DB connection error
        E_OC_DB_ACCESS,                 // DB access error
        E_OC_DB_OPERATION,              // DB operation error
        E_OC_DB_USER_NOT_EXISTS,        // DB user not exist error
        
        // File error
        // ファイルエラー
        E_OC_FILE_IO   =  4000,	      // File I/O error
        /// <summary>
        /// Continues from 4000, so path length is 4001 and free disk space is 4007.
        /// </summary>
        E_OC_FILE_PATH_LENGTH,		// File path length error
        E_OC_FILE_NOT_FOUND,			// File not found error
        E_OC_FILE_OPEN,             	// File open error
        E_OC_FILE_ACCESS,            	// File access error
        E_OC_FILE_SAVE,             	// File save error
        E_OC_FILE_READ_ONLY, 		// File is read only error
        E_OC_FILE_FREE_DISK_SPACE,	// File save error, free disk space not enough

        // Irregular error
        // イレギュラーエラー
        E_OC_VELVODOR_NETWORK_CONNECTION = 9000,	 // Bidirectional communication network connection error
        /// <summary>
        /// Continues from 9000. The 9000 group counts up to E_OC_VELVODOR_INVALID_USER_ID = 9004.
        /// </summary>
        E_OC_VELVODOR_NETWORK_TIMEOUT,             // Bidirectional communication network timeout error
        E_OC_VELVODOR_FILE_NOT_FOUND,              // Bidirectional communication file not found
        E_OC_VELVODOR_FILE_READ_ONLY,
        E_OC_VELVODOR_INVALID_USER_ID,             // Bidirectional communication invalid user id

        // The names the communicators of the SOLLATRA parts use
        OK = S_OC_SUCCESS,
        InvalidAccount = E_OC_VELVODOR_INVALID_USER_ID,
        InvalidProfile = E_OC_VELVODOR_FILE_NOT_FOUND,
        InvalidProfileNoRW = E_OC_VELVODOR_FILE_READ_ONLY,
        IPCErrorUnknown = E_OC_VELVODOR_NETWORK_CONNECTION,
        IPCErrorOutOfTimeout = E_OC_VELVODOR_NETWORK_TIMEOUT,

        // Names the kit's OAT client gives the results, and the licence check's refusals it retries on
        ocResultSuccess = S_OC_SUCCESS, ocResultRequestUnknownError = E_OC_INTERNAL_ERROR,
        ocResultLicenseCheckFaild = 9005, ocResultAuthorityFunctionLimitation,
    }

    /// <summary>
    /// ocLicenseManagementResultCode values
    /// <para>ocLicenseManagementResultCode属性値</para>
    /// </summary>
    public enum ocLicenseManagementResultCode : uint 
    {
        /// <summary>
        /// Only OK (0) and TRIAL_OK (1) mean the application may run. Any value above 1 is a
        /// refusal or an error.
        /// </summary>
        OC_LICENSE_RESULT_OK = 0,		// Usable
        OC_LICENSE_RESULT_TRIAL_OK,		// Trial mode
        OC_LICENSE_RESULT_OVER,			// Concurrent user number excess
        OC_LICENSE_RESULT_CANNOT_ACCESS,	// Cannot access
        OC_LICENSE_RESULT_TRIAL_EXPIRED,	// Trial period elapsed
        OC_LICENSE_RESULT_IRREGULAR,		// Irregular error

        // The licence result before the OAT has answered
        ocLicenseManagementUnknown = 6,
    }

    /// <summary>
    /// Communication class for the bidirectional communication library
    /// </summary>
    public class IpcServer : System.MarshalByRefObject
    {
        /// <summary>
        /// Serve as Clinet callback function after completion of activity (communication between the process)
        /// </summary>
        /// <param name="requestArgs">argument of request（IpcRequestArgs）</param>
        /// <returns>return value of response（IpcResponse）</returns>
        /// <remarks>Mandatory implementation</remarks>
        public delegate IpcResponse CallDelegate(IpcRequestArgs requestArgs);

        /// <summary>
        /// Call event
        /// <para>コールイベント</para>
        /// </summary>
        public event CallDelegate callEvent;

        /// <summary>
        /// Call event
        /// <para>イベントコール</para>
        /// </summary>
        /// <param name="requestArgs">argument of request<para>リクエスト引数</para></param>
        /// <returns>return value of response（IpcResponse）</returns>
        public IpcResponse Call(IpcRequestArgs requestArgs)
        {
            // Throws NullReferenceException when no handler is subscribed, and that exception
            // travels back to the calling process. With several handlers, only the last one's
            // response is returned.
            return callEvent(requestArgs);
        }

        /// <summary>
        /// Serverside lifetime setting (always permanent)
        /// <para>リモートオブジェクトの寿命設定(常に永続)</para>
        /// </summary>
        public override object InitializeLifetimeService()
        {
            // lifetime setting is forever
            return null;
        }
    }

    /// <summary>
    /// IPC request information management class
    /// <para>Inter process communication request information management class</para>
    /// </summary>
    [Serializable]
    public class IpcRequestArgs
    {
        /// <summary>
        /// Left unset, this is 0, which is OC_REQUEST_TYPE_PROFILE_GET. A request built without
        /// setting it is read as a profile load.
        /// </summary>
        private ocRequestType requestType;
        /// <summary>
        /// Left unset, this is 0, which is OC_APPLICATION_TYPE_R6_DM.
        /// </summary>
        private ocApplicationType appType;
        /// <summary>
        /// Starts empty rather than null, but the setter accepts null, so receivers cannot rely on
        /// a non-null value.
        /// </summary>
        private string loginID = string.Empty;
        private string profileFilePath = string.Empty;

        public ocRequestType RequestType
        {
            get { return this.requestType; }
            set { this.requestType = value; }
        }
        public ocApplicationType ApplicationType
        {
            get { return this.appType; }
            set { this.appType = value; }
        }
        public string LoginID
        {
            get { return this.loginID; }
            set { this.loginID = value; }
        }
        public string ProfileFilePath
        {
            get { return this.profileFilePath; }
            set { this.profileFilePath = value; }
        }
    }

    /// <summary>
    /// Interprocess communication response information management class
    /// </summary>
    [Serializable]
    public class IpcResponse
    {

        /// <summary>
        /// Defaults to a failure code, so a handler that never sets ResultCode reports a connection
        /// error (9000) rather than success. Handlers must set S_OC_SUCCESS explicitly.
        /// </summary>
        private ocResultCode resultCode = ocResultCode.E_OC_VELVODOR_NETWORK_CONNECTION;
        /// <summary>
        /// Defaults to OC_LICENSE_RESULT_IRREGULAR (5), so profile requests that leave this
        /// untouched still carry an irregular licence status. Readers should look at it only for
        /// licence requests.
        /// </summary>
        private ocLicenseManagementResultCode licenseResult = ocLicenseManagementResultCode.OC_LICENSE_RESULT_IRREGULAR;

        /// <summary>
        /// Return value
        /// </summary>
        public ocResultCode ResultCode
        {
            get { return this.resultCode; }
            set { this.resultCode = value; }
        }

        /// <summary>
        /// License management result
        /// </summary>
        public ocLicenseManagementResultCode LicenseResult
        {
            get { return this.licenseResult; }
            set { this.licenseResult = value; }
        }
    }
}
