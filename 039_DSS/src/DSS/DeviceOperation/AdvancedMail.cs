using System;
using System.Collections.Generic;

namespace DSS.DeviceOperation
{
    #region AdvancedMailクラス
    
    /// <summary>
    /// Advanced Mailの情報を管理するクラス
    /// </summary>
    public class AdvancedMail : ICloneable
    {
        /// <summary>
        /// Advanced Mail Listのロック情報
        /// </summary>
        public LockSetting                      emailProfileLockSetting;

        /// <summary>
        /// The list starts empty, so profileList is not null on a new object. The setter accepts
        /// any list, including null, and DeepClone's loop would then fail on it.
        /// </summary>
        private List<ProfileList>               profileList_ = new List<ProfileList>();
        /// <summary>
        /// Advanced Mail List
        /// </summary>
        public List<ProfileList> profileList
        {
            get { return profileList_; }
            set { profileList_ = value; }
        }

        /// <summary>
        /// Mail Preset情報のロック
        /// </summary>
        public LockSetting                      mailPresetLockSetting;
        /// <summary>
        /// メールテンプレート件名
        /// </summary>
        public string                           mailPresetSubject;
        /// <summary>
        /// メールテンプレート本文
        /// </summary>
        public string                           mailPresetMessage;
        /// <summary>
        /// Advanced Mailのロック情報
        /// </summary>
        public LockSetting                      mailDeleteLockSetting;
        /// <summary>
        /// Rec Fileの送信後削除設定
        /// </summary>
        public SendDeleteCondition              mailDeleteSetting;
        /// <summary>
        /// パージ経過日数
        /// </summary>
        public ushort                           deletePurgeDays;

        #region ICloneable メンバ
        /// <summary>
        /// インスタンスのクローンを作成する
        /// </summary>
        /// <returns>作成したインスタンス</returns>
        public object Clone()
        {
            // This is a shallow copy: profileList is shared, so adding or removing a profile
            // through the clone affects both objects.
            return MemberwiseClone();
        }
        /// <summary>
        /// インスタンスのクローンを作成する
        /// </summary>
        /// <returns>作成したインスタンス（含：インスタンスの設定リストetc）</returns>
        public AdvancedMail DeepClone()
        {
            AdvancedMail temp = new AdvancedMail();

            temp.emailProfileLockSetting = this.emailProfileLockSetting;

            // A new list is built so the clone's profiles can be added, removed or reordered
            // without touching the original.
            temp.profileList = new List<ProfileList>();
            foreach(var item in this.profileList)
            {
               // ProfileList.Clone is memberwise, and ProfileList holds no collections, so each
               // copied profile can be edited separately. A null entry throws
               // NullReferenceException.
               temp.profileList.Add( (ProfileList)item.Clone() ); 
            }

            // The remaining fields are copied by assignment. The strings among them are immutable,
            // so sharing them is harmless.
            temp.mailPresetLockSetting = this.mailPresetLockSetting;
            temp.mailPresetSubject = this.mailPresetSubject;
            temp.mailPresetMessage = this.mailPresetMessage;
            temp.mailDeleteLockSetting = this.mailDeleteLockSetting;
            temp.mailDeleteSetting = this.mailDeleteSetting;
            temp.deletePurgeDays = this.deletePurgeDays;

            return temp;
        }
        #endregion
    }
    
    /// <summary>
    /// Email Profileの情報を持つクラス
    /// </summary>
    public class ProfileList : ICloneable
    {
        /// <summary>
        /// プロファイル名
        /// </summary>
        public string                           profileName;
        /// <summary>
        /// プロファイルを持つ作成者ID
        /// </summary>
        public ushort                           profileListAuthorId;
        /// <summary>
        /// 参考ユーザー情報（DSS Player使用時、情報表示用）
        /// </summary>
        public string                           authorId;
        /// <summary>
        /// ポート番号
        /// </summary>
        public ushort                           port = 25;
        /// <summary>
        /// 蜂時アドレス
        /// </summary>
        public string                           emailAddress;
        /// <summary>
        /// SMTPサーバー
        /// </summary>
        public string                           serverName;
        /// <summary>
        /// 暗号化プロトコル
        /// </summary>
        public ProfileSecurityType              securityType;
        /// <summary>
        /// SMTP認証のオン・オフ
        /// </summary>
        public OnOffSetting                     authentication;
        /// <summary>
        /// SMTP認証のタイプ
        /// </summary>
        public ProfileSMTPAuthenticationType    logonType;
        /// <summary>
        /// アカウント名
        /// </summary>
        public string                           logonUsingAccountName;
        /// <summary>
        /// アカウントパスワード
        /// </summary>
        public string                           logonUsingPassword;
        /// <summary>
        /// 受信メールポート番号
        /// </summary>
        public ushort                           incomingPort = 110;
        /// <summary>
        /// 受信メールサーバー
        /// </summary>
        public string                           incomingServerName;
        /// <summary>
        /// 受信プロトコル種類
        /// </summary>
        public ProfileSecurityType              incomingSecurityType;
        /// <summary>
        /// アカウント名
        /// </summary>
        public string                           incomingAccountName;
        /// <summary>
        /// パスワード
        /// </summary>
        public string                           incomingPassword;
        #region ICloneable メンバ
        /// <summary>
        /// インスタンスのクローンを作成する
        /// </summary>
        /// <returns>作成したインスタンス</returns>
        public object Clone()
        {
            // Every field is copied as it is. There are no nested lists to copy.
            return MemberwiseClone();
        }
        #endregion
    }
    #endregion
}
