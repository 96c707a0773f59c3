/*
 * Wraps one device's mail configuration for a single author. The constructor reads three
 * structures from the device's system information: basic mail with per-author address lists,
 * advanced mail with the shared profile list and preset texts, and the list of registered author
 * IDs. It then turns the given author ID into index_, and the per-author members (AddressBook,
 * ExsitsMailProfile, AddMailProfile) look up basicMail_.authorMailList by that index, creating an
 * entry through CreateAuthorMailList when needed. Many property accessors catch any exception, log
 * it and return a fallback such as false, 0 or an empty value. Adding a profile trims and
 * de-duplicates its name, appends it to the shared list and makes it the author's active profile.
 */
using DSS.DeviceOperation;
using System;
using System.Collections.Generic;
using DSS.UtilityLib;
using OptionManagement;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// 端末のメール設定を管理するクラス
    /// </summary>
    public class DeviceMailSettings
    {

        /// <summary>
        /// Registered author IDs read from the device; SearchAuthorIndex finds the author's
        /// position in its authorIDList array, and that position becomes index_.
        /// </summary>
        private AuthorProfileList authorProfileList_;
        /// <summary>
        /// Per-author mail state: authorMailList maps an author index to that author's address list
        /// and active profile number, and basicMailLockSetting gives the address-book lock read by
        /// AddressBookLock.
        /// </summary>
        private BasicEmail basicMail_;
        /// <summary>
        /// Settings not tied to one author: the profile list (each entry tagged with its owner's
        /// index), the preset subject and message, the delete condition, purge days and the profile
        /// lock.
        /// </summary>
        private AdvancedMail advancedMail_;

        #region Member

        /// <summary>
        /// Author ID given to the constructor; SearchAuthorIndex compares it with the registered
        /// IDs to find index_.
        /// </summary>
        private string authorID_ = "";
        /// <summary>
        /// Position of this author in the device lists. It stays 0xFFFF until SearchAuthorIndex
        /// resolves it, and SearchAuthorIndex also sets it to 0xFFFF when the ID cannot be matched
        /// among several registered IDs.
        /// </summary>
        private ushort index_ = 0xFFFF;
        /// <summary>
        /// Maximum length of a profile name, in characters, enforced by AddMailProfile including
        /// any "_N" suffix it appends to make the name unique.
        /// </summary>
        private readonly int MaxOfProfileName = 64;
        #endregion

        #region Property

        /// <summary>端末に登録されたAuthorIDを取得する</summary>
        /// <value>登録済みAuthorID</value>
        public string AuthorID
        {
            get { return authorID_;}
        }

        /// <summary>登録済みMailProfile有無</summary>
        /// <value>true:登録あり / false:登録なし</value>
        public bool ExsitsMailProfile
        {
            get
            {
                try
                {
                    // No entry for this author's index means no list was ever created for the
                    // author, so no profile is reported.
                    if (basicMail_.authorMailList.ContainsKey(index_))
                    {
                        // 0xFFFF is the marker that CreateAuthorMailList and RemoveAllMailProfiles
                        // write for "no active profile"; any other value was set by AddMailProfile
                        // as a position in advancedMail_.profileList.
                        return (basicMail_.authorMailList[index_].activeMailProfileNo != 0xFFFF);
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    // Reached, for example, when basicMail_ was never assigned because the
                    // constructor caught a loading failure; the caller then sees false.
                    WriteErrorLog(System.Reflection.MethodInfo.GetCurrentMethod(), "Faild to get activeMailProfileNo", ex);
                    return false;
                }
            }
        }

        /// <summary>ベーシックメール設定をプロパティにして返す。</summary>
        public BasicEmail BasicEmail
        {
            get { return basicMail_; }
        }

        /// <summary>アドバンストメール設定をプロパティにして返す。</summary>
        public AdvancedMail AdvancedMail
        {
            get { return advancedMail_; }
        }

        /// <summary>メールプロフィールのロック設定が有効であるかを返す</summary>
        /// <value>true:Lockd / false:not Locked</value>
        public bool IsLockedMailProfile
        {
            get
            {
                try
                {
                    // If advancedMail_ was never assigned, this throws and the catch below reports
                    // the profile as not locked.
                    return (advancedMail_.emailProfileLockSetting == LockSetting.Lock);
                }
                catch (Exception ex)
                {
                    WriteErrorLog(System.Reflection.MethodInfo.GetCurrentMethod(), "Faild to get emailProfileLockSetting", ex);
                    return false;
                }
            }
        }

        /// <summary>Get the number of Mail profile.</summary>
        /// <value>登録済みプロフィ－ル数</value>
        public int NumOfAllMailProfile
        {
            get
            {
                try
                {
                    // Counts every profile in the list whatever its profileListAuthorId, not only
                    // this author's.
                    return advancedMail_.profileList.Count;
                }
                catch (Exception ex)
                {
                    WriteErrorLog(System.Reflection.MethodInfo.GetCurrentMethod(), "Faild to get profileList.Count", ex);
                    // A failure returns 0, which callers cannot tell apart from an empty list.
                    return 0;
                }
            }
        }

        /// <summary>端末のメール件名設定を管理する</summary>
        public string MailPresetSubject
        {
            get
            {
                try
                {
                    return advancedMail_.mailPresetSubject;
                }
                catch (Exception ex)
                {
                    WriteErrorLog(System.Reflection.MethodInfo.GetCurrentMethod(), "Faild to get MailPresetSubject", ex);
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    // Updates the setting in advancedMail_; a failure is only logged, so the
                    // caller gets no sign that the value was not applied.
                    advancedMail_.mailPresetSubject = value;
                }
                catch (Exception ex)
                {
                    WriteErrorLog(System.Reflection.MethodInfo.GetCurrentMethod(), "Faild to set MailPresetSubject", ex);
                }
            }
        }

        /// <summary>端末のメール本文設定を管理する</summary>
        public string MailPresetMessage
        {
            get
            {
                try
                {
                    return advancedMail_.mailPresetMessage;

                }
                catch (Exception ex)
                {
                    WriteErrorLog(System.Reflection.MethodInfo.GetCurrentMethod(), "Faild to get MailPresetMessage", ex);
                    // An empty string on failure is indistinguishable from a stored empty message.
                    return string.Empty;
                }
            }
            set
            {
                try
                {
                    advancedMail_.mailPresetMessage = value;
                }
                catch (Exception ex)
                {
                    WriteErrorLog(System.Reflection.MethodInfo.GetCurrentMethod(), "Faild to set MailPresetMessage", ex);
                }
            }
        }

        /// <summary>送信してから削除する設定を取得する</summary>
        public SendDeleteCondition MailDeleteSetting
        {
            get
            {
                try
                {
                    return advancedMail_.mailDeleteSetting;
                }
                catch (Exception ex)
                {
                    WriteErrorLog(System.Reflection.MethodInfo.GetCurrentMethod(), "Faild to get MailDeleteSetting", ex);
                    return SendDeleteCondition.Immediately;
                }
            }
            set
            {
                try
                {
                    advancedMail_.mailDeleteSetting = value;
                }
                catch (Exception ex)
                {
                    WriteErrorLog(System.Reflection.MethodInfo.GetCurrentMethod(), "Faild to set MailDeleteSetting", ex);
                }
            }
        }

        /// <summary>送信から削除するまでの日数を取得する</summary>
        public ushort DeletePurgeDays
        {
            get
            {
                try
                {
                    return advancedMail_.deletePurgeDays;
                }
                catch (Exception ex)
                {
                    WriteErrorLog(System.Reflection.MethodInfo.GetCurrentMethod(), "Faild to get DeletePurgeDays", ex);
                    // 0 on failure cannot be told apart from a stored value of 0.
                    return 0;
                }
            }
            set
            {
                try
                {
                    advancedMail_.deletePurgeDays = value;
                }
                catch (Exception ex)
                {
                    WriteErrorLog(System.Reflection.MethodInfo.GetCurrentMethod(), "Faild to set DeletePurgeDays", ex);
                }
            }
        }

        /// <summary>アドレステーブルのロック設定取得</summary>
        /// <value>読取専用かどうかを返す<br/> 
        /// true ：読取専用<br/>
        /// false：書込可能
        /// </value>
        public bool AddressBookLock
        {
            // Unlike its neighbours this accessor has no try/catch, so an unassigned basicMail_
            // raises the exception to the caller.
            get { return (basicMail_.basicMailLockSetting == LockSetting.Lock); }
        }

        /// <summary>メールアドレスリスト設定</summary>
        /// <value>登録済みメールアドレスのリスト</value>
        public List<string> AddressBook
        {
            get 
            {
                try
                {
                    // An author without an entry gets a new empty list that is not stored, so
                    // adding to it has no effect; assign through the setter to keep addresses.
                    if (!basicMail_.authorMailList.ContainsKey(index_))
                    {
                        return new List<string>();
                    }
                    return basicMail_.authorMailList[index_].MailAddress; 
                }
                catch (Exception ex)
                {
                    WriteErrorLog(System.Reflection.MethodInfo.GetCurrentMethod(), "Faild to get AddressBook", ex);
                    return new List<string>();
                }
            }
            set 
            {
                try
                {
                    // The setter creates the author's entry first, so assigning an address book
                    // also gives the author an entry marked as having no active profile.
                    if (!basicMail_.authorMailList.ContainsKey(index_))
                    {
                        CreateAuthorMailList(index_);
                    }

                    // If CreateAuthorMailList failed it only logged, so this indexer then throws
                    // and the catch below logs a second time.
                    basicMail_.authorMailList[index_].MailAddress = value;
                }
                catch (Exception ex)
                {
                    WriteErrorLog(System.Reflection.MethodInfo.GetCurrentMethod(), "Faild to set AddressBook", ex);
                }
            }
        }

        /// <summary>
        /// Adds an entry for the index holding the no-active-profile marker and an empty address
        /// list. Every caller here checks ContainsKey first, so an existing entry is never
        /// replaced; any failure is logged and not rethrown.
        /// </summary>
        private void CreateAuthorMailList(ushort index)
        {
            try
            {
                AuthorMailList list = new AuthorMailList();
                // 65535 equals 0xFFFF, the value ExsitsMailProfile reads as "no active profile".
                list.activeMailProfileNo = 65535;
                list.MailAddress = new List<string>();
                basicMail_.authorMailList.Add(index, list);
            }
            catch (Exception ex)
            {
                WriteErrorLog(System.Reflection.MethodInfo.GetCurrentMethod(), "Faild to add an AuthorMailList", ex);
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="device">デバイスディレクトリオブジェクト「device」</param>
        /// <param name="authorID">DSSに登録したAuthorID</param>
        public DeviceMailSettings(Device device, string authorID)
        {
            // Assigned before the try so AuthorID is available even when loading fails.
            authorID_ = authorID;

            try
            {
                // All three structures come from the same system information object. If any step
                // throws, the fields not yet loaded stay unassigned and index_ keeps 0xFFFF, and
                // the failure shows only as a log entry.
                SystemInformationSinceVer3 sysInfo = device.storageDev.odiDev.systemInfo.system3Info;
                sysInfo.GetBasicEmailSetting(out basicMail_);
                sysInfo.GetAdvancedMail(out advancedMail_);
                sysInfo.GetAuthorProfileList(out authorProfileList_);

                // Must run after authorProfileList_ is loaded, because it reads authorIDList.
                SearchAuthorIndex();
            }
            catch (Exception ex)
            {
                WriteErrorLog(System.Reflection.MethodInfo.GetCurrentMethod(), "Error occured in contructor", ex);
            }
        }

        /// <summary>ユーザIDのインデックス位置を判別する</summary>
        /// <returns>判別したインデックス位置(判別できない場合は0xFFFF)</returns>
        public ushort SearchAuthorIndex()
        {
            // Walks the registered IDs in order with exact, case-sensitive string equality, keeps
            // the first match and stores the result in index_ as well as returning it.
            WriteInfoLog(System.Reflection.MethodInfo.GetCurrentMethod(), "Enter");
            ushort tmpIndex = 0xFFFF;
            // An unloaded list throws here; during construction that exception is caught by the
            // constructor's handler.
            int size = authorProfileList_.authorIDList.Length;
            
            //MFPに登録されているAuthorIDと指定されたAuthorIDと比較してIndexを判別する
            for (ushort i = 0; i < size; i++)
            {
                if (authorProfileList_.authorIDList[i] == AuthorID)
                {
                    tmpIndex = i;
                    break;
                }
            }
            
            //見つからなかったらAuthorID登録数を判別して、条件にあう場合は0、それ以外は0xFFFF
            if (tmpIndex == 0xFFFF)
            {
                // With zero or one registered ID, an unmatched author falls back to slot 0. For
                // example, a list holding a single other ID (size 1) yields 0, while three IDs
                // with no match yield 0xFFFF and an error log.
                if (size >= 0 && size <= 1)
                {
                    tmpIndex = 0x0000;
                }
                else
                {
                    // ushort.MaxValue is the same 0xFFFF marker used for "not determined".
                    tmpIndex = ushort.MaxValue;
                    WriteErrorLog(System.Reflection.MethodInfo.GetCurrentMethod(),"Invalid AuthorID", null);
                }
            }

            index_ = tmpIndex;
            WriteInfoLog(System.Reflection.MethodInfo.GetCurrentMethod(), string.Format("Leave index = {0}", index_));

            return index_;

        }

        /// <summary>メールプロフィールを追加する</summary>
        /// Member in CfgMfEmailProfile
        /// <param name="dorvetroMailProfile">オプション:メール通報先リスト</param>
        public void AddMailProfile(CfgMfEmailProfile dorvetroMailProfile)
        {
            // Takes the part of the address before the last '@' as the profile name, so "abc@host"
            // gives "abc". An address without '@' makes LastIndexOf return -1, and Remove then
            // throws; nothing here catches that exception.
            string userName = dorvetroMailProfile.strAddress.Remove(dorvetroMailProfile.strAddress.LastIndexOf('@'));

            CfgMfEmailProfileDetail detail = dorvetroMailProfile.clsDetail;
            // Only the value 1 turns authentication on; every other number means off.
            OnOffSetting authentication =
                (1 != detail.uiOutgoingServerAuthentication) ? OnOffSetting.Off : OnOffSetting.On;

            //Add MailProfile
            AddMailProfile(userName, dorvetroMailProfile.strAddress,
                dorvetroMailProfile.strServerInformationOutgoing, (ushort)detail.uiPortSettingSMTPPort,
                (ProfileSecurityType)(int)detail.uiPortSettingSMTPSSLMode, authentication,
                dorvetroMailProfile.strAccountName, dorvetroMailProfile.strPassword);
        }

        /// <summary>端末にメールプロフィールを追加する</summary>
        /// ・Gmail
        /// ・Yahoo!
        /// ・Outlook
        /// <param name="eMailType">選択メールサーバー</param>
        /// <param name="profileName">You can enter from 1 to 16 characters in the device.</param>
        /// <param name="mailAddress">電子メールアドレス</param>
        /// <param name="password">パスワード</param>
        public void AddMailProfile(GUIControlLib.OptionDialog.EmailFTP.WebMailType eMailType,
            string profileName, string mailAddress, string password)
        {
            // Server, port, SSL mode and authentication come from the provider for the chosen web
            // mail type, not from the caller.
            var webMail
                = new GUIControlLib.OptionDialog.EmailFTP.WebMailServiceInfoProvider(eMailType,
                    GUIControlLib.OptionDialog.EmailFTP.WebMailServiceInfoProvider.AppType.DM);

            string host = webMail.GetOutgoingServerInfo().Address;
            // The port number is narrowed to ushort by a cast.
            ushort port = (ushort)webMail.GetOutgoinPortInfo().PortNum;
            ProfileSecurityType securityTybe
                = (ProfileSecurityType)webMail.GetSMTPSSLModeInfo();
            // As with the configuration overload, only 1 means authentication on.
            OnOffSetting authentication =
                webMail.GetAuthentication() != 1 ? OnOffSetting.Off : OnOffSetting.On;

            // The mail address is used both as the address and as the logon user name.
            AddMailProfile(profileName, mailAddress, host, port,
                securityTybe, authentication, mailAddress, password);
        }

        /// <summary>端末にメールプロフィールを追加する</summary>
        /// Gmailの各値はこちらから取得できる
        /// http://support.google.com/mail/bin/answer.py?hl=ja&answer=13287
        /// Yahoo!の各値はこちらから取得できる
        /// http://help.yahoo.co.jp/help/jp/ymail/settings/settings-46.html
        /// <param name="originalProfileName">端末で指定できる最大文字数は16文字</param>
        /// <param name="mailAddress">電子メールアドレスを渡す</param>
        /// <param name="serverName">電子メールサーバー名を渡す</param>
        /// <param name="Port">ポート番号を渡す</param>
        /// <param name="securityType">暗号化通信方式を渡す</param>
        /// <param name="authentication">認証レベルを渡す</param>
        /// <param name="userName">認証用ユーザーIDを渡す</param>
        /// <param name="password">認証用パスワードIDを渡す</param>
        public void AddMailProfile(string originalProfileName, string mailAddress, string serverName, ushort Port, ProfileSecurityType securityType, OnOffSetting authentication, string userName, string password)
        {
            WriteInfoLog(System.Reflection.MethodInfo.GetCurrentMethod(), "Enter");

            try
            {
                ProfileList tmpProfile = new ProfileList();
                
                // Names longer than MaxOfProfileName are cut to that length, so a 70-character
                // name keeps its first 64 characters.
                originalProfileName = (originalProfileName.Length > MaxOfProfileName)
                                                 ? originalProfileName.Remove(MaxOfProfileName)
                                                 : originalProfileName;

                // Suffixes start at "_1" and count up until IsOverlappedProfileName finds no
                // clash.
                int nameCount = 1;
                string nameForProfile = originalProfileName;
                
                // Each pass appends the next suffix to the base name, and shortens the base when
                // the two together would exceed the limit. For example, a clashing 64-character
                // name becomes its first 62 characters plus "_1"; if that also clashes, "_2" goes
                // on the same 62 characters, and at "_10" the base drops to 61 characters.
                while (IsOverlappedProfileName(nameForProfile))
                {
                    string postfix = "_" + nameCount.ToString();
                    nameCount++;
                    if (originalProfileName.Length + postfix.Length > MaxOfProfileName)
                    {
                        int deleteCount
                            = originalProfileName.Length + postfix.Length - MaxOfProfileName;
                        originalProfileName
                            = originalProfileName.Remove(originalProfileName.Length - deleteCount);
                    }
                    nameForProfile = originalProfileName + postfix;
                }

                tmpProfile.profileName = nameForProfile;
                // Tags the profile with this author's index, because the profile list holds
                // profiles of all authors.
                tmpProfile.profileListAuthorId = index_;
                tmpProfile.emailAddress = mailAddress;

                tmpProfile.serverName = serverName; 
                tmpProfile.port = Port;
                tmpProfile.securityType = securityType;
                tmpProfile.authentication = authentication;
                tmpProfile.logonUsingAccountName = userName;
                tmpProfile.logonUsingPassword = password;
                
                // The new profile goes at the end of the list, so its position is Count - 1, which
                // the step below records.
                advancedMail_.profileList.Add(tmpProfile);
                
                if (!basicMail_.authorMailList.ContainsKey(index_))
                {
                    CreateAuthorMailList(index_);
                }

                // Makes the new profile this author's active one; for example, the third profile
                // in the list gets number 2.
                basicMail_.authorMailList[index_].activeMailProfileNo = (ushort)(advancedMail_.profileList.Count - 1);

            }
            catch (Exception ex)
            {
                // Failures are only logged, so the caller cannot tell whether the profile was
                // added. A throw after the append above leaves the profile in the list without
                // making it active.
                WriteErrorLog(System.Reflection.MethodInfo.GetCurrentMethod(), "Faild to add a mail profile", ex);
            }

            WriteInfoLog(System.Reflection.MethodInfo.GetCurrentMethod(), "Leave");

        }

        /// <summary>端末に登録されている全てのメールプロフィールを削除する</summary>
        public void RemoveAllMailProfiles()
        {            
            // Resets every author's active profile to the 0xFFFF marker so that no entry keeps a
            // number pointing into the emptied list.
            foreach (ushort index in basicMail_.authorMailList.Keys)
            {
                basicMail_.authorMailList[index].activeMailProfileNo = 0xFFFF;
            }
            
            // Empties the profile list for all authors, not only this one; this method catches no
            // exceptions.
            advancedMail_.profileList.RemoveRange(0, advancedMail_.profileList.Count);
        }

        /// <summary>ProfileNameの重複チェックを行う</summary>
        /// <param name="profileName">端末で指定できる最大文字数は16文字</param>
        /// <returns>true:該当あり / false:一致なし</returns> 
        public bool IsOverlappedProfileName(string profileName)
        {
            // Checks the profiles of every author, ignoring trailing whitespace on both sides, so
            // "abc " and "abc" count as the same name; the comparison is otherwise case-sensitive.
            foreach (ProfileList profile in advancedMail_.profileList)
            {
                if (profile.profileName.TrimEnd() == profileName.TrimEnd())
                {
                    WriteInfoLog(System.Reflection.MethodInfo.GetCurrentMethod(), "ProfileName is overlapped.");
                    return true;
                }
            }

            WriteInfoLog(System.Reflection.MethodInfo.GetCurrentMethod(), "ProfileName is not overlapped.");
            return false;
        }

        #endregion

        #region Log

        /// <summary>
        /// Logs under the declaring type and method name of the given MethodBase, and passes the
        /// exception to the log only when one is supplied.
        /// </summary>
        protected void WriteErrorLog(System.Reflection.MethodBase method, string message, Exception ex = null)
        {
            if (ex == null)
            {
                Log.Output(Log.LogType.Error, method.DeclaringType.ToString(), method.Name, message);
            }
            else
            {
                Log.Output(Log.LogType.Error, method.DeclaringType.ToString(), method.Name, message, ex);
            }
        }

        /// <summary>
        /// Info-level counterpart, used for the Enter and Leave traces.
        /// </summary>
        protected void WriteInfoLog(System.Reflection.MethodBase method, string message)
        {
            Log.Output(Log.LogType.Info, method.DeclaringType.ToString(), method.Name, message);
        }
        #endregion

    }
}
