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
    }

    public enum EAPMethod
    {
        UnSupport = 250,

        EAP_PEAP = 0,
        EAP_TLS = 1,
        EAP_TTLS = 2,
        EAP_PWD = 3,
    }
    public enum Phase2Auth
    {
        UnSupport = 250,

        PHASE2_NONE = 0,
        PHASE2_PAP = 1,
        PHASE2_MSCHAP = 2,
        PHASE2_MSCHAPV2 = 3,
        PHASE2_GTC = 4,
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
    }

    public enum ProfileSMTPAuthenticationType
    {
        UnSupport = 250,

        LOGON = 0,
        POP_SMTP = 1,

        /// <summary>POP before SMTP under the name the mail settings read it by.</summary>
        POP_before_SMTP = POP_SMTP,
    }

    public enum ProfileSecurityType
    {
        UnSupport = 250,

        NONE = 0,
        SSL_TLS = 1,
        STARTTLS = 2,
    }
}
