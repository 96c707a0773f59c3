/*
 * Plain in-memory holder for the Detail part of an e-mail profile. CfgMfEmailProfile.clsDetail
 * fills one from the XML on read and writes every field back on assignment, so changes made here
 * reach the document only after that assignment. The properties simply wrap private fields with no
 * checks. UpdateWebMailDetail overwrites the port, authentication, delivery, OAuth and SSL
 * settings in one call, and leaves the server name, password, group and fixed strings as they
 * were.
 */
using System;

namespace OptionManagement
{
    public class CfgMfEmailProfileDetail
    {
        /// <summary>
        /// Numeric fields start at 0 and string fields at null until they are set. A detail created
        /// with new and assigned straight to clsDetail writes those defaults, with the nulls passed
        /// on to setValue.
        /// </summary>
        uint _uiOutgoingServerAuthentication;
        String _strOutgoingServerGroup;
        String _strOutgoingServerUser;
        uint _uiOutgoingServerValue;
        String _strOutgoingServerName;
        String _strOutgoingServerNameGroup;
        String _strOutgoingServerNameUser;
        String _strOutgoingServerPass;
        String _strOutgoingServerPassGroup;
        String _strOutgoingServerPassUser;
        uint _uiDeliveryServerSave;
        String _strDeliveryGroup;
        String _strDeliveryUser;
        uint _uiOAuth;
        String _strPortSettingGroup;
        String _strPortSettingUser;
        uint _uiPortSettingSMTPPort;
        uint _uiPortSettingSMTPSSL;
        uint _uiPortSettingPOPPort;
        uint _uiPortSettingPOPSSL;

        /// <summary>
        /// The SSL mode fields are separate from the on/off SSL flags above. Only their own
        /// properties and UpdateWebMailDetail set them.
        /// </summary>
        uint _uiPortSettingSMTPSSLMode;
        uint _uiPortSettingPOPSSLMode;
        /// <summary>
        /// Every property here is a direct get/set of its field, so no value is range-checked; a
        /// port above 65535 is stored as given.
        /// </summary>
        public uint uiOutgoingServerAuthentication
        {
            get
            {
                return _uiOutgoingServerAuthentication;
            }
            set
            {
                _uiOutgoingServerAuthentication = value;
            }
        }

        public String strOutgoingServerGroup
        {
            get
            {
                return _strOutgoingServerGroup;
            }
            set
            {
                _strOutgoingServerGroup = value;
            }
        }

        public String strOutgoingServerUser
        {
            get
            {
                return _strOutgoingServerUser;
            }
            set
            {
                _strOutgoingServerUser = value;
            }
        }

        public uint uiOutgoingServerValue
        {
            get
            {
                return _uiOutgoingServerValue;
            }
            set
            {
                _uiOutgoingServerValue = value;
            }
        }

        public String strOutgoingServerName
        {
            get
            {
                return _strOutgoingServerName;
            }
            set
            {
                _strOutgoingServerName = value;
            }
        }

        public String strOutgoingServerNameGroup
        {
            get
            {
                return _strOutgoingServerNameGroup;
            }
            set
            {
                _strOutgoingServerNameGroup = value;
            }
        }

        public String strOutgoingServerNameUser
        {
            get
            {
                return _strOutgoingServerNameUser;
            }
            set
            {
                _strOutgoingServerNameUser = value;
            }
        }

        public String strOutgoingServerPass
        {
            get
            {
                return _strOutgoingServerPass;
            }
            set
            {
                _strOutgoingServerPass = value;
            }
        }

        public String strOutgoingServerPassGroup
        {
            get
            {
                return _strOutgoingServerPassGroup;
            }
            set
            {
                _strOutgoingServerPassGroup = value;
            }
        }

        public String strOutgoingServerPassUser
        {
            get
            {
                return _strOutgoingServerPassUser;
            }
            set
            {
                _strOutgoingServerPassUser = value;
            }
        }

