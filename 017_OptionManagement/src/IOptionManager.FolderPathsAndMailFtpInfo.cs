/*
 * Keeps the XML option data of a partial IOptionManager. It writes the preference version, first
 * copying a default profile when needed. It turns bracketed alias paths into directories, sorts
 * folders into local or network, reads attribute files kept inside folders, and fills rule and
 * folder-action nodes with mail and FTP entries. The Create* methods form a chain:
 * CreateDmAddressList walks the folder action nodes, CreateMailFtpList picks the lists each kind
 * needs, CreateToListProfileList adds each missing list, and CreateDmInfo fills it through
 * CreateMailFtpInfo. On rule nodes, GetOrCreateUnderRoutingRuleNode and FillMailFtpList read and
 * write the first node an XPath selects through GetAttribute and SetAttribute, while alias lookups
 * share the lazily built _hstAliasToFolder table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using OptionXML;
using OptionManagement;

namespace OptionManagement
{
    public partial class IOptionManager
    {
        /// <summary>
        /// Writes strVer to the version node of odAppliData and returns retSuccess, or the first
        /// error met. When no version is stored yet, it first copies the default /root/profile
        /// element into the application data. An empty strVer gives retErrParam; a missing data
        /// set, or any lookup, insert or write that fails, gives retError.
        /// </summary>
        private Return SetPreferenceVersion(string strVer)
        {
            if (String.IsNullOrEmpty(strVer))
            {
                return Return.retErrParam;
            }

            // Both data sets must be loaded even when a version is already stored, because this
            // check runs before the stored value is read.
            if (odDefaultAppliData == null || odAppliData == null)
            {
                return Return.retError;
            }

            // The default profile is copied only while the stored version is empty; once a version
            // exists, later calls just overwrite its value.
            String strPreferenceVersion = odAppliData.getValue(strPreferenceVersionXPath);
            if (String.IsNullOrEmpty(strPreferenceVersion))
            {
                String strPreferenceAttributes = "/root/profile";
                //設定情報を取得
                XmlNode xAttributeNode = odDefaultAppliData.getXmlNode(strPreferenceAttributes);
                if (xAttributeNode == null)
                {
                    return Return.retError;
                }
                //登録設定を取得
                XmlNode xPref_Profiles = odAppliData.getXmlNode(strPreferenceRootXPath);
                if (xPref_Profiles == null)
                {
                    return Return.retError;
                }
                //新しくprofileの<profile></profile>を作る
                XmlElement xRootElem = odAppliData.XML.CreateElement(xAttributeNode.Name);
                for (int i = 0; i < xAttributeNode.Attributes.Count; i++)
                {
                    xRootElem.SetAttribute(xAttributeNode.Attributes[i].Name, xAttributeNode.Attributes[i].Value);
                }

                xRootElem.InnerXml = xAttributeNode.InnerXml;
                String strModule = "/root/module[@type=1]";
                XmlNode xModuleNode = odAppliData.getXmlNode(strModule);
                if (xModuleNode == null)
                {
                    return Return.retError;
                }
                // The new profile goes just before the first module with type 1. That module node
                // has to be a direct child of the preference root, or InsertBefore throws instead
                // of returning null.
                if (xPref_Profiles.InsertBefore(xRootElem, xModuleNode) == null)
                {
                    return Return.retError;
                }
            }

            // The version is written last, so a failed profile copy returns early with the version
            // still unset, and the next call tries the copy again.
            if (!odAppliData.setValue(strPreferenceVersionXPath, strVer))
            {
                return Return.retError;
            }
            return Return.retSuccess;
        }

        /// <summary>
        /// Resolves a bracketed alias path by table lookup. The first entry, in the hashtable's
        /// enumeration order, whose key occurs anywhere in strAliasPath supplies the directory, and
        /// the text past the key's length is appended to it. With an entry "[Docs]" to "D:\Docs",
        /// the input "[Docs]\\a\b" gives "D:\Docs\" plus "a\b", that is "D:\Docs\a\b". Returns
        /// false with an empty strDirPath when no key matches.
        /// </summary>
        protected bool A2D(string strAliasPath, out string strDirPath)
        {
            strDirPath = string.Empty;

            // The table is built on first use, and every later call, including calls from other
            // methods, reuses it.
            if (_hstAliasToFolder == null)
            {
                CreateFolderAliasTable();
            }

            // ハッシュテーブルから変換対象と一番長く一致するエントリを探す
            string sourcePath = string.Empty;
            foreach (DictionaryEntry entry in _hstAliasToFolder)
            {
                // 変換対象エイリアスパスにエントリのキーが含まれているか
                string key = entry.Key.ToString();
                if (strAliasPath.Contains(key))
                {
                    sourcePath = key;
                    strDirPath = entry.Value.ToString();

                    // とりあえず、最初に見つかったやつをターゲットにしておく(複数見つかったらややこしいし)
                    break;
                }
            }

            // 見つからなかった
            if (strDirPath == string.Empty)
            {
                // An entry whose value is empty also lands here, because an empty result is the
                // only sign the code uses for "no match".
                return false;
            }

            // 見つかったエイリアスと変換対象パスが一致しなかったなら、一致しなかった部分は後ろにくっつける
            if (strAliasPath.Length > sourcePath.Length)
            {
                // エイリアスをフルパスに変換した結果は最後に"\"で終わらないので、付け足す
                if (!strDirPath.EndsWith("\\"))
                {
                    // The separator is added only when missing, so a value that is a drive root
                    // such as "D:\" doesn't end up with a doubled backslash.
                    strDirPath += "\\";
                }

                // 後ろにくっつける部分のパスを整形して、フルパスに連結する
                strDirPath += Regex.Replace(strAliasPath.Substring(sourcePath.Length), "^\\\\+", string.Empty);
            }

            // An exact key match, such as "[Docs]" alone, returns the table value unchanged, with
            // no separator added.
            return true;
        }

        /// <summary>
        /// Tries resolution only when the path begins with '['. Any other path, or a bracketed one
        /// that matches no key, is returned exactly as given. The first character is read directly,
        /// so the argument must be non-empty.
        /// </summary>
        public string A2D(string strObjPath)
        {
            String strDirPath = strObjPath;
            // Only bracketed paths are looked up; plain drive or UNC paths skip the table
            // entirely.
            if (strObjPath[0] == '[')
            {
                if (!A2D(strObjPath, out strDirPath))
                {
                    strDirPath = strObjPath;
                }
            }
            return strDirPath;
        }


        /// <summary>
        /// Sorts a folder path into a DriveType: it normalizes the path, parses it as a file Uri,
        /// and for mapped drives or UNC paths resolves the network target. A share on this machine
        /// is traced back to its local folder and reports that folder's drive type; any other host
        /// reports Network. Any exception is swallowed and the value reached so far, usually
        /// Unknown, is returned.
        /// </summary>
        private DriveType GetDriveType(string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath))
                return DriveType.Unknown;

            DriveType retDriveType = DriveType.Unknown;
            try
            {
                // コロンのみや、コロンから始まる場合はルートディレクトリの整形を行う
                if (folderPath.Length == 2
                    && folderPath[1] == Path.VolumeSeparatorChar)
                {
                    // A bare drive such as "C:" becomes "C:\", so it names the root and not the
                    // drive's current directory.
                    folderPath += Path.DirectorySeparatorChar;
                }
                else
                    if (folderPath.Length >= 3
                    && folderPath[1] == Path.VolumeSeparatorChar
                    && folderPath[2] != Path.DirectorySeparatorChar)
                {
                    // A drive-relative form such as "C:work" becomes "C:\work".
                    folderPath = folderPath.Insert(2, Path.DirectorySeparatorChar.ToString());
                }

                if (folderPath.Length > 3)
                {
                    // Trailing separators are stripped from anything longer than a root, so
                    // "C:\work\" becomes "C:\work" while "C:\" stays as it is.
                    folderPath = folderPath.TrimEnd(new char[] { Path.DirectorySeparatorChar });
                }

                // Uri accepts both "C:\work" and UNC "\\host\share" as file URIs; for the UNC
                // form, Host holds the server name, and the branches below depend on it.
                Uri folderUri = new Uri(folderPath);
                if (folderUri.IsFile)
                {
                    if (string.IsNullOrEmpty(folderUri.Host))
                    {
                        // Only the drive letter is passed to DriveInfo.
                        DriveInfo driveInfo = new DriveInfo(folderUri.LocalPath.Substring(0, 1));
                        // A drive letter with no root directory is handled as a mapped network
                        // drive. WNetGetConnection returns its remote name, such as
                        // "\\host\share", and the Uri is rebuilt from that so the host checks
                        // below apply to it. If nothing is written to the buffer, building the Uri
                        // throws and the method returns Unknown.
                        if (driveInfo.DriveType == DriveType.NoRootDirectory)
                        {
                            // The remote name is written into a 1024-character buffer whose
                            // capacity is passed by reference.
                            StringBuilder driveSb = new StringBuilder(1024);
                            uint capacity = (uint)driveSb.Capacity;
                            WNetGetConnection(folderUri.LocalPath.Substring(0, 2), driveSb, ref capacity);
                            folderUri = new Uri(driveSb.ToString());
                        }
                        else
                        {
                            retDriveType = driveInfo.DriveType;
                        }
                    }

                    // A host equal to this machine's name, compared without case, means the folder
                    // is a local share, so the share is resolved to its real path instead of being
                    // counted as network. A plain local path has an empty host, takes the else
                    // branch, and keeps the drive type found above.
                    if (folderUri.Host.ToUpper() == Environment.MachineName.ToUpper())
                    {
                        // For example, LocalPath "\\HOST\share\dir" trims to "HOST\share\dir",
                        // drops the host to leave "share\dir", and yields share name "share". When
                        // no backslash remains, the whole remainder is the share name.
                        string localPath = folderUri.LocalPath;
                        localPath = localPath.TrimStart(new char[] { '\\' });
                        if (folderUri.Host != String.Empty)
                        {
                            localPath = localPath.Remove(0, folderUri.Host.Length);
                            localPath = localPath.TrimStart(new char[] { '\\' });
                        }

                        string sharename = localPath.TrimEnd(new char[] { '\\' });
                        if (localPath.IndexOf('\\') >= 0)
                        {
                            sharename = localPath.Substring(0, localPath.IndexOf('\\'));
                        }

                        IntPtr bufPtr = IntPtr.Zero;
                        // NetShareGetInfo at level 2 with a null server queries the local machine,
                        // and a zero return means success. Its SHARE_INFO_2 holds the shared
                        // folder's local path in shi2_path. The structure is copied out before the
                        // buffer is released with NetApiBufferFree.
                        if (NetShareGetInfo(null, sharename, 2, ref bufPtr) == 0)
                        {
                            SHARE_INFO_2 shareInfo = (SHARE_INFO_2)Marshal.PtrToStructure(bufPtr, typeof(SHARE_INFO_2));
                            //Fixを取った時にLocalPathが共有でとられているパスと違うことがあるので、取得して付け替える
                            localPath = shareInfo.shi2_path;
                            NetApiBufferFree(bufPtr);
                            // The drive type comes from the first letter of the local path, so a
                            // share of "D:\data" reports drive D's type.
                            DriveInfo driveInfo = new DriveInfo(localPath.Substring(0, 1));
                            retDriveType = driveInfo.DriveType;
                        }
                        else
                        {
                            // A share name this machine doesn't know is counted as network.
                            retDriveType = DriveType.Network;
                        }
                    }
                    else
                    {
                        // Any other non-empty host is a remote machine.
                        if (!string.IsNullOrEmpty(folderUri.Host))
                        {
                            retDriveType = DriveType.Network;
                        }
                    }

                }
            }
            catch (Exception)
            {
            }
            return retDriveType;
        }
        /// <summary>
        /// True only when GetDriveType yields Network; Unknown, including the result after any
        /// swallowed failure, counts as not network.
        /// </summary>
        public bool IsNetwork(string path)
        {
            return (GetDriveType(path) == DriveType.Network);
        }

        /// <summary>
        /// フォルダ属性を付与するかの判定を行います。
        /// </summary>
        ///    
        /// <returns>true = フォルダ属性付与対象 / false = フォルダ属性付与対象でない</returns>
        /// <remarks>
        /// 公開版/新環境版では常にtrueを返します。<br/>
        /// 管理者モードでは、フォルダ種別が「ローカルフォルダ」だった場合は false を返します。
        /// </remarks>
        /// <seealso cref="GetFolderAttribute"></seealso>
        /// <seealso cref="SetFolderAttribute"></seealso>
        protected bool CheckAccessFolderAttribute(CfgFdFolder clsFolder)
        {
            // Outside ModuleType.typeMT every folder qualifies. Inside that mode an empty path
            // still qualifies; otherwise only a folder whose resolved path is classed as Network
            // does.
            if (emSysMode_ != ModuleType.typeMT)
            {
                return true;
            }

            if (String.IsNullOrEmpty(clsFolder.strPath))
            {
                return true;
            }

            if (_hstAliasToFolder == null)
            {
                CreateFolderAliasTable();
            }

            // If the alias can't be resolved, the raw path is classified as it is.
            String strFolder;
            if (!A2D(clsFolder.strPath, out strFolder))
            {
                strFolder = clsFolder.strPath;
            }

            if (IsNetwork(strFolder))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// メール・FTP情報要素ノードを作成する処理
        /// </summary>
        /// <param name="xParentNode">追加先</param>
        /// <param name="objMailFtpInfo">作成対象要素情報</param>
        /// <param name="bRepetition">追加方法有無(true=単体追加/false=挿入)</param>
        /// <param name="odProfile">オプション情報</param>
        /// <returns>Return</returns>
        private Return CreateMailFtpInfo(XmlNode xParentNode, object objMailFtpInfo, bool bRepetition, ref OdProfileData odProfile)
        {
            // Builds one email or FTP element in odProfile's document from objMailFtpInfo,
            // choosing the kind by runtime type. bRepetition true appends the element to the end
            // of xParentNode; false inserts it before the first child that matches
            // STR_LTD_NAME_DEST_FOLDER.
            Return ret = Return.retSuccess;
            XmlElement xRootElem = null;
            XmlNode allotNode = null;

            if (xParentNode == null || objMailFtpInfo == null)
            {
                ret = Return.retError;
                return ret;
            }

            string strName = string.Empty;
            string strEMailAddress = string.Empty;
            string strEntryId = string.Empty;
            string strNotesId = string.Empty;
            string strNotesAddressBook = string.Empty;
            string strType = string.Empty;
            string strAddress = string.Empty;
            // The profile starts as the text "0", but both branches overwrite it from uiProfile,
            // so an info object whose uiProfile is 0 still writes profile="0".
            string strProfile = "0";

            // Both casts are tried independently; an object of neither type passes through both
            // blocks, adds nothing and returns retSuccess.
            CfgWfMailAddressInfo mailInfo = objMailFtpInfo as CfgWfMailAddressInfo;
            CfgWfFTPInfo ftpInfo = objMailFtpInfo as CfgWfFTPInfo;

            if (mailInfo != null)
            {
                strName = mailInfo.strName;
                strEMailAddress = mailInfo.strEmailAddress;
                strEntryId = mailInfo.strEntryId;
                strNotesId = mailInfo.strNotesId;
                strNotesAddressBook = mailInfo.strNotesAddressBook;
                strType = mailInfo.strType;
                strProfile = mailInfo.uiProfile.ToString();

                // Every attribute is written even when its value is empty, so each element carries
                // the full set for its kind: seven for email and three for FTP.
                xRootElem = odProfile.XML.CreateElement(STR_LTD_NAME_EMAIL);
                if (xRootElem == null)
                {
                    ret = Return.retError;
                    return ret;
                }
                xRootElem.SetAttribute("name", strName);
                xRootElem.SetAttribute(STR_LTD_NAME_INFO_EMAIL_ADDR, strEMailAddress);
                xRootElem.SetAttribute(STR_LTD_NAME_INFO_ENTRY_ID, strEntryId);
                xRootElem.SetAttribute(STR_LTD_NAME_INFO_NOTES_ID, strNotesId);
                xRootElem.SetAttribute(STR_LTD_NAME_INFO_NOTES_ADDR_BOOK, strNotesAddressBook);
                xRootElem.SetAttribute("type", strType);
                xRootElem.SetAttribute("profile", strProfile);

                if (bRepetition == true)
                {
                    //最後尾に追加
                    xParentNode.AppendChild(xRootElem);
                }
                else
                {
                    //宛先指定XPathノードの前に挿入
                    allotNode = xParentNode.SelectNodes(STR_LTD_NAME_DEST_FOLDER).Item(0);
                    // When no destination-folder child exists, Item(0) is null, and InsertBefore
                    // with a null reference appends at the end, just like the bRepetition branch.
                    xParentNode.InsertBefore(xRootElem, allotNode);
                }

            }

            if (ftpInfo != null)
            {
                strName = ftpInfo.strName;
                strAddress = ftpInfo.strAddress;
                strProfile = ftpInfo.uiProfile.ToString();

                xRootElem = odProfile.XML.CreateElement(STR_LTD_NAME_FTP);
                if (xRootElem == null)
                {
                    ret = Return.retError;
                    return ret;
                }
                xRootElem.SetAttribute("name", strName);
                xRootElem.SetAttribute("address", strAddress);
                xRootElem.SetAttribute("profile", strProfile);

                if (bRepetition == true)
                {
                    //最後尾に追加
                    xParentNode.AppendChild(xRootElem);
                }
                else
                {
                    //宛先指定XPathノードの前に挿入
                    allotNode = xParentNode.SelectNodes(STR_LTD_NAME_DEST_FOLDER).Item(0);
                    xParentNode.InsertBefore(xRootElem, allotNode);
                }
            }

            return ret;
        }

        /// <summary>
        /// Adds an empty mail or FTP receiver block to a rule node, chosen by sTargetNodeName. The
        /// mail block goes right after the first receiver-list node and gets empty To, Cc, Bcc,
        /// Subject and Body children. The FTP block goes right after the first mail receiver and
        /// gets a single empty FTP list child, so the mail receiver must exist before the FTP one
        /// can be made.
        /// </summary>
        private Return CreateReceiver(XmlNode xParentNode, string sTargetNodeName, ref OdProfileData odProfile)
        {
            Return ret = Return.retSuccess;
            XmlElement xElem = null;
            XmlElement xElemTo;
            XmlElement xElemCc;
            XmlElement xElemBcc;
            XmlElement xElemSubject;
            XmlElement xElemBody;
            XmlElement xElemFtp;
            XmlNode new_xNode = null;
            XmlNode work_xNode = null;
            XmlNode before_xNode = null;

            if (xParentNode != null)
            {
                switch (sTargetNodeName)
                {
                    case XPATH_MAIL_RECEIVER:
                        // Without a receiver-list node there is nothing to anchor the insert to,
                        // so the method fails before touching the document.
                        if (xParentNode.SelectNodes(STR_LTD_NAME_RECV_LIST).Count == 0)
                        {
                            ret = Return.retError;
                            return ret;
                        }
                        // If CreateElement returns null, the break leaves new_xNode null, and the
                        // final check turns that into retError.
                        xElem = odProfile.XML.CreateElement(STR_LTD_NAME_MAIL_RECV);
                        if (xElem == null)
                            break;
                        // 挿入先の特定(リスト管理ノードの後ろに挿入する)
                        before_xNode = xParentNode.SelectNodes(STR_LTD_NAME_RECV_LIST).Item(0);
                        new_xNode = xParentNode.InsertAfter(xElem, before_xNode);
                        if (new_xNode == null)
                            break;

                        //子供を追加
                        //To
                        xElemTo = odProfile.XML.CreateElement(STR_LTD_NAME_TOLIST);
                        // Each child is appended to new_xNode, which is already placed in the
                        // tree, so the children land in the document directly.
                        xElemTo.InnerText = string.Empty;
                        work_xNode = new_xNode.AppendChild(xElemTo);

                        //Cc
                        xElemCc = odProfile.XML.CreateElement(STR_LTD_NAME_CCLIST);
                        xElemCc.InnerText = string.Empty;
                        work_xNode = new_xNode.AppendChild(xElemCc);

                        //Bcc
                        xElemBcc = odProfile.XML.CreateElement(STR_LTD_NAME_BCCLIST);
                        xElemBcc.InnerText = string.Empty;
                        work_xNode = new_xNode.AppendChild(xElemBcc);

                        //Subject
                        xElemSubject = odProfile.XML.CreateElement(STR_LTD_NAME_SUBJECT);
                        xElemSubject.InnerText = string.Empty;
                        work_xNode = new_xNode.AppendChild(xElemSubject);

                        //Body
                        xElemBody = odProfile.XML.CreateElement(STR_LTD_NAME_BODY);
                        xElemBody.InnerText = string.Empty;
                        work_xNode = new_xNode.AppendChild(xElemBody);

                        break;
                    case XPATH_FTP_RECEIVER:
                        // Anchoring on the mail receiver keeps the FTP receiver immediately after
                        // it.
                        if (xParentNode.SelectNodes(STR_LTD_NAME_MAIL_RECV).Count == 0)
                        {
                            ret = Return.retError;
                            return ret;
                        }
                        xElem = odProfile.XML.CreateElement(STR_LTD_NAME_FTP_RECV);
                        if (xElem == null)
                            break;
                        // 挿入先の特定(リスト管理ノードの後ろに挿入する)
                        before_xNode = xParentNode.SelectNodes(STR_LTD_NAME_MAIL_RECV).Item(0);
                        new_xNode = xParentNode.InsertAfter(xElem, before_xNode);
                        if (new_xNode == null)
                            break;
                        //子供を追加
                        //FTPList
                        xElemFtp = odProfile.XML.CreateElement(STR_LTD_NAME_FTPLIST);
                        xElemFtp.InnerText = string.Empty;
                        work_xNode = new_xNode.AppendChild(xElemFtp);

                        break;
                }

                // work_xNode holds only the last AppendChild result, so this check covers the
                // final child. An sTargetNodeName that matches no case leaves all three null and
                // gives retError.
                if (new_xNode == null || xElem == null || work_xNode == null)
                {
                    ret = Return.retError;
                }
            }
            else
            {
                ret = Return.retError;
            }

            return ret;
        }

        /// <summary>
        /// 各オリジナル配送ルールの要素の中に指定ノードを作成するメソッド
        /// </summary>
        ///<param name = "xFolderNode" > フォルダノード </param>
        ///<param name = "odProfile" > 登録設定データ</param>
        /// <returns>Return</returns>
        private Return CreateDmAddressList(XmlNode xFolderNode, ref OdProfileData odProfile)
        {
            // Visits four folder action kinds in order: auto mail, auto FTP, alt mail, alt FTP.
            // For each kind it selects every node under xFolderNode that matches the XPath built
            // from strFdFolderAppendXPath, strDm and the kind, and CreateMailFtpList adds whatever
            // lists that node lacks. The first error stops the whole walk.
            Return ret = Return.retSuccess;
            List<string> lstMode = new List<string>()
            {
                XPATH_FD_FOLDER_ACTIONS_AUTO_MAIL,
                 XPATH_FD_FOLDER_ACTIONS_AUTO_FTP,
                 XPATH_FD_FOLDER_ACTIONS_ALT_MAIL,
                 XPATH_FD_FOLDER_ACTIONS_ALT_FTP,
            };

            // The base prefix is formatted once, and xpath is rebuilt from it for each kind.
            StringBuilder xpathBase = new StringBuilder();
            xpathBase.AppendFormat(strFdFolderAppendXPath, strDm);
            StringBuilder xpath = new StringBuilder();
            // Mode(AutoMail,AutoFtp,AltMail,AltFtp)
            foreach (string strMode in lstMode)
            {
                xpath.Append(xpathBase.ToString());
                xpath.Append(strMode);

                // RoutingMatch or Rounting(多数あるパターン用)
                foreach (XmlNode xBaseNode in xFolderNode.SelectNodes(xpath.ToString()))
                {
                    if (xBaseNode == null)
                    {
                        ret = Return.retError;
                        break;
                    }

                    // ノードの補完
                    ret = CreateMailFtpList(xBaseNode, strMode, ref odProfile);
                    if (ret.Equals(Return.retError))
                    {
                        break;
                    }
                }

                // The inner break leaves only the node loop; this check carries the error out of
                // the kind loop as well.
                if (ret.Equals(Return.retError))
                {
                    ret = Return.retError;
                    break;
                }

                // Replacing the whole current text with nothing empties the builder, so the next
                // kind's XPath starts fresh instead of being appended to this one.
                xpath.Replace(xpath.ToString(), string.Empty);
            }
            return ret;
        }


        /// <summary>
        /// Maps a folder action kind to the lists it needs. Mail kinds get To, Cc and Bcc lists in
        /// that order; FTP kinds get a single profile list. Any other strBaseXPath, or a null node,
        /// gives retError.
        /// </summary>
        private Return CreateMailFtpList(XmlNode xBaseNode, string strBaseXPath, ref OdProfileData odProfile)
        {
            Return ret = Return.retSuccess;
            List<string> lstMailFtpLimitedName = new List<string>()
            {
                STR_LTD_NAME_TOLIST,
                STR_LTD_NAME_CCLIST,
                STR_LTD_NAME_BCCLIST,
            };

            if (xBaseNode != null)
            {
                switch (strBaseXPath)
                {
                    case XPATH_FD_FOLDER_ACTIONS_AUTO_MAIL:
                    case XPATH_FD_FOLDER_ACTIONS_ALT_MAIL:
                        foreach (string strMailLimitedName in lstMailFtpLimitedName)
                        {
                            ret = CreateToListProfileList(xBaseNode, strMailLimitedName, ref odProfile);
                            // Once To fails, Cc and Bcc are not attempted, and that error is
                            // returned.
                            if (ret.Equals(Return.retError))
                            {
                                break;
                            }
                        }
                        break;
                    case XPATH_FD_FOLDER_ACTIONS_AUTO_FTP:
                    case XPATH_FD_FOLDER_ACTIONS_ALT_FTP:
                        ret = CreateToListProfileList(xBaseNode, STR_LTD_NAME_PROF_LIST, ref odProfile);
                        break;
                    default:
                        ret = Return.retError;
                        break;
                }
            }
            else
            {
                ret = Return.retError;
            }

            return ret;
        }


        /// <summary>
        /// Makes sure one list element exists under xBaseNode. When the list had to be created, it
        /// is filled from the flat values already stored on the node: the matching To, Cc or Bcc
        /// text, plus the profile text for every kind. An existing list is left untouched and
        /// counts as success, so repeated runs don't duplicate entries.
        /// </summary>
        private Return CreateToListProfileList(XmlNode xBaseNode, string strMailFtpLimitedName, ref OdProfileData odProfile)
        {
            Return ret = Return.retSuccess;
            XmlElement xElem;
            XmlNode xInsertNode = null;
            XmlNode xWorkToNode = null;
            XmlNode xWorkProfileNode = null;

            if (xBaseNode == null)
            {
                ret = Return.retError;
                return ret;
            }

            switch (strMailFtpLimitedName)
            {
                case STR_LTD_NAME_TOLIST:
                    // The flat To, Cc or Bcc node supplies the addresses to move into the list;
                    // each mail kind also reads the shared profile node.
                    xWorkToNode = xBaseNode.SelectSingleNode(STR_LTD_NAME_TO);
                    xWorkProfileNode = xBaseNode.SelectSingleNode(STR_LTD_NAME_PROF);
                    break;
                case STR_LTD_NAME_CCLIST:
                    xWorkToNode = xBaseNode.SelectSingleNode(STR_LTD_NAME_CC);
                    xWorkProfileNode = xBaseNode.SelectSingleNode(STR_LTD_NAME_PROF);
                    break;
                case STR_LTD_NAME_BCCLIST:
                    xWorkToNode = xBaseNode.SelectSingleNode(STR_LTD_NAME_BCC);
                    xWorkProfileNode = xBaseNode.SelectSingleNode(STR_LTD_NAME_PROF);
                    break;
                case STR_LTD_NAME_PROF_LIST:
                    // A profile list has no address node, so strMailAddrList stays empty for it.
                    xWorkProfileNode = xBaseNode.SelectSingleNode(STR_LTD_NAME_PROF);
                    break;
                default:
                    break;
            }

            string strMailAddrList = string.Empty;
            string strProfile = string.Empty;

            if (xWorkToNode != null)
            {
                strMailAddrList = xWorkToNode.InnerText;
            }
            if(xWorkProfileNode != null)
            {
                strProfile = xWorkProfileNode.InnerText;
            }

            // The list's own name serves as a relative XPath to test whether it is already
            // present.
            if (xBaseNode.SelectSingleNode(strMailFtpLimitedName) == null)
            {
                xElem = odProfile.XML.CreateElement(strMailFtpLimitedName);
                if (xElem != null)
                {
                    xElem.InnerText = string.Empty;

                    switch (strMailFtpLimitedName)
                    {
                        case STR_LTD_NAME_TOLIST:
                        case STR_LTD_NAME_CCLIST:
                        case STR_LTD_NAME_BCCLIST:
                            // The new list is placed right after its source node. When that node
                            // is missing, the reference is null and InsertAfter makes the list the
                            // first child instead.
                            xInsertNode = xBaseNode.InsertAfter(xElem, xWorkToNode);
                            break;
                        case STR_LTD_NAME_PROF_LIST:
                            xInsertNode = xBaseNode.InsertAfter(xElem, xWorkProfileNode);
                            break;
                    }

                    if (xInsertNode != null)
                    {
                        // Only a list inserted just now is filled.
                        ret = CreateDmInfo(xInsertNode, strMailAddrList, strProfile, ref odProfile);
                    }
                    else
                    {
                        ret = Return.retError;
                    }
                }
                else
                {
                    ret = Return.retError;
                }
            }
            else
            {
                ret = Return.retSuccess;
            }

            return ret;
        }

        
        /// <summary>
        /// Fills a new list node from flat text. To, Cc and Bcc lists get one email element per
        /// ';'-separated address, each tagged with the parsed profile number; a profile list gets
        /// one FTP element carrying the profile. Empty addresses for a mail list, or a profile of 0
        /// or non-numeric text for a profile list, add nothing and succeed.
        /// </summary>
        private Return CreateDmInfo(XmlNode xListNode, string strMailAddr, string strProfile, ref OdProfileData odProfile)
        {
            Return ret = Return.retSuccess;
            CfgWfMailAddressInfo objMailAddrInfo = null;

            // 挿入しようとしている情報がEmailだとするアドレス・情報がなければ、挿入しない
            if (xListNode == null)
            {
                ret = Return.retError;
                return ret;
            }

            switch (xListNode.Name)
            {
                case STR_LTD_NAME_TOLIST:
                case STR_LTD_NAME_CCLIST:
                case STR_LTD_NAME_BCCLIST:
                    if (string.IsNullOrEmpty(strMailAddr))
                    {
                        ret = Return.retSuccess;
                        return ret;
                    }
                    break;
                case STR_LTD_NAME_PROF_LIST:
                    uint uiProf = 0;
                    // TryParse leaves 0 on failure, so text such as "abc" is handled the same as
                    // "0".
                    UInt32.TryParse(strProfile, out uiProf);
                    if(uiProf == 0)
                    {
                        ret = Return.retSuccess;
                        return ret;
                    }
                    //プロファイル作成
                    CfgWfFTPInfo prof = new CfgWfFTPInfo();
                    uint uiProfile = 0;
                    UInt32.TryParse(strProfile, out uiProfile);
                    prof.uiProfile = uiProfile;
                    // The FTP element has an empty name and address and is appended to the end of
                    // the list.
                    ret = CreateMailFtpInfo(xListNode, prof, true, ref odProfile);
                    break;
                default:
                    ret = Return.retSuccess;
                    break;
            }

            //メールアドレスをセミコロンで区切って、１件ずつ取り出す
            List<string> lstMailAddr = new List<string>(strMailAddr.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries));
            if (lstMailAddr != null && lstMailAddr.Count > 0)
            {
                string strName = string.Empty;
                string strEmail = string.Empty;
                uint uiProfile = 0;

                foreach (string strMail in lstMailAddr)
                {
                    switch (xListNode.Name)
                    {
                        case STR_LTD_NAME_TOLIST:
                        case STR_LTD_NAME_CCLIST:
                        case STR_LTD_NAME_BCCLIST:
                            // 表示名とメールアドレスに切り分ける
                            GetNameAndEmailAddress(strMail, out strName, out strEmail);

                            // DmInfo要素を作成
                            //To内に入れるのはDMList,Cc内に入れるのはDMCList,Bcc内に入れるのはDMBCcList
                            objMailAddrInfo = new CfgWfMailAddressInfo();
                            objMailAddrInfo.strName = strName;
                            objMailAddrInfo.strEmailAddress = strEmail;
                            // Every address in the list gets the same profile value; text that
                            // isn't a number gives 0.
                            UInt32.TryParse(strProfile, out uiProfile);
                            objMailAddrInfo.uiProfile = uiProfile;
                            ret = CreateMailFtpInfo(xListNode, objMailAddrInfo, true, ref odProfile);
                            break;
                        default:
                            break;
                    }
                }
            }

            return ret;
        }


        /// <summary>
        /// Splits an entry of the form "Name(address)". When the text ends with ')', the address is
        /// what lies between the last '(' and the final ')', and the name is everything before that
        /// '('. For "Sales(addr)", the '(' is at index 5, so start is 6 and len is 11 - 1 - 6 = 4,
        /// giving address "addr" and name "Sales". Text that doesn't end in ')' is all name, with
        /// an empty address.
        /// </summary>
        private void GetNameAndEmailAddress(string strIn, out string strName, out string strEmailAddress)
        {
            // 本当は正規表現を使えば簡単なのかもしれないけど
            // メールアドレスが入っていそうな情報を見て、文字列を取得する
            string strOutName = string.Empty;
            string strOutEmail = string.Empty;
            if (strIn.EndsWith(")"))
            {
                // ) 終わりなら、最後の (にメールアドレスが含まれている可能性あり
                int start = strIn.LastIndexOf("(") + 1;
                int len = strIn.Length - 1 - start;
                if (len >= 0)
                {
                    strOutEmail = strIn.Substring(start, len);
                }
                else
                {
                    strOutName = strIn;
                }
                // The name keeps any spacing before '(', so "Sales (addr)" gives "Sales " with a
                // trailing space.
                strOutName = strIn.Substring(0, strIn.LastIndexOf("("));
            }
            else
            {
                // ) で終わっていない場合は、名前だけ
                strOutName = strIn;
            }
            strName = strOutName;
            strEmailAddress = strOutEmail;
        }


        /// <summary>
        /// Copies the sender attributes of a rule node onto its receiver-side attributes. All seven
        /// sender attributes must be present; the first missing one sets retError, and since every
        /// later step checks ret, nothing is written. uiSenderType 1 fills the mail attributes and
        /// clears the entry id; 2 fills the FTP name and profile and clears the address; any other
        /// value gives retError.
        /// </summary>
        private Return SetSenderAttrToMailFtpInfo(XmlNode xRuleNode, uint uiSenderType)
        {
            Return ret = Return.retSuccess;
            string strName = string.Empty;
            string strEmailAddress = string.Empty;
            string strNotesId = string.Empty;
            string strNotesAddrBook = string.Empty;
            string strAddrType = string.Empty;
            string strProf = string.Empty;
            string strProfType = string.Empty;

            if (xRuleNode != null)
            {
                //送信者で取得した属性情報を取る
                if (ret.Equals(Return.retSuccess))
                {
                    // Attributes are read in a fixed order, and each read runs only while all
                    // earlier ones have succeeded.
                    ret = GetAttribute(xRuleNode, XPATH_SENDER_ATTR_NAME, out strName);
                }

                if (ret.Equals(Return.retSuccess))
                {
                    ret = GetAttribute(xRuleNode, XPATH_SENDER_ATTR_EMAIL_ADDR, out strEmailAddress);
                }

                if (ret.Equals(Return.retSuccess))
                {
                    ret = GetAttribute(xRuleNode, XPATH_SENDER_ATTR_NOTES_ID, out strNotesId);
                }

                if (ret.Equals(Return.retSuccess))
                {
                    ret = GetAttribute(xRuleNode, XPATH_SENDER_ATTR_NOTES_ADDR_BOOK, out strNotesAddrBook);
                }
                
                if (ret.Equals(Return.retSuccess))
                {
                    ret = GetAttribute(xRuleNode, XPATH_SENDER_ATTR_ADDR_TYPE, out strAddrType);
                }

                if (ret.Equals(Return.retSuccess))
                {
                    ret = GetAttribute(xRuleNode, XPATH_SENDER_ATTR_PROFILE, out strProf);
                }

                if (ret.Equals(Return.retSuccess))
                {
                    ret = GetAttribute(xRuleNode, XPATH_SENDER_ATTR_PROFILE_TYPE, out strProfType);
                }

                //各アドレスタイプの送信者ノードから取得した送信者属性を受信者属性値に設定する
                switch (uiSenderType)
                {
                    // If a target attribute isn't found, the remaining writes are skipped, but the
                    // writes already made stay applied.
                    case 1:
                        if (ret.Equals(Return.retSuccess))
                        {
                            ret = SetAttribute(xRuleNode, XPATH_MAIL_ATTR_NAME, strName);
                        }

                        if (ret.Equals(Return.retSuccess))
                        {
                            ret = SetAttribute(xRuleNode, XPATH_MAIL_ATTR_EMAIL_ADDR, strEmailAddress);
                        }

                        if (ret.Equals(Return.retSuccess))
                        {
                            ret = SetAttribute(xRuleNode, XPATH_MAIL_ATTR_ENTRY_ID, string.Empty);
                        }

                        if (ret.Equals(Return.retSuccess))
                        {
                            ret = SetAttribute(xRuleNode, XPATH_MAIL_ATTR_NOTES_ID, strNotesId);
                        }

                        if (ret.Equals(Return.retSuccess))
                        {
                            ret = SetAttribute(xRuleNode, XPATH_MAIL_ATTR_NOTES_ADDR_BOOK, strNotesAddrBook);
                        }

                        if (ret.Equals(Return.retSuccess))
                        {
                            ret = SetAttribute(xRuleNode, XPATH_MAIL_ATTR_PROF, strProf);
                        }

                        break;
                    // The FTP target receives only the name and profile; the Notes and
                    // address-type values that were read are not used here.
                    case 2:
                        if (ret.Equals(Return.retSuccess))
                        {
                            ret = SetAttribute(xRuleNode, XPATH_FTP_ATTR_NAME, strName);
                        }

                        if (ret.Equals(Return.retSuccess))
                        {
                            ret = SetAttribute(xRuleNode, XPATH_FTP_ATTR_ADDR, string.Empty);
                        }

                        if (ret.Equals(Return.retSuccess))
                        {
                            ret = SetAttribute(xRuleNode, XPATH_FTP_ATTR_PROF, strProf);
                        }
                        break;
                    default:
                        ret = Return.retError;
                        break;
                }
            }
            else
            {
                ret = Return.retError;
            }
            return ret;
        }

        /// <summary>
        /// xPath渡されたのルート下から再起的に探索するメソッド
        /// </summary>
        ///<param name = "xRootNode" > ルートノード </param>
        ///<param name = "sXPath" > 指定XPath</param>
        ///<param name = "sAttribute" > 設定属性値</param>
        ///<returns>retSuccess </returns>
        ///<returns>retError </returns>
        private Return GetAttribute(XmlNode xRootNode, string sAttrXPath, out string sAttribute)
        {
            // Returns the Value of the first node the XPath selects under xRootNode; for an
            // attribute XPath that is the attribute's text. A null node or no match gives
            // retError, with sAttribute set to an empty string.
            Return ret = Return.retSuccess;
            string strAttr = string.Empty;

            if (xRootNode != null && xRootNode.SelectNodes(sAttrXPath).Count > 0)
            {
                strAttr = xRootNode.SelectNodes(sAttrXPath).Item(0).Value;
                ret = Return.retSuccess;
            }
            else
            {
                ret = Return.retError;
            }

            sAttribute = strAttr;

            return ret;
        }

        /// <summary>
        /// xPath渡されたのルート下から再起的に探索するメソッド
        /// </summary>
        ///<param name = "xRootNode" > ルートノード </param>
        ///<param name = "sXPath" > 指定XPath</param>
        ///<param name = "sAttribute" > 設定属性値</param>
        ///<returns>retSuccess </returns>
        ///<returns>retError </returns>
        private Return SetAttribute(XmlNode xRootNode, string sAttrXPath, string sAttribute)
        {
            // Overwrites the Value of the first node the XPath selects. Only existing nodes are
            // changed, so a missing attribute gives retError instead of being created.
            Return ret = Return.retSuccess;

            if (xRootNode != null && xRootNode.SelectNodes(sAttrXPath).Count > 0)
            {
                xRootNode.SelectNodes(sAttrXPath).Item(0).Value = sAttribute;
                ret = Return.retSuccess;
            }
            else
            {
                ret = Return.retError;
            }

            return ret;

        }
        
        /// <summary>
        /// メール・FTPリストを作成
        /// </summary>
        /// <param name="xRuleNode">作成対象ノード</param>
        /// <param name="uiSendType">送信方法(1=メール/2=FTP)</param>
        /// <param name="odProfile">オプション情報</param>
        /// <returns></returns>
        private Return FillMailFtpList(XmlNode xRuleNode, uint uiSendType, ref OdProfileData odProfile)
        {
            // Reads each sender-info node of the rule and appends a matching entry to every
            // receiver list it targets. For mail (uiSendType 1), address type 1, 2 or 3 picks the
            // To, Cc or Bcc lists; for FTP (2), the FTP lists are used. Entry id, type and FTP
            // address are never read and stay empty.
            Return ret = Return.retSuccess;

            // 送信者ノードからメール送信時に使用するTOの情報を取る
            XmlNodeList xSenderInfoLst = xRuleNode.SelectNodes(XPATH_RECEIVER_LIST_SENDER);

            string strAddrType = string.Empty; // To/Cc/Bcc
            uint uiAddrType = 0;
            string strName = string.Empty;
            string strEmailAddress = string.Empty;
            string strEntryId = string.Empty;
            string strNotesId = string.Empty;
            string strNotesAddrBook = string.Empty;
            string strType = string.Empty;
            string strAddress = string.Empty; //FTP用アドレス
            string strProf = string.Empty;
            uint uiProf = 0;
            uint uiProfil = 0;

#region 受信者ノードに送信者ノードの情報を付与する処理

            //送信者ノードから取得した情報を受信者ノードの属性値にセットする
            //FTPの場合は受信者ノードの属性値にNotesAdressBookがついているが、利用しないので特に気にしない
            XmlNodeList xinfoLst = null;
            if (xSenderInfoLst != null)
            {
                foreach (XmlNode xSenderInfo in xSenderInfoLst)
                {
                    // Checked at the top of the loop, so an error from the previous sender's
                    // appends stops processing before another sender is read.
                    if (ret == Return.retError)
                    {
                        break;
                    }

                    switch (uiSendType)
                    {
                        case 1:
                            ret = GetAttribute(xSenderInfo, STR_ATTR_ADDR_TYPE, out strAddrType);
                            if (ret.Equals(Return.retSuccess))
                            {
                                // A non-numeric address type parses to 0, which matches no case.
                                UInt32.TryParse(strAddrType, out uiAddrType);
                                switch (uiAddrType)
                                {
                                    case 1:
                                        // SelectNodes can match several lists, and each one
                                        // receives the same entry.
                                        xinfoLst = xRuleNode.SelectNodes(XPATH_MAIL_RECEIVER_TOLIST);
                                        break;
                                    case 2:
                                        xinfoLst = xRuleNode.SelectNodes(XPATH_MAIL_RECEIVER_CCLIST);
                                        break;
                                    case 3:
                                        xinfoLst = xRuleNode.SelectNodes(XPATH_MAIL_RECEIVER_BCCLIST);
                                        break;
                                }
                                if (ret.Equals(Return.retSuccess))
                                {
                                    ret = GetAttribute(xSenderInfo, STR_ATTR_NAME, out strName);
                                }

                                if (ret.Equals(Return.retSuccess))
                                {
                                    ret = GetAttribute(xSenderInfo, STR_ATTR_EMAIL_ADDR, out strEmailAddress);
                                }

                                if (ret.Equals(Return.retSuccess))
                                {
                                    ret = GetAttribute(xSenderInfo, STR_ATTR_NOTESID, out strNotesId);
                                }

                                if (ret.Equals(Return.retSuccess))
                                {
                                    ret = GetAttribute(xSenderInfo, STR_ATTR_NOTES_ADDR_BOOK, out strNotesAddrBook);
                                }

                                if (ret.Equals(Return.retSuccess))
                                {
                                    ret = GetAttribute(xSenderInfo, STR_ATTR_PROF, out strProf);
                                }
                            }
                            break;
                        case 2:
                            xinfoLst = xRuleNode.SelectNodes(XPATH_FTP_RECEIVER_FTPLIST);

                            if (ret.Equals(Return.retSuccess))
                            {
                                ret = GetAttribute(xSenderInfo, STR_ATTR_NAME, out strName);
                            }
                            if (ret.Equals(Return.retSuccess))
                            {
                                ret = GetAttribute(xSenderInfo, STR_ATTR_PROF, out strProf);
                            }
                            break;
                    }
                    // 受信者情報に情報を付与する
                    if (xinfoLst == null)
                    {
                        // A sender for which no receiver lists were selected adds nothing; with a
                        // uiSendType other than 1 or 2, every sender ends up here.
                        continue;
                    }
                    foreach (XmlNode xinfo in xinfoLst)
                    {
                        if (uiSendType == 1)
                        {
                            CfgWfMailAddressInfo mailAddressInfo = new CfgWfMailAddressInfo();
                            mailAddressInfo.strName = strName;
                            mailAddressInfo.strEmailAddress = strEmailAddress;
                            mailAddressInfo.strEntryId = strEntryId;
                            mailAddressInfo.strNotesId = strNotesId;
                            mailAddressInfo.strNotesAddressBook = strNotesAddrBook;
                            mailAddressInfo.strType = strType;
                            // The profile text is parsed for each entry; text that isn't a number
                            // is stored as 0.
                            UInt32.TryParse(strProf, out uiProf);
                            mailAddressInfo.uiProfile = uiProf;

                            //xml属性
                            ret = CreateMailFtpInfo(xinfo, mailAddressInfo, true, ref odProfile);
                        }
                        else if (uiSendType == 2)
                        {
                            CfgWfFTPInfo ftpInfo = new CfgWfFTPInfo();
                            ftpInfo.strName = strName;
                            ftpInfo.strAddress = strAddress;
                            UInt32.TryParse(strProf, out uiProfil);
                            ftpInfo.uiProfile = uiProfil;

                            //xml属性
                            ret = CreateMailFtpInfo(xinfo, ftpInfo, true, ref odProfile);
                        }

                        if (ret.Equals(Return.retError))
                        {
                            break;
                        }
                    }
                }
            }
            else
            {
                ret = Return.retError;
            }
            #endregion
            return ret;
        }

        /// <summary>
        /// RoutingRuleのメール・FTPリスト設定情報を取得または作成
        /// </summary>
        /// <param name="xRuleNode">作成対象ノード</param>
        /// <param name="odProfile">オプション情報</param>
        /// <returns>Return</returns>
        private Return GetOrCreateUnderRoutingRuleNode(XmlNode xRuleNode, ref OdProfileData odProfile)
        {
            // Completes a rule node by adding, only where missing, an empty email element, an
            // empty FTP element, a mail receiver and an FTP receiver, in that order, stopping at
            // the first failure. The order matters because the FTP receiver is anchored right
            // after the mail receiver. A null rule node returns retSuccess unchanged.
            Return ret = Return.retSuccess;
            if (xRuleNode != null)
            {
                if (xRuleNode.SelectNodes(STR_LTD_NAME_EMAIL).Count == 0 && ret.Equals(Return.retSuccess))
                {
                    // The placeholder email has every field empty and profile 0. With bRepetition
                    // false it goes before the destination-folder child, or at the end if there is
                    // none.
                    CfgWfMailAddressInfo mailInfo = new CfgWfMailAddressInfo();
                    mailInfo.strEmailAddress = string.Empty;
                    mailInfo.strEntryId = string.Empty;
                    mailInfo.strName = string.Empty;
                    mailInfo.strNotesAddressBook = string.Empty;
                    mailInfo.strNotesId = string.Empty;
                    mailInfo.strType = string.Empty;
                    mailInfo.uiProfile = 0;

                    //email
                    ret = CreateMailFtpInfo(xRuleNode, mailInfo, false, ref odProfile);
                }

                if (xRuleNode.SelectNodes(STR_LTD_NAME_FTP).Count == 0 && ret.Equals(Return.retSuccess))
                {
                    CfgWfFTPInfo ftpInfo = new CfgWfFTPInfo();
                    ftpInfo.strAddress = string.Empty;
                    ftpInfo.strName = string.Empty;
                    ftpInfo.uiProfile = 0;

                    //ftp
                    ret = CreateMailFtpInfo(xRuleNode, ftpInfo, false, ref odProfile);
                }

                // Receivers are added only if the email and FTP steps succeeded.
                if (xRuleNode.SelectNodes(STR_LTD_NAME_MAIL_RECV).Count == 0 && ret.Equals(Return.retSuccess))
                {
                    ret = CreateReceiver(xRuleNode, XPATH_MAIL_RECEIVER, ref odProfile);
                }

                if (xRuleNode.SelectNodes(STR_LTD_NAME_FTP_RECV).Count == 0 && ret.Equals(Return.retSuccess))
                {
                    ret = CreateReceiver(xRuleNode, XPATH_FTP_RECEIVER, ref odProfile);
                }
            }

            return ret;

        }

        /// <summary>
        /// フォルダ属性を取得します。
        /// </summary>
        ///    
        /// <returns>true = 成功 / false = 失敗</returns>
        /// <remarks>処理に失敗した場合は、引数で受け取った<paramref name="clsFolder"/> 
        /// の値は一切変更されません。
        /// </remarks>
        /// <seealso cref="CheckAccessFolderAttribute"></seealso>
        /// <seealso cref="SetFolderAttribute"></seealso>
        protected bool GetFolderAttribute(ref CfgFdFolder clsFolder)
        {
            // Reads encryption and ownership for a folder from an attribute file kept inside it.
            // An empty path, or a folder with no such file, returns true with clsFolder unchanged;
            // a file that fails to load returns false, also unchanged. Otherwise the presence of
            // each marker node decides the value: found means encrypted and folder-owned, absent
            // means not encrypted and user-owned.
            if (String.IsNullOrEmpty(clsFolder.strPath))
            {
                return true;
            }

            String strFolder;
            if (!A2D(clsFolder.strPath, out strFolder))
            {
                strFolder = clsFolder.strPath;
            }

            // The folder is the alias-resolved path, or the raw path when resolution fails, so
            // both bracketed and plain paths locate the file.
            String strFile = Path.Combine(strFolder, cstrFolderAttriFile);
            if (!File.Exists(strFile))
            {
                return true;
            }

            XmlDocument doc = new XmlDocument();
            OptionXml clsXml = new OptionXml(strFile);
            if (!clsXml.FileLoad(out doc))
            {
                return false;
            }

            // Only whether the node exists is tested; its content is ignored.
            if (doc.SelectSingleNode(cstrEncryptionXPath) != null)
            {
                clsFolder.uiEncryption = (uint)Encryption.encrypted; // 暗号化
            }
            else
            {
                clsFolder.uiEncryption = (uint)Encryption.notEncrypted; // 非暗号化
            }

            if (doc.SelectSingleNode(cstrOwnershipXPath) != null)
            {
                clsFolder.uiOwnership = (uint)Ownership.folder; // 所有者（フォルダ）
            }
            else
            {
                clsFolder.uiOwnership = (uint)Ownership.user; // 所有者（ユーザ）
            }

            return true;
        }


        /// <summary>
        /// Turns a ';'-separated address text held at strSourceXPath into one element per entry,
        /// appended under strDestinationXPath and stamped with the profile text found at
        /// strEMailProfileXPath. If an XPath argument is empty, any of the three nodes is missing,
        /// or the source text is empty, it returns without changes. The source node itself is left
        /// in place.
        /// </summary>
        internal void ConvertPreferenceMailAddressInfo(string strSourceXPath, string strDestinationXPath, string strEMailProfileXPath)
        {
            if (String.IsNullOrEmpty(strSourceXPath) || String.IsNullOrEmpty(strDestinationXPath))
            {
                return;
            }

            if (odAppliData == null)
            {
                return;
            }

            XmlNode xSource = odAppliData.getXmlNode(strSourceXPath);
            if (xSource == null)
            {
                return;
            }

            XmlNode xDestination = odAppliData.getXmlNode(strDestinationXPath);
            if (xDestination == null)
            {
                return;
            }

            XmlNode xEMailProfile = odAppliData.getXmlNode(strEMailProfileXPath);
            if (xEMailProfile == null)
            {
                return;
            }

            String strValue = xSource.InnerText;
            if (String.IsNullOrEmpty(strValue))
            {

                return;
            }

            // Plain Split keeps empty pieces, so a trailing ';' adds one more element with an
            // empty name and address.
            String[] strMailAddressList = strValue.Split(';');
            foreach (String strMailAddress in strMailAddressList)
            {
                // strUsrMailAddressInfoXPath is used as the element name, and the other strUsr
                // constants as attribute names, so each must be a valid XML name for CreateElement
                // and SetAttribute to accept it.
                XmlElement xElement = odAppliData.XML.CreateElement(strUsrMailAddressInfoXPath);

                // 名称とメールアドレスをわけて取り出す

                int start = strMailAddress.LastIndexOf("(");
                int end = strMailAddress.LastIndexOf(")");

                String name = String.Empty;
                String mailAddress = String.Empty;
                // When there is no '(' before a ')', the whole entry becomes the address and the
                // name is empty. Any text after the last ')' is dropped.
                if (start == -1 || end == -1 || start > end)
                {
                    mailAddress = strMailAddress;
                }
                else
                {
                    // For "Sales(addr)", start is 5 and end is 10, so the address is Substring(6,
                    // 4), "addr", and the name is Substring(0, 5), "Sales".
                    mailAddress = strMailAddress.Substring(start + 1, end - start - 1);
                    name = strMailAddress.Substring(0, start);
                }

                xElement.SetAttribute("name", name);
                xElement.SetAttribute(strUsrEMailAddressXPath, mailAddress);
                // Entry id, Notes id, address book and type are written empty, so every element
                // carries the same attribute set.
                xElement.SetAttribute(strUsrEntryIdXPath, "");
                xElement.SetAttribute(strUsrNotesIdXPath, "");
                xElement.SetAttribute(strUsrNotesAddressBookXPath, "");
                xElement.SetAttribute("type", "");
                xElement.SetAttribute("profile", xEMailProfile.InnerText); // プロファイル

                xDestination.AppendChild(xElement);
            }
        }
    }
}
