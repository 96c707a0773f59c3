/*
 * Gets an OAuth access token for Outlook mail through MSAL, keeping one shared OAuthOutlook per
 * set of client ID, tenant ID and redirect URL. GetInstance writes the three values to static
 * properties and then constructs the object, whose constructor builds the public client from
 * ClientID and RedirectUrl, so the statics must be set first. GetAccessToken tries a silent,
 * force-refreshed request for the first cached account, falls back to interactive sign-in, and
 * returns an empty string on failure. The last two methods block on it for synchronous callers.
 */
using Microsoft.Identity.Client;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace LorneNor
{
    public class OAuthOutlook
    {
        // OAuth_Outlookを利用するために必要なパラメータ
        private static OAuthOutlook _instance = null;
        /// <summary>
        /// Every request, silent or interactive, passes all four scopes together, so one token
        /// serves user reading, SMTP sending, IMAP access and mail read/write.
        /// </summary>
        private string[] _scopes = new string[]
        {
            "https://outlook.office.com/User.Read",
            "https://outlook.office.com/SMTP.Send",
            "https://outlook.office.com/IMAP.AccessAsUser.All",
            "https://outlook.office.com/Mail.ReadWrite"
        };
        /// <summary>
        /// Built once per OAuthOutlook; GetAccountsAsync only sees accounts that signed in through
        /// this client, so a new instance starts with none.
        /// </summary>
        private IPublicClientApplication _tokenApp;
        /// <summary>
        /// Holds the latest successful result; GetAccessToken reads AccessToken only after a
        /// request in the same call has set it.
        /// </summary>
        private AuthenticationResult _result;
        // ClientID
        public static string ClientID { get; set; } = "YOUR_CLIENT_ID";
        // Tanant ID
        public static string TenantID { get; set; } = "YOUR_TENANT_ID";
        // リダイレクトURI
        public static string RedirectUrl { get; set; } = "https://login.microsoftonline.com/common/oauth2/nativeclient";

        /// <summary>
        /// Rebuilds when no instance exists or any argument differs from the stored statics.
        /// Example: two calls with the same three values return the same object, while a call that
        /// changes only redirectURL stores it and builds a new object with a new client.
        /// </summary>
        public static OAuthOutlook GetInstance(string clientID, string tenantID, string redirectURL)
        {
            if (_instance == null || ClientID != clientID || TenantID != tenantID || RedirectUrl != redirectURL)
            {
                _instance = null;
                // 必須パラメータの設定
                ClientID = clientID;
                TenantID = tenantID;
                RedirectUrl = redirectURL;
                _instance = new OAuthOutlook();
            }
            return _instance;
        }

        /// <summary>
        /// Keeps any existing instance, whatever the statics now hold; only when there is none does
        /// it build one from the current ClientID and RedirectUrl, which keep their initializer
        /// values until set.
        /// </summary>
        public static OAuthOutlook GetInstance()
        {
            if (_instance == null)
            {
                _instance = new OAuthOutlook();
            }
            return _instance;
        }

        private OAuthOutlook()
        {


            /*
             * 1.パーブリックアプリの作成
            */
            // アプリケーション(クライアント)ID、プラットフォーム、認証要求のリダイレクト先URLを入力する。
            if (_tokenApp != null)
            {
                _tokenApp = null;
            }
            // The authority is the common tenant of the public Azure cloud with validation on;
            // TenantID is not passed to the builder.
            _tokenApp = PublicClientApplicationBuilder
                .Create(ClientID)
                .WithAuthority(AzureCloudInstance.AzurePublic, "common", true)
                .WithRedirectUri(RedirectUrl)
                .Build();
        }

        /*
        * 2.セキュリティ証明書を取得
       */
        public async Task<string> GetAccessToken()
        {
            // 取得できたログイン履歴よりAccecssTokenを取得する
            var accounts = await _tokenApp.GetAccountsAsync();
            try
            {
                if (accounts.Count() != 0)
                {
                    // WithForceRefresh(true) skips any cached access token and asks the token
                    // endpoint for a new one; any failure of the silent request, not only one
                    // needing the user, leads to interactive sign-in.
                    try
                    {
                        // 一度ログインしたことがある時は、AcquireTokenSilent()でログイン画面を出さない
                        _result = await _tokenApp
                        .AcquireTokenSilent(_scopes, accounts.FirstOrDefault())
                        .WithForceRefresh(true)
                        .ExecuteAsync();
                    }
                    catch (Exception ex)
                    {
                        // 内部スコープへのアクセスが必要。
                        // 初回：アカウントがキャッシュに保存できないのでAccountsにCountが0のためエラーになる
                        // ログインIDを変えた場合は、キャッシュに残っているログイン履歴からAccountsにCountが残るので
                        // 違うアカウントのログイン情報を引っ張ってしまうのでそのままログインできてしまうので
                        // ログイン画面を出したい時は、AcquireTokenInteractiveを使用する

                        // ユーザー向けの説明論の表示(Consent)ページに推移する場合がある
                        _result = await _tokenApp.AcquireTokenInteractive(_scopes)
                            .ExecuteAsync();

                    }
                }
                else
                {
                    // ユーザー向けの説明論の表示(Consent)ページに推移する場合がある
                    _result = await _tokenApp.AcquireTokenInteractive(_scopes)
                        .ExecuteAsync();
                }

            }
            catch (MsalClientException msalex)
            {
                // Both outer handlers return string.Empty, so callers cannot tell a cancelled
                // sign-in from another failure.
                return string.Empty;
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            return _result.AccessToken;
        }

        public bool IsUseOAuthCertification(UInt32 uiWebMailType, UInt32 uiOAuth)
        {
            if (uiWebMailType == 2 || uiOAuth == 1)
            {
                // Office365のときは、初めからOutlookOAuthをかける.
                return true;
            }
            return false;
        }

        public void ExecuteOAuthAndSetTokenToPassword(out string password)
        {
            // Blocks on the async call by reading Result. The request runs on a thread-pool
            // thread, so the wait does not depend on the caller's synchronization context.
            var AccessToken = Task.Run(() => GetAccessToken());
            // GetAccountsAsync runs outside GetAccessToken's try, so an exception there reaches
            // this Result wrapped in an AggregateException.
            password = AccessToken.Result;
        }

        public string GetAccessTokenAsync()
        {
            string sAccessToken = string.Empty;
            try
            {
                var ret = Task<string>.Run(async () =>
                {
                    return await GetAccessToken();
                });
                // Wait blocks the caller; any exception, including one from GetAccountsAsync, is
                // caught below and leaves the empty string.
                ret.Wait();
                sAccessToken = ret.Result;
            }
            catch (Exception ex)
            {
            }
            return sAccessToken;
        }
    }
}