        public uint uiDeliveryServerSave
        {
            get
            {
                return _uiDeliveryServerSave;
            }
            set
            {
                _uiDeliveryServerSave = value;
            }
        }

        public String strDeliveryGroup
        {
            get
            {
                return _strDeliveryGroup;
            }
            set
            {
                _strDeliveryGroup = value;
            }
        }

        public String strDeliveryUser
        {
            get
            {
                return _strDeliveryUser;
            }
            set
            {
                _strDeliveryUser = value;
            }
        }

        public uint uiOAuth
        {
            get
            {
                return _uiOAuth;
            }
            set
            {
                _uiOAuth = value;
            }
        }

        public String strPortSettingGroup
        {
            get
            {
                return _strPortSettingGroup;
            }
            set
            {
                _strPortSettingGroup = value;
            }
        }

        public String strPortSettingUser
        {
            get
            {
                return _strPortSettingUser;
            }
            set
            {
                _strPortSettingUser = value;
            }
        }

        public uint uiPortSettingSMTPPort
        {
            get
            {
                return _uiPortSettingSMTPPort;
            }
            set
            {
                _uiPortSettingSMTPPort = value;
            }
        }

        public uint uiPortSettingSMTPSSL
        {
            get
            {
                return _uiPortSettingSMTPSSL;
            }
            set
            {
                _uiPortSettingSMTPSSL = value;
            }
        }

        public uint uiPortSettingPOPPort
        {
            get
            {
                return _uiPortSettingPOPPort;
            }
            set
            {
                _uiPortSettingPOPPort = value;
            }
        }

        public uint uiPortSettingPOPSSL
        {
            get
            {
                return _uiPortSettingPOPSSL;
            }
            set
            {
                _uiPortSettingPOPSSL = value;
            }
        }

        // Web Mail endpoint 設定變更
        public void UpdateWebMailDetail(uint outgoingPort, uint incomingPort, uint popSSLMode, uint smtpSSLMode)
        {
            // The two ports come outgoing first, then incoming, but the two modes come POP first,
            // then SMTP. A call with (465, 995, 2, 3) stores SMTP port 465, POP port 995, POP SSL
            // mode 2 and SMTP SSL mode 3.
            this.uiPortSettingSMTPPort = outgoingPort; // SMTP Port
            this.uiPortSettingPOPPort = incomingPort; // POP Port
            this.uiOutgoingServerAuthentication = 1; // SMTP認証あり
            // These values are fixed regardless of the arguments, so calling this method discards
            // whatever the profile previously held for them.
            this.uiOutgoingServerValue = 1;
            this.uiDeliveryServerSave = 0;
            this.uiOAuth = 0; // OAuth認証なし
            // Both SSL flags are forced on, so the mode arguments are always stored alongside SSL
            // being enabled.
            this.uiPortSettingSMTPSSL = 1; // SMTP-SSLあり
            this.uiPortSettingPOPSSL = 1; // POP-SSLあり
            this.uiPortSettingPOPSSLMode = popSSLMode; // POP-SSL詳細
            this.uiPortSettingSMTPSSLMode = smtpSSLMode; // SMTP-SSL詳細
        }

        /// <summary>
        /// Set directly or by UpdateWebMailDetail's fourth argument; clsDetail's setter writes it
        /// to PortSetting/SMTPSSLMode.
        /// </summary>
        public uint uiPortSettingSMTPSSLMode
        {
            get
            {
                return _uiPortSettingSMTPSSLMode;
            }
            set
            {
                _uiPortSettingSMTPSSLMode = value;
            }
        }

        /// <summary>
        /// Set directly or by UpdateWebMailDetail's third argument; clsDetail's setter writes it to
        /// PortSetting/POPSSLMode.
        /// </summary>
        public uint uiPortSettingPOPSSLMode
        {
            get
            {
                return _uiPortSettingPOPSSLMode;
            }
            set
            {
                _uiPortSettingPOPSSLMode = value;
            }
        }
    }
}
