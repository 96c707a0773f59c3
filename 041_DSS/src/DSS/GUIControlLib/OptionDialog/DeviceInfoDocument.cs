/*
 * Builds a fixed-width plain-text report of a recorder's settings and writes it to a file in one
 * call. The settings objects arrive through one of the constructors or through the write-only
 * properties, and nothing is read from them until Write runs. Write calls one section builder per
 * block in a fixed order and appends each returned string to a single StringBuilder. Each builder
 * picks its rows and labels from the device type. Most rows pair a label row from GetDataString or
 * GetHeaderDataString, with the value right-aligned to column 110, with a right-aligned dashed
 * underline from GetDataLineString. Every settings object that a selected section reads must
 * therefore be set before Write is called.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DSS.DeviceOperation;
using System.Resources;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// <para>デバイスの情報をドキュメントに保存する機能を有したクラスです。</para>
    /// </summary>
    public class DeviceInfoDocument
    {
        #region 内部定数
        /// <summary>
        /// Width in characters that padded rows and header rules are built to. Values are
        /// right-aligned so they end at this column, and underlines end here too.
        /// GetJoinStringComunAndData, GetDataLineString and the header loops all pad against this
        /// value, so changing it widens or narrows every row of the report together.
        /// </summary>
        private const int MaxCharCountAtLine = 110;
        /// <summary>
        /// Shortest underline GetDataLineString draws. A short value such as ON still gets a
        /// 15-dash rule instead of a 3-dash one, so short values line up visually.
        /// </summary>
        private const int MinUnderLineLength = 15;
        private const string SettingOn = "ON";
        private const string SettingOff = "OFF";
        /// <summary>
        /// Suffix added after a value whose lock flag is Locked, giving for example "OFF (Locked)".
        /// It is appended before padding and underlining, so it counts toward the value's width and
        /// underline length.
        /// </summary>
        private const string SettingLocked = " (Locked)";
        /// <summary>
        /// YES/NO is used for flag-style answers and ON/OFF for switch-style settings. The choice
        /// is made per row in the section builders, so the same OnOffSetting type can print either
        /// way depending on the row.
        /// </summary>
        private const string SettingYes = "YES";
        private const string SettingNo = "NO";
        #endregion 内部定数

        #region 内部変数
        /// <summary>
        /// The parameterless constructor leaves this at DS7000 and every settings field unset. The
        /// type selects the Hands Free section and many per-model rows, so the DeviceType setter
        /// should be called before Write when the target model differs.
        /// </summary>
        private DeviceSettingUC.DeviceType deviceType = DeviceSettingUC.DeviceType.DS7000;
        /// <summary>
        /// Only the header reads this. When it is null, the firmware version and serial number are
        /// left blank instead of being queried from the device.
        /// </summary>
        private Device device;
        private BasicGeneralSetting basicGeneralInfo;
        private BasicPlaybackSetting basicPlaybackInfo;
        private BasicRecordingSetting basicRecordingInfo;
        private BasicDisplaySetting basicDisplayInfo;
        /// <summary>
        /// Taken from BasicDisplayWndData by the constructors. It has no row of its own and is
        /// printed as the Use PC Settings part of the Date Format row.
        /// </summary>
        private bool usePCTimeSetting;
        private AdvancedGeneralSetting advancedGeneralInfo;
        private AdvancedDisplaySetting advancedDisplayInfo;
        private SecuritySetting securityInfo;
        private AuthorProfileList authorProfileInfo;
        private WorkTypeList workTypeInfo;
        private FolderPropertyList folderInfo;
        private DictationSetting dictationInfo;
        private FunctionButtonSetting buttonSettings;
        /// <summary>
        /// The fourteen-argument constructor sets this to null. GetAdministrativeHandsFreeString
        /// reads footPedalInfo from it without a null check, so it must be set for every device
        /// type that Write sends through the Hands Free section.
        /// </summary>
        private DeviceInformationManager.HandsFreeWndData hansFreeWndInfo;
        /// <summary>
        /// Read only for DeviceType.DS9500, together with the network list, basic e-mail and
        /// advanced mail fields below. The two shorter constructors leave all four unset.
        /// </summary>
        private AdvancedWirelessDownload advancedWirelessDownloadInfo;
        private AdvancedNetworkList advancedNetworkListInfo;
        private BasicEmail basicEmailInfo;
        private AdvancedMail advancedMailInfo;
        #endregion 内部変数

        #region 公開プロパティ
        /// <summary>
        /// <para>デバイスの型を更新する際に使用します。</para>
        /// </summary>
        /// <value>デバイスの型</value>
        public DeviceSettingUC.DeviceType DeviceType
        {
            // Each property pairs a public setter with a private getter, so callers can only hand
            // data in. The section builders read it back through these getters, and a few read the
            // backing fields directly, which hold the same storage.
            set
            {
                this.deviceType = value;
            }
            private get
            {
                return deviceType;
            }
        }
        public DeviceOperation.Device Device
        {
            set
            {
                this.device = value;
            }
            private get
            {
                return device;
            }
        }
        public DeviceOperation.BasicGeneralSetting BasicGeneralInfo
        {
            set
            {
                this.basicGeneralInfo = value;
            }
            private get
            {
                return basicGeneralInfo;
            }
        }
        public DeviceOperation.BasicPlaybackSetting BasicPlaybackInfo
        {
            set
            {
                this.basicPlaybackInfo = value;
            }
            private get
            {
                return basicPlaybackInfo;
            }
        }
        public DeviceOperation.AdvancedGeneralSetting AdvancedGeneralInfo
        {
            set
            {
                this.advancedGeneralInfo = value;
            }
            private get
            {
                return advancedGeneralInfo;
            }
        }
        public DeviceOperation.BasicRecordingSetting BasicRecordingInfo
        {
            set
            {
                this.basicRecordingInfo = value;
            }
            private get
            {
                return basicRecordingInfo;
            }
        }
        public DeviceOperation.BasicDisplaySetting BasicDisplayInfo
        {
            set
            {
                this.basicDisplayInfo = value;
            }
            private get
            {
                return basicDisplayInfo;
            }
        }
        public bool UsePCTimeSetting
        {
            set
            {
                this.usePCTimeSetting = value;
            }
            private get
            {
                return usePCTimeSetting;
            }
        }
        public DeviceOperation.AdvancedDisplaySetting AdvancedDisplayInfo
        {
            set
            {
                this.advancedDisplayInfo = value;
            }
            private get
            {
                return advancedDisplayInfo;
            }
        }
        public DeviceOperation.SecuritySetting SecurityInfo
        {
            set
            {
                this.securityInfo = value;
            }
            private get
            {
                return securityInfo;
            }
        }
        public DeviceOperation.AuthorProfileList AuthorProfileInfo
        {
            set
            {
                this.authorProfileInfo = value;
            }
            private get
            {
                return authorProfileInfo;
            }
        }
        public DeviceOperation.WorkTypeList WorkTypeInfo
        {
            set
            {
                this.workTypeInfo = value;
            }
            private get
            {
                return workTypeInfo;
            }
        }
        public DeviceOperation.FolderPropertyList FolderInfo
        {
            set
            {
                this.folderInfo = value;
            }
            private get
            {
                return folderInfo;
            }
        }
        public DeviceOperation.DictationSetting DictationInfo
        {
            set
            {
                this.dictationInfo = value;
            }
            private get
            {
                return dictationInfo;
            }
        }
        public DeviceOperation.FunctionButtonSetting ButtonSettings
        {
            set
            {
                this.buttonSettings = value;
            }
            private get
            {
                return buttonSettings;
            }
        }
        /// <summary>
        /// Setting this after the fourteen-argument constructor is what lets the Hands Free section
        /// run for the seven device types that include it.
        /// </summary>
        public DeviceInformationManager.HandsFreeWndData HansFreeWndInfo
        {
            set
            {
                this.hansFreeWndInfo = value;
            }
            private get
            {
                return hansFreeWndInfo;
            }
        }
        public DeviceOperation.AdvancedWirelessDownload WirelessDownloadInfo
        {
            set
            {
                this.advancedWirelessDownloadInfo = value;
            }
            private get
            {
                return advancedWirelessDownloadInfo;
            }
        }
        public DeviceOperation.AdvancedNetworkList NetworkListInfo
        {
            set
            {
                this.advancedNetworkListInfo = value;
            }
            private get
            {
                return advancedNetworkListInfo;
            }
        }
        public DeviceOperation.BasicEmail BasicEmailInfo
        {
            set
            {
                this.basicEmailInfo = value;
            }
            private get
            {
                return basicEmailInfo;
            }
        }
        public DeviceOperation.AdvancedMail AdvancedMailInfo
        {
            set
            {
                this.advancedMailInfo = value;
            }
            private get
            {
                return advancedMailInfo;
            }
        }

        #endregion 公開プロパティ

        /// <summary>
        /// <para>デフォルトコンストラクタです。</para>
        /// </summary>
        public DeviceInfoDocument()
        {
        }

        /// <summary>
        /// Full form that takes every settings object, including wireless download, network list
        /// and both e-mail objects, which Write reads only for DeviceType.DS9500.
        /// basicDisplayWndInfo is split into the display settings and the use-PC-time flag, so it
        /// is dereferenced here. Every value is stored through the property setters as given, with
        /// no validation.
        /// </summary>
        public DeviceInfoDocument(
            DeviceSettingUC.DeviceType deviceType,
            DeviceOperation.Device device,
            DeviceOperation.BasicGeneralSetting basicGeneralInfo,
            DeviceOperation.BasicPlaybackSetting basicPlaybackInfo,
            DeviceOperation.BasicRecordingSetting basicRecordingInfo,
            DeviceInformationManager.BasicDisplayWndData basicDisplayWndInfo,
            DeviceOperation.AdvancedGeneralSetting advancedGeneralInfo,
            DeviceOperation.AdvancedDisplaySetting advancedDisplayInfo,
            DeviceOperation.SecuritySetting securityInfo,
            DeviceOperation.AuthorProfileList authorProfileInfo,
            DeviceOperation.WorkTypeList workTypeInfo,
            DeviceOperation.FolderPropertyList folderInfo,
            DeviceOperation.DictationSetting dictationInfo,
            DeviceOperation.FunctionButtonSetting buttonSettings,
            DeviceInformationManager.HandsFreeWndData hansFreeWndInfo,
            DeviceOperation.AdvancedWirelessDownload wirelessDownload,
            DeviceOperation.AdvancedNetworkList networkList,
            DeviceOperation.BasicEmail basicEmail,
            DeviceOperation.AdvancedMail advancedMail)
        {
            // The setters only store values and none reads another field, so the order of these
            // assignments has no effect on the result.
            this.DeviceType = deviceType;
            this.Device = device;

            this.BasicGeneralInfo = basicGeneralInfo;
            this.BasicPlaybackInfo = basicPlaybackInfo;
            this.BasicRecordingInfo = basicRecordingInfo;

            // The display window bundle is unpacked into two fields. Its settings object feeds
            // GetCommonDisplayString and its flag feeds the Date Format row.
            this.BasicDisplayInfo = basicDisplayWndInfo.basicDisplayInfo;
            this.UsePCTimeSetting = basicDisplayWndInfo.usePCTimeSetting;

            this.AdvancedGeneralInfo = advancedGeneralInfo;
            this.AdvancedDisplayInfo = advancedDisplayInfo;

            this.SecurityInfo = securityInfo;

            this.AuthorProfileInfo = authorProfileInfo;

            this.WorkTypeInfo = workTypeInfo;

            this.FolderInfo = folderInfo;

            this.DictationInfo = dictationInfo;

            this.ButtonSettings = buttonSettings;

            this.HansFreeWndInfo = hansFreeWndInfo;

            this.WirelessDownloadInfo = wirelessDownload;

            this.NetworkListInfo = networkList;

            this.BasicEmailInfo = basicEmail;

            this.AdvancedMailInfo = advancedMail;
        }

        /// <summary>
        /// Same as the full constructor but without the wireless download, network list and both
        /// e-mail objects, which stay unset. Write reads those only for DS9500, so a DS9500 report
        /// built with this form needs them supplied through the setters first.
        /// </summary>
        public DeviceInfoDocument(
            DeviceSettingUC.DeviceType deviceType,
            DeviceOperation.Device device,
            DeviceOperation.BasicGeneralSetting basicGeneralInfo,
            DeviceOperation.BasicPlaybackSetting basicPlaybackInfo,
            DeviceOperation.BasicRecordingSetting basicRecordingInfo,
            DeviceInformationManager.BasicDisplayWndData basicDisplayWndInfo,
            DeviceOperation.AdvancedGeneralSetting advancedGeneralInfo,
            DeviceOperation.AdvancedDisplaySetting advancedDisplayInfo,
            DeviceOperation.SecuritySetting securityInfo,
            DeviceOperation.AuthorProfileList authorProfileInfo,
            DeviceOperation.WorkTypeList workTypeInfo,
            DeviceOperation.FolderPropertyList folderInfo,
            DeviceOperation.DictationSetting dictationInfo,
            DeviceOperation.FunctionButtonSetting buttonSettings,
            DeviceInformationManager.HandsFreeWndData hansFreeWndInfo)
        {
            // Apart from leaving the wireless and e-mail fields untouched, this body assigns the
            // same fields from the same arguments as the full constructor.
            this.DeviceType = deviceType;
            this.Device = device;

            this.BasicGeneralInfo = basicGeneralInfo;
            this.BasicPlaybackInfo = basicPlaybackInfo;
            this.BasicRecordingInfo = basicRecordingInfo;

            this.BasicDisplayInfo = basicDisplayWndInfo.basicDisplayInfo;
            this.UsePCTimeSetting = basicDisplayWndInfo.usePCTimeSetting;

            this.AdvancedGeneralInfo = advancedGeneralInfo;
            this.AdvancedDisplayInfo = advancedDisplayInfo;

            this.SecurityInfo = securityInfo;

            this.AuthorProfileInfo = authorProfileInfo;

            this.WorkTypeInfo = workTypeInfo;

            this.FolderInfo = folderInfo;

            this.DictationInfo = dictationInfo;

            this.ButtonSettings = buttonSettings;

            this.HansFreeWndInfo = hansFreeWndInfo;
        }

        /// <summary>
        /// Shortest form, which also sets the hands-free data to null. Write builds the Hands Free
        /// section for DS5500, DS7000, DS9000, DS9100, DS9500, DS3500 and DS5000, and that section
        /// dereferences the hands-free data. For those types HansFreeWndInfo must be set
        /// afterwards, and for DS9500 the wireless and e-mail objects as well.
        /// </summary>
        public DeviceInfoDocument(
            DeviceSettingUC.DeviceType deviceType,
            DeviceOperation.Device device,
            DeviceOperation.BasicGeneralSetting basicGeneralInfo,
            DeviceOperation.BasicPlaybackSetting basicPlaybackInfo,
            DeviceOperation.BasicRecordingSetting basicRecordingInfo,
            DeviceInformationManager.BasicDisplayWndData basicDisplayWndInfo,
            DeviceOperation.AdvancedGeneralSetting advancedGeneralInfo,
            DeviceOperation.AdvancedDisplaySetting advancedDisplayInfo,
            DeviceOperation.SecuritySetting securityInfo,
            DeviceOperation.AuthorProfileList authorProfileInfo,
            DeviceOperation.WorkTypeList workTypeInfo,
            DeviceOperation.FolderPropertyList folderInfo,
            DeviceOperation.DictationSetting dictationInfo,
            DeviceOperation.FunctionButtonSetting buttonSettings)
        {
            this.DeviceType = deviceType;
            this.Device = device;

            this.BasicGeneralInfo = basicGeneralInfo;
            this.BasicPlaybackInfo = basicPlaybackInfo;
            this.BasicRecordingInfo = basicRecordingInfo;

            this.BasicDisplayInfo = basicDisplayWndInfo.basicDisplayInfo;
            this.UsePCTimeSetting = basicDisplayWndInfo.usePCTimeSetting;

            this.AdvancedGeneralInfo = advancedGeneralInfo;
            this.AdvancedDisplayInfo = advancedDisplayInfo;

            this.SecurityInfo = securityInfo;

            this.AuthorProfileInfo = authorProfileInfo;

            this.WorkTypeInfo = workTypeInfo;

            this.FolderInfo = folderInfo;

            this.DictationInfo = dictationInfo;

            this.ButtonSettings = buttonSettings;

            // An explicit null rather than an unset default. The hands-free section reads
            // footPedalInfo from this value without checking it.
            this.HansFreeWndInfo = null;
        }

        /// <summary>
        /// <para>デバイス情報を指定したパスに記録します</para>
        /// </summary>
        /// <param name="filePath">デバイス情報を記録するパス</param>
        public void Write(string filePath)
        {
            // One buffer collects every section in the order written below. Nothing reaches the
            // file until the final WriteAllText, so an exception thrown by any section builder
            // leaves an existing file at filePath unchanged.
            StringBuilder document = new StringBuilder();

            // 型名の取得(多言語対応の関係でここで取得しています)
            string modelName = this.GetDeviceModelName();

            // ヘッダの記述
            string headerString = this.GetHeaderString(modelName);
            // The header ends with its own line break and short underline. The blank line appended
            // next separates it from the Common Settings title.
            document.Append(headerString);

            // 「共通設定」の記述
            document.AppendLine();
            // Section titles are plain bracketed lines with no padding or underline. Each section
            // builder then opens its own block with a dash-prefixed subheading such as -General.
            document.AppendLine("[Common Settings]");

            // 「共通設定-General」の記述
            string commonGeneralString = this.GetCommonGeneralString();
            // Common General reads BasicGeneralInfo and BasicPlaybackInfo, and for most models
            // also AdvancedGeneralInfo. That last object must therefore be set even though it
            // belongs to the administrative settings.
            document.Append(commonGeneralString);

            // 「共通設定-Recording」の記述
            string commonRecordingString = this.GetCommonRecordingString();
            document.Append(commonRecordingString);

            // 「共通設定-Display」の記述
            string commonDisplayString = this.GetCommonDisplayString();
            document.Append(commonDisplayString);

            // 「共通設定-E-mail」の記述
            if (deviceType == DeviceSettingUC.DeviceType.DS9500)
            {
                // The common E-mail block is only for DS9500. It reads BasicEmailInfo,
                // AuthorProfileInfo and AdvancedMailInfo, and the two shorter constructors leave
                // the e-mail objects unset.
                string commonEmailString = this.GetCommonEmailString();
                document.Append(commonEmailString);
            }

            // 「管理者設定」の記述
            document.AppendLine();
            document.AppendLine("[Administrative Settings]");

            // 「管理者設定-General」の記述
            string administrativeGeneralString = this.GetAdministrativeGeneralString();
            // Administrative sections run in a fixed order, and each builder returns a
            // self-contained block that starts with its own subheading. Reordering these calls
            // reorders the report without other changes.
            document.Append(administrativeGeneralString);

            // 「管理者設定-Display」の記述
            string administrativeDisplayString = this.GetAdministrativeDisplayString();
            // Administrative Display reads AdvancedDisplayInfo and picks rows by model, including
            // the DS9500-only file information row and the LED colour rows.
            document.Append(administrativeDisplayString);

            // 「管理者設定-Device Security」の記述
            string administrativeDeviceSecurityString = this.GetAdministrativeDeviceSecurityString();
            // Device Security reads only SecurityInfo. Its read-only-mode row depends on
            // IsDataLossPreventionSupportedDeviceModel.
            document.Append(administrativeDeviceSecurityString);

            // 「管理者設定-Author List」の記述
            string administrativeAuthorListString = this.GetAdministrativeAuthorListString();
            // Author List and Worktype List do not depend on each other. Device Folders below
            // looks up worktype names by index in WorkTypeInfo, so WorkTypeInfo must be set before
            // Write.
            document.Append(administrativeAuthorListString);

            // 「管理者設定-Worktype List」の記述
            string administrativeWorktypeListString = this.GetAdministrativeWorktypeListString();
            document.Append(administrativeWorktypeListString);

            // 「管理者設定-Device Folders」の記述
            string administrativeDeviceFolderString = this.GetAdministrativeDeviceFolderString();
            document.Append(administrativeDeviceFolderString);

            // 「管理者設定-Recording」の記述
            string administrativeRecordingString = this.GetAdministrativeRecordingString();
            // Administrative Recording reads DictationInfo for the DSS format, record function and
            // file download rows.
            document.Append(administrativeRecordingString);

            // 「管理者設定-Programmable Buttons」の記述
            string administrativeProgrammableButtonString = this.GetAdministrativeProgrammableButtonString();
            // Programmable Buttons reads ButtonSettings. Its per-mode function lists must be
            // indexable at the F1 to F3 entry numbers that GetCustomButtonEntryNo finds.
            document.Append(administrativeProgrammableButtonString);

            // 「管理者設定-Hands Free」の記述
            if (deviceType == DeviceSettingUC.DeviceType.DS5500
                || deviceType == DeviceSettingUC.DeviceType.DS7000
                || deviceType == DeviceSettingUC.DeviceType.DS9000
                || deviceType == DeviceSettingUC.DeviceType.DS9100
                || deviceType == DeviceSettingUC.DeviceType.DS9500
                || deviceType == DeviceSettingUC.DeviceType.DS3500
                || deviceType == DeviceSettingUC.DeviceType.DS5000)
            {
                // DS3400 and any type not listed skip this section. That is the only case in which
                // HansFreeWndInfo may stay null.
                string administrativeHandsFreeString = this.GetAdministrativeHandsFreeString();
                document.Append(administrativeHandsFreeString);
            }

            // The three wireless and e-mail sections are only for DS9500. They are appended after
            // Hands Free, so they close the report for that model.
            if (deviceType == DeviceSettingUC.DeviceType.DS9500)
            {
                // 「管理者設定-Wireless Network」の記述
                string administrativeWirelessNetworkString = this.GetAdministrativeWirelessNetworkString();
                document.Append(administrativeWirelessNetworkString);

                // 「管理者設定-Wireless Download」の記述
                string administrativeWirelessDownloadString = this.GetAdministrativeWirelessDownloadString();
                document.Append(administrativeWirelessDownloadString);

                // 「管理者設定-E-mail」の記述
                string administrativeEmailString = this.GetAdministrativeEmailString();
                document.Append(administrativeEmailString);
            }

            // WriteAllText creates or overwrites the file at filePath with UTF-8 text. Path and
            // I/O exceptions propagate to the caller unhandled.
            System.IO.File.WriteAllText(filePath, document.ToString());
        }

        /// <summary>
        /// <para>デバイスモデル名を取得します</para>
        /// </summary>
        /// <returns>デバイスモデル名</returns>
        private string GetDeviceModelName()
        {
            // Maps the device type to the label printed in the header title. An unmatched type
            // gives an empty label, so the title then reads " RECORDER SETTING " with nothing
            // before it.
            string modelName = string.Empty;
            switch (this.DeviceType)
            {
                case DeviceSettingUC.DeviceType.DS5500: modelName = "DS-5500"; break;
                case DeviceSettingUC.DeviceType.DS7000: modelName = "DS-7000"; break;
                case DeviceSettingUC.DeviceType.DS9000: modelName = "DS-9000"; break;
                case DeviceSettingUC.DeviceType.DS9100: modelName = "DS-9100"; break;
                case DeviceSettingUC.DeviceType.DS9500: modelName = "DS-9500"; break;
                case DeviceSettingUC.DeviceType.DS3500: modelName = "DS-3500"; break;
                case DeviceSettingUC.DeviceType.DS5000: modelName = "DS-5000"; break;
                case DeviceSettingUC.DeviceType.DS3400: modelName = "DS-3400"; break;
                // デバイスの型が認識できなかったときは空文字を返す
                default: modelName = string.Empty; break;
            }
            return modelName;
        }

        /// <summary>
        /// <para>ヘッダの文字列を取得します</para>
        /// </summary>
        /// <param name="headerModelName">ヘッダの型名部分</param>
        /// <returns>ヘッダの文字列</returns>
        private string GetHeaderString(string headerModelName)
        {
            // Builds the report banner in this order: a rule of 110 equals signs, a title line
            // indented by 27 spaces, a second rule, the current date, and three label rows, each
            // followed by a short underline. Two of those label rows carry no value and one
            // carries the serial number.
            StringBuilder append = new StringBuilder();

            string versionString = string.Empty;
            string versionDateString = string.Empty;
            string serialNumberString = string.Empty;
            // Version, date and serial number are queried only when a device was supplied.
            // Otherwise they stay empty, so the firmware part of the title and the serial value
            // are omitted.
            if (this.Device != null)
            {
                this.Device.GetVersion(out versionString, out versionDateString);
                this.Device.GetSerialNumber(out serialNumberString);
            }
            for (int line = 0; line < MaxCharCountAtLine; ++line)
            {
                append.Append("=");
            }
            append.AppendLine();
            for (int i = 0; i < 27; ++i)
            {
                append.Append(" ");
            }
            append.AppendFormat("{0} RECORDER SETTING ", headerModelName);
            // The firmware suffix needs both the version and the date. If either is empty, the
            // title ends after RECORDER SETTING. With version V and date D, the suffix is
            // "(Firmware Version V/D)".
            if (!string.IsNullOrEmpty(versionString) && !string.IsNullOrEmpty(versionDateString))
            {
                append.AppendFormat("(Firmware Version {0}/{1})", versionString, versionDateString);
            }
            append.AppendLine();
            for (int line = 0; line < MaxCharCountAtLine; ++line)
            {
                append.Append("=");
            }
            append.AppendLine();
            // ToShortDateString follows the current thread culture, so the date format written to
            // the file varies with the machine's regional settings.
            append.AppendLine("- Date " + DateTime.Now.ToShortDateString());
            // An empty value still gets the 15-dash minimum underline, right-aligned to column 110
            // after 95 leading spaces. This separates the date from the first label row.
            append.Append(this.GetDataLineString(string.Empty, 1));

            // GetHeaderDataString writes "- label:" with no indent. An empty value gets no
            // padding, so Business Name and User Name/ID print as bare labels.
            append.Append(this.GetHeaderDataString("Business Name", string.Empty));
            append.Append(this.GetDataLineString(string.Empty, 1));
            append.Append(this.GetHeaderDataString("User Name/ID", string.Empty));
            append.Append(this.GetDataLineString(string.Empty, 1));
            // When no device was given, the serial number is empty and this row looks like the two
            // label rows above it.
            append.Append(this.GetHeaderDataString("Serial Number", serialNumberString));
            append.Append(this.GetDataLineString(string.Empty, 1));

            return append.ToString();
        }

        /// <summary>
        /// Writes the common E-mail block for DS9500: a lock row, then for each author an indent-2
        /// Author ID, the author's default mail profile name and delivery addresses, closed by the
        /// fixed separator. Author i's mail entry is looked up in BasicEmailInfo.authorMailList by
        /// the same ushort index. Its activeMailProfileNo indexes AdvancedMailInfo.profileList,
        /// with 0xFFFF read as no profile. Authors without an entry get only their ID and the
        /// separator. With zero authors, one blank author block lists the addresses stored under
        /// the ushort.MaxValue key.
        /// </summary>
        private string GetCommonEmailString()
        {
                StringBuilder append = new StringBuilder();
                string dataString = string.Empty;

                append.AppendLine("-E-mail");

                // Lock Setting
                if (BasicEmailInfo.basicMailLockSetting == LockSetting.Locked)
                {
                    // This row reports only the group's lock state, as Lock or UnLock, not a
                    // setting value with a (Locked) suffix. The author rows beneath it carry no
                    // lock suffix of their own.
                    dataString = "Lock";
                }
                else
                {
                    dataString = "UnLock";
                }
                append.Append(GetDataString("E-mail Settings", dataString));
                append.Append(GetDataLineString(dataString));

                // └Author ID + Default profile(E-mail to yourselfの設定) + Delivery Address
                for (ushort i = 0; i < AuthorProfileInfo.numOfAuthorProfileList; ++i)
                {
                    // Author ID
                    dataString = AuthorProfileInfo.authorIDList[i];
                    // Author rows use indent 2 (8 spaces) and have no underline, so they sit under
                    // the E-mail Settings row as a sub-list ending at the separator.
                    append.Append(GetDataString("Author ID", dataString, 2));

                    // Default profile
                    if (BasicEmailInfo.authorMailList.ContainsKey(i))
                    {
                        AuthorMailList mailList = BasicEmailInfo.authorMailList[i];
                        // 0xFFFF is treated as no default profile and prints an empty value. Any
                        // other number is used directly as an index into
                        // AdvancedMailInfo.profileList, so it must lie within that list.
                        if (mailList.activeMailProfileNo != 0xFFFF)
                            dataString = AdvancedMailInfo.profileList[mailList.activeMailProfileNo].profileName;
                        else
                            dataString = string.Empty;
                        append.Append(GetDataString("Default profile", dataString, 2));

                        // Delivery Address
                        append.Append(GetDataString("Delivery Address", string.Empty, 2));
                        // Each address becomes its own unlabelled indent-2 row, right-aligned like
                        // a value. An author with no addresses shows only the Delivery Address
                        // label.
                        foreach (var address in mailList.MailAddress)
                        {
                            append.Append(GetDataString(string.Empty, address, 2));
                        }
                    }
                    // The separator closes every author block, whether or not a mail entry was
                    // found for that author.
                    append.AppendLine(FixSeparation);
                }

                //3-24より@Author ID一致するものがなかったケースで。表記だけ設定する。
                if (AuthorProfileInfo.numOfAuthorProfileList == 0)
                {
                    // 何もない場合
                    append.Append(GetDataString("Author ID", string.Empty, 2));
                    append.Append(GetDataString("Default profile", string.Empty, 2));
                    append.Append(GetDataString("Delivery Address", string.Empty, 2));
                    // With no authors, the addresses come from the entry keyed ushort.MaxValue.
                    // authorMailList must hold that key in this case, because it is read through
                    // the indexer without a ContainsKey test.
                    foreach (var address in BasicEmailInfo.authorMailList[ushort.MaxValue].MailAddress)
                    {
                        append.Append(GetDataString(string.Empty, address, 2));
                    }
                    append.AppendLine(FixSeparation);
                }

                return append.ToString();
        }

        /// <summary>
        /// Writes the common General block. Beep, power save and USB class rows are written for
        /// every model. Media selection and SD slot rows are written for seven listed models.
        /// Cue/review sound and speed rows follow, and a review skip row is added for the DS9000,
        /// DS9100 and DS9500 types. Each row builds a value, appends the (Locked) suffix when the
        /// matching lock flag is set, and emits a padded row plus underline. The SD slot row reads
        /// AdvancedGeneralInfo, so this common block also needs the administrative general
        /// settings.
        /// </summary>
        private string GetCommonGeneralString()
        {
            StringBuilder append = new StringBuilder();
            string dataString = string.Empty;

            append.AppendLine("-General");

            // Beep Sound
            if (this.DeviceType == DeviceSettingUC.DeviceType.DS9000 ||
                this.DeviceType == DeviceSettingUC.DeviceType.DS9100 ||
                this.DeviceType == DeviceSettingUC.DeviceType.DS9500)
            {
                // These three models store a four-step beep level instead of an on/off switch.
                // EnabledLow, EnabledMiddle and EnabledHigh print as Volume 1 to 3, and a value
                // outside the four cases leaves the value empty.
                switch (this.BasicGeneralInfo.beepSoundSetting)
                {
                    case BeepSoundSetting.EnabledOff:
                        dataString = SettingOff;
                        break;
                    case BeepSoundSetting.EnabledLow:
                        dataString = "Volume 1";
                        break;
                    case BeepSoundSetting.EnabledMiddle:
                        dataString = "Volume 2";
                        break;
                    case BeepSoundSetting.EnabledHigh:
                        dataString = "Volume 3";
                        break;
                }
            }
            else
            {
                // Other models print only ON or OFF from beepEnableSetting, and beepSoundSetting
                // is not read for them.
                if (this.BasicGeneralInfo.beepEnableSetting == OnOffSetting.On)
                {
                    dataString = SettingOn;
                }
                else
                {
                    dataString = SettingOff;
                }
            }
            if (this.BasicGeneralInfo.beepLockSetting == LockSetting.Locked)
            {
                // Example: EnabledHigh with the lock set gives "Volume 3 (Locked)", 17 characters,
                // underlined with 18 dashes after 92 spaces.
                dataString += SettingLocked;
            }
            // GetDataString pads the row so the value ends at column 110. "    -Beep Sound:" is 16
            // characters, so with the value ON the row gets 92 spaces between label and value.
            append.Append(this.GetDataString("Beep Sound", dataString));
            append.Append(this.GetDataLineString(dataString));

            // SleepMode
            dataString = string.Empty;
            // Each SleepMode maps to a fixed label. The reset to empty just above keeps an
            // unmapped value from carrying the beep text into this row.
            switch (this.BasicGeneralInfo.sleepModeSetting)
            {
                case SleepMode.Off:
                    dataString = SettingOff;
                    break;
                case SleepMode.MinuteFive:
                    dataString = "5 min";
                    break;
                case SleepMode.MinuteTen:
                    dataString = "10 min";
                    break;
                case SleepMode.MinuteThirty:
                    dataString = "30 min";
                    break;
                case SleepMode.Hour:
                    dataString = "1 hour";
                    break;
            }
            if (this.BasicGeneralInfo.sleepModeLockSetting == LockSetting.Locked)
            {
                dataString += SettingLocked;
            }
            append.Append(this.GetDataString("Power Save", dataString));
            append.Append(this.GetDataLineString(dataString));

            // USBモード
            dataString = string.Empty;
            // Only Composite and Storage are named. Any other mode prints just the lock suffix, or
            // nothing when unlocked.
            if (this.BasicGeneralInfo.usbModeSetting == SetModeKind.Composite)
            {
                dataString = "Composite";
            }
            else if (this.BasicGeneralInfo.usbModeSetting == SetModeKind.Storage)
            {
                dataString = "Storage";
            }
            if (this.BasicGeneralInfo.usbModeLockSetting == LockSetting.Locked)
            {
                dataString += SettingLocked;
            }
            append.Append(this.GetDataString("USB Class", dataString));
            append.Append(this.GetDataLineString(dataString));

            // DS3400 is not in this list, so it gets no media or SD slot rows, and neither does
            // any unlisted type.
            if (this.DeviceType == DeviceSettingUC.DeviceType.DS5500
                || this.DeviceType == DeviceSettingUC.DeviceType.DS7000
                || this.DeviceType == DeviceSettingUC.DeviceType.DS9000
                || this.DeviceType == DeviceSettingUC.DeviceType.DS9100
                || this.DeviceType == DeviceSettingUC.DeviceType.DS9500
                || this.DeviceType == DeviceSettingUC.DeviceType.DS3500
                || this.DeviceType == DeviceSettingUC.DeviceType.DS5000)
            {
                // Active media
                dataString = string.Empty;
                // ExSD and InSD get different words per model group: DS5500 and the DS9000-family
                // types print SD Card and Built-in Memory, the others print SD and MicroSD. A
                // media value that is neither leaves the value empty.
                if (this.BasicGeneralInfo.activeMediaSetting == MediaSetting.ExSD)
                {
                    if (this.DeviceType == DeviceSettingUC.DeviceType.DS5500
                        || this.DeviceType == DeviceSettingUC.DeviceType.DS9000
                        || this.DeviceType == DeviceSettingUC.DeviceType.DS9100
                        || this.DeviceType == DeviceSettingUC.DeviceType.DS9500)
                        {
                            dataString = "SD Card";
                    }
                    else // DS7000, DS3500, DS5000
                    {
                        dataString = "SD";
                    }
                }
                else if (this.BasicGeneralInfo.activeMediaSetting == MediaSetting.InSD)
                {
                    if (this.DeviceType == DeviceSettingUC.DeviceType.DS5500
                        || this.DeviceType == DeviceSettingUC.DeviceType.DS9000
                        || this.DeviceType == DeviceSettingUC.DeviceType.DS9100
                        || this.DeviceType == DeviceSettingUC.DeviceType.DS9500)
                    {
                        dataString = "Built-in Memory";
                    }
                    else // DS7000, DS3500, DS5000
                    {
                        dataString = "MicroSD";
                    }
                }
                if (this.BasicGeneralInfo.activeMediaLockSetting == LockSetting.Locked)
                {
                    dataString += SettingLocked;
                }
                // The row label follows the same grouping: Memory Select for DS5500 and the DS9000
                // family, Card Select for DS7000, DS3500 and DS5000.
                if (this.DeviceType == DeviceSettingUC.DeviceType.DS5500
                            || this.DeviceType == DeviceSettingUC.DeviceType.DS9000
                            || this.DeviceType == DeviceSettingUC.DeviceType.DS9100
                            || this.DeviceType == DeviceSettingUC.DeviceType.DS9500)
                {
                    // DS5500, DS9000
                    append.Append(this.GetDataString("Memory Select", dataString));
                }
                else
                {
                    // DS7000, DS3500, DS5000
                    append.Append(this.GetDataString("Card Select", dataString));
                }
                append.Append(this.GetDataLineString(dataString));

                // Disable SD card slot
                dataString = string.Empty;
                // Read from AdvancedGeneralInfo, not BasicGeneralInfo. Disabled prints Disable and
                // every other value prints Enable.
                if (this.AdvancedGeneralInfo.enableRemovableMedia == EnableSetting.Disabled)
                {
                    dataString = "Disable";
                }
                else
                {
                    dataString = "Enable";
                }
                append.Append(this.GetDataString("Disable SD card slot", dataString));
                append.Append(this.GetDataLineString(dataString));
            }

            // Cue/ReviewSound
            dataString = string.Empty;
            if (this.BasicPlaybackInfo.cueReviewSoundSetting == OnOffSetting.On)
            {
                dataString = SettingOn;
            }
            else
            {
                dataString = SettingOff;
            }
            if (this.BasicPlaybackInfo.cueReviewSoundLockSetting == LockSetting.Locked)
            {
                dataString += SettingLocked;
            }
            append.Append(this.GetDataString("Cue/Review Sound", dataString));
            append.Append(this.GetDataLineString(dataString));

            // Cue/ReviewSpeed
            dataString = ((int)this.BasicPlaybackInfo.cueReviewSpeedSetting).ToString("d");
            if (this.BasicPlaybackInfo.cueReviewSoundLockSetting == LockSetting.Locked)
            {
                dataString += SettingLocked;
            }
            // The speed is printed as the enum's underlying integer rather than a label, so
            // renumbering the enum changes the report text.
            append.Append(this.GetDataString("Cue/Review Speed", dataString));
            append.Append(this.GetDataLineString(dataString));

            // ReviewSkip(DS9000, DS9100, DS9500のみ)
            if (this.DeviceType == DeviceSettingUC.DeviceType.DS9000 ||
                this.DeviceType == DeviceSettingUC.DeviceType.DS9100 ||
                this.DeviceType == DeviceSettingUC.DeviceType.DS9500)
            {
                // This row exists only for the DS9000 family, which is the same model test that
                // picks the four-level beep branch at the top of the method.
                switch (this.BasicGeneralInfo.reviewSkipSetting)
                {
                    case ReviewSkipSetting.Second1:
                        dataString = "1 second";
                        break;
                    case ReviewSkipSetting.Second3:
                        dataString = "3 seconds";
                        break;
                    case ReviewSkipSetting.Second5:
                        dataString = "5 seconds";
                        break;
                }
                if (this.BasicGeneralInfo.ReviewSkipLockSetting == LockSetting.Locked)
                {
                    dataString += SettingLocked;
                }
                append.Append(this.GetDataString("Review Skip", dataString));
                append.Append(this.GetDataLineString(dataString));
            }
            return append.ToString();
        }

        /// <summary>
        /// <para>「共通設定-Display」の文字列を取得します</para>
        /// </summary>
        /// <returns>「共通設定-Display」の文字列</returns>
        private string GetCommonDisplayString()
        {
            StringBuilder append = new StringBuilder();
            string dataString = string.Empty;

            append.AppendLine("-Display");

            // Display rows split models into two groups. DS5500, DS5000 and DS3400 get backlight
            // and contrast rows. DS7000, DS3500 and the DS9000 family get lighting time, dim light
            // time and brightness rows. LED mode, date format, clock format and language are
            // written for every model.
            if (DeviceType == DeviceSettingUC.DeviceType.DS5500
                || DeviceType == DeviceSettingUC.DeviceType.DS5000
                || DeviceType == DeviceSettingUC.DeviceType.DS3400)
            {
                // バックライトDS5500, DS5000, DS3400のみ
                dataString = string.Empty;
                if (this.BasicDisplayInfo.backlightSetting == OnOffSetting.On)
                {
                    dataString = SettingOn;
                }
                else
                {
                    dataString = SettingOff;
                }
                if (this.BasicDisplayInfo.backlightLockSetting == LockSetting.Locked)
                {
                    dataString += SettingLocked;
                }
                append.Append(this.GetDataString("Backlight", dataString));
                append.Append(this.GetDataLineString(dataString));
            }

            if (DeviceType == DeviceSettingUC.DeviceType.DS7000
                || DeviceType == DeviceSettingUC.DeviceType.DS9000
                || DeviceType == DeviceSettingUC.DeviceType.DS9100
                || DeviceType == DeviceSettingUC.DeviceType.DS9500
                || DeviceType == DeviceSettingUC.DeviceType.DS3500)
            {
                // Lighting Time(DS7000, DS9000, DS9100, DS9500, DS3500のみ)
                dataString = string.Empty;
                // Six durations are mapped. An unmatched value leaves the value empty, and only
                // the lock suffix may be added to it.
                if (this.BasicDisplayInfo.lightingTimeSetting == LightingTimeSetting.Seconds5)
                {
                    dataString = "5seconds";
                }
                else if (this.BasicDisplayInfo.lightingTimeSetting == LightingTimeSetting.Seconds10)
                {
                    dataString = "10seconds";
                }
                else if (this.BasicDisplayInfo.lightingTimeSetting == LightingTimeSetting.Seconds30)
                {
                    dataString = "30seconds";
                }
                else if (this.BasicDisplayInfo.lightingTimeSetting == LightingTimeSetting.Minutes1)
                {
                    dataString = "1minute";
                }
                else if (this.BasicDisplayInfo.lightingTimeSetting == LightingTimeSetting.Minutes2)
                {
                    dataString = "2minutes";
                }
                else if (this.BasicDisplayInfo.lightingTimeSetting == LightingTimeSetting.Minutes5)
                {
                    dataString = "5minutes";
                }
                if (this.BasicDisplayInfo.lightingTimeLockSetting == LockSetting.Locked)
                {
                    dataString += SettingLocked;
                }
                append.Append(this.GetDataString("Lighting Time", dataString));
                append.Append(this.GetDataLineString(dataString));

                // Dim Light Time
                dataString = string.Empty;
                if (this.BasicDisplayInfo.dimLightTimeSetting == DimLightTimeSetting.Seconds30)
                {
                    dataString = "30secons";
                }
                else if (this.BasicDisplayInfo.dimLightTimeSetting == DimLightTimeSetting.Minutes1)
                {
                    dataString = "1minute";
                }
                else if (this.BasicDisplayInfo.dimLightTimeSetting == DimLightTimeSetting.Minutes2)
                {
                    dataString = "2minutes";
                }
                else if (this.BasicDisplayInfo.dimLightTimeSetting == DimLightTimeSetting.Minutes5)
                {
                    dataString = "5minutes";
                }
                else if (this.BasicDisplayInfo.dimLightTimeSetting == DimLightTimeSetting.Always)
                {
                    dataString = "Aoways ON";
                }
                if (this.BasicDisplayInfo.dimLightTimeLockSetting == LockSetting.Locked)
                {
                    dataString += SettingLocked;
                }
                append.Append(this.GetDataString("Dim Light Time", dataString));
                append.Append(this.GetDataLineString(dataString));

                // Brightness
                dataString = ((int)this.BasicDisplayInfo.brightnessSetting + 1).ToString("d");
                if (this.BasicDisplayInfo.brightnessLockSetting == LockSetting.Locked)
                {
                    dataString += SettingLocked;
                }
                // The value built above is the stored brightness plus one, so a stored 0 prints as
                // 1 and a stored 4 as 5.
                append.Append(this.GetDataString("Brightness", dataString));
                append.Append(this.GetDataLineString(dataString));
            }

            // LED Mode(全機種)
            dataString = string.Empty;
            // LED Mode is the one switch in this block written for every model, placed between the
            // two model-specific groups.
            if (this.BasicDisplayInfo.ledModeSetting == OnOffSetting.On)
            {
                dataString = SettingOn;
            }
            else
            {
                dataString = SettingOff;
            }
            if (this.BasicDisplayInfo.ledModeLockSetting == LockSetting.Locked)
            {
                dataString += SettingLocked;
            }
            append.Append(this.GetDataString("LED Mode", dataString));
            append.Append(this.GetDataLineString(dataString));

            if (DeviceType == DeviceSettingUC.DeviceType.DS5500
                || DeviceType == DeviceSettingUC.DeviceType.DS5000
                || DeviceType == DeviceSettingUC.DeviceType.DS3400)
            {
                // Contrast
                dataString = ((int)this.BasicDisplayInfo.contrastSetting).ToString("d");
                if (this.BasicDisplayInfo.contrastLockSetting == LockSetting.Locked)
                {
                    dataString += SettingLocked;
                }
                // Unlike brightness, contrast is printed as the raw stored integer with no offset.
                append.Append(this.GetDataString("Contrast", dataString));
                append.Append(this.GetDataLineString(dataString));
            }

            // Date Format
            dataString = string.Empty;
            if (this.BasicDisplayInfo.dateFormatSetting == DateFormat.DMY)
            {
                dataString = "D.M.Y";
            }
            else if (this.BasicDisplayInfo.dateFormatSetting == DateFormat.MDY)
            {
                dataString = "M.D.Y";
            }
            else if (this.BasicDisplayInfo.dateFormatSetting == DateFormat.YMD)
            {
                dataString = "Y.M.D";
            }
            // The PC-time flag is joined onto the date format row instead of having a row of its
            // own. Example: MDY, flag true and locked gives "M.D.Y, Use PC Settings=YES (Locked)".
            // An unmatched format makes the value start at the comma.
            dataString += ", Use PC Settings=";
            if (this.UsePCTimeSetting)
            {
                dataString += SettingYes;
            }
            else
            {
                dataString += SettingNo;
            }
            if (this.BasicDisplayInfo.dateFormatLockSetting == LockSetting.Locked)
            {
                dataString += SettingLocked;
            }
            append.Append(this.GetDataString("Date Format", dataString));
            append.Append(this.GetDataLineString(dataString));

            // Clock Format
            dataString = string.Empty;
            if (this.BasicDisplayInfo.timeFormatSetting == TimeFormat.H12)
            {
                dataString = "12h";
            }
            else if (this.BasicDisplayInfo.timeFormatSetting == TimeFormat.H24)
            {
                dataString = "24h";
            }
            if (this.BasicDisplayInfo.timeFormatLockSetting == LockSetting.Locked)
            {
                dataString += SettingLocked;
            }
            append.Append(this.GetDataString("Clock Format", dataString));
            append.Append(this.GetDataLineString(dataString));

            // Language
            dataString = string.Empty;
            // Language maps each enum value to an English display name. A value outside these
            // twelve cases leaves the value empty, with at most the lock suffix.
            switch (this.BasicDisplayInfo.language)
            {
                case LanguageSetting.English:
                    dataString = "English";
                    break;
                case LanguageSetting.French:
                    dataString = "French";
                    break;
                case LanguageSetting.German:
                    dataString = "German";
                    break;
                case LanguageSetting.Italian:
                    dataString = "Italian";
                    break;
                case LanguageSetting.Japanese:
                    dataString = "Japanese";
                    break;
                case LanguageSetting.Russian:
                    dataString = "Russian";
                    break;
                case LanguageSetting.Spainsh:
                    dataString = "Spanish";
                    break;

                // POLISH対応
                case LanguageSetting.Polish:
                    dataString = "Polish";
                    break;

                // チェコ語対応
                case LanguageSetting.Czech:
                    dataString = "Czech";
                    break;
                // スウェーデン語対応
                case LanguageSetting.Swedish:
                    dataString = "Swedish";
                    break;
                // デンマーク語対応
                case LanguageSetting.Danish:
                    dataString = "Danish";
                    break;
                // オランダ語対応
                case LanguageSetting.Dutch:
                    dataString = "Dutch";
                    break;
            }
            if (this.BasicDisplayInfo.languageLockSetting == LockSetting.Locked)
            {
                dataString += SettingLocked;
            }
            append.Append(this.GetDataString("Language", dataString));
            append.Append(this.GetDataLineString(dataString));

            return append.ToString();
        }

        /// <summary>
        /// <para>「共通設定-Recording」の文字列を取得します</para>
        /// </summary>
        /// <returns>「共通設定-Recording」の文字列</returns>
        private string GetCommonRecordingString()
        {
            StringBuilder append = new StringBuilder();
            string dataString = string.Empty;

            append.AppendLine("-Recording");

            // Microphone Mode
            dataString = string.Empty;
            // Microphone Mode exists only for the DS9000 family. The same three-model test later
            // changes how sensitivity is reported.
            if (this.DeviceType == DeviceSettingUC.DeviceType.DS9000
                || this.DeviceType == DeviceSettingUC.DeviceType.DS9100
                || this.DeviceType == DeviceSettingUC.DeviceType.DS9500)
            {
                // DS9000, DS9100, DS9500のみ
                switch (this.BasicRecordingInfo.microphoneModeSetting)
                {
                    case MicrophoneMode.Dictation1:
                        dataString = "Dictation 1";
                        break;
                    case MicrophoneMode.Dictation2:
                        dataString = "Dictation 2";
                        break;
                    case MicrophoneMode.Conference:
                        dataString = "Conference";
                        break;
                }
                if (this.BasicRecordingInfo.microphoneModeLockSetting == LockSetting.Locked)
                {
                    dataString += SettingLocked;
                }
                append.Append(this.GetDataString("Microphone Mode", dataString));
                append.Append(this.GetDataLineString(dataString));
            }

            // Recording Mode
            dataString = string.Empty;
            // Seven recording formats are mapped. The MP3 bit rates are fixed text in this method,
            // not read from the settings.
            if (this.BasicRecordingInfo.recordingFormatSetting == RecMode.QP)
            {
                dataString = "DSS QP";
            }
            else if (this.BasicRecordingInfo.recordingFormatSetting == RecMode.SP)
            {
                dataString = "DSS SP";
            }
            else if (this.BasicRecordingInfo.recordingFormatSetting == RecMode.PCM_MONO)
            {
                dataString = "PCM mono";
            }
            else if (this.BasicRecordingInfo.recordingFormatSetting == RecMode.PCM_STEREO)
            {
                dataString = "PCM stereo";
            }
            else if (this.BasicRecordingInfo.recordingFormatSetting == RecMode.MP3_HIGH)
            {
                dataString = "MP3 256kbps";
            }
            else if (this.BasicRecordingInfo.recordingFormatSetting == RecMode.MP3_MIDDLE)
            {
                dataString = "MP3 128kbps";
            }
            else if (basicRecordingInfo.recordingFormatSetting == RecMode.MP3_LOW)
            {
                dataString = "MP3 64kbps";
            }
            if (this.BasicRecordingInfo.recordingFormatLockSetting == LockSetting.Locked)
            {
                dataString += SettingLocked;
            }
            append.Append(this.GetDataString("Recording Mode", dataString));
            append.Append(this.GetDataLineString(dataString));

            // Microphone Sensitivitiy
            dataString = string.Empty;
            if (this.DeviceType == DeviceSettingUC.DeviceType.DS9000 ||
                this.DeviceType == DeviceSettingUC.DeviceType.DS9100
                || this.DeviceType == DeviceSettingUC.DeviceType.DS9500)
            {
                // For the DS9000 family, Conference microphone mode overrides sensitivity and
                // prints Auto whatever microphoneSensitivitySetting holds. Otherwise the three
                // levels print as Low, Middle and High.
                if (this.BasicRecordingInfo.microphoneModeSetting == MicrophoneMode.Conference)
                {
                    dataString = "Auto";
                }
                else
                {
                    switch (this.BasicRecordingInfo.microphoneSensitivitySetting)
                    {
                        case RecSensitivity.LOW:
                            dataString = "Low";
                            break;
                        case RecSensitivity.Middle:
                            dataString = "Middle";
                            break;
                        case RecSensitivity.High:
                            dataString = "High";
                            break;
                    }
                }
            }
            else
            {
                // Other models report the sensitivity levels as usage names: Middle prints
                // Dictation, High prints Conference and LOW prints Close-Talk.
                if (this.BasicRecordingInfo.microphoneSensitivitySetting == RecSensitivity.Middle)
                {
                    dataString = "Dictation";
                }
                else if (this.BasicRecordingInfo.microphoneSensitivitySetting == RecSensitivity.High)
                {
                    dataString = "Conference";
                }
                else if (this.BasicRecordingInfo.microphoneSensitivitySetting == RecSensitivity.LOW)
                {
                    dataString = "Close-Talk";
                }
            }
            // The sensitivity lock suffix is added in both branches, including the Auto case, so
            // "Auto (Locked)" is possible.
            if (this.BasicRecordingInfo.microphoneSensitivityLockSetting == LockSetting.Locked)
            {
                dataString += SettingLocked;
            }
            append.Append(this.GetDataString("Microphone Sensitivitiy", dataString));
            append.Append(this.GetDataLineString(dataString));

            // VCVA Mode
            dataString = string.Empty;
            if (this.BasicRecordingInfo.vcvaModeSetting == OnOffSetting.On)
            {
                dataString = SettingOn;
            }
            else
            {
                dataString = SettingOff;
            }
            if (this.BasicRecordingInfo.vcvaModeLockSetting == LockSetting.Locked)
            {
                dataString += SettingLocked;
            }
            append.Append(this.GetDataString("VCVA Mode", dataString));
            append.Append(this.GetDataLineString(dataString));

            return append.ToString();
        }

        /// <summary>
        /// <para>「管理者設定-General」の文字列を取得します</para>
        /// </summary>
        /// <returns>「管理者設定-General」の文字列</returns>
        private string GetAdministrativeGeneralString()
        {
            StringBuilder append = new StringBuilder();
            string dataString = string.Empty;

            append.AppendLine("-General");

            // Disable Erase button
            dataString = "Disable Erase button=";
            // The Accessibility heading appears only on this first row. The menu and rewind rows
            // after it pass an empty label, so they read as continuation lines under the same
            // heading. The lock suffix is attached only to this row, from permissionLockSetting.
            if (this.AdvancedGeneralInfo.fileDeletePermissionSetting == EditFlag.EraseDisabled)
            {
                dataString += SettingOn;
            }
            else
            {
                dataString += SettingOff;
            }
            if (this.AdvancedGeneralInfo.permissionLockSetting == LockSetting.Locked)
            {
                dataString += SettingLocked;
            }
            append.Append(this.GetDataString("Accessibility", dataString));
            append.Append(this.GetDataLineString(dataString));

            // Disable Menu button
            if (this.DeviceType == DeviceSettingUC.DeviceType.DS5500
                || this.DeviceType == DeviceSettingUC.DeviceType.DS7000
                || this.DeviceType == DeviceSettingUC.DeviceType.DS9000
                || this.DeviceType == DeviceSettingUC.DeviceType.DS9100
                || this.DeviceType == DeviceSettingUC.DeviceType.DS9500
                || this.DeviceType == DeviceSettingUC.DeviceType.DS3500
                || this.DeviceType == DeviceSettingUC.DeviceType.DS5000)
            {
                // The menu row is skipped for DS3400 and any type outside the seven listed. Its
                // flag is compared against the same EditFlag.EraseDisabled value as the erase
                // flag, and a match prints ON.
                dataString = "Disable Menu button=";
                if (this.AdvancedGeneralInfo.menuSetPermissionSetting == EditFlag.EraseDisabled)
                {
                    dataString += SettingOn;
                }
                else
                {
                    dataString += SettingOff;
                }
                append.Append(this.GetDataString(string.Empty, dataString));
                append.Append(this.GetDataLineString(dataString));
            }

            // Disable Rew Button
            dataString = "Disable Rew Button=";
            if (this.AdvancedGeneralInfo.rewSetPermissionSetting == EditFlag.EraseDisabled)
            {
                dataString += SettingOn;
            }
            else
            {
                dataString += SettingOff;
            }
            append.Append(this.GetDataString(string.Empty, dataString));
            append.Append(this.GetDataLineString(dataString));

            // Splash Message
            dataString = string.Empty;
            if (this.AdvancedGeneralInfo.splashMessageSetting == SplashMessage.GreetingMessage)
            {
                dataString = "Time of day greeting";
            }
            else if (this.AdvancedGeneralInfo.splashMessageSetting == SplashMessage.CustomMessage)
            {
                dataString = "Custom";
            }
            if (this.AdvancedGeneralInfo.splashMessageLockSetting == LockSetting.Locked)
            {
                dataString += SettingLocked;
            }
            append.Append(this.GetDataString("Splash Message", dataString));
            append.Append(this.GetDataLineString(dataString));

            // Custom Message = XXX
            dataString = "Custom message: " + advancedGeneralInfo.splashMessageStr.Replace("\r", " ");
            // Carriage returns in the custom message are turned into spaces just above. Line feeds
            // are left in the text, so a multi-line message still spans several lines in the file.
            append.Append(this.GetDataString(string.Empty, dataString));
            append.Append(this.GetDataLineString(dataString));

            // SlideSwitchGuide および MainButtonGuide(DS9000, DS9100, DS9500 以外)
            if (this.DeviceType != DeviceSettingUC.DeviceType.DS9000 &&
                this.DeviceType != DeviceSettingUC.DeviceType.DS9100 &&
                this.DeviceType != DeviceSettingUC.DeviceType.DS9500)
            {
                // The guide row is skipped for the DS9000 family. Of the other models, DS5500,
                // DS7000 and DS5000 call it Side Switch Guide, and the rest call it Main Button
                // Guide.
                if (this.AdvancedGeneralInfo.slideSwitchGuideSetting == OnOffSetting.On)
                {
                    dataString = SettingOn;
                }
                else
                {
                    dataString = SettingOff;
                }
                if (this.AdvancedGeneralInfo.slideSwitchGuideLockSetting == LockSetting.Locked)
                {
                    dataString += SettingLocked;
                }
                string slidewSitchGuideString = string.Empty;
                if (this.DeviceType == DeviceSettingUC.DeviceType.DS5500
                    || this.DeviceType == DeviceSettingUC.DeviceType.DS7000
                    || this.DeviceType == DeviceSettingUC.DeviceType.DS5000)
                {
                    // 「Side Switch Guide」
                    slidewSitchGuideString = "Side Switch Guide";
                }
                else
                {
                    // 「Main Button Guide」
                    slidewSitchGuideString = "Main Button Guide";
                }
                append.Append(this.GetDataString(slidewSitchGuideString, dataString));
                append.Append(this.GetDataLineString(dataString));
            }

            // エラー
            dataString = "Error=";
            // beepEventTypeSetting is a bit set, and each alarm row tests one BeepEventType bit
            // with a bitwise AND. Example: with only the Error and KeyInput bits set, the rows
            // read Error=YES, Notification=NO, Pre-end=NO and Button Operation=YES.
            if ((this.AdvancedGeneralInfo.beepEventTypeSetting & (int)BeepEventType.Error) != 0)
            {
                dataString += SettingYes;
            }
            else
            {
                dataString += SettingNo;
            }
            // The alarm lock suffix goes only on this Error row, which also carries the Alarm
            // heading. The rows below it are unlabelled continuations with no suffix.
            if (this.AdvancedGeneralInfo.beepEventTypeLockSetting == LockSetting.Locked)
            {
                dataString += SettingLocked;
            }
            append.Append(this.GetDataString("Alarm", dataString));
            append.Append(this.GetDataLineString(dataString));

            // 通知
            dataString = "Notification=";
            if ((this.AdvancedGeneralInfo.beepEventTypeSetting & (int)BeepEventType.Notice) != 0)
            {
                dataString += SettingYes;
            }
            else
            {
                dataString += SettingNo;
            }
            append.Append(this.GetDataString(string.Empty, dataString));
            append.Append(this.GetDataLineString(dataString));

            // 操作終了コール
            dataString = "Pre-end=";
            if ((this.AdvancedGeneralInfo.beepEventTypeSetting & (int)BeepEventType.TermSign) != 0)
            {
                dataString += SettingYes;
            }
            else
            {
                dataString += SettingNo;
            }
            append.Append(this.GetDataString(string.Empty, dataString));
            append.Append(this.GetDataLineString(dataString));

            // ボタン操作
            dataString = "Button Operation=";
            if ((this.AdvancedGeneralInfo.beepEventTypeSetting & (int)BeepEventType.KeyInput) != 0)
            {
                dataString += SettingYes;
            }
            else
            {
                dataString += SettingNo;
            }
            append.Append(this.GetDataString(string.Empty, dataString));
            append.Append(this.GetDataLineString(dataString));

            // 録音スタート/ストップ(DS5000, DS3400以外)
            if (this.DeviceType == DeviceSettingUC.DeviceType.DS5500
                || this.DeviceType == DeviceSettingUC.DeviceType.DS7000
                || this.DeviceType == DeviceSettingUC.DeviceType.DS9000
                || this.DeviceType == DeviceSettingUC.DeviceType.DS9100
                || this.DeviceType == DeviceSettingUC.DeviceType.DS9500
                || this.DeviceType == DeviceSettingUC.DeviceType.DS3500)
            {
                // DS5000 and DS3400 are left out of this list, so they get no Recording Start/Stop
                // row.
                dataString = "Recording Start/Stop=";
                if ((this.AdvancedGeneralInfo.beepEventTypeSetting & (int)BeepEventType.RecStartStop) != 0)
                {
                    dataString += SettingYes;
                }
                else
                {
                    dataString += SettingNo;
                }
                append.Append(this.GetDataString(string.Empty, dataString));
                append.Append(this.GetDataLineString(dataString));
            }

            return append.ToString();
        }

        /// <summary>
        /// <para>「管理者設定-Display」の文字列を取得します</para>
        /// </summary>
        /// <returns>「管理者設定-Display」の文字列</returns>
        private string GetAdministrativeDisplayString()
        {
            StringBuilder append = new StringBuilder();
            string dataString = string.Empty;

            append.AppendLine("-Display");

            // Upper Area
            dataString = GetDisplayAreaString(this.AdvancedDisplayInfo.upperAreaSetting, this.DeviceType);
            // GetDisplayAreaString has already turned the area setting into a label, with the
            // worktype wording chosen per model. A None setting yields an empty value, leaving
            // only the lock suffix if the area is locked.
            if (this.AdvancedDisplayInfo.upperAreaLockSetting == LockSetting.Locked)
            {
                dataString += SettingLocked;
            }
            // DS5500 and the DS9000 family label the areas as parts of an Information Area. Other
            // models use the plain area names.
            if (deviceType == DeviceSettingUC.DeviceType.DS5500
                     || deviceType == DeviceSettingUC.DeviceType.DS9000
                     || deviceType == DeviceSettingUC.DeviceType.DS9100
                     || deviceType == DeviceSettingUC.DeviceType.DS9500)
            {
                append.Append(this.GetDataString("Information Area - Upper Area", dataString));
            }
            else
            {
                append.Append(this.GetDataString("Upper Area", dataString));
            }
            append.Append(this.GetDataLineString(dataString));

            // Only DS7000 and DS3500 have a middle area row. Other models go straight from the
            // upper area to the lower area.
            if (deviceType == DeviceSettingUC.DeviceType.DS7000
                || deviceType == DeviceSettingUC.DeviceType.DS3500)
            {
                // Middle Area(DS7000, DS3500のみ)
                dataString = GetDisplayAreaString(this.AdvancedDisplayInfo.middleAreaSetting, this.DeviceType);
                if (this.AdvancedDisplayInfo.middleAreaLockSetting == LockSetting.Locked)
                {
                    dataString += SettingLocked;
                }
                append.Append(this.GetDataString("Middle Area", dataString));
                append.Append(this.GetDataLineString(dataString));
            }

            // Lower Area
            dataString = GetDisplayAreaString(this.AdvancedDisplayInfo.lowerAreaSetting, this.DeviceType);
            if (this.AdvancedDisplayInfo.lowerAreaLockSetting == LockSetting.Locked)
            {
                dataString += SettingLocked;
            }
            if (deviceType == DeviceSettingUC.DeviceType.DS5500
                    || deviceType == DeviceSettingUC.DeviceType.DS9000
                    || deviceType == DeviceSettingUC.DeviceType.DS9100
                    || deviceType == DeviceSettingUC.DeviceType.DS9500)
            {
                append.Append(this.GetDataString("Information Area - Lower Area", dataString));
            }
            else
            {
                append.Append(this.GetDataString("Lower Area", dataString));
            }
            append.Append(this.GetDataLineString(dataString));

            // The file information row exists only for DS9500 and takes its label from
            // GetDisplayFileInformationString, with its own lock flag.
            if (deviceType == DeviceSettingUC.DeviceType.DS9500)
            {
                // File information in List View(DS9500のみ)
                dataString = GetDisplayFileInformationString(this.AdvancedDisplayInfo.fileInformationSetting);
                if (this.AdvancedDisplayInfo.fileInformationLockSetting == LockSetting.Locked)
                {
                    dataString += SettingLocked;
                }
                append.Append(this.GetDataString("File information in List View", dataString));
                append.Append(this.GetDataLineString(dataString));
            }

            // LED Color(DS5500, DS9000, DS9100, DS9500のみ)
            if (deviceType == DeviceSettingUC.DeviceType.DS5500 ||
                deviceType == DeviceSettingUC.DeviceType.DS9000 ||
                deviceType == DeviceSettingUC.DeviceType.DS9100 ||
                deviceType == DeviceSettingUC.DeviceType.DS9500)
            {
                // LED Color - Overwrite REC
                dataString = GetLedColorString(this.AdvancedDisplayInfo.LedColorOverwriteRec);
                // All three LED colour rows share LedColorLockSetting, so locking covers the three
                // together and each of the three rows shows the suffix.
                if (this.AdvancedDisplayInfo.LedColorLockSetting == LockSetting.Locked)
                {
                    dataString += SettingLocked;
                }
                append.Append(this.GetDataString("LED Color - Overwrite REC", dataString));
                append.Append(this.GetDataLineString(dataString));

                // LED Color - Insert REC
                dataString = GetLedColorString(this.AdvancedDisplayInfo.LedColorInsertRec);
                if (this.AdvancedDisplayInfo.LedColorLockSetting == LockSetting.Locked)
                {
                    dataString += SettingLocked;
                }
                append.Append(this.GetDataString("LED Color - Insert REC", dataString));
                append.Append(this.GetDataLineString(dataString));

                // LED Color - PLAY
                dataString = GetLedColorString(this.AdvancedDisplayInfo.LedColorPlay);
                if (this.AdvancedDisplayInfo.LedColorLockSetting == LockSetting.Locked)
                {
                    dataString += SettingLocked;
                }
                append.Append(this.GetDataString("LED Color - PLAY", dataString));
                append.Append(this.GetDataLineString(dataString));
            }

            return append.ToString();
        }

        /// <summary>
        /// <para>共通設定-Display「Upper Area」「Middle Area」「Lower Area」の文字列を取得します</para>
        /// </summary>
        /// <param name="areaSetting">表示情報</param>
        /// <param name="deviceType">モデル名</param>
        /// <returns>共通設定-Display「Upper Area」「Middle Area」「Lower Area」の文字列</returns>
        private string GetDisplayAreaString(DisplayAreaSetting areaSetting, DeviceSettingUC.DeviceType deviceType)
        {
            // Maps an area setting to its label. The deviceType parameter matters only for
            // WorktypeId, which prints Worktype on DS5500, DS5000 and DS3400 and Worktype ID
            // elsewhere. None and any value without a case give an empty string.
            string dataString = string.Empty;

            switch (areaSetting)
            {
                case DisplayAreaSetting.AuthorId:
                    dataString = "Author ID";
                    break;
                case DisplayAreaSetting.FileName:
                    dataString = "File Name";
                    break;
                case DisplayAreaSetting.LevelMeter:
                    dataString = "LevelMeter";
                    break;
                case DisplayAreaSetting.RecTime:
                    dataString = "Rec Time";
                    break;
                case DisplayAreaSetting.WorktypeId:
                    if (deviceType == DeviceSettingUC.DeviceType.DS5500 || deviceType == DeviceSettingUC.DeviceType.DS5000 ||
                        deviceType == DeviceSettingUC.DeviceType.DS3400)
                    {
                        dataString = "Worktype";
                    }
                    else
                    {
                        dataString = "Worktype ID";
                    }
                    break;
                case DisplayAreaSetting.OptionItem1:
                    dataString = "Option Item 1";
                    break;
                case DisplayAreaSetting.OptionItem2:
                    dataString = "Option Item 2";
                    break;
                case DisplayAreaSetting.OptionItem3:
                    dataString = "Option Item 3";
                    break;
                case DisplayAreaSetting.OptionItem4:
                    dataString = "Option Item 4";
                    break;
                case DisplayAreaSetting.OptionItem5:
                    dataString = "Option Item 5";
                    break;
                case DisplayAreaSetting.OptionItem6:
                    dataString = "Option Item 6";
                    break;
                case DisplayAreaSetting.OptionItem7:
                    dataString = "Option Item 7";
                    break;
                case DisplayAreaSetting.OptionItem8:
                    dataString = "Option Item 8";
                    break;
                case DisplayAreaSetting.OptionItem9:
                    dataString = "Option Item 9";
                    break;
                case DisplayAreaSetting.OptionItem10:
                    dataString = "Option Item 10";
                    break;
                case DisplayAreaSetting.None:
                    dataString = string.Empty;
                    break;
            }
            return dataString;
        }

        /// <summary>
        /// <para>共通設定-Display「File information in List View」の文字列を取得します</para>
        /// </summary>
        /// <param name="setting">表示情報</param>
        /// <returns>共通設定-Display「File information in List View」の文字列</returns>
        private string GetDisplayFileInformationString(FileInformationSetting setting)
        {
            // Same mapping style as the area labels but with no model dependence. A value without
            // a case returns an empty string.
            string dataString = string.Empty;

            switch (setting)
            {
                case FileInformationSetting.DateAndTime:
                    dataString = "Date & Time";
                    break;
                case FileInformationSetting.WorktypeId:
                    dataString = "Worktype ID";
                    break;
                case FileInformationSetting.OptionItem1:
                    dataString = "Option Item 1";
                    break;
                case FileInformationSetting.OptionItem2:
                    dataString = "Option Item 2";
                    break;
                case FileInformationSetting.OptionItem3:
                    dataString = "Option Item 3";
                    break;
                case FileInformationSetting.OptionItem4:
                    dataString = "Option Item 4";
                    break;
                case FileInformationSetting.OptionItem5:
                    dataString = "Option Item 5";
                    break;
                case FileInformationSetting.OptionItem6:
                    dataString = "Option Item 6";
                    break;
                case FileInformationSetting.OptionItem7:
                    dataString = "Option Item 7";
                    break;
                case FileInformationSetting.OptionItem8:
                    dataString = "Option Item 8";
                    break;
                case FileInformationSetting.OptionItem9:
                    dataString = "Option Item 9";
                    break;
                case FileInformationSetting.OptionItem10:
                    dataString = "Option Item 10";
                    break;
            }
            return dataString;
        }

        /// <summary>
        /// <para>共通設定-Display「LED Color」の文字列を取得します</para>
        /// </summary>
        /// <param name="color">LEDの色</param>
        /// <returns>共通設定-Display「LED Color」の文字列</returns>
        private string GetLedColorString(LedColor color)
        {
            // Off reuses the shared OFF constant, and the default branch makes an unmapped colour
            // print empty.
            string dataString = string.Empty;

            switch (color)
            {
                case LedColor.Off:
                    dataString = SettingOff;
                    break;
                case LedColor.Red:
                    dataString = "Red";
                    break;
                case LedColor.Blue:
                    dataString = "Blue";
                    break;
                case LedColor.Green:
                    dataString = "Green";
                    break;
                case LedColor.Orange:
                    dataString = "Orange";
                    break;
                case LedColor.Yellow:
                    dataString = "Yellow";
                    break;
                default:
                    dataString = string.Empty;
                    break;
            }
            return dataString;
        }

        /// <summary>
        /// <para>「管理者設定-Device Security」の文字列を取得します</para>
        /// </summary>
        /// <returns>「管理者設定-Device Security」の文字列</returns>
        private string GetAdministrativeDeviceSecurityString()
        {
            StringBuilder append = new StringBuilder();
            string dataString = string.Empty;

            append.AppendLine("-Device Security");

            // Enable Device Lock function
            dataString = "Enable Device Lock function=";
            // The Device Lock heading is on this row only, which also carries the authentication
            // lock suffix. The PIN timing, try limit and UIN rows below are unlabelled
            // continuations without their own lock suffix.
            if (this.SecurityInfo.supportPINAuthentication == OnOffSetting.On)
            {
                dataString += SettingOn;
            }
            else
            {
                dataString += SettingOff;
            }
            if (this.SecurityInfo.authenticationLockSetting == LockSetting.Locked)
            {
                dataString += SettingLocked;
            }
            append.Append(this.GetDataString("Device Lock", dataString));
            append.Append(this.GetDataLineString(dataString));

            // Prompt for device PIN code to authenticate user
            dataString = "Prompt for device PIN code to authenticate user=";
            // Two timings are named. Any other value leaves the text ending at the equals sign.
            if (this.SecurityInfo.pinAuthenticationTiming == Timing.AtPowerOn)
            {
                dataString += "At power-on";
            }
            else if (this.SecurityInfo.pinAuthenticationTiming == Timing.AtWakeFromStandby)
            {
                dataString += "At power-on and wake-up from standby";
            }
            append.Append(this.GetDataString(string.Empty, dataString));
            append.Append(this.GetDataLineString(dataString));

            // Limit the number of tries to X times
            dataString = "Limit the number of tries to ";
            // The try limit prints as the stored integer, so a count of 5 gives "Limit the number
            // of tries to 5 times".
            dataString += ((int)this.SecurityInfo.pinAuthenticationCount).ToString("d");
            dataString += " times";
            append.Append(this.GetDataString(string.Empty, dataString));
            append.Append(this.GetDataLineString(dataString));

            // Use UIN code
            dataString = "Unlock using UIN code=";
            if (this.SecurityInfo.enableUINUnlock == OnOffSetting.On)
            {
                dataString += SettingYes;
            }
            else
            {
                dataString += SettingNo;
            }
            append.Append(this.GetDataString(string.Empty, dataString));
            append.Append(this.GetDataLineString(dataString));

            // Data Loss Prevention(Enable read-only mode)
            if (this.IsDataLossPreventionSupportedDeviceModel(this.deviceType))
            {
                // Enable read-only mode
                dataString = "Enable read-only mode=";
                // The read-only mode row appears only for models that
                // IsDataLossPreventionSupportedDeviceModel accepts, which excludes DS5000 and
                // DS3400. It has its own heading and its own lock flag.
                if (this.SecurityInfo.enableReadOnlyMode == OnOffSetting.On)
                {
                    dataString += SettingOn;
                }
                else
                {
                    dataString += SettingOff;
                }
                if (this.SecurityInfo.dataLossPreventionLockSetting == LockSetting.Locked)
                {
                    dataString += SettingLocked;
                }
                append.Append(this.GetDataString("Data Loss Prevention", dataString));
                append.Append(this.GetDataLineString(dataString));
            }

            return append.ToString();
        }

        /// <summary>
        /// <para>「管理者設定-Author List」の文字列を取得します</para>
        /// </summary>
        /// <returns>「管理者設定-Author List」の文字列</returns>
        private string GetAdministrativeAuthorListString()
        {
            StringBuilder append = new StringBuilder();
            string dataString = string.Empty;

            append.AppendLine("-Author List");

            // Author ID/Priority LevelList
            bool isFirstData = false;
            // The loop stops at numOfAuthorProfileList or at the end of authorIDList, whichever
            // comes first. priorityLevelList is read with the same i, so it must be at least as
            // long as the number of rows written.
            for (int i = 0; i < this.AuthorProfileInfo.numOfAuthorProfileList; ++i)
            {
                if (i >= this.AuthorProfileInfo.authorIDList.Length)
                {
                    break;
                }

                // Each row reads "ID/priority"; for example, author AB with level 2 gives "AB/2".
                dataString = string.Format("{0}/{1}",
                    this.AuthorProfileInfo.authorIDList[i],
                    this.AuthorProfileInfo.priorityLevelList[i]);

                // activeAuthorProfileList holds the index of the default author and is compared
                // with the row index. A value outside the printed range marks no row as default.
                if (i == this.AuthorProfileInfo.activeAuthorProfileList)
                {
                    dataString += ", default";
                }
                // Both the heading and the lock suffix go only on the first row. Later authors are
                // unlabelled continuation rows without a suffix.
                if (i == 0 && this.AuthorProfileInfo.authorProfileLockSetting == LockSetting.Locked)
                {
                    dataString += SettingLocked;
                }
                if (i == 0)
                {
                    append.Append(this.GetDataString("Author ID/Priority Level", dataString));
                }
                else
                {
                    append.Append(this.GetDataString(string.Empty, dataString));
                }
                append.Append(this.GetDataLineString(dataString));

                // Set once any row has been written. It stays false when no author row was
                // written, either because the count is zero or because authorIDList is empty.
                isFirstData = true;
            }
            // With no authors the heading is still written. dataString is still empty here, so the
            // value is " (Locked)" when locked and empty otherwise.
            if (!isFirstData)
            {
                if (this.AuthorProfileInfo.authorProfileLockSetting == LockSetting.Locked)
                {
                    dataString = SettingLocked;
                }
                append.Append(this.GetDataString("Author ID/Priority Level", dataString));
                append.Append(this.GetDataLineString(dataString));
            }

            // Author Selection
            if (this.DeviceType == DeviceSettingUC.DeviceType.DS9000 ||
                this.DeviceType == DeviceSettingUC.DeviceType.DS9100 ||
                this.DeviceType == DeviceSettingUC.DeviceType.DS9500)
            {
                // DS9000, DS9100, DS9500のみ

                // Prompt for Aurhor ID at Power-on
                if (this.AuthorProfileInfo.promptLockSetting == LockSetting.Locked)
                {
                    // For the DS9000 family, the prompt lock is shown as a Lock/UnLock group row.
                    // The prompt and filter answers follow as indent-2 sub-rows whose underlines
                    // also use indent 2.
                    dataString = "Lock";
                }
                else
                {
                    dataString = "UnLock";
                }
                append.Append(this.GetDataString("Author Selection", dataString));
                append.Append(this.GetDataLineString(dataString));

                if (this.AuthorProfileInfo.promptSetting == OnOffSetting.On)
                {
                    dataString = SettingYes;
                }
                else
                {
                    dataString = SettingNo;
                }
                append.Append(this.GetDataString("Prompt for Author ID at Power-on", dataString, 2));
                append.Append(this.GetDataLineString(dataString, 2));

                // Filter dictations by Author ID
                if (this.AuthorProfileInfo.enableFilterSetting == OnOffSetting.On)
                {
                    dataString = SettingYes;
                }
                else
                {
                    dataString = SettingNo;
                }
                append.Append(this.GetDataString("Filter dictations by Author ID", dataString, 2));
                append.Append(this.GetDataLineString(dataString, 2));
            }
            else
            {
                // Other models fold the prompt answer and its lock into a single Author Selection
                // row and have no filter row.
                if (this.AuthorProfileInfo.promptSetting == OnOffSetting.On)
                {
                    dataString = SettingYes;
                }
                else
                {
                    dataString = SettingNo;
                }
                if (this.AuthorProfileInfo.promptLockSetting == LockSetting.Locked)
                {
                    dataString += SettingLocked;
                }

                append.Append(this.GetDataString("Author Selection", dataString));
                append.Append(this.GetDataLineString(dataString));
            }

            return append.ToString();
        }

        /// <summary>
        /// <para>「管理者設定-Worktype List」の文字列を取得します</para>
        /// </summary>
        /// <returns>「管理者設定-Worktype List」の文字列</returns>
        private string GetAdministrativeWorktypeListString()
        {
            StringBuilder append = new StringBuilder();
            string dataString = string.Empty;

            append.AppendLine("-Worktype List");

            // Worktype Name List
            append.Append(this.GetDataString("Worktype ID(option item,default,initial, start-end), Batch/Individual", ""));
            // The column heading above is written with an empty value, so it gets no padding and
            // no underline. Every worktype row below is unlabelled.
            bool isFirstData = false;
            // Rows stop at workTypeListEntry or at the end of workTypeNameList. barcodeOptionList
            // and optionItemDataList are read with the same index, so they must be at least as
            // long.
            for (int i = 0; i < this.WorkTypeInfo.workTypeListEntry; ++i)
            {
                if (i >= this.WorkTypeInfo.workTypeNameList.Length)
                {
                    break;
                }

                string workTypeName = this.WorkTypeInfo.workTypeNameList[i];
                string barCodeOption = string.Empty;
                // A barcode option other than Batch or Individual leaves the last field empty, so
                // the row ends with a comma and a space.
                if (this.WorkTypeInfo.barcodeOptionList[i] == BarcodeOption.Batch)
                {
                    barCodeOption = "Batch";
                }
                else if (this.WorkTypeInfo.barcodeOptionList[i] == BarcodeOption.Individual)
                {
                    barCodeOption = "Individual";
                }
                // 追加アイテム情報を追加
                bool isWrite = false;
                OptionItemData itemData = this.WorkTypeInfo.optionItemDataList[i];
                // Each worktype has ten option item slots. labelList is read for every j from 0 to
                // 9, and the other per-slot lists are read for each labelled j, so they need
                // enough entries. Only slots with a non-empty label produce rows, one row per
                // slot.
                for (int j = 0; j < 10; j++)
                {
                    if (!string.IsNullOrEmpty(itemData.labelList[j]))
                    {
                        // The barcode start and stop digits print as plain integers joined by a
                        // hyphen, so start 1 and stop 5 show as 1-5.
                        string convertString = itemData.barcordStartDigitsList[j].ToString("d");
                        string convertString1 = itemData.barcordStopDigitsList[j].ToString("d");
                        string workItemName = "";
                        // The slot text is "(label, default, mode, start-end)", where mode is
                        // Blank, Default or Value input last time. A mode outside those three
                        // leaves the slot text empty.
                        if (itemData.inputButtonDefaultList[j] == InputButtonDefault.Blank)
                        {
                            workItemName = string.Format("({0}, {1}, {2}, {3}-{4})",
                                itemData.labelList[j],
                                itemData.defaultList[j],
                                "Blank",
                                convertString,
                                convertString1);
                        }
                        else if (itemData.inputButtonDefaultList[j] == InputButtonDefault.Default)
                        {
                            workItemName = string.Format("({0}, {1}, {2}, {3}-{4})",
                                itemData.labelList[j],
                                itemData.defaultList[j],
                                "Default",
                                convertString,
                                convertString1);
                        }
                        if (itemData.inputButtonDefaultList[j] == InputButtonDefault.PreValue)
                        {
                            workItemName = string.Format("({0}, {1}, {2}, {3}-{4})",
                                itemData.labelList[j],
                                itemData.defaultList[j],
                                "Value input last time",
                                convertString,
                                convertString1);
                        }
                        // The worktype name is repeated on every slot row. Example: worktype
                        // Letter, slot 0 label Ref, default A1, mode Blank, digits 1 and 5 and a
                        // Batch option give "Letter(Ref, A1, Blank, 1-5), Batch".
                        dataString = string.Format("{0}{1}, {2}", workTypeName, workItemName, barCodeOption);
                        // The default and lock markers are attached only to the row for slot 0,
                        // and only when slot 0 has a label. The lock marker also requires the
                        // first worktype.
                        if (j == 0 && i == this.WorkTypeInfo.activeWorkTypeList)
                        {
                            dataString += ", default";
                        }
                        if (i == 0 && j == 0 && this.WorkTypeInfo.workTypeLockSetting == LockSetting.Locked)
                        {
                            dataString += SettingLocked;
                        }
                        append.Append(this.GetDataString(string.Empty, dataString));
                        append.Append(this.GetDataLineString(dataString));
                        isWrite = true;


                    }

                }

                // A worktype with no labelled slot gets one plain "name, barcode option" row. Here
                // the default marker depends only on the worktype index.
                if (!isWrite)
                {
                    dataString = string.Format("{0}, {1}", workTypeName, barCodeOption);
                    if (i == this.WorkTypeInfo.activeWorkTypeList)
                    {
                        dataString += ", default";
                    }
                    if (i == 0 && this.WorkTypeInfo.workTypeLockSetting == LockSetting.Locked)
                    {
                        dataString += SettingLocked;
                    }
                    append.Append(this.GetDataString(string.Empty, dataString));
                    append.Append(this.GetDataLineString(dataString));
                }

                isFirstData = true;
            }
            // With no worktypes, one unlabelled row carries only " (Locked)" or nothing, since
            // dataString has not been changed yet.
            if (!isFirstData)
            {
                if (this.WorkTypeInfo.workTypeLockSetting == LockSetting.Locked)
                {
                    dataString = SettingLocked;
                }
                append.Append(this.GetDataString(string.Empty, dataString));
                append.Append(this.GetDataLineString(dataString));
            }

            // Worktype Selection

            // Prompt for Worktype ID on new recordings
            dataString = "Prompt for Worktype ID on new recordings=";
            // The Worktype Selection heading carries the prompt answer and its own lock flag in a
            // single row.
            if (this.WorkTypeInfo.promptSetting == OnOffSetting.On)
            {
                dataString += SettingYes;
            }
            else
            {
                dataString += SettingNo;
            }
            if (this.WorkTypeInfo.promptLockSetting == LockSetting.Locked)
            {
                dataString += SettingLocked;
            }
            append.Append(this.GetDataString("Worktype Selection", dataString));
            append.Append(this.GetDataLineString(dataString));

            return append.ToString();

        }

        /// <summary>
        /// <para>「管理者設定-Device Folders」の文字列を取得します</para>
        /// </summary>
        /// <returns>「管理者設定-Device Folders」の文字列</returns>
        private string GetAdministrativeDeviceFolderString()
        {
            StringBuilder append = new StringBuilder();
            string dataString = string.Empty;

            // The heading lists a Voice Recognition column only for DS7000, DS3500 and the DS9000
            // family. The row format below uses the same model test, so the heading and the rows
            // have the same number of fields.
            append.AppendLine("-Device Folders");

            // Folder(Enabled, Folder Name, Worktype, AutoLock, Encryption, Password, Voice recognition)
            if (DeviceType == DeviceSettingUC.DeviceType.DS7000 ||
                DeviceType == DeviceSettingUC.DeviceType.DS9000 ||
                DeviceType == DeviceSettingUC.DeviceType.DS9100 ||
                DeviceType == DeviceSettingUC.DeviceType.DS9500 ||
                DeviceType == DeviceSettingUC.DeviceType.DS3500)
            {
                // DS7000, DS9000, DS9100, DS9500, DS3500のみ
                append.Append(this.GetDataString("Folder(Enabled, Folder Name, Worktype, AutoLock, Encryption, Password, Voice Recognition)", ""));
            }
            else
            {
                // DS7000, DS9000, DS9100, DS9500, DS3500以外
                append.Append(this.GetDataString("Folder(Enabled, Folder Name, Worktype, AutoLock, Encryption, Password)", ""));
            }
            // One row is written per entry up to numOfEntry. Each per-folder list in FolderInfo is
            // read at index i, so each must hold at least numOfEntry items.
            for (int i = 0; i < this.FolderInfo.numOfEntry; ++i)
            {
                string folderString = "Folder";
                // Indexes 0 to 6 become FolderA to FolderG. A higher index keeps the bare word
                // Folder.
                switch (i)
                {
                    case 0: folderString += "A"; break;
                    case 1: folderString += "B"; break;
                    case 2: folderString += "C"; break;
                    case 3: folderString += "D"; break;
                    case 4: folderString += "E"; break;
                    case 5: folderString += "F"; break;
                    case 6: folderString += "G"; break;
                }

                string isEnableString = string.Empty;
                // Only EnableSetting.Enable prints YES, and every other value prints NO.
                if (this.FolderInfo.folderPropertyList[i] == EnableSetting.Enable)
                {
                    isEnableString = SettingYes;
                }
                else
                {
                    isEnableString = SettingNo;
                }

                string workTypeName = string.Empty;
                // assignedWorkTypeList holds an index into WorkTypeInfo.workTypeNameList. -1 or an
                // index past the end of that list leaves the worktype column empty.
                if (this.FolderInfo.assignedWorkTypeList[i] != -1 &&
                    this.FolderInfo.assignedWorkTypeList[i] < this.WorkTypeInfo.workTypeNameList.Length)
                {
                    workTypeName = this.WorkTypeInfo.workTypeNameList[this.FolderInfo.assignedWorkTypeList[i]];
                }

                string autoLockString = string.Empty;
                // The AutoLock column is read from deleteLockFlgList, where Locked prints YES.
                if (this.FolderInfo.deleteLockFlgList[i] == LockSetting.Locked)
                {
                    autoLockString = SettingYes;
                }
                else
                {
                    autoLockString = SettingNo;
                }

                string encryptionString = string.Empty;
                string passwordString = string.Empty;

                // DS3400 shows encryption as YES or NO. Other models name the format, AES as High
                // and MS as Standard. In both branches the password column is filled only when
                // encryption is on.
                if (this.DeviceType == DeviceSettingUC.DeviceType.DS3400)
                {
                    if (this.FolderInfo.encryptionflgList[i] == OnOffSetting.On)
                    {
                        // 暗号化 = ON
                        encryptionString = SettingYes;
                        passwordString = this.FolderInfo.encryptionPasswardList[i];
                    }
                    else
                    {
                        // 暗号化 = OFF
                        encryptionString = SettingNo;
                    }
                }
                else
                {
                    if (this.FolderInfo.encryptionflgList[i] == OnOffSetting.On)
                    {
                        // 暗号化 = ON
                        if (this.FolderInfo.encryptionFormatList[i] == EncryptionFormat.AES)
                        {
                            encryptionString = "High";
                        }
                        else if (this.FolderInfo.encryptionFormatList[i] == EncryptionFormat.MS)
                        {
                            encryptionString = "Standard";
                        }
                        passwordString = this.FolderInfo.encryptionPasswardList[i];
                    }
                    else
                    {
                        // 暗号化 = OFF
                        encryptionString = SettingNo;
                    }
                }

                string voiceRecognitionString = string.Empty;
                if (this.DeviceType == DeviceSettingUC.DeviceType.DS7000 ||
                    this.DeviceType == DeviceSettingUC.DeviceType.DS9000 ||
                    this.DeviceType == DeviceSettingUC.DeviceType.DS9100 ||
                    this.DeviceType == DeviceSettingUC.DeviceType.DS9500 ||
                    this.DeviceType == DeviceSettingUC.DeviceType.DS3500)
                {
                    // Any voice recognition value other than Disable prints YES. Models without
                    // the column leave this empty, and it is not passed to the format.
                    if (this.FolderInfo.voiceRecognitionPropertyList[i] == VoiceRecognitionSetting.Disable)
                    {
                        voiceRecognitionString = SettingNo;
                    }
                    else
                    {
                        voiceRecognitionString = SettingYes;
                    }
                }

                // Example with voice recognition: an enabled FolderA named Work, worktype Letter,
                // no auto-lock, no encryption and voice recognition on gives "FolderA(YES, Work,
                // Letter, NO, NO, , YES)". The empty password leaves two adjacent commas.
                if (this.DeviceType == DeviceSettingUC.DeviceType.DS7000 ||
                    this.DeviceType == DeviceSettingUC.DeviceType.DS9000 ||
                    this.DeviceType == DeviceSettingUC.DeviceType.DS9100 ||
                    this.DeviceType == DeviceSettingUC.DeviceType.DS9500 ||
                    this.DeviceType == DeviceSettingUC.DeviceType.DS3500)
                {
                    // DS7000, DS9000以外は、Voice recognition分減る
                    dataString = string.Format("{0}({1}, {2}, {3}, {4}, {5}, {6}, {7})",
                        folderString, isEnableString,
                        this.FolderInfo.folderNameList[i], workTypeName,
                        autoLockString, encryptionString, passwordString,
                        voiceRecognitionString);
                }
                else
                {
                    dataString = string.Format("{0}({1}, {2}, {3}, {4}, {5}, {6})",
                        folderString, isEnableString,
                        this.FolderInfo.folderNameList[i], workTypeName,
                        autoLockString, encryptionString, passwordString);
                }

                // Each folder has its own lock flag, so any folder row can carry the (Locked)
                // suffix, unlike the author and worktype lists where only the first row can.
                if (this.FolderInfo.folderPropertyLockSettingList[i] == LockSetting.Locked)
                {
                    dataString += SettingLocked;
                }
                append.Append(this.GetDataString(string.Empty, dataString));
                append.Append(this.GetDataLineString(dataString));

            }

            return append.ToString();
        }

        /// <summary>
        /// <para>「管理者設定-Recording」の文字列を取得します</para>
        /// </summary>
        /// <returns>「管理者設定-Recording」の文字列</returns>
        private string GetAdministrativeRecordingString()
        {
            StringBuilder generageDocument = new StringBuilder();
            string dataString = string.Empty;

            generageDocument.AppendLine("-Recording");

            // DSS Format
            dataString = string.Empty;
            // DSS format, record function and file download each print a name plus their own lock
            // suffix. An unmatched value prints only the suffix, or nothing.
            if (this.DictationInfo.dssModeSetting == DSSMode.DSS_Classic)
            {
                dataString = "DSS Classic";
            }
            else if (this.DictationInfo.dssModeSetting == DSSMode.DSS_Pro)
            {
                dataString = "DSS Pro";
            }
            if (this.DictationInfo.dssModeLockSetting == LockSetting.Locked)
            {
                dataString += SettingLocked;
            }
            generageDocument.Append(this.GetDataString("DSS Format", dataString));
            generageDocument.Append(this.GetDataLineString(dataString));

            // Record function
            dataString = string.Empty;
            if (this.DictationInfo.recordingModeSetting == RecFunction.Append)
            {
                dataString = "Append";
            }
            else if (this.DictationInfo.recordingModeSetting == RecFunction.Insert)
            {
                dataString = "Insert";
            }
            else if (this.DictationInfo.recordingModeSetting == RecFunction.Overwrite)
            {
                dataString = "Overwrite";
            }
            if (this.DictationInfo.recordingModeLockSetting == LockSetting.Locked)
            {
                dataString += SettingLocked;
            }
            generageDocument.Append(this.GetDataString("Record function", dataString));
            generageDocument.Append(this.GetDataLineString(dataString));

            // File download
            dataString = string.Empty;
            if (this.DictationInfo.downloadFileSetting == DownloadSetting.All)
            {
                dataString = "All files";
            }
            else if (this.DictationInfo.downloadFileSetting == DownloadSetting.Finish)
            {
                dataString = "Finished files";
            }
            if (this.DictationInfo.downloadFileLockSetting == LockSetting.Locked)
            {
                dataString += SettingLocked;
            }
            generageDocument.Append(this.GetDataString("File download", dataString));
            generageDocument.Append(this.GetDataLineString(dataString));

            return generageDocument.ToString();
        }

        /// <summary>
        /// <para>「管理者設定-Programmable Buttons」の文字列を取得します</para>
        /// </summary>
        /// <returns>「管理者設定-Programmable Buttons」の文字列</returns>
        private string GetAdministrativeProgrammableButtonString()
        {
            StringBuilder append = new StringBuilder();
            string dataString = string.Empty;

            append.AppendLine("-Programmable Buttons");

            // New and Slide Switch functions ・ Main Button Functions
            dataString = string.Empty;
            // The slider type prints as Type A, B or C with its own lock suffix. The row label
            // depends on the model, not on the type chosen.
            if (this.ButtonSettings.slideButtonTypeSetting == SliderType.TypeA)
            {
                dataString = "Type A";
            }
            else if (this.ButtonSettings.slideButtonTypeSetting == SliderType.TypeB)
            {
                dataString = "Type B";
            }
            else if (this.ButtonSettings.slideButtonTypeSetting == SliderType.TypeC)
            {
                dataString = "Type C";
            }
            if (this.ButtonSettings.slideButtonTypeLockSetting == LockSetting.Locked)
            {
                dataString += SettingLocked;
            }

            // 文字列作成
            string functionButtonString = string.Empty;
            // DS5500, DS7000, DS5000 and the DS9000 family call this row New and Slide Switch
            // functions. DS3500, DS3400 and any other type call it Main Button Functions.
            if (this.DeviceType == DeviceSettingUC.DeviceType.DS5500
                || this.DeviceType == DeviceSettingUC.DeviceType.DS7000
                || this.DeviceType == DeviceSettingUC.DeviceType.DS9000
                || this.DeviceType == DeviceSettingUC.DeviceType.DS9100
                || this.DeviceType == DeviceSettingUC.DeviceType.DS9500
                || this.DeviceType == DeviceSettingUC.DeviceType.DS5000)
            {
                functionButtonString = "New and Slide Switch functions";
            }
            else
            {
                functionButtonString = "Main Button Functions";
            }
            append.Append(this.GetDataString(functionButtonString, dataString));
            append.Append(this.GetDataLineString(dataString));

            // 6-50との比較を元に、ここの表記を変更
            append.Append(this.GetDataString("Programmable Buttons: Mode(F1, F2, F3)", string.Empty));

            // 「F1」「F2」「F3」を特定
            int f1EntryNo = -1;
            int f2EntryNo = -1;
            int f3EntryNo = -1;
            // f1EntryNo..f3EntryNo are used as indexes below; a -1 from a device lacking one of
            // the buttons prints an empty entry for that button.
            this.GetCustomButtonEntryNo(this.ButtonSettings,
                out f1EntryNo, out f2EntryNo, out f3EntryNo);

            // Each mode row reads "Mode(F1, F2, F3)". The three entry numbers found above index
            // the same positions in every per-mode function list.
            string dataFormatString = "{0}({1}, {2}, {3})";
            string modeName = string.Empty;
            string f1DataString = string.Empty;
            string f2DataString = string.Empty;
            string f3DataString = string.Empty;

            modeName = "NEW Mode";
            // Example: if button F1 is at entry 2 and its NEW-mode function is INDEX, the first
            // slot prints Index. A function ID with no case in GetViewStringFromFunctionID prints
            // Disable.
            f1DataString = f1EntryNo < 0 ? string.Empty : this.GetViewStringFromFunctionID(this.ButtonSettings.functionAtNewModeList[f1EntryNo]);
            f2DataString = f2EntryNo < 0 ? string.Empty : this.GetViewStringFromFunctionID(this.ButtonSettings.functionAtNewModeList[f2EntryNo]);
            f3DataString = f3EntryNo < 0 ? string.Empty : this.GetViewStringFromFunctionID(this.ButtonSettings.functionAtNewModeList[f3EntryNo]);
            dataString = string.Format(dataFormatString, modeName, f1DataString, f2DataString, f3DataString);
            // The functions lock suffix goes only on the NEW Mode row. The other mode rows carry
            // no suffix.
            if (this.ButtonSettings.functionButtonListLockSetting == LockSetting.Locked)
            {
                dataString += SettingLocked;
            }
            append.Append(this.GetDataString(string.Empty, dataString));
            append.Append(this.GetDataLineString(dataString));

            modeName = "STOP Mode";
            f1DataString = f1EntryNo < 0 ? string.Empty : this.GetViewStringFromFunctionID(this.ButtonSettings.functionAtStopModeList[f1EntryNo]);
            f2DataString = f2EntryNo < 0 ? string.Empty : this.GetViewStringFromFunctionID(this.ButtonSettings.functionAtStopModeList[f2EntryNo]);
            f3DataString = f3EntryNo < 0 ? string.Empty : this.GetViewStringFromFunctionID(this.ButtonSettings.functionAtStopModeList[f3EntryNo]);
            dataString = string.Format(dataFormatString, modeName, f1DataString, f2DataString, f3DataString);
            append.Append(this.GetDataString("", dataString));
            append.Append(this.GetDataLineString(dataString));

            // LIST Mode exists only for DS9500 and is placed between the STOP and REC rows.
            if (this.DeviceType == DeviceSettingUC.DeviceType.DS9500)
            {
                modeName = "LIST Mode";
                f1DataString = f1EntryNo < 0 ? string.Empty : this.GetViewStringFromFunctionID(this.ButtonSettings.functionAtListModeList[f1EntryNo]);
                f2DataString = f2EntryNo < 0 ? string.Empty : this.GetViewStringFromFunctionID(this.ButtonSettings.functionAtListModeList[f2EntryNo]);
                f3DataString = f3EntryNo < 0 ? string.Empty : this.GetViewStringFromFunctionID(this.ButtonSettings.functionAtListModeList[f3EntryNo]);
                dataString = string.Format(dataFormatString, modeName, f1DataString, f2DataString, f3DataString);
                append.Append(this.GetDataString("", dataString));
                append.Append(this.GetDataLineString(dataString));
            }

            modeName = "REC Mode";
            f1DataString = f1EntryNo < 0 ? string.Empty : this.GetViewStringFromFunctionID(this.ButtonSettings.functionAtRecModeList[f1EntryNo]);
            f2DataString = f2EntryNo < 0 ? string.Empty : this.GetViewStringFromFunctionID(this.ButtonSettings.functionAtRecModeList[f2EntryNo]);
            f3DataString = f3EntryNo < 0 ? string.Empty : this.GetViewStringFromFunctionID(this.ButtonSettings.functionAtRecModeList[f3EntryNo]);
            dataString = string.Format(dataFormatString, modeName, f1DataString, f2DataString, f3DataString);
            append.Append(this.GetDataString(string.Empty, dataString));
            append.Append(this.GetDataLineString(dataString));

            modeName = "PLAY Mode";
            f1DataString = f1EntryNo < 0 ? string.Empty : this.GetViewStringFromFunctionID(this.ButtonSettings.functionAtPlayModeList[f1EntryNo]);
            f2DataString = f2EntryNo < 0 ? string.Empty : this.GetViewStringFromFunctionID(this.ButtonSettings.functionAtPlayModeList[f2EntryNo]);
            f3DataString = f3EntryNo < 0 ? string.Empty : this.GetViewStringFromFunctionID(this.ButtonSettings.functionAtPlayModeList[f3EntryNo]);
            dataString = string.Format(dataFormatString, modeName, f1DataString, f2DataString, f3DataString);
            append.Append(this.GetDataString(string.Empty, dataString));
            append.Append(this.GetDataLineString(dataString));

            // ProgrammableButtons(REC Button Operation)(DS3500, DS3400のみ)
            if (this.DeviceType == DeviceSettingUC.DeviceType.DS3500
                || this.DeviceType == DeviceSettingUC.DeviceType.DS3400)
            {
                // REC button operation is written only for DS3500 and DS3400. ContinuouslyPressed
                // prints ON and every other mode prints OFF.
                dataString = "Recording while REC button is continuously pressed=";
                if (this.ButtonSettings.recButtonModeSetting == RecButtonMode.ContinuouslyPressed)
                {
                    dataString += SettingOn;
                }
                else
                {
                    dataString += SettingOff;
                }
                if (this.ButtonSettings.recButtonModeLockSetting == LockSetting.Locked)
                {
                    dataString += SettingLocked;
                }
                append.Append(this.GetDataString("REC Button Operation", dataString));
                append.Append(this.GetDataLineString(dataString));
            }

            return append.ToString();
        }

        /// <summary>
        /// <para>「管理者設定-Hands Free」の文字列を取得します</para>
        /// </summary>
        /// <returns>「管理者設定-Hands Free」の文字列</returns>
        private string GetAdministrativeHandsFreeString()
        {
            StringBuilder generateDocument = new StringBuilder();
            string dataString = string.Empty;

            generateDocument.AppendLine("-Hands Free");

            // The heading row reports the foot pedal lock as Lock or UnLock for the whole
            // hands-free group. The rows that follow carry no lock suffix.
            if (this.HansFreeWndInfo.footPedalInfo.FootPedalModeLockSetting == LockSetting.Locked)
            {
                dataString = "Lock";
            }
            else
            {
                dataString = "UnLock";
            }

            generateDocument.Append(this.GetDataString("Hand Free Setting", dataString));
            generateDocument.Append(this.GetDataLineString(dataString));

            // Any operation type other than Dictation is reported as Transcription. The same value
            // chooses which pedal mapping GetViewStringFromHandsFreePedalSetting uses.
            if (this.HansFreeWndInfo.handsFreeOperation == DeviceInformationManager.HandsFreeWndData.HandsFreeOperationType.Dictation)
            {
                dataString = "Dictation";
            }
            else
            {
                dataString = "Transcription";
            }
            generateDocument.Append(this.GetDataString("Operation Settings", dataString));
            generateDocument.Append(this.GetDataLineString(dataString));

            // The microphone mode row exists only for the DS9000 family and reads an on/off switch
            // from the foot pedal data.
            if (this.DeviceType == DeviceSettingUC.DeviceType.DS9000 ||
                this.DeviceType == DeviceSettingUC.DeviceType.DS9100 ||
                this.DeviceType == DeviceSettingUC.DeviceType.DS9500)
            {
                // DS9000, DS9100, DS9500のみ
                if (this.HansFreeWndInfo.footPedalInfo.FootPedalMicrophoneModeSetting == OnOffSetting.On)
                {
                    dataString = SettingOn;
                }
                else
                {
                    dataString = SettingOff;
                }
                generateDocument.Append(GetDataString("Michrophone Mode", dataString));
                generateDocument.Append(GetDataLineString(dataString));
            }

            if (this.HansFreeWndInfo.footPedalModelSetting == DeviceInformationManager.HandsFreeWndData.FootPedalModelSetting.RS27)
            {
                dataString = "RS27";
            }
            else if (this.HansFreeWndInfo.footPedalModelSetting == DeviceInformationManager.HandsFreeWndData.FootPedalModelSetting.RS28)
            {
                dataString = "RS28";
            }
            // Foot Pedal Model にてRS31対応漏れのため切り分け条件追加
            else if (this.HansFreeWndInfo.footPedalModelSetting == DeviceInformationManager.HandsFreeWndData.FootPedalModelSetting.RS31)
            {
                dataString = "RS31";
            }
            else
            {
                dataString = "RS31"; //Foot Pedal Model にてRS31対応漏れのため 初期値変更
            }

            // The Foot Pedal Settings value is the press mode: CONT_REV means Continuous Press and
            // any other FunctionID means Short Press.
            if (this.HansFreeWndInfo.footPedalInfo.FootPedalModeSetting == FunctionID.CONT_REV)
            {
                dataString = "Continuous Press";
            }
            else
            {
                dataString = "Short Press";
            }
            generateDocument.Append(this.GetDataString("Foot Pedal Settings", dataString));
            generateDocument.Append(this.GetDataLineString(dataString));

            // Each pedal row passes the operation type and press mode along with that pedal's
            // function, because the same function ID prints differently per combination. For
            // example, REW in continuous dictation prints REV/PLAY.
            dataString = this.GetViewStringFromHandsFreePedalSetting(
                this.HansFreeWndInfo.handsFreeOperation,
                this.HansFreeWndInfo.footPedalInfo.FootPedalModeSetting,
                this.HansFreeWndInfo.footPedalInfo.FunctionAtREW);
            generateDocument.Append(this.GetDataString("REW Pedal", dataString));
            generateDocument.Append(this.GetDataLineString(dataString));

            dataString = this.GetViewStringFromHandsFreePedalSetting(
                this.HansFreeWndInfo.handsFreeOperation,
                this.HansFreeWndInfo.footPedalInfo.FootPedalModeSetting,
                this.HansFreeWndInfo.footPedalInfo.FunctionAtListen);
            generateDocument.Append(this.GetDataString("LISTEN Pedal", dataString));
            generateDocument.Append(this.GetDataLineString(dataString));

            dataString = this.GetViewStringFromHandsFreePedalSetting(
                this.HansFreeWndInfo.handsFreeOperation,
                this.HansFreeWndInfo.footPedalInfo.FootPedalModeSetting,
                this.HansFreeWndInfo.footPedalInfo.FunctionAtFF);
            generateDocument.Append(this.GetDataString("FF Pedal", dataString));
            generateDocument.Append(this.GetDataLineString(dataString));

            dataString = this.GetViewStringFromHandsFreePedalSetting(
                this.HansFreeWndInfo.handsFreeOperation,
                this.HansFreeWndInfo.footPedalInfo.FootPedalModeSetting,
                this.HansFreeWndInfo.footPedalInfo.FunctionAtRight);
            generateDocument.Append(this.GetDataString("RIGHT Pedal", dataString));
            generateDocument.Append(this.GetDataLineString( dataString));

            dataString = this.GetViewStringFromHandsFreePedalSetting(
                this.HansFreeWndInfo.handsFreeOperation,
                this.HansFreeWndInfo.footPedalInfo.FootPedalModeSetting,
                this.HansFreeWndInfo.footPedalInfo.FunctionAtLeft);
            generateDocument.Append(this.GetDataString("LEFT Pedal", dataString));
            generateDocument.Append(this.GetDataLineString(dataString));

            dataString = this.GetViewStringFromHandsFreePedalSetting(
                this.HansFreeWndInfo.handsFreeOperation,
                this.HansFreeWndInfo.footPedalInfo.FootPedalModeSetting,
                this.HansFreeWndInfo.footPedalInfo.FunctionAtCenter);
            generateDocument.Append(this.GetDataString("CENTER Pedal", dataString));
            generateDocument.Append(this.GetDataLineString(dataString));

            dataString = this.GetViewStringFromHandsFreePedalSetting(
                this.HansFreeWndInfo.handsFreeOperation,
                this.HansFreeWndInfo.footPedalInfo.FootPedalModeSetting,
                this.HansFreeWndInfo.footPedalInfo.FunctionAtTOP);
            generateDocument.Append(this.GetDataString("TOP Pedal", dataString));
            generateDocument.Append(this.GetDataLineString(dataString));

            return generateDocument.ToString();
        }

        /// <summary>
        /// Writes the wireless network block for DS9500. It starts with the Wi-Fi and Quick Send
        /// switches and their lock flags, then the network list lock, then one indent-2 block per
        /// saved network closed by the fixed separator. Each network prints its name and security
        /// type. Enterprise networks are cast to NetworkListEnterprise and print only the EAP
        /// fields their method uses, while other networks are cast to NetworkListBasic to print a
        /// security key. The per-network rows have no underline.
        /// </summary>
        private string GetAdministrativeWirelessNetworkString()
        {
            StringBuilder append = new StringBuilder();
            string dataString = string.Empty;

            append.AppendLine("-Wireless Network");

            // 3-44
            if (this.NetworkListInfo.wifiSetting == OnOffSetting.On)
            {
                dataString = SettingOn;
            }
            else
            {
                dataString = SettingOff;
            }
            if (this.NetworkListInfo.wifiLockSetting == LockSetting.Locked)
            {
                dataString += SettingLocked;
            }
            append.Append(this.GetDataString("Wi-Fi", dataString));
            append.Append(this.GetDataLineString(dataString));

            // 3-44-A
            if (this.NetworkListInfo.sendDictationsSetting == OnOffSetting.On)
            {
                // Quick Send is read from sendDictationsSetting and printed as YES or NO, unlike
                // the Wi-Fi row above, which prints ON or OFF.
                dataString = SettingYes;
            }
            else
            {
                dataString = SettingNo;
            }
            if (this.NetworkListInfo.sendDictationsLockSetting == LockSetting.Locked)
            {
                dataString += SettingLocked;
            }
            append.Append(this.GetDataString("Quick Send", dataString));
            append.Append(this.GetDataLineString(dataString));

            // 3-45
            if (this.NetworkListInfo.networkListLockSetting == LockSetting.Locked)
            {
                // Network List shows only a Lock/UnLock group state. The per-network rows do not
                // add their own suffix.
                dataString = "Lock";
            }
            else
            {
                dataString = "UnLock";
            }
            append.Append(this.GetDataString("Network List", dataString));
            append.Append(this.GetDataLineString(dataString));

            // タイトル以下をリスト数分繰り返す
            foreach (AbstractNetworkList list in this.NetworkListInfo.networkListSetting)
            {
                // 3-45-A
                append.Append(this.GetDataString("Network Name (SSID)", list.networkName, 2));

                // 3-45-B
                switch (list.securityType)
                {
                    case NetworkSecurityType.None: dataString = "None"; break;
                    case NetworkSecurityType.WEP: dataString = "WEP"; break;
                    case NetworkSecurityType.WPA: dataString = "WPA/WPA2 PSK"; break;
                    case NetworkSecurityType.Enterprise: dataString = "802.1X EAP"; break;
                }
                append.Append(this.GetDataString("Security Type", dataString, 2));

                // 3-45-C
                if (list.securityType == NetworkSecurityType.Enterprise)
                {
                    // 3-45-Cで分岐する場合には型をキャスト
                    NetworkListEnterprise enpriseList = (NetworkListEnterprise)list;

                    // 3-45-C-a
                    EAPMethod eapMethod = enpriseList.eapMethod;
                    // The cast above relies on securityType matching the object's runtime type. An
                    // Enterprise value on an object of another class throws InvalidCastException,
                    // as does a non-Enterprise value on an enterprise object in the else branch.
                    switch (eapMethod)
                    {
                        case EAPMethod.PEAP: dataString = "PEAP"; break;
                        case EAPMethod.TLS: dataString = "TLS"; break;
                        case EAPMethod.TTLS: dataString = "TTLS"; break;
                        case EAPMethod.PWD: dataString = "PWD"; break;
                    }
                    append.Append(this.GetDataString("EAP Type", dataString, 2));

                    // 3-45-C-b
                    eapMethod = enpriseList.eapMethod;
                    // Fields by EAP method: PEAP and TTLS show phase 2 authentication, CA
                    // certificate, identity, anonymous identity and password. TLS shows CA
                    // certificate, user certificate and identity. PWD shows identity and password.
                    if (eapMethod == EAPMethod.PEAP || eapMethod == EAPMethod.TTLS)
                    {
                        switch (enpriseList.phase2Auth)
                        {
                            case Phase2Auth.None: dataString = "None"; break;
                            case Phase2Auth.PAP: dataString = "PAP"; break;
                            case Phase2Auth.MS_CHAP: dataString = "MS-CHAP"; break;
                            case Phase2Auth.MS_CHAP_V2: dataString = "MS-CHAP v2"; break;
                            case Phase2Auth.GTC: dataString = "GTC"; break;
                        }
                        append.Append(this.GetDataString("Authertication Method", dataString, 2));
                    }

                    // CA認証曖昧制御
                    eapMethod = enpriseList.eapMethod;
                    // Every method except PWD shows the CA certificate name and file path.
                    if (eapMethod == EAPMethod.PEAP
                        || eapMethod == EAPMethod.TLS
                        || eapMethod == EAPMethod.TTLS)
                    {
                        dataString = enpriseList.caCertificateName;
                        append.Append(this.GetDataString("CA Certificate Name", dataString, 2));

                        dataString = enpriseList.caCertificateFilename;
                        append.Append(this.GetDataString("CA Certificate File Path", dataString, 2));
                    }

                    // 3-45-C-d
                    if (enpriseList.eapMethod == EAPMethod.TLS)
                    {
                        dataString = enpriseList.userCertificateName;
                        append.Append(this.GetDataString("USER Certificate Name", dataString, 2));

                        dataString = enpriseList.userCertificateFilename;
                        append.Append(this.GetDataString("USER Certificate File Path", dataString, 2));

                        dataString = enpriseList.userCertificatePassword;
                        append.Append(this.GetDataString("USER Certificate Password", dataString, 2));
                    }

                    // 3-45-C-e
                    eapMethod = enpriseList.eapMethod;
                    if (eapMethod == EAPMethod.PEAP
                        || eapMethod == EAPMethod.TLS
                        || eapMethod == EAPMethod.TTLS
                        || eapMethod == EAPMethod.PWD)
                    {
                        dataString = enpriseList.id;
                        append.Append(this.GetDataString("Identity", dataString, 2));
                    }

                    // 3-45-C-f
                    eapMethod = enpriseList.eapMethod;
                    if (eapMethod == EAPMethod.PEAP || eapMethod == EAPMethod.TTLS)
                    {
                        dataString = enpriseList.anonymousId;
                        append.Append(this.GetDataString("Anonymous Identity", dataString, 2));
                    }

                    // 3-45-C-g
                    eapMethod = enpriseList.eapMethod;
                    if (eapMethod == EAPMethod.PEAP
                        || eapMethod == EAPMethod.TTLS
                        || eapMethod == EAPMethod.PWD)
                    {
                        dataString = enpriseList.password;
                        append.Append(this.GetDataString("Password", dataString, 2));
                    }
                }
                else
                {
                    // 3-45-D
                    append.Append(this.GetDataString("Security Key", ((NetworkListBasic)list).securityKey, 2));
                }

                // The separator closes each network block, so consecutive networks are split
                // visually in the file.
                append.AppendLine(FixSeparation);
            }

            return append.ToString();
        }

        /// <summary>
        /// Writes the wireless download block for DS9500. In order it writes the lock state, the
        /// enable switch, address and port, the download path for each of seven folders, clock
        /// synchronization, the delete rule, rename on/off, one row per rename field with its
        /// enabled state and order, the rename separator, and the WAV conversion sub-rows. Folder
        /// names come from FolderInfo by position 0 to 6, and paths from downloadPath looked up by
        /// folder number, so both must cover all seven folders.
        /// </summary>
        private string GetAdministrativeWirelessDownloadString()
        {
            StringBuilder append = new StringBuilder();
            string dataString = string.Empty;

            append.AppendLine("-Wireless Download");

            // 3-39
            if (this.WirelessDownloadInfo.wirelessDownloadLockSetting == LockSetting.Locked)
            {
                dataString = "Lock";
            }
            else
            {
                dataString = "UnLock";
            }
            append.Append(this.GetDataString("Wireless Download", dataString));
            append.Append(this.GetDataLineString(dataString));

            // 3-39-A
            if (this.WirelessDownloadInfo.wirelessDownloadSetting == OnOffSetting.On)
            {
                dataString = SettingOn;
            }
            else
            {
                dataString = SettingOff;
            }
            append.Append(this.GetDataString("Enable Wiress Download to folder", dataString));
            append.Append(this.GetDataLineString(dataString));

            // 3-39-B
            dataString = this.WirelessDownloadInfo.hostName;
            // hostName is passed to GetDataLineString, which reads its Length, so it must not be
            // null here.
            append.Append(this.GetDataString("Address", dataString));
            append.Append(this.GetDataLineString(dataString));

            // 3-39-C
            dataString = this.WirelessDownloadInfo.port.ToString();
            // port is printed with its default ToString, so a number prints without padding or
            // grouping.
            append.Append(this.GetDataString("Port", dataString));
            append.Append(this.GetDataLineString(dataString));

            // 3-39-D
            append.Append(this.GetDataString("Download Path: Folder(Folder Name, Download Path)", string.Empty));
            // The seven folder numbers are listed in order, so loop index i matches the position
            // of that folder's name in FolderInfo.folderNameList.
            List<DeviceVoiceFolderNo> folderNoList = new List<DeviceVoiceFolderNo>();
            folderNoList.Add(DeviceVoiceFolderNo.FolderA);
            folderNoList.Add(DeviceVoiceFolderNo.FolderB);
            folderNoList.Add(DeviceVoiceFolderNo.FolderC);
            folderNoList.Add(DeviceVoiceFolderNo.FolderD);
            folderNoList.Add(DeviceVoiceFolderNo.FolderE);
            folderNoList.Add(DeviceVoiceFolderNo.FolderF);
            folderNoList.Add(DeviceVoiceFolderNo.FolderG);
            for (int i = 0; i < folderNoList.Count; ++i)
            {
                
                // The ternary chain turns the folder number back into a label. Anything that is
                // not FolderA to FolderF falls through to FolderG.
                string folderNoString = folderNoList[i] == DeviceVoiceFolderNo.FolderA ? "FolderA" :
                                            folderNoList[i] == DeviceVoiceFolderNo.FolderB ? "FolderB" :
                                            folderNoList[i] == DeviceVoiceFolderNo.FolderC ? "FolderC" :
                                            folderNoList[i] == DeviceVoiceFolderNo.FolderD ? "FolderD" :
                                            folderNoList[i] == DeviceVoiceFolderNo.FolderE ? "FolderE" :
                                            folderNoList[i] == DeviceVoiceFolderNo.FolderF ? "FolderF" : "FolderG";

                dataString = folderNoString +
                    "(" +  this.FolderInfo.folderNameList[i] + ", " +
                    this.WirelessDownloadInfo.downloadPath[folderNoList[i]] + ")";
                // GetDataString treats a null label like an empty one, so each folder row is an
                // unlabelled continuation under the Download Path heading.
                append.Append(this.GetDataString(null, dataString));
                append.Append(this.GetDataLineString(dataString));
            }

            // 3-39-E
            if (this.WirelessDownloadInfo.clockSynchronizatiionSetting == OnOffSetting.On)
            {
                dataString = SettingOn;
            }
            else
            {
                dataString = SettingOff;
            }
            append.Append(this.GetDataString("Clock Synchronization", dataString));
            append.Append(this.GetDataLineString(dataString));

            // 3-39-F
            dataString = string.Empty;
            // Three delete rules are named. The third appends the purge period, so deletePurgeDays
            // of 7 ends the value with ": 7 day(s)".
            switch (this.WirelessDownloadInfo.deleteCondition)
            {
                case DownloadDeleteCondition.Disende: dataString = SettingOff; break;
                case DownloadDeleteCondition.Immediately: dataString = "Delete dictations when the file had been successfully transferred"; break;
                case DownloadDeleteCondition.ImmediatelyTransferFinished: 
                    dataString = "Delete dictations after the specified period when the file status had been changed to 'Transcription.Finished': ";
                    dataString = dataString + string.Format("{0} day(s)", this.WirelessDownloadInfo.deletePurgeDays);
                    break;
            }
            append.Append(this.GetDataString("Delete", dataString));
            append.Append(this.GetDataLineString(dataString));

            // 3-39-G
            if (this.WirelessDownloadInfo.renameDownload == OnOffSetting.On)
            {
                dataString = SettingOn;
            }
            else
            {
                dataString = SettingOff;
            }
            append.Append(this.GetDataString("Rename", dataString));
            append.Append(this.GetDataLineString(dataString));

            // 3-39-H
            this.StringAppendRenameFormat("Rename Format: The file information to be included in the filename(Enabled, Order)",
                "File Name", this.WirelessDownloadInfo.ren_fileName, ref append);
            // Only the first rename row carries the column heading. The rest pass an empty label,
            // so they list under it in the order called here.
            this.StringAppendRenameFormat(string.Empty,
                "Author ID", this.WirelessDownloadInfo.ren_authorId, ref append);
            this.StringAppendRenameFormat(string.Empty,
                "Worktype ID", this.WirelessDownloadInfo.ren_workTypeId, ref append);
            this.StringAppendRenameFormat(string.Empty,
                "Job Number", this.WirelessDownloadInfo.ren_jobNumber, ref append);
            this.StringAppendRenameFormat(string.Empty,
                "Priority", this.WirelessDownloadInfo.ren_priority, ref append);
            this.StringAppendRenameFormat(string.Empty,
                "Priority Level", this.WirelessDownloadInfo.ren_priorityLevel, ref append);
            this.StringAppendRenameFormat(string.Empty,
                "Created Date", this.WirelessDownloadInfo.ren_createdDate, ref append);
            this.StringAppendRenameFormat(string.Empty,
                "Completed Date", this.WirelessDownloadInfo.ren_completedDate, ref append);
            this.StringAppendRenameFormat(string.Empty,
                "Downloaded Date", this.WirelessDownloadInfo.ren_downloadedDate, ref append);
            this.StringAppendRenameFormat(string.Empty,
                "Option Item 1", this.WirelessDownloadInfo.ren_optionItem1, ref append);
            this.StringAppendRenameFormat(string.Empty,
                "Option Item 2", this.WirelessDownloadInfo.ren_optionItem2, ref append);
            this.StringAppendRenameFormat(string.Empty,
                "Option Item 3", this.WirelessDownloadInfo.ren_optionItem3, ref append);
            this.StringAppendRenameFormat(string.Empty,
                "Option Item 4", this.WirelessDownloadInfo.ren_optionItem4, ref append);
            this.StringAppendRenameFormat(string.Empty,
                "Option Item 5", this.WirelessDownloadInfo.ren_optionItem5, ref append);
            this.StringAppendRenameFormat(string.Empty,
                "Option Item 6", this.WirelessDownloadInfo.ren_optionItem6, ref append);
            this.StringAppendRenameFormat(string.Empty,
                "Option Item 7", this.WirelessDownloadInfo.ren_optionItem7, ref append);
            this.StringAppendRenameFormat(string.Empty,
                "Option Item 8", this.WirelessDownloadInfo.ren_optionItem8, ref append);
            this.StringAppendRenameFormat(string.Empty,
                "Option Item 9", this.WirelessDownloadInfo.ren_optionItem9, ref append);
            this.StringAppendRenameFormat(string.Empty,
                "Option Item 10", this.WirelessDownloadInfo.ren_optionItem10, ref append);

            // 3-39-I
            switch (this.WirelessDownloadInfo.renameSeparator)
            {
                case RenameSeparator.None: dataString = "None"; break;
                case RenameSeparator.Space: dataString = "Space"; break;
                case RenameSeparator.Hyphen: dataString = "Hyphen"; break;
                case RenameSeparator.Period: dataString = "Period"; break;
                case RenameSeparator.Underscore: dataString = "Underscore"; break;
            }
            append.Append(this.GetDataString("Rename Format: Separator", dataString));
            append.Append(this.GetDataLineString(dataString));

            // 3-39-J
            append.Append(this.GetDataString("WAV Conversion", string.Empty));

            // 3-39-J-a
            if (this.WirelessDownloadInfo.wavConversion == OnOffSetting.On)
            {
                dataString = SettingYes;
            }
            else
            {
                dataString = SettingNo;
            }
            // The two WAV sub-rows use indent 2 for both label and underline, which places them
            // under the valueless WAV Conversion heading.
            append.Append(this.GetDataString("Conversion from DSS Pro format to WAV format", dataString, 2));
            append.Append(this.GetDataLineString(dataString, 2));

            // 3-39-J-b
            if (this.WirelessDownloadInfo.wavConversionSoundQuality == WAVConversionSoundQuality.HiQuality)
            {
                // HiQuality prints a fixed description of the target format, and every other value
                // prints Default.
                dataString = "PCM, 22.05 kHz, 16 bit, mono";
            }
            else
            {
                dataString = "Default";
            }
            append.Append(this.GetDataString("Attributes", dataString, 2));
            append.Append(this.GetDataLineString(dataString, 2));

            return append.ToString();
        }

        /// <summary>
        /// Appends one rename-format row to the caller's builder, padded and underlined like the
        /// other rows, and labelled only when column is non-empty. Order 0 means the field is not
        /// part of the filename and prints OFF. Any other order prints ON with the number, so order
        /// 2 gives "Author ID(ON, 2)" and order 0 gives "Job Number(OFF, 0)".
        /// </summary>
        private void StringAppendRenameFormat(
            string column, string format, byte order, ref StringBuilder textString)
        {
            string dataString = string.Format("{0}({1}, {2})", format, order == 0 ? SettingOff : SettingOn, order);
            textString.Append(this.GetDataString(column, dataString));
            textString.Append(this.GetDataLineString(dataString));
        }

        /// <summary>
        /// <para>「管理者設定-E-mail」の文字列を取得します</para>
        /// </summary>
        /// <returns>「管理者設定-E-mail」の文字列</returns>
        private string GetAdministrativeEmailString()
        {
            StringBuilder append = new StringBuilder();
            string dataString = string.Empty;

            append.AppendLine("-E-mail");

            // E-mail Profile List(Lock)
            if (this.AdvancedMailInfo.emailProfileLockSetting == LockSetting.Locked)
            {
                // The profile list lock is reported once as Lock or UnLock. The profile rows
                // themselves carry no lock suffix.
                dataString = "Lock";
            }
            else
            {
                dataString = "UnLock";
            }
            append.Append(this.GetDataString("E-mail Profile List", dataString));
            append.Append(this.GetDataLineString(dataString));


            // プロファイル数分繰り返し
            foreach (ProfileList list in this.AdvancedMailInfo.profileList)
            {

                // Account Type
                string accountType = string.Empty;
                // The account type is derived from serverName by case-sensitive substring tests in
                // this order, and the first match wins. A server name containing none of the four
                // provider keywords is treated as SMTP.
                if (list.serverName.Contains("gmail"))
                {
                    accountType = "Gmail";
                }
                else if (list.serverName.Contains("outlook"))
                {
                    accountType = "Outlook.com";
                }
                else if (list.serverName.Contains("office365"))
                {
                    accountType = "Outlook Web App for Office 365";
                }
                else if (list.serverName.Contains("yahoo"))
                {
                    accountType = "Yahoo! Mail";
                }
                else
                {
                    accountType = "SMTP";
                }
                append.Append(this.GetDataString("Account Type", accountType, 2));

                // Profile Name
                append.Append(this.GetDataString("Profile Name", list.profileName, 2));

                // Author ID
                append.Append(this.GetDataString("Author ID", list.authorId, 2));


                // Only SMTP profiles print the address, server, port, encryption and
                // authentication details. Other account types print just the logon account name
                // and password at indent 3.
                if (accountType == "SMTP")
                {
                    // E-mail Address
                    append.Append(this.GetDataString("E-mail Address", list.emailAddress, 2));

                    // SMTPサーバサポート対応

                    // SMTP Server
                    append.Append(this.GetDataString("SMTP Server", list.serverName, 2));

                    // SMTP Port
                    append.Append(this.GetDataString("SMTP Port", list.port.ToString(), 2));

                    // Encryption Method
                    if (list.securityType == ProfileSecurityType.None)
                    {
                        dataString = "None";
                    }
                    else if (list.securityType == ProfileSecurityType.SSL_TLS)
                    {
                        dataString = "SSL/TLS";
                    }
                    else if (list.securityType == ProfileSecurityType.STARTTSL)
                    {
                        dataString = "STARTTSL";
                    }
                    append.Append(this.GetDataString("Encryption Method", dataString, 2));

                    // Advanced Settings
                    if (list.authentication == OnOffSetting.On)
                    {
                        dataString = SettingYes;
                    }
                    else
                    {
                        dataString = SettingNo;
                    }
                    // The authentication answer is embedded in the value text instead of having a
                    // label of its own.
                    append.Append(this.GetDataString("Advanced Settings", "My outgoing server (SMTP) requires authentication=" + dataString, 2));


                    // SMTPサーバサポート対応

                    // Authentication Type
                    if (list.logonType == ProfileSMTPAuthenticationType.LogonUsingAccount)
                    {
                        // The logon details sit one level deeper, at indent 3 (12 spaces), under
                        // Advanced Settings. A logon type outside the two handled kinds prints no
                        // logon rows.
                        append.Append(this.GetDataString("Authertication Type", "Logon using", 3));

                        append.Append(this.GetDataString("Account Name", list.logonUsingAccountName, 3));

                        append.Append(this.GetDataString("Password", list.logonUsingPassword, 3));
                    }
                    else if (list.logonType == ProfileSMTPAuthenticationType.LogonIncomingServer)
                    {
                        append.Append(this.GetDataString("Authertication Type", "Logon to incoming server before sending mail", 3));

                        append.Append(this.GetDataString("Incoming server name", list.incomingServerName, 3));

                        append.Append(this.GetDataString("Incoming server port", list.incomingPort.ToString(), 3));

                        if (list.incomingSecurityType == ProfileSecurityType.None)
                        {
                            dataString = "None";
                        }
                        else if (list.incomingSecurityType == ProfileSecurityType.SSL_TLS)
                        {
                            dataString = "SSL/TLS";
                        }
                        else if (list.incomingSecurityType == ProfileSecurityType.STARTTSL)
                        {
                            dataString = "STARTTSL";
                        }
                        append.Append(this.GetDataString("Encryption method", dataString, 3));

                        append.Append(this.GetDataString("Account Name", list.incomingAccountName, 3));

                        append.Append(this.GetDataString("Password", list.incomingPassword, 3));
                    }
                }
                else
                {
                    append.Append(this.GetDataString("Account Name", list.logonUsingAccountName, 3));

                    append.Append(this.GetDataString("Password", list.logonUsingPassword, 3));
                }


                // The separator closes each profile, whatever its account type.
                append.AppendLine(FixSeparation);
            }

            // Mail Template(Lock)
            if (this.AdvancedMailInfo.mailPresetLockSetting == LockSetting.Locked)
            {
                dataString = "Lock";
            }
            else
            {
                dataString = "UnLock";
            }
            append.Append(this.GetDataString("Mail Template", dataString));
            append.Append(this.GetDataLineString(dataString));

            // Subject
            dataString = this.AdvancedMailInfo.mailPresetSubject;
            // The subject row and its underline both use indent 2.
            append.Append(this.GetDataString("Subject", dataString, 2));
            append.Append(this.GetDataLineString(dataString, 2));

            // Message
            append.Append(this.GetDataString("Message", string.Empty, 2));
            // The message is split at each \n, and every piece is prefixed with eight spaces so it
            // lines up with indent-2 labels. Pieces before the last keep their own \n, and any \r
            // before it, so Append adds no second break. The final piece is closed with
            // AppendLine. Example: "Hi\nBye" gives "        Hi\n", then "        Bye" plus a line
            // break. A message that ends in \n yields a final line of only eight spaces.
            string mailMessage = this.AdvancedMailInfo.mailPresetMessage;
            int startIndex = 0;
            int breakLineNoIndex = 0;
            while (true)
            {
                breakLineNoIndex = mailMessage.IndexOf("\n", startIndex);
                if (breakLineNoIndex < 0)
                {
                    dataString = mailMessage.Substring(startIndex);
                    append.AppendLine("        " + dataString);
                    break;
                }
                else
                {
                    // Moving past the newline makes the Substring include it and makes the next
                    // search start after it. Without this step, IndexOf would keep finding the
                    // same \n.
                    breakLineNoIndex = breakLineNoIndex + "\n".Length;
                    dataString = mailMessage.Substring(startIndex, breakLineNoIndex - startIndex);
                    append.Append("        " + dataString);
                    startIndex = breakLineNoIndex;
                }
            }
            append.AppendLine(FixSeparation);

            // Delete(Disabled)
            switch (this.AdvancedMailInfo.mailDeleteSetting)
            {
                // The third delete rule appends deletePurgeDays, so a value of 30 ends the text
                // with "30 day(s)". The first rule reuses the shared OFF constant.
                case SendDeleteCondition.Disabled: dataString = SettingOff; break;
                case SendDeleteCondition.Immediately: dataString = "Delete dictations when the file had been successfully transferred"; break;
                case SendDeleteCondition.ImmediatelyTransferFinished:
                    dataString = "Delete dictations after the specified period when the file had been transferred: ";
                    dataString = dataString + string.Format("{0} day(s)", this.AdvancedMailInfo.deletePurgeDays);
                    break;
            }

            // Unlike the wireless download delete row, this row carries a lock suffix, taken from
            // mailDeleteLockSetting.
            if (this.AdvancedMailInfo.mailDeleteLockSetting == LockSetting.Locked)
            {
                dataString += SettingLocked;
            }
            append.Append(this.GetDataString("Delete", dataString));
            append.Append(this.GetDataLineString(dataString));
            
            return append.ToString();
        }

        /// <summary>
        /// <para>接続機器情報に設定したHandsFree操作情報から情報の文字列取得します</para>
        /// </summary>
        /// <param name="operation">操作方法</param>
        /// <param name="pressSetting">Press依存のリソース</param>
        /// <param name="pedalFunc">FunctionID</param>
        /// <returns>情報文字列</returns>
        private string GetViewStringFromHandsFreePedalSetting(
            DeviceInformationManager.HandsFreeWndData.HandsFreeOperationType operation,
            FunctionID pressSetting,
            FunctionID pedalFunc)
        {
            // Starts from "Disable", so a function ID with no case in any of the four tables
            // prints Disable, which differs from the upper-case DISABLE printed for
            // FunctionID.DISABLE.
            string dataString = "Disable";

            // Four tables are chosen by operation and press mode. Continuous press changes REW to
            // REV/PLAY, and FF to CUE/PLAY in dictation or CUE/STOP in transcription. Short press
            // prints the plain names.
            if (operation == DeviceInformationManager.HandsFreeWndData.HandsFreeOperationType.Dictation)
            {
                // ディクテーション

                if (pressSetting == FunctionID.CONT_REV)
                {
                    switch (pedalFunc)
                    {
                        case FunctionID.REW: dataString = "REV/PLAY"; break;
                        case FunctionID.REC_STOP_INSERT: dataString = "REC/STOP"; break;
                        case FunctionID.NEW: dataString = "NEW"; break;
                        case FunctionID.DISABLE: dataString = "DISABLE"; break;
                        case FunctionID.FF: dataString = "CUE/PLAY"; break;
                        case FunctionID.INSERT: dataString = "INSERT/STOP"; break;
                        case FunctionID.STOP: dataString = "STOP"; break;
                        case FunctionID.EOF_BOF: dataString = "EOF/BOF"; break;
                        case FunctionID.INDEX: dataString = "INDEX"; break;
                        case FunctionID.PRIORITY: dataString = "PRIORITY"; break;
                    }
                }
                else
                {
                    switch (pedalFunc)
                    {
                        case FunctionID.REW: dataString = "REW"; break;
                        case FunctionID.PLAY_STOP: dataString = "PLAY/STOP"; break;
                        case FunctionID.REC_STOP_INSERT: dataString = "REC/STOP"; break;
                        case FunctionID.NEW: dataString = "NEW"; break;
                        case FunctionID.DISABLE: dataString = "DISABLE"; break;
                        case FunctionID.FF: dataString = "FF"; break;
                        case FunctionID.INSERT: dataString = "INSERT"; break;
                        case FunctionID.EOF_BOF: dataString = "EOF/BOF"; break;
                        case FunctionID.INDEX: dataString = "INDEX"; break;
                        case FunctionID.PRIORITY: dataString = "PRIORITY"; break;
                    }
                }
            }
            else
            {
                // トランスクリプション

                if (pressSetting == FunctionID.CONT_REV)
                {
                    switch (pedalFunc)
                    {
                        // REC_STOP_INSERT, STOP and NEW are listed but keep the Disable default,
                        // so in continuous transcription those pedals report Disable.
                        case FunctionID.REC_STOP_INSERT:
                            break;
                        case FunctionID.STOP:
                            break;
                        case FunctionID.NEW:
                            break;
                        case FunctionID.REW: dataString = "REV/PLAY"; break;
                        case FunctionID.PLAY_STOP: dataString = "PLAY/STOP"; break;
                        case FunctionID.FF: dataString = "CUE/STOP"; break;
                        case FunctionID.DISABLE: dataString = "DISABLE"; break;
                        case FunctionID.EOF_BOF: dataString = "EOF/BOF"; break;
                    }
                }
                else
                {
                    // Short-press transcription names only five functions. Recording functions
                    // such as NEW or INSERT fall back to Disable.
                    switch (pedalFunc)
                    {
                        case FunctionID.REW: dataString = "REW"; break;
                        case FunctionID.PLAY_STOP: dataString = "PLAY/STOP"; break;
                        case FunctionID.FF: dataString = "FF"; break;
                        case FunctionID.DISABLE: dataString = "DISABLE"; break;
                        case FunctionID.EOF_BOF: dataString = "EOF/BOF"; break;
                    }
                }
            }

            return dataString;
        }

        /// <summary>
        /// <para>ファンクションボタンのデータからF1,F2,F3に対応する配列の添え字を取得します</para>
        /// </summary>
        /// <param name="functionButton">ファンクションボタンデータ</param>
        /// <param name="f1EntryNo">F1ボタン用添え字格納先（変更出来ない場合は-1が入ります）</param>
        /// <param name="f2EntryNo">F2ボタン用添え字格納先（変更出来ない場合は-1が入ります）</param>
        /// <param name="f3EntryNo">F3ボタン用添え字格納先（変更出来ない場合は-1が入ります）</param>
        private void GetCustomButtonEntryNo(FunctionButtonSetting functionButton,
                                            out int f1EntryNo, out int f2EntryNo, out int f3EntryNo)
        {
            f1EntryNo = -1;
            f2EntryNo = -1;
            f3EntryNo = -1;

            // With no button data every index stays -1; the caller prints an empty entry for any
            // button whose index is -1.
            if (functionButton == null)
            {
                return;
            }

            // Entries are scanned from 0 to numOfFunctionButton - 1, so buttonIDList must hold at
            // least that many entries. If an ID appears twice, the later index overwrites the
            // earlier one. Example: IDs [F2, F1, F3] give F1=1, F2=0 and F3=2.
            for (int buttonNo = 0; buttonNo < functionButton.numOfFunctionButton; buttonNo++)
            {
                if (functionButton.buttonIDList[buttonNo] == ButtonID.F1)
                {
                    f1EntryNo = buttonNo;
                }
                else if (functionButton.buttonIDList[buttonNo] == ButtonID.F2)
                {
                    f2EntryNo = buttonNo;
                }
                else if (functionButton.buttonIDList[buttonNo] == ButtonID.F3)
                {
                    f3EntryNo = buttonNo;
                }
            }
        }

        /// <summary>
        /// <para>ファンクションIDから設定ウィンドウで表示できる文字列を取得します</para>
        /// </summary>
        /// <param name="funcID">ファンクションID</param>
        /// <returns>文字列</returns>
        private string GetViewStringFromFunctionID(FunctionID funcID)
        {
            // Starts from "Disable", so a function ID with no case prints Disable, exactly as
            // FunctionID.DISABLE does.
            string viewString = "Disable";

            switch (funcID)
            {
                // "Display"
                case FunctionID.DISPLAY:
                    viewString = "Display";
                    break;

                // "Folder"
                case FunctionID.FOLDER:
                    viewString = "Folder";
                    break;

                // "Index"
                case FunctionID.INDEX:
                    viewString = "Index";
                    break;

                // "Information"
                case FunctionID.INFO:
                    viewString = "Information";
                    break;

                // "Insert"
                case FunctionID.INSERT:
                    viewString = "Insert";
                    break;

                // "Lock"
                case FunctionID.LOCK:
                    viewString = "Lock";
                    break;

                // "Mic.Sensitivity"
                case FunctionID.MIC_SEN:
                    viewString = "Mic. Sensitivity";
                    break;

                // "New"
                case FunctionID.NEW:
                    viewString = "New";
                    break;

                // "Pending"
                case FunctionID.PENDING:
                    viewString = "Pending";
                    break;

                // "Priority"
                case FunctionID.PRIORITY:
                    viewString = "Priority";
                    break;

                // "Rec"
                case FunctionID.REC_STOP_INSERT:
                    viewString = "Rec";
                    break;

                // "Rec Mode"
                case FunctionID.REC_MODE:
                    viewString = "Rec Mode";
                    break;

                // "Speed"
                case FunctionID.SPEED:
                    viewString = "Speed";
                    break;

                // "VCVA"
                case FunctionID.VCVA:
                    viewString = "VCVA";
                    break;

                // "Verbal"
                case FunctionID.VERBAL:
                    viewString = "Verbal";
                    break;

                // "Menu"
                case FunctionID.MENU:
                    viewString = "Menu";
                    break;

                // "Disable"
                case FunctionID.DISABLE:
                    viewString = "Disable";
                    break;

                // "File Copy"
                case FunctionID.FILE_COPY:
                    viewString = "File Copy";
                    break;

                // "Folder Copy"
                case FunctionID.FOLDER_COPY:
                    viewString = "Folder Copy";
                    break;

                // "All Copy"
                case FunctionID.ALL_COPY:
                    viewString = "All Copy";
                    break;
                    
                // SMTPサーバサポート対応
                case FunctionID.WIFI:
                    viewString = "Wifi";
                    break;
                case FunctionID.VOICE_REC:
                    viewString = "Voice Recognition";
                    break;
                case FunctionID.VFN_LIST:
                    viewString = "List";
                    break;
                case FunctionID.VFN_FILTER:
                    viewString = "Filter";
                    break;
                case FunctionID.SEND_BACK:
                    viewString = "Send";
                    break;
                case FunctionID.MIC_MODE:
                    viewString = "Mic Mode";
                    break;
            }
            return viewString;
        }

        /// <summary>
        /// <para>ヘッダー部分の日付や名前欄の文字列作成メソッド</para>
        /// </summary>
        /// <param name="dataColumnString">項目名(nullも可)</param>
        /// <param name="dataString">値名</param>
        /// <returns>文字列</returns>
        private string GetHeaderDataString(string dataColumnString, string dataString)
        {
            // Header rows use "- label:", with a space after the dash and no indent, unlike the
            // indented "-label:" from GetDataString. An empty or null label adds nothing, and the
            // value is padded to column 110 in the same way.
            string resultString = string.Empty;

            if (!string.IsNullOrEmpty(dataColumnString))
            {
                resultString = string.Format("- {0}:", dataColumnString);
            }

            return this.GetJoinStringComunAndData(resultString, dataString);
        }

        /// <summary>
        /// <para>共通文字と値から列を作るメソッド</para>
        /// <para>デフォルトインデント数1(4スペース分)</para>
        /// </summary>
        /// <param name="dataColumnString">項目名(nullも可)</param>
        /// <param name="dataString">値名</param>
        /// <returns>文字列</returns>
        private string GetDataString(string dataColumnString, string dataString, int indent = 1)
        {
            // Each indent level is four spaces, so the default level 1 gives four spaces and level
            // 3 gives twelve. Indent 0 or a negative number gives none.
            string indentString = string.Empty;
            for (int i = 0; i < indent; ++i)
            {
                indentString += "    ";
            }

            string resultString = indentString;
            // The label is skipped when it is null or empty, which is how continuation rows under
            // a heading are made. Example: indent 2 with label Author ID gives "        -Author
            // ID:", which is 19 characters.
            if (!string.IsNullOrEmpty(dataColumnString))
            {
                resultString += string.Format("-{0}:", dataColumnString);
            }

            return this.GetJoinStringComunAndData(resultString, dataString);
        }

        /// <summary>
        /// <para>ヘッダーととそれに対するデータの間にスペースを挿入して結合するメソッド</para>
        /// </summary>
        /// <param name="columnString">ヘッダー部分(ヘッダーなしの場合は空文字指定)</param>
        /// <param name="dataString">データ部分(NULL指定は不可)</param>
        /// <returns>columnStringとdataStringの間にスペースを挿入した文字列</returns>
        private string GetJoinStringComunAndData(string columnString, string dataString)
        {
            // Pads with spaces so the value ends at column 110, using 110 minus the label length
            // minus the value length. A 16-character label with value ON gets 92 spaces. When the
            // two already reach or pass 110, the count is zero or negative, the loop adds nothing,
            // and the value follows the label directly.
            StringBuilder append = new StringBuilder();
            append.Append(columnString);

            // An empty or null value gets no padding, so heading rows end at their label.
            // AppendLine still ends the row in both cases.
            if (!string.IsNullOrEmpty(dataString))
            {
                int spaceCount = MaxCharCountAtLine - columnString.Length - dataString.Length;
                for (int i = 0; i < spaceCount; ++i)
                {
                    append.Append(" ");
                }
            }
            append.AppendLine(dataString);

            return append.ToString();
        }

        /// <summary>
        /// <para>データ部分の下線記述用文字列の取得メソッド</para>
        /// <para>下線最小値：15</para>
        /// <para>インデント数デフォルト値1(4スペース分)</para>
        /// </summary>
        /// <param name="dataString">データ部分の文字列</param>
        /// <returns>下線記述用文字列</returns>
        private string GetDataLineString(string dataString, int indent = 1)
        {
            // The underline is one character longer than the value, clamped between 15 and 110
            // minus four per indent level, then pushed right with leading spaces so it ends at
            // column 110 under the value. ON (2 characters) gives 15 dashes after 95 spaces. A
            // 30-character value gives 31 dashes after 79 spaces. A 200-character value at indent
            // 1 gives 106 dashes after 4 spaces. dataString must not be null, since its Length is
            // read.
            int lineCount = dataString.Length + 1;
            if (lineCount < MinUnderLineLength)
            {
                lineCount = MinUnderLineLength;
            }
            else if (lineCount > MaxCharCountAtLine - indent * 4)
            {
                lineCount = MaxCharCountAtLine - indent * 4;
            }

            StringBuilder append = new StringBuilder();
            int spaceCount = MaxCharCountAtLine - lineCount;
            for (int j = 0; j < spaceCount; ++j)
            {
                append.Append(" ");
            }
            for (int j = 0; j < lineCount; ++j)
            {
                append.Append("-");
            }
            // AppendLine with an empty string only ends the underline row.
            append.AppendLine(string.Empty);

            return append.ToString();
        }

        /// <summary>
        /// <para>引数の型情報がデータ損失防止対応機種かどうか判定します</para>
        /// </summary>
        /// <param name="type">デバイスモデル</param>
        private bool IsDataLossPreventionSupportedDeviceModel(DeviceSettingUC.DeviceType type)
        {
            // Six types pass this test. DS5000, DS3400 and any other value return false, so they
            // get no read-only mode row.
            if (type == DeviceSettingUC.DeviceType.DS5500
                || type == DeviceSettingUC.DeviceType.DS7000
                || type == DeviceSettingUC.DeviceType.DS9000
                || type == DeviceSettingUC.DeviceType.DS9100
                || type == DeviceSettingUC.DeviceType.DS9500
                || type == DeviceSettingUC.DeviceType.DS3500)
            {
                return true;
            }

            return false;
        }

        #region Consts
        /// <summary>
        /// Closing line written after each author, network and e-mail profile block and after the
        /// mail message. It is eight spaces followed by dashes, so it starts at the same column as
        /// indent-2 rows.
        /// </summary>
        private const string FixSeparation = "        ------------------------------------------------------------------------------------------------------";
        #endregion  // Consts
    }
}
