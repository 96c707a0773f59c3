namespace DSS.DeviceOperation
{
    public enum NetworkSecurityType
    {
        /// <summary>
        /// 250 marks a network option the device does not support.
        /// </summary>
        UnSupport = 250,

        NONE = 0,
        WEP = 1,
        WPA2_PSK = 2,
        IEEE802_1X = 3,
        // the names the device settings screens give these values
        Enterprise = IEEE802_1X,
        None = NONE,
        WPA = WPA2_PSK,
    }

    public enum EAPMethod
    {
        UnSupport = 250,

        EAP_PEAP = 0,
        EAP_TLS = 1,
        EAP_TTLS = 2,
        EAP_PWD = 3,
        // the names the device settings screens give these values
        PEAP = EAP_PEAP,
        PEAP_MSCHAPv2 = EAP_PEAP,
        PWD = EAP_PWD,
        TLS = EAP_TLS,
        TTLS = EAP_TTLS,
        TTLS_CHAP = 100,
        TTLS_PAP = 101,
    }
    public enum Phase2Auth
    {
        UnSupport = 250,

        PHASE2_NONE = 0,
        PHASE2_PAP = 1,
        PHASE2_MSCHAP = 2,
        PHASE2_MSCHAPV2 = 3,
        PHASE2_GTC = 4,
        // the names the device settings screens give these values
        GTC = PHASE2_GTC,
        MS_CHAP = PHASE2_MSCHAP,
        MS_CHAP_V2 = PHASE2_MSCHAPV2,
        None = PHASE2_NONE,
        PAP = PHASE2_PAP,
    }

    /// <summary>
    /// One password per folder A to G; each field is null until assigned.
    /// </summary>
    public struct EncryptionPassword
    {
        public string folderA;
        public string folderB;
        public string folderC;
        public string folderD;
        public string folderE;
        public string folderF;
        public string folderG;
    }

    public enum EncryptionFormat
    {
        UnSupport = 250,

        Standard = 0,
        High = 1,
        // the names the device settings screens give these values
        AES = 100,
        DS2_MODE = 101,
        DS5000 = 102,
        DS6000 = 103,
        DSS = 104,
        ED_COMPATIBLE_MODE = 105,
        EncryptAll = 106,
        EncryptFrontSnapBack = 107,
        Encryption_56bit = 108,
        Encryption_63bit = 109,
        F128Bits = 110,
        F256Bits = 111,
        MS = 112,
        OMDC_ENCRYPTION_AEP = 113,
        OMDC_ENCRYPTION_DOC = 114,
        OMDC_ENCRYPTION_EXTERN = 115,
        Voice = 116,
        aes256 = 117,
        blowfish = 118,
    }

    public enum ProfileSMTPAuthenticationType
    {
        UnSupport = 250,

        LOGON = 0,
        POP_SMTP = 1,

        /// <summary>POP before SMTP under the name the mail settings read it by.</summary>
        POP_before_SMTP = POP_SMTP,
        // the names the device settings screens give these values
        LogonIncomingServer = POP_SMTP,
        LogonUsingAccount = LOGON,
    }

    public enum ProfileSecurityType
    {
        UnSupport = 250,

        NONE = 0,
        SSL_TLS = 1,
        STARTTLS = 2,
        // the names the device settings screens give these values
        None = NONE,
        STARTTSL = STARTTLS,
    }
}
