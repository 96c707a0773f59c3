/*
 * Holds the mail settings of a folder and turns lists of mail address entries into the display
 * strings for To, Cc and Bcc. Most members are plain fields behind pass-through properties.
 * Assigning arrToList, arrCcList or arrBccList stores the list and then overwrites the matching
 * strMailTo, strMailCc or strMailBcc with the text built by CombineMailAddress. The strings are
 * rebuilt only on assignment, so adding to a list obtained from a getter, or setting a string
 * property directly, leaves the list and its string out of step.
 */
using System.Text;
using System.Collections;

namespace OptionManagement
{
    public class CfgFdFolderMail
    {
        private uint _uiEnable;

        private string _strGroup;

        private string _strUser;

        /// <summary>
        /// Profile number of the mail folder; nothing in this class derives it from a list, so it
        /// changes only when uiMailProfile is set.
        /// </summary>
        private uint _uiMailProfile;

        private string _strMailProfile;

        private string _strMailTo;

        private string _strMailCc;

        private string _strMailBcc;

        private string _strMailSubject;

        private string _strMailBody;

        private uint _uiMailPrompt;

        /// <summary>
        /// ?L?E?????
        /// </summary>
        public uint uiEnable
        {
            get
            {
                return _uiEnable;
            }

            set
            {
                _uiEnable = value;
            }
        }

        /// <summary>
        /// ?i?O????[?v
        /// </summary>
        public string strGroup
        {
            get
            {
                return _strGroup;
            }

            set
            {
                _strGroup = value;
            }
        }

        /// <summary>
        /// ?i?[?U??
        /// </summary>
        public string strUser
        {
            get
            {
                return _strUser;
            }

            set
            {
                _strUser = value;
            }
        }

        public uint uiMailProfile
        {
            get
            {
                return _uiMailProfile;
            }

            set
            {
                _uiMailProfile = value;
            }
        }

        /// <summary>
        /// ??v???t?@?C??
        /// </summary>
        private string strMailProfile
        {
            get
            {
                return _strMailProfile;
            }

            set
            {
                _strMailProfile = value;
            }
        }

        /// <summary>
        /// ????
        /// </summary>
        public string strMailTo
        {
            get
            {
                return _strMailTo;
            }

            set
            {
                _strMailTo = value;
            }
        }

        /// <summary>
        /// CC
        /// </summary>
        public string strMailCc
        {
            get
            {
                return _strMailCc;
            }

            set
            {
                _strMailCc = value;
            }
        }

        /// <summary>
        /// BCC
        /// </summary>
        public string strMailBcc
        {
            get
            {
                return _strMailBcc;
            }

            set
            {
                _strMailBcc = value;
            }
        }

        /// <summary>
        /// ???
        /// </summary>
        public string strMailSubject
        {
            get
            {
                return _strMailSubject;
            }

            set
            {
                _strMailSubject = value;
            }
        }

        /// <summary>
        /// ?{??
        /// </summary>
        public string strMailBody
        {
            get
            {
                return _strMailBody;
            }

            set
            {
                _strMailBody = value;
            }
        }

        /// <summary>
        /// ?v?????v?g
        /// </summary>
        public uint uiMailPrompt
        {
            get
            {
                return _uiMailPrompt;
            }

            set
            {
                _uiMailPrompt = value;
            }
        }

        /// <summary>
        /// The list starts empty while strMailTo starts null; the two only match after the first
        /// assignment, which for an empty list sets the string to an empty string.
        /// </summary>
        private ArrayList _arrToList = new System.Collections.ArrayList();

        /// <summary>
        /// ToList(CfgWFMailAddressInfo)
        /// </summary>
        public ArrayList arrToList
        {
            get
            {
                return _arrToList;
            }

            set
            {
                _arrToList = value;
                // This must follow the field assignment so the string is built from the new list;
                // a null list gives an empty string here.
                strMailTo = CombineMailAddress(_arrToList);
            }
        }

        private ArrayList _arrCcList = new System.Collections.ArrayList();

        /// <summary>
        /// CcList(CfgWFMailAddressInfo)
        /// </summary>
        public ArrayList arrCcList
        {
            get
            {
                return _arrCcList;
            }

            set
            {
                _arrCcList = value;
                strMailCc = CombineMailAddress(_arrCcList);
            }
        }

        private ArrayList _arrBccList = new System.Collections.ArrayList();

        /// <summary>
        /// BccList(CfgWFMailAddressInfo)
        /// </summary>
        public ArrayList arrBccList
        {
            get
            {
                return _arrBccList;
            }

            set
            {
                _arrBccList = value;
                strMailBcc = CombineMailAddress(_arrBccList);
            }
        }

        /// <summary>
        /// Builds one text from the entries, each written as name(address) and joined by semicolons
        /// with no trailing separator; for entries Ann with ann@x and Bob with bob@x the result is
        /// Ann(ann@x);Bob(bob@x). A null or empty list gives an empty string.
        /// </summary>
        internal string CombineMailAddress(ArrayList arrMailInfoList)
        {
            StringBuilder strBuilderMailInfo = new StringBuilder();
            uint count = 0;
            if (null != arrMailInfoList)
            {
                // The foreach casts each element to CfgWfMailAddressInfo, so an element of another
                // type throws InvalidCastException, and a null element fails when its strName is
                // read.
                foreach (CfgWfMailAddressInfo mailinfo in arrMailInfoList)
                {
                    // Name and address are appended as they are, without trimming or escaping; a
                    // null name or address adds nothing, because StringBuilder.Append ignores
                    // null.
                    strBuilderMailInfo = strBuilderMailInfo.Append(mailinfo.strName);
                    strBuilderMailInfo = strBuilderMailInfo.Append("(");
                    strBuilderMailInfo = strBuilderMailInfo.Append(mailinfo.strEmailAddress);
                    strBuilderMailInfo = strBuilderMailInfo.Append(")");

                    // count is the zero-based index of the current entry, so the separator is
                    // written after every entry except the one at Count - 1.
                    if (arrMailInfoList.Count - 1 != count)
                    {
                        strBuilderMailInfo = strBuilderMailInfo.Append(";");
                    }

                    count++;
                }
            }

            return strBuilderMailInfo.ToString();
        }
    }
}
