/*
 * Holds one display name and one e-mail address as plain fields with no checks;
 * CfgMfPopSmtpAddress builds and reads lists of these.
 */
using System;

namespace OptionManagement
{
    public class CfgMfMailAddress
    {
        String _strName;
        String _strAddress;

        public String strName
        {
            get
            {
                return _strName;
            }
            set
            {
                _strName = value;
            }
        }

        public String strAddress
        {
            get
            {
                return _strAddress;
            }
            set
            {
                _strAddress = value;
            }
        }
    }
}
