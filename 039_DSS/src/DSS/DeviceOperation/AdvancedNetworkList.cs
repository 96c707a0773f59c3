/*
 * Holds a recorder's Wi-Fi, dictation-sending and saved-network settings, each paired with a lock
 * value, and keeps the saved networks as a list of basic or enterprise entries that share one
 * abstract base. Clone copies only the top object, so the copy and the original share one network
 * list. DeepClone builds a new list through CloneNetworkListSetting, which copies each entry
 * according to its security type. Each entry carries the index it had on the device, or the 65535
 * sentinel when none was found.
 */
using System;
using System.Collections.Generic;

namespace DSS.DeviceOperation
{
    /// <summary>
    /// Advanced Network Listの情報を持つクラス
    /// </summary>
    public class AdvancedNetworkList : ICloneable
    {
        /// <summary>
        /// Wifi設定
        /// </summary>
        public OnOffSetting                 wifiSetting;
        /// <summary>
        /// Wifi設定ロック情報
        /// </summary>
        public LockSetting                  wifiLockSetting;
        /// <summary>
        /// 口述伝送設定
        /// </summary>
        public OnOffSetting                 sendDictationsSetting;
        /// <summary>
        /// 口述伝送設定ロック情報
        /// </summary>
        public LockSetting                  sendDictationsLockSetting;
        /// <summary>
        /// Network List設定
        /// </summary>
        public List<AbstractNetworkList>    networkListSetting = new List<AbstractNetworkList>();
        /// <summary>
        /// Network Listロック情報
        /// </summary>
        public LockSetting                  networkListLockSetting;

        #region ICloneable メンバ
        /// <summary>
        /// Shallow copy: networkListSetting still points at the same list, so adding or removing
        /// networks through the copy also changes the original; use DeepClone when the list must be
        /// independent.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
        /// <summary>
        /// インスタンスのクローンを作成する
        /// </summary>
        /// <returns>作成したインスタンス（含：インスタンスの設定リストetc）</returns>
        public AdvancedNetworkList DeepClone()
        {
            // The setting and lock fields are copied as they are, and the network list is replaced
            // by a fresh list of per-entry copies, so editing entries in the result leaves this
            // instance untouched.
            return new AdvancedNetworkList
            {
                wifiSetting = this.wifiSetting,
                wifiLockSetting = this.wifiLockSetting,
                sendDictationsSetting      = this.sendDictationsSetting,
                sendDictationsLockSetting  = this.sendDictationsLockSetting,
                networkListLockSetting = this.networkListLockSetting,
                networkListSetting = CloneNetworkListSetting()
            };
        }

        /// <summary>
        /// NetworkListSettingのディープコピー
        /// </summary>
        /// <returns></returns>
        public List<AbstractNetworkList> CloneNetworkListSetting()
        {
            List<AbstractNetworkList> rslt = new List<AbstractNetworkList>();
            // A null list makes this loop throw, and a null entry throws at the securityType check
            // below.
            foreach (var item in this.networkListSetting)
            {
                // The cast is chosen from securityType, not from the runtime type: an entry marked
                // IEEE802_1X must be a NetworkListEnterprise and any other entry a
                // NetworkListBasic, or the cast throws InvalidCastException. In both branches the
                // base MemberwiseClone returns an object of the entry's own type, with its string
                // fields shared, which is enough because strings cannot change.
                if (item.securityType == NetworkSecurityType.IEEE802_1X)
                {
                    rslt.Add((AbstractNetworkList)((NetworkListEnterprise)item).Clone());
                }
                else
                {
                    rslt.Add((AbstractNetworkList)((NetworkListBasic)item).Clone());
                }
            }
            return rslt;
        }
        #endregion
    }

    /// <summary>
    /// NetworkListの抽象クラス
    /// </summary>
    public abstract class AbstractNetworkList : ICloneable
    {
        /// <summary>
        /// デバイスから読込んだ際にインデックスが見つからなかった場合はこの値が入ります
        /// </summary>
        public const ushort INDEX_NOT_LOAD_DEVICE = 65535;

        /// <summary>デバイスから読込んだ際のインデックス</summary>
        public ushort indexFromDevice = INDEX_NOT_LOAD_DEVICE;

        /// <summary>ネットワーク名（ 1 - 32 characters）</summary>
        public string networkName;

        /// <summary>
        /// 認証方式
        /// </summary>
        public NetworkSecurityType securityType;

        #region ICloneable メンバ
        /// <summary>
        /// MemberwiseClone keeps the runtime subclass, so this one base method copies both
        /// NetworkListBasic and NetworkListEnterprise along with all their fields.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion
    }

    /// <summary>
    /// NetworkListのBasicクラス
    /// </summary>
    public class NetworkListBasic : AbstractNetworkList
    {
        /// <summary>ネットワーク認証キー（41 characters）</summary>
        public string securityKey;
    }

    /// <summary>
    /// NetworkListのEnterpriseクラス
    /// </summary>
    public class NetworkListEnterprise : AbstractNetworkList
    {
        /// <summary>ネットワーク認証方式</summary>
        public EAPMethod eapMethod;
        /// <summary>匿名ID</summary>
        public string anonymousId;
        /// <summary>id</summary>
        public string id;
        /// <summary>パスワード</summary>
        public string password;
        /// <summary>認証方式</summary>
        public Phase2Auth phase2Auth;
        /// <summary>CA証明書ファイル名</summary>
        public string caCertificateFilename;
        /// <summary>CA証明書名</summary>
        public string caCertificateName;
        /// <summary>ユーザー証明書ファイル名</summary>
        public string userCertificateFilename;
        /// <summary>ユーザー証明書名</summary>
        public string userCertificateName;
        /// <summary>ユーザー証明書パスワード</summary>
        public string userCertificatePassword;
    }
}
