/*
 * Holds the FTP settings of a folder in plain fields behind pass-through properties, along with a
 * list of FTP profiles from which the selected profile number is derived. Only the
 * arrFTPProfileList setter has logic: assigning a list resets uiFTPProfile to the uiProfile of its
 * first entry, or to 0 when there is no usable first entry. uiFTPProfile can still be set directly
 * afterwards, and changes made to the list through its getter do not update it.
 */
using System;
using System.Collections;

namespace OptionManagement
{
    public class CfgFdFolderFtp
    {
        private uint _uiEnable;

        private string _strGroup;

        private string _strUser;

        private uint _uiFTPProfile;

        private string _strFTPProfile;

        private uint _uiFTPPrompt;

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

        /// <summary>
        /// ?FTP?v???t?@?C???O
        /// </summary>
        public uint uiFTPProfile
        {
            get
            {
                return _uiFTPProfile;
            }

            set
            {
                _uiFTPProfile = value;
            }
        }

        /// <summary>
        /// ?FTP?v???t?@?C??
        /// </summary>
        private string strFTPProfile
        {
            get
            {
                return _strFTPProfile;
            }

            set
            {
                _strFTPProfile = value;
            }
        }

        /// <summary>
        /// ?FTP????????
        /// </summary>
        public uint uiFTPPrompt
        {
            get
            {
                return _uiFTPPrompt;
            }

            set
            {
                _uiFTPPrompt = value;
            }
        }

        /// <summary>
        /// Starts as an empty list, so reading arrFTPProfileList before any assignment gives an
        /// empty ArrayList rather than null.
        /// </summary>
        private ArrayList _arrFTPProfileList = new System.Collections.ArrayList();

        /// <summary>
        /// FTPProfileList
        /// </summary>
        public ArrayList arrFTPProfileList
        {
            get
            {
                return _arrFTPProfileList;
            }

            set
            {
                _arrFTPProfileList = value;
                // Only element 0 is examined: a null list, an empty list, a null first entry or a
                // first entry of another type all set the profile to 0. For example, a list of
                // [null, an entry with uiProfile 3] gives 0, not 3.
                if (null != _arrFTPProfileList && 0 < _arrFTPProfileList.Count)
                {
                    if (null != _arrFTPProfileList[0])
                    {
                        // The as cast yields null instead of throwing when the first entry is not
                        // a CfgWfFTPInfo, which sends control to the branch that sets 0.
                        CfgWfFTPInfo cfgWfFTPInfo = _arrFTPProfileList[0] as CfgWfFTPInfo;
                        if (null != cfgWfFTPInfo)
                        {
                            _uiFTPProfile = cfgWfFTPInfo.uiProfile;
                        }
                        else
                        {
                            _uiFTPProfile = 0;
                        }
                    }
                    else
                    {
                        _uiFTPProfile = 0;
                    }
                }
                else
                {
                    _uiFTPProfile = 0;
                }
            }
        }
    }
}
