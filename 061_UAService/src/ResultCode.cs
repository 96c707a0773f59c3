namespace UAService
{
    /// <summary>
    /// 結果コード列挙体
    /// </summary>
    public enum ResultCode
    {
        /// <summary>処理正常終了</summary>
        OK = 0,
        /// <summary>ライセンス数超過エラー</summary>
        LicenseOver = 1201,
        /// <summary>ライセンススタックオーバーフローエラー</summary>
        LicenseStackOverflow = 1202,
        /// <summary>ライセンス数取得失敗エラー</summary>
        CannotGetLicense = 1203,
        /// <summary>ライセンス数設定失敗エラー</summary>
        CannotSetLicense = 1204,
        /// <summary>ライセンス未登録状態エラー</summary>
        NonRegisteredLicense = 1205,
        /// <summary>対象モジュールがトライアルライセンスだったが取得OKだった</summary>
        TrialLicenseOK = 1206,
        /// <summary>取得・開放時にすでに取得・開放済みエラー</summary>
        DMLicenseAlready = 1213,
        /// <summary>DM対応製品取得失敗エラー</summary>
        DMLicenseFailed = 1210,
        /// <summary>TM対応製品取得失敗エラー</summary>
        TMLicenseFailed = 1211,
        /// <summary>DM/TM対応製品取得失敗エラー</summary>
        AllLicenseFailed = 1212,
        /// <summary>取得・開放時にすでに取得・開放済みエラー</summary>
        TMLicenseAlready = 1214,
        /// <summary>すべて取得・開放時にすでに取得・開放済みエラー</summary>
        AllLicenseAlready = 1215,
        /// <summary>アカウント削除に失敗エラー</summary>
        CannotDelAccount = 1220,
        /// <summary>アカウント取得に失敗エラー</summary>
        CannotGetAccount = 1221,
        /// <summary>アカウント書き込みに失敗エラー</summary>
        CannotSetAccount = 1222,
        /// <summary>不正XMLエラー</summary>
        UnknownXML = 1230,
    }
}
