namespace ElroTia
{
    /// <summary>
    /// プロファイル選択ダイアログの呼出し種別です。
    /// </summary>
    public enum ocRequestType : uint
    {
        /// <summary>
        /// プロファイルの取得要求
        /// </summary>
        OC_REQUEST_TYPE_PROFILE_GET = 0,

        /// <summary>
        /// プロファイルの保存要求
        /// </summary>
        OC_REQUEST_TYPE_PROFILE_SAVE = 1
    }

    /// <summary>
    /// ライセンス管理連携用情報の呼出し種別です。
    /// </summary>
    public enum ocLicenseRequestType : uint
    {
        /// <summary>
        /// ライセンス開始要求
        /// </summary>
        OC_REQUEST_TYPE_LICENSE_START = 2,

        /// <summary>
        /// ライセンス終了要求
        /// </summary>
        OC_REQUEST_TYPE_LICENSE_STOP = 3
    }

    /// <summary>
    /// 実行アプリケーション種別です。
    /// </summary>
    public enum ocApplicationType : uint
    {
        /// <summary>
        /// DM R6
        /// </summary>
        OC_APPLICATION_TYPE_R6_DM = 0,

        /// <summary>
        /// TM R6
        /// </summary>
        OC_APPLICATION_TYPE_R6_TM = 1,

        /// <summary>
        /// DM R7
        /// </summary>
        OC_APPLICATION_TYPE_R7_DM = 2,

        /// <summary>
        /// TM R7
        /// </summary>
        OC_APPLICATION_TYPE_R7_TM = 3
    }

    /// <summary>
    /// ライセンス管理処理の処理結果です。
    /// </summary>
    public enum ocLicenseManagementResultCode : uint
    {
        /// <summary>
        /// ライセンス取得成功
        /// </summary>
        OC_LICENSE_RESULT_OK = 0,

        /// <summary>
        /// 試用期限中
        /// </summary>
        OC_LICENSE_RESULT_TRIAL_OK = 1,

        /// <summary>
        /// ライセンス数を超過
        /// </summary>
        OC_LICENSE_RESULT_OVER = 2,

        /// <summary>
        /// ライセンスサーバ未接続
        /// </summary>
        OC_LICENSE_RESULT_CANNOT_ACCESS = 3,

        /// <summary>
        /// 試用期限切れ
        /// </summary>
        OC_LICENSE_RESULT_TRIAL_EXPIRED = 4,

        /// <summary>
        /// ライセンスキーが不正
        /// </summary>
        OC_LICENSE_RESULT_IRREGULAR = 5
    }

    /// <summary>
    /// プロファイルを取得・保存する処理結果の要因コードです。
    /// </summary>
    public enum ocResultCode : uint
    {
        /// <summary>
        /// 処理成功
        /// </summary>
        S_OC_SUCCESS = 0,

        /// <summary>
        /// OAT.NET層エラー
        /// </summary>
        E_OC_INTERNAL_ERROR,

        /// <summary>
        /// キャンセル
        /// </summary>
        E_OC_CANCEL,

        /// <summary>
        /// コールバック未設定
        /// </summary>
        E_OC_CALLBACK_NOT_SET,

        /// <summary>
        /// 引数がNULL
        /// </summary>
        E_OC_ARGUMENT_IS_NULL = 1000,

        /// <summary>
        /// 引数エラー
        /// </summary>
        E_OC_INVALID_ARGUMENT,

        /// <summary>
        /// ネットワーク接続エラー
        /// </summary>
        E_OC_NETWORK_CONNECTION = 2000,

        /// <summary>
        /// ネットワークタイムアウト
        /// </summary>
        E_OC_NETWORK_TIMEOUT,

        /// <summary>
        /// データベース接続エラー
        /// </summary>
        E_OC_DB_CONNECTION = 3000,

        /// <summary>
        /// データベースアクセスエラー
        /// </summary>
        E_OC_DB_ACCESS,

        /// <summary>
        /// データベース操作エラー
        /// </summary>
        E_OC_DB_OPERATION,

        /// <summary>
        /// データベース上のユーザデータ不在
        /// </summary>
        E_OC_DB_USER_NOT_EXISTS,

        /// <summary>
        /// ファイル入力エラー
        /// </summary>
        E_OC_FILE_IO = 4000,

        /// <summary>
        /// ファイルパス長不正
        /// </summary>
        E_OC_FILE_PATH_LENGTH,  //ファイルネームも含めたパスの長さ

        /// <summary>
        /// ファイル不在
        /// </summary>
        E_OC_FILE_NOT_FOUND,

        /// <summary>
        /// ファイルオープンエラー
        /// </summary>
        E_OC_FILE_OPEN,

        /// <summary>
        /// ファイルアクセスエラー
        /// </summary>
        E_OC_FILE_ACCESS,

        /// <summary>
        /// ファイル保存失敗
        /// </summary>
        E_OC_FILE_SAVE,

        /// <summary>
        /// ファイル書込み不可
        /// </summary>
        E_OC_FILE_READ_ONLY,

        /// <summary>
        /// ディスクスペース不足
        /// </summary>
        E_OC_FILE_FREE_DISK_SPACE,

        /// <summary>
        /// 外部エラー（ネットワーク異常）
        /// </summary>
        E_OC_VELVODOR_NETWORK_CONNECTION = 9000,

        /// <summary>
        /// 外部エラー（ネットワークタイムアウト）
        /// </summary>
        E_OC_VELVODOR_NETWORK_TIMEOUT,

        /// <summary>
        /// 外部エラー（ファイル不在）
        /// </summary>
        E_OC_VELVODOR_FILE_NOT_FOUND,

        /// <summary>
        /// 外部エラー（ファイル書込み不可）
        /// </summary>
        E_OC_VELVODOR_FILE_READ_ONLY,

        /// <summary>
        /// 外部エラー（無効なユーザID）
        /// </summary>
        E_OC_VELVODOR_INVALID_USER_ID
    }
}
