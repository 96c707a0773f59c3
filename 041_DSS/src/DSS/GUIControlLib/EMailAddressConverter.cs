/*
 * Converts mail recipient lists in both directions, field by field, between the option
 * configuration's ArrayList of CfgWfMailAddressInfo and an EMailAddressList. Each static method
 * builds a fresh output list and copies only non-empty values, so a value left out keeps the
 * target object's own default. The byte-array entry ID travels as Base64 text and the numeric ID
 * as decimal text. The private constructor prevents instances, leaving only the static methods.
 */
using System;
using System.Collections;

using OptionManagement;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// 各種電子メールアドレスオブジェクトの変換を行うクラスです
    /// </summary>
    public class EMailAddressConverter
    {
        #region public static methodes

        private EMailAddressConverter()
        {
            // Do nothing.
        }

        /// <summary>
        /// オプションのメール通報先リストをメールアドレスリストに変換します
        /// </summary>
        /// <param name="arrMailAddressInfo">コンフィグクラスのメール通報先リスト</param>
        /// <param name="objEMailAddressList">メールアドレスリスト</param>
        public static void ConvertEMailAddressListFromOption(ArrayList arrMailAddressInfo, 
                                                             out EMailAddressList objEMailAddressList)
        {
            // The out list is created before the loop, so an empty input returns an empty list
            // rather than null.
            objEMailAddressList = new EMailAddressList();

            // The foreach casts each element, so an ArrayList holding anything other than
            // CfgWfMailAddressInfo throws InvalidCastException.
            foreach (CfgWfMailAddressInfo refMailInfo in arrMailAddressInfo)
            {
                EMailAddress objEMailAddress = new EMailAddress();

                //Notes付属情報
                if (!String.IsNullOrEmpty(refMailInfo.strName))
                {
                    objEMailAddress.DispName = refMailInfo.strName;
                }

                //E-mail&Shared文字列
                if (!String.IsNullOrEmpty(refMailInfo.strEmailAddress))
                {
                    objEMailAddress.Address = refMailInfo.strEmailAddress;
                }

                //Outlook付属情報
                if (!String.IsNullOrEmpty(refMailInfo.strEntryId))
                {
                    // Decodes Base64 text back into bytes. Malformed text throws FormatException,
                    // which nothing here catches, so the whole conversion is abandoned.
                    objEMailAddress.EntryID = Convert.FromBase64String(refMailInfo.strEntryId);

                }

                //Notes付属情報
                if (!String.IsNullOrEmpty(refMailInfo.strNotesId))
                {
                    UInt32 ui32Value = 0;
                    // When parsing fails, TryParse leaves ui32Value at 0, so a non-numeric or
                    // negative ID is stored as 0 rather than rejected.
                    UInt32.TryParse(refMailInfo.strNotesId, out ui32Value);
                    objEMailAddress.ID = ui32Value;
                }

                //Notes付属情報
                if (!String.IsNullOrEmpty(refMailInfo.strNotesAddressBook))
                {
                    objEMailAddress.AddressPath = refMailInfo.strNotesAddressBook;
                }

                //ユーザ登録・メンバ登録判別のための情報
                if (!String.IsNullOrEmpty(refMailInfo.strType))
                {
                    objEMailAddress.AddressType = refMailInfo.strType;
                }

                //所属しているプロファイル
                objEMailAddress.ProfileID = refMailInfo.uiProfile;

                // The profile number is copied without any check, so it arrives exactly as it was
                // in the configuration.
                objEMailAddressList.Add(objEMailAddress);
            }
        }


        /// <summary>
        /// メールアドレスリストをオプションのメール通報先リストに変換します
        /// </summary>
        /// <param name="objEMailAddressList">メールアドレスリスト</param>
        /// <param name="arrMailAddressInfo">コンフィグクラスのメール通報先リスト</param>
        public static void ConvertEMailAddressListFromFileOperation(EMailAddressList objEMailAddressList, 
                                                                    out ArrayList arrMailAddressInfo)
        {
            arrMailAddressInfo = new ArrayList();

            // Entries are copied in list order, so the ArrayList keeps the order of the address
            // list.
            foreach (EMailAddress objEMailAddress in objEMailAddressList)
            {
                CfgWfMailAddressInfo refMailInfo = new CfgWfMailAddressInfo();

                //Notes付属情報
                if (!String.IsNullOrEmpty(objEMailAddress.DispName))
                {
                    refMailInfo.strName = objEMailAddress.DispName;
                }

                //E-mail&Shared文字列
                if (!String.IsNullOrEmpty(objEMailAddress.Address))
                {
                    refMailInfo.strEmailAddress = objEMailAddress.Address;
                }

                //Outlook付属情報
                if (objEMailAddress.EntryID != null)
                {
                    // Only a non-null array is encoded. An empty array becomes an empty string,
                    // which the reverse conversion then skips, leaving EntryID at its default.
                    refMailInfo.strEntryId = Convert.ToBase64String(objEMailAddress.EntryID);
                }

                //Notes付属情報
                refMailInfo.strNotesId = objEMailAddress.ID.ToString();
                
                //Notes付属情報
                if (!String.IsNullOrEmpty(objEMailAddress.AddressPath))
                {
                    refMailInfo.strNotesAddressBook = objEMailAddress.AddressPath;
                }

                //ユーザ登録・メンバ登録判別のための情報
                if (!String.IsNullOrEmpty(objEMailAddress.AddressType))
                {
                    refMailInfo.strType = objEMailAddress.AddressType;
                }

                //所属しているプロファイル
                refMailInfo.uiProfile = objEMailAddress.ProfileID;
                
                // Fields not set above keep CfgWfMailAddressInfo's own defaults. strNotesId, by
                // contrast, is always written, so an ID of 0 becomes "0".
                arrMailAddressInfo.Add(refMailInfo);
            }
        }

        #endregion public static methodes
    }
}
