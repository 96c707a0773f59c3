/*
 * Wraps one folder element of the configuration XML, passed in as a node, and reads and writes its
 * child elements and its ID and ParentID attributes by relative XPath. Getters that return raw
 * text throw when the expected node is missing. The typed getters build on them: "Yes"/"No" text
 * becomes bool, the Type text becomes DictationFolder.FolderType, the numeric FormatAttributeID
 * becomes a file format or format attribute, and the stored password is decoded through
 * Cryptogramer. Setters convert the other way and all funnel into the private SetNodeText, which
 * only changes nodes that already exist. Changes are made in the node passed in, so they reach
 * disk only when the document owning that node is saved.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Encrypter;
using DSS.DssFormat;

namespace DSS.App.FileDownloader
{
	/// <summary>
	/// フォルダ情報.
	/// </summary>
	public class FolderInfoXml : ConfigXmlBase
    {
        #region static field

        /// <summary>
        /// These XPaths are relative to rootNode. For example, "Encryption/Password" means the
        /// Password child of this folder's Encryption element, not one anywhere in the document.
        /// </summary>
        private const string FolderTypeXPath = "Type";

        private const string FolderNameXPath = "Name";

        private const string FolderPathXPath = "Path";

        private const string SynchronizeFolderNameXPath = "SynchronizeFolderName";

        private const string EnablesXPath = "Enables";

        private const string AutoDownloadXPath = "AutoDownload";

        private const string EnablesEncryptionXPath = "Encryption/Enables";

        private const string EncryptionPasswordXPath = "Encryption/Password";

        private const string EncryptionFormatXPath = "Encryption/DssProFormat";

        private const string EnablesFormatConversionXPath = "FormatConversion/Enables";

        private const string FormatConversionAttributeIDXPath = "FormatConversion/FormatAttributeID";

        private const string FormatConversionDeletesOriginalFileXPath = "FormatConversion/DeletesOriginalFile";

        /// <summary>
        /// Attribute names read directly from rootNode's attribute collection rather than by XPath.
        /// </summary>
        private const string IDAttribute = "ID";

        private const string ParentIDAttribute = "ParentID";

        #endregion

        #region private Member

		/// <summary>
        /// フォルダ情報の入れ子を保持します.
        /// </summary>
        private XmlNode rootNode;

        /// <summary>
        /// フォルダタイプの文字列をFolderType型に変換するテーブルを保持します.
        /// </summary>
        private Dictionary<string, DictationFolder.FolderType> stringToFoloderTypeTable =
           new Dictionary<string, DictationFolder.FolderType>();

        /// <summary>
        /// フォーマット種別のint値をDssFileFormat型に変換するテーブルを保持します.
        /// </summary>
        private Dictionary<int, DssFileFormat> formatTable = new Dictionary<int, DssFileFormat>();

        /// <summary>
        /// フォーマット種別のint値をFormatAttribute型に変換するテーブルを保持します.
        /// </summary>
        private Dictionary<int, DictationFile.FormatAttribute> intToFormatAttributeTable =
            new Dictionary<int, DictationFile.FormatAttribute>();

        #endregion
        #region Constructor

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="node">フォルダ情報の入れ子<see cref="System.Xml.XmlDocument"/></param>
        public FolderInfoXml(XmlNode node)
        {
            // The lookup tables are built per instance. Each initializer clears its table first,
            // so calling it again cannot hit a duplicate-key error from Add.
            this.InitializeStringToFoloderTypeTable();
            this.InitializeFormatAttributeTable();
            this.InitializeFormatTable();

            // Only the reference is stored, so setters modify the caller's document directly and
            // other holders of the same node see the changes.
            this.rootNode = node;
        }
        #endregion

        #region Method

        #region Property

        /// <summary>
        /// フォルダタイプを取得します.
        /// </summary>
        /// <returns>フォルダタイプ<see cref="DSS.App.FileDownloader.DictationFolder.FolderType"/></returns>
        public DictationFolder.FolderType GetFolderType()
        {
            string typeValue = this.GetFolderTypeValue();

            DictationFolder.FolderType result;
            // For example, "FolderC" maps to FolderType.FolderC. The match is exact, so "folderc",
            // an empty Type or any unknown type throws ApplicationException.
            if (!this.stringToFoloderTypeTable.TryGetValue(typeValue, out result))
            {
                throw new ApplicationException(
                    "this.stringToFoloderTypeTable.TryGetValue is false. key = " + typeValue);
            }

            return result;
        }

		/// <summary>
		/// 保存されているフォルダタイプを文字列型で取得します.
		/// </summary>
		/// <returns></returns>
		public string GetFolderTypeValue()
		{
            // Unlike GetSingleNodeText in the base class, a missing Type node throws here rather
            // than returning an empty string.
            XmlNode node = this.rootNode.SelectSingleNode(FolderTypeXPath);
			if (node == null)
			{
				// ここに入ったらstatic定数を見直すこと
				throw new ApplicationException("SelectSingleNode is null. XPath = Type");
			}

			return node.InnerText;
		}        
        
        
        /// <summary>
        /// フォルダIDを取得します.
        /// </summary>
        /// <returns>フォルダID</returns>
        public string GetFolderID()
        {
            // The Attributes indexer returns null for an absent attribute. That case is turned
            // into an exception, so callers never receive a null ID.
            XmlAttribute idAttribute = this.rootNode.Attributes[IDAttribute];
            if (idAttribute == null)
            {
                throw new ApplicationException(
                    "Attributes[ID] is null.");
            }

            return idAttribute.InnerText;
        }

        /// <summary>
        ///親フォルダIDを取得します.
        /// </summary>
        /// <returns>親フォルダID</returns>
        public string GetParentFolderID()
        {
            // Throws when ParentID is absent, so this is only usable on folder elements that carry
            // that attribute.
            XmlAttribute parentIDAttribute = this.rootNode.Attributes[ParentIDAttribute];
            if (parentIDAttribute == null)
            {
                throw new ApplicationException(
                    "Attributes[ParentID] is null.");
            }

            return parentIDAttribute.InnerText;
        }

		/// <summary>
        /// 保存されているフォルダの別名を取得します.
        /// </summary>
        /// <returns>フォルダの別名</returns>
        public string GetAliasFolderName()
        {
            // Reads the Name child. The value may be empty, because SetAliasFolderName accepts
            // empty strings.
            XmlNode node = this.rootNode.SelectSingleNode(FolderNameXPath);
            if (node == null)
            {
                // ここに入ったらstatic定数を見直すこと
                throw new ApplicationException(
                    "SelectSingleNode is null. XPath = Name");
            }

            return node.InnerText;
        }

        /// <summary>
        /// フォルダの別名を設定します.
        /// </summary>
        /// <param name="name">フォルダの別名</param>
        public void SetAliasFolderName(string name)
        {
            // An empty name is written as-is. A null name throws ArgumentNullException from
            // SetNodeText.
            this.SetNodeText(FolderNameXPath, name);
        }

        /// <summary>
        /// 保存されているフォルダの監視フォルダ名の同期が有効かどうかを取得します.
        /// </summary>
        /// <returns>有効ならtrue、無効ならfalse</returns>
        public bool EnablesFolderNameSynchronized()
        {
            string boolText = this.GetSynchronizeFolderNameValue();

            bool enables = false;
            // Only exact "Yes" enables synchronization. "No", empty text or any other value gives
            // false, while a missing node throws from GetSynchronizeFolderNameValue.
            if (this.IsTrue(boolText))
            {
                enables = true;
            }

            return enables;
        }

        /// <summary>
        /// 保存されているフォルダの監視フォルダ名の同期が有効かどうかを、文字列型で取得します.
        /// 文字列の値はConstに定義している.
        /// </summary>
        /// <returns>フォルダの場所</returns>
        public string GetSynchronizeFolderNameValue()
        {
            XmlNode node = this.rootNode.SelectSingleNode(SynchronizeFolderNameXPath);
            if (node == null)
            {
                // ここに入ったらstatic定数を見直すこと
                throw new ApplicationException(
                    "SelectSingleNode is null. XPath = SynchronizeFolderName");
            }

            return node.InnerText;
        }

        /// <summary>
        ///  フォルダの監視フォルダ名の同期の有無を設定します.
        /// </summary>
        /// <param name="enables">true / false </param>
        public void SetSynchronizeFolderName(bool enables)
        {
            // Written as "Yes" or "No" through the bool overload of SetNodeText.
            this.SetNodeText(SynchronizeFolderNameXPath, enables);
        }

        /// <summary>
        /// 保存されているフォルダの監視の有無を取得します.
        /// </summary>
        /// <returns>有効ならtrue、無効ならfalse</returns>
        public bool EnablesFolder()
        {
            string boolText = this.GetEnabledFolderValue();

            bool enables = false;
            // Same rule as the other bool getters: anything other than exact "Yes" is false.
            if (this.IsTrue(boolText))
            {
                enables = true;
            }

            return enables;
        }

        /// <summary>
        ///  フォルダの監視の有無を設定します.
        /// </summary>
        /// <param name="enables">true / false </param>
        public void SetFolderEnabled(bool enables)
        {
            // Writes the Enables child directly under the folder element, not the one under
            // Encryption or FormatConversion.
            this.SetNodeText(EnablesXPath, enables);
        }

        /// <summary>
        /// 保存されているフォルダの監視の有無を、文字列型で取得します.
        /// 文字列の値はConstに定義している.
        /// </summary>
        /// <returns>フォルダの場所</returns>
        public string GetEnabledFolderValue()
        {
            // A bare "Enables" path selects only the direct child. The Encryption and
            // FormatConversion sections keep their own Enables nodes.
            XmlNode node = this.rootNode.SelectSingleNode(EnablesXPath);
            if (node == null)
            {
                // ここに入ったらstatic定数を見直すこと
                throw new ApplicationException(
                    "SelectSingleNode is null. XPath = Enables");
            }

            return node.InnerText;
        }

        /// <summary>
        /// 保存されているAutoDownload設定が有効かどうかを取得します.
        /// </summary>
        /// <returns>有効ならtrue、無効ならfalse</returns>
        public bool EnablesAutoDownload()
        {
            string boolText = this.GetEnabledAutoDownloadValue();

            bool enables = false;
            // For example, AutoDownload text "Yes" gives true, but "yes" or "True" gives false.
            if (this.IsTrue(boolText))
            {
                enables = true;
            }

            return enables;
        }

        /// <summary>
        /// 保存されているAutoDownload設定が有効かどうかを、文字列型で取得します.
        /// 文字列の値はConstに定義している.
        /// </summary>
        /// <returns>有効ならtrue、無効ならfalse</returns>
        public string GetEnabledAutoDownloadValue()
        {
            XmlNode node = this.rootNode.SelectSingleNode(AutoDownloadXPath);
            if (node == null)
            {
                // ここに入ったらstatic定数を見直すこと
                throw new ApplicationException(
                    "SelectSingleNode is null. XPath = AutoDownload");
            }

            return node.InnerText;
        }

        /// <summary>
        /// AutoDownload設定を設定します.
        /// <param name="enables">設定値</param>
        public void SetAutoDownloadEnabled(bool enables)
        {
            // Stored as "Yes" or "No", which EnablesAutoDownload reads back.
            this.SetNodeText(AutoDownloadXPath, enables);
        }

        /// <summary>
        /// 保存されている暗号化の有無を取得します.
        /// </summary>
        /// <returns>有効ならtrue、無効ならfalse</returns>
        public bool EnablesEncryption()
        {
            string boolText = this.GetEnabledEncryptionValue();

            bool enables = false;
            if (this.IsTrue(boolText))
            {
                enables = true;
            }

            return enables;
        }

        /// <summary>
        /// 保存されている暗号化の有無を、文字列型で取得します.
        /// 文字列の値はConstに定義している.
        /// </summary>
        /// <returns>有効ならtrue、無効ならfalse</returns>
        public string GetEnabledEncryptionValue()
        {
                        // Reads Encryption/Enables. A folder element without an Encryption section
                        // throws here.
                        XmlNode node = this.rootNode.SelectSingleNode(EnablesEncryptionXPath);
            if (node == null)
            {
                // ここに入ったらstatic定数を見直すこと
                throw new ApplicationException(
                    "SelectSingleNode is null. XPath = Encryption/Enables");
            }

            return node.InnerText;
        }

        /// <summary>
        /// 暗号化の有無を設定します.
        /// <param name="enables">設定値</param>
        public void SetEncryptionEnabled(bool enables)
        {
            this.SetNodeText(EnablesEncryptionXPath, enables);
        }

        /// <summary>
        /// 保存されているパスワードを取得します.
        /// </summary>
        /// <returns>パスワード</returns>
        public string GetEncryptionPassword()
        {
            // The node holds the encoded form written by SetEncryptionPassword. It is decoded here
            // with a new Cryptogramer on each call.
            string encodedString = GetRawEncryptionPassword();

            Cryptogramer cryptogramer = new Cryptogramer();
            string decriptionString = cryptogramer.GetDecryptionString(encodedString);
            return decriptionString;
        }

        /// <summary>
        /// 保存されている暗号化されたパスワードを取ってきます.
        /// </summary>
        /// <returns></returns>
        public string GetRawEncryptionPassword()
        {
            // Returns the stored text without decoding it.
            XmlNode node = this.rootNode.SelectSingleNode(EncryptionPasswordXPath);
            if (node == null)
            {
                // ここに入ったらstatic定数を見直すこと
                throw new ApplicationException(
                    "SelectSingleNode is null. XPath = Encryption/Password");
            }

            return node.InnerText;
        }

        /// <summary>
        /// パスワードを設定します.
        /// <param name="password">パスワード</param>
        public void SetEncryptionPassword(string password)
        {
            Cryptogramer cryptogramer = new Cryptogramer();
            // The password is encoded before storage, so this setter never writes the plain text.
            // GetEncryptionPassword reverses the encoding.
            string encodedString = cryptogramer.GetEncryptionString(password);

            this.SetNodeText(EncryptionPasswordXPath, encodedString);
        }

        /// <summary>
        /// 保存されているDSSフォーマットの形式を取得します.
        /// </summary>
        /// <returns>DSSフォーマットの形式
        /// <see cref="Encrypter.DssProEncryptionFormat"/></returns>
        public DssProEncryptionFormat GetEncryptionFormat()
        {
            string formatValue = GetEncryptionFormatValue();
            // For example, "High" gives High, while "Standard", "high" or empty text all give
            // Standard.
            DssProEncryptionFormat result = StringToEncryptionFormat(formatValue);
            return result;
        }

        /// <summary>
        /// 保存されているDSSフォーマットの形式を文字列型で取得します.
        /// 文字列の値はConstに定義している.
        /// </summary>
        /// <returns>有効ならtrue、無効ならfalse</returns>
        public string GetEncryptionFormatValue()
        {
            XmlNode node = this.rootNode.SelectSingleNode(EncryptionFormatXPath);
            if (node == null)
            {
                // ここに入ったらstatic定数を見直すこと
                throw new ApplicationException(
                    "SelectSingleNode is null. XPath = Encryption/DssProFormat");
            }

            return node.InnerText;
        }

        /// <summary>
        /// DSSフォーマットの形式を設定します.
        /// <param name="format">設定値</param>
        public void SetEncryptionFormat(DssProEncryptionFormat format)
        {
            // Uses the base-class conversion, so any value other than High is stored as
            // "Standard".
            string formatString = this.EncryptionFormatToString(format);

            this.SetNodeText(EncryptionFormatXPath, formatString);
        }

        /// <summary>
        /// 保存されているフォーマット変換の有無を取得します.
        /// </summary>
        /// <returns>有効ならtrue、無効ならfalse</returns>
        public bool EnablesFormatConvart()
        {
            string boolText = this.GetEnabledFormatConvartValue();

            bool enables = false;
            // Reads FormatConversion/Enables with the exact "Yes" rule.
            if (this.IsTrue(boolText))
            {
                enables = true;
            }

            return enables;
        }

        /// <summary>
        /// 保存されているフォーマット変換の有無を文字列型で取得します.
        /// 文字列の値はConstに定義している.
        /// </summary>
        /// <returns>有効ならtrue、無効ならfalse</returns>
        public string GetEnabledFormatConvartValue()
        {
            XmlNode node = this.rootNode.SelectSingleNode(EnablesFormatConversionXPath);
            if (node == null)
            {
                // ここに入ったらstatic定数を見直すこと
                throw new ApplicationException(
                    "SelectSingleNode is null. XPath = FormatConversion/Enables");
            }

            return node.InnerText;
        }

        /// <summary>
        /// フォーマット変換の有無を設定します.
        /// <param name="enables">設定値</param>
        public void SetEnabledFormatConvart(bool enables)
        {
            // Writes FormatConversion/Enables as "Yes" or "No".
            this.SetNodeText(EnablesFormatConversionXPath, enables);
        }

        /// <summary>
        /// 保存されているDSS変換の変換フォーマットを取得します.
        /// </summary>
        /// <returns>ファイルフォーマット種別
        /// <see cref="DSS.DssFormat.DssFileFormat"/></returns>
        public DssFileFormat GetConversionFomat()
        {
            // Reads the same FormatAttributeID node as GetConversionFomatAttribute and maps the
            // attribute number to its file family.
            string formatIDText = GetConversionFomatValue();

            // int.Parse throws FormatException on empty or non-numeric text, before the table
            // lookup is reached.
            int formatID = int.Parse(formatIDText);
            DssFileFormat result;

            // strintからFormatIDへの変換に失敗
            if (!this.formatTable.TryGetValue(formatID, out result))
            {
                throw new ApplicationException(
                    "TryGetValue is false. formatID=[" + formatID.ToString() + "]");
            }

            return result;
        }

        /// <summary>
        /// 保存されているフォーマットIDを文字列型で取得します.
        /// </summary>
        /// <returns></returns>
        public string GetConversionFomatValue()
        {
            // Uses the same XPath as GetConversionFomatAttributeValue, so both methods return
            // identical text.
            XmlNode node = this.rootNode.SelectSingleNode(FormatConversionAttributeIDXPath);
            if (node == null)
            {
                // ここに入ったらstatic定数を見直すこと
                throw new ApplicationException(
                    "SelectSingleNode is null. XPath = FormatConversion/FormatAttributeID");
            }

            return node.InnerText;
        }

        /// <summary>
        /// 保存されているフォーマット変換のフォーマット属性を取得します.
        /// </summary>
        /// <returns>ファイルフォーマット属性種別
        /// <see cref="DSS.App.FileDownloader.DictationFile.FormatAttribute"/></returns>
        public DictationFile.FormatAttribute GetConversionFomatAttribute()
        {
            string formatIDText = GetConversionFomatAttributeValue();

            // For example, "19" gives DSSPro28kbps16kHzMonoQP. Non-numeric text throws
            // FormatException, and unknown numbers throw ApplicationException.
            int formatID = int.Parse(formatIDText);
            DictationFile.FormatAttribute result;

            // strintからFormatIDへの変換に失敗
            if (!this.intToFormatAttributeTable.TryGetValue(formatID, out result))
            {
                throw new ApplicationException(
                    "TryGetValue is false. formatID=[" + formatID.ToString() + "]");
            }

            return result;
        }

        /// <summary>
        /// 保存されているフォーマット変換の属性IDを文字列型で取得します.
        /// </summary>
        /// <returns></returns>
        public string GetConversionFomatAttributeValue()
        {
            XmlNode node = this.rootNode.SelectSingleNode(FormatConversionAttributeIDXPath);
            if (node == null)
            {
                // ここに入ったらstatic定数を見直すこと
                throw new ApplicationException(
                    "SelectSingleNode is null. XPath = FormatConversion/FormatAttributeID");
            }

            return node.InnerText;
        }

        /// <summary>
        /// フォーマット属性を設定します.
        /// <param name="formatAttribute">設定値</param>
        public void SetConversionFomatAttribute(
            DictationFile.FormatAttribute formatAttribute)
        {
            // Stores the enum's integer value, which both conversion getters parse back through
            // their lookup tables. A value outside their keys 1–28 makes those getters throw.
            int formatID = (int)formatAttribute;
            this.SetNodeText(FormatConversionAttributeIDXPath, formatID.ToString());
        }

        /// <summary>
        /// 保存されているフォーマット変換時の元ファイルの削除有無を取得します.
        /// </summary>
        /// <returns>有効ならtrue、無効ならfalse</returns>
        public bool DeletesOriginalFileInFormatConversion()
        {
            string boolText = this.GetDeletedOriginalFileInFormatConversionValue();

            bool enables = false;
            // Reads FormatConversion/DeletesOriginalFile. Anything other than exact "Yes" means
            // the original file is kept.
            if (this.IsTrue(boolText))
            {
                enables = true;
            }

            return enables;
        }

        /// <summary>
        /// 保存されているフォーマット変換時の元ファイルの削除有無を
        /// 文字列型で取得します.
        /// 文字列の値はConstに定義している.
        /// </summary>
        /// <returns>有効ならtrue、無効ならfalse</returns>
        public string GetDeletedOriginalFileInFormatConversionValue()
        {
            XmlNode node = this.rootNode.SelectSingleNode(
                FormatConversionDeletesOriginalFileXPath);
            if (node == null)
            {
                // ここに入ったらstatic定数を見直すこと
                throw new ApplicationException(
                    "SelectSingleNode is null. XPath = FormatConversion/DeletesOriginalFile");
            }

            return node.InnerText;
        }

        /// <summary>
        /// フォーマット変換時の元ファイルの削除有無を設定します.
        /// <param name="enables">設定値</param>
        public void SetDeletedOriginalFileInFormatConversion(bool enables)
        {
            // Stored as "Yes" or "No" through the bool overload of SetNodeText.
            this.SetNodeText(FormatConversionDeletesOriginalFileXPath, enables);
        }

        /// <summary>
        /// MyDocumentが指定されている場合は実際のパスに置き換え、
        /// フォルダパスを取得します.
        /// </summary>
        /// <returns>フォルダの場所</returns>
        public string GetFolderPathWithReplace()
        {
            string folderPath = this.GetRawFolderPath();
            // For example, a stored "[MyDocument]\In" comes back rooted at the Personal special
            // folder. GetRawFolderPath keeps the marker, so use it when the value must be written
            // back unchanged.
            folderPath = GetFolderPathWithMyDocumentReplacer(folderPath);
            return folderPath;
        }

        /// <summary>
        /// 保存されているフォルダパスを取得します.
        /// </summary>
        /// <returns>フォルダの場所</returns>
        public string GetRawFolderPath()
        {
            // Returns the Path text exactly as stored, including any [MyDocument] marker.
            XmlNode node = this.rootNode.SelectSingleNode(FolderPathXPath);
            if (node == null)
            {
                // ここに入ったらstatic定数を見直すこと
                throw new ApplicationException(
                    "SelectSingleNode is null. XPath = Path");
            }

            return node.InnerText;
        }

        /// <summary>
        /// フォルダパスを設定します.
        /// <param name="path">設定値</param>
        public void SetFolderPath(string path)
        {
            // Stores the text as given and does not put the [MyDocument] marker back in.
            this.SetNodeText(FolderPathXPath, path);
        }


        #endregion

        #region private Method

		/// <summary>
        /// 単一のノードのInnerTextに文字列型で値をセットします.
        /// </summary>
        /// <param name="xPath">xPath</param>
        /// <param name="enables">ノードのInnerTextに設定する値</param>
        /// <returns>ノードの入れ子<see cref="System.Xml.XmlDocument"/></returns>
        public void SetNodeText(string xPath, bool enables)
        {
            // Public entry point for bool settings. It converts the value to "Yes" or "No" and
            // delegates to the private string overload, so both routes share the null and
            // missing-node checks.
            string boolText = this.ToYesNoText(enables);
            this.SetNodeText(xPath, boolText);
        }

        /// <summary>
        /// 単一のノードのInnerTextに文字列型で値をセットします.
        /// </summary>
        /// <param name="xPath">xPath</param>
        /// <param name="innerText">ノードのInnerTextに設定する値</param>
        /// <returns>ノードの入れ子<see cref="System.Xml.XmlDocument"/></returns>
        private void SetNodeText(string xPath, string innerText)
        {
            // Null is rejected, but an empty string is accepted and clears the node's text.
            if (innerText == null)
            {
                throw new ArgumentNullException("innerText");
            }

            // Selected relative to rootNode, so only this folder's element is changed, never
            // another folder with the same child names.
            XmlNode node = this.rootNode.SelectSingleNode(xPath);
            if (node == null)
            {
                // ここに入ったらstatic定数を見直すこと
                throw new ApplicationException(
                    "SelectSingleNode is null. XPath = " + xPath);
            }

            // ここでは空文字でも設定します
            node.InnerText = innerText;
        }

        /// <summary>
        /// String型からEncryptionFormat型に変換する
        /// </summary>
        /// <param name="value">String型のEncryptionFormatの値</param>
        /// <returns>変換済みのEncryptionFormat</returns>
        private DssProEncryptionFormat StringToEncryptionFormat(string value)
        {
            // Exact match only. Anything besides "High" falls back to Standard, so unreadable text
            // never throws here.
            if (value.Equals(DSSProEncryptionFormatHigh))
            {
                return DssProEncryptionFormat.High;
            }

            return DssProEncryptionFormat.Standard;
        }        

        #region Initialize

	  /// <summary>
        /// <see cref="stringToFoloderTypeTable"/>を初期化します.
        /// </summary>
        private void InitializeStringToFoloderTypeTable()
        {
            // Ten entries keyed by the base-class folder type constants. Keys must stay unique, or
            // Add throws.
            this.stringToFoloderTypeTable.Clear();

            this.stringToFoloderTypeTable.Add(
                FolderTypeDownloadTray, DictationFolder.FolderType.DownloadTray);
            this.stringToFoloderTypeTable.Add(
                FolderTypeFolderA, DictationFolder.FolderType.FolderA);
            this.stringToFoloderTypeTable.Add(
                FolderTypeFolderB, DictationFolder.FolderType.FolderB);
            this.stringToFoloderTypeTable.Add(
                FolderTypeFolderC, DictationFolder.FolderType.FolderC);
            this.stringToFoloderTypeTable.Add(
                FolderTypeFolderD, DictationFolder.FolderType.FolderD);
            this.stringToFoloderTypeTable.Add(
                FolderTypeFolderE, DictationFolder.FolderType.FolderE);
            this.stringToFoloderTypeTable.Add(
                FolderTypeFolderF, DictationFolder.FolderType.FolderF);
            this.stringToFoloderTypeTable.Add(
                FolderTypeFolderG, DictationFolder.FolderType.FolderG);
            this.stringToFoloderTypeTable.Add(
                FolderTypeCustom, DictationFolder.FolderType.CustomFolder);
            this.stringToFoloderTypeTable.Add(
                FolderTypeSub, DictationFolder.FolderType.SubFolder);
        }	  

		/// <summary>
        /// <see cref="formatTable"/>を初期化します.
        /// </summary>
        private void InitializeFormatTable()
        {
            // Groups attribute numbers by file family: 1–14 WAV, 15–16 DSS, 17–19 DSSPro, 20–28
            // WMA. Keys match those of intToFormatAttributeTable, so both conversion getters
            // accept the same numbers.
            this.formatTable.Clear();

            this.formatTable.Add(1, DssFileFormat.WAV);
            this.formatTable.Add(2, DssFileFormat.WAV);
            this.formatTable.Add(3, DssFileFormat.WAV);
            this.formatTable.Add(4, DssFileFormat.WAV);
            this.formatTable.Add(5, DssFileFormat.WAV);
            this.formatTable.Add(6, DssFileFormat.WAV);
            this.formatTable.Add(7, DssFileFormat.WAV);
            this.formatTable.Add(8, DssFileFormat.WAV);
            this.formatTable.Add(9, DssFileFormat.WAV);
            this.formatTable.Add(10, DssFileFormat.WAV);
            this.formatTable.Add(11, DssFileFormat.WAV);
            this.formatTable.Add(12, DssFileFormat.WAV);
            this.formatTable.Add(13, DssFileFormat.WAV);
            this.formatTable.Add(14, DssFileFormat.WAV);
            this.formatTable.Add(15, DssFileFormat.DSS);
            this.formatTable.Add(16, DssFileFormat.DSS);
            this.formatTable.Add(17, DssFileFormat.DSSPro);
            this.formatTable.Add(18, DssFileFormat.DSSPro);
            this.formatTable.Add(19, DssFileFormat.DSSPro);
            this.formatTable.Add(20, DssFileFormat.WMA);
            this.formatTable.Add(21, DssFileFormat.WMA);
            this.formatTable.Add(22, DssFileFormat.WMA);
            this.formatTable.Add(23, DssFileFormat.WMA);
            this.formatTable.Add(24, DssFileFormat.WMA);
            this.formatTable.Add(25, DssFileFormat.WMA);
            this.formatTable.Add(26, DssFileFormat.WMA);
            this.formatTable.Add(27, DssFileFormat.WMA);
            this.formatTable.Add(28, DssFileFormat.WMA);
        }

        /// <summary>
        /// <see cref="intToFormatAttributeTable"/>を初期化します.
        /// </summary>
        private void InitializeFormatAttributeTable()
        {
            // Keys 1–28 pair each attribute number with one format attribute and line up with
            // formatTable. For example, 15 is DSS63kbps8kHzMonoLP here and DSS there.
            this.intToFormatAttributeTable.Clear();
            this.intToFormatAttributeTable.Add(
                1, DictationFile.FormatAttribute.PCM4410kHz16bitStereo);
            this.intToFormatAttributeTable.Add(
                2, DictationFile.FormatAttribute.PCM4410kHz16bitMono);
            this.intToFormatAttributeTable.Add(
                3, DictationFile.FormatAttribute.PCM3200kHz16bitStereo);
            this.intToFormatAttributeTable.Add(
                4, DictationFile.FormatAttribute.PCM3200kHz16bitMono);
            this.intToFormatAttributeTable.Add(
                5, DictationFile.FormatAttribute.PCM2205kHz16bitStereo);
            this.intToFormatAttributeTable.Add(
                6, DictationFile.FormatAttribute.PCM2205kHz16bitMono);
            this.intToFormatAttributeTable.Add(
                7, DictationFile.FormatAttribute.PCM1600kHz16bitStereo);
            this.intToFormatAttributeTable.Add(
                8, DictationFile.FormatAttribute.PCM1600kHz16bitMono);
            this.intToFormatAttributeTable.Add(
                9, DictationFile.FormatAttribute.PCM1200kHz16bitStereo);
            this.intToFormatAttributeTable.Add(
                10, DictationFile.FormatAttribute.PCM1200kHz16bitMono);
            this.intToFormatAttributeTable.Add(
                11, DictationFile.FormatAttribute.PCM11025kHz16bitStereo);
            this.intToFormatAttributeTable.Add(
                12, DictationFile.FormatAttribute.PCM11025kHz16bitMono);
            this.intToFormatAttributeTable.Add(
                13, DictationFile.FormatAttribute.PCM800kHz16bitStereo);
            this.intToFormatAttributeTable.Add(
                14, DictationFile.FormatAttribute.PCM800kHz16bitMono);
            this.intToFormatAttributeTable.Add(
                15, DictationFile.FormatAttribute.DSS63kbps8kHzMonoLP);
            this.intToFormatAttributeTable.Add(
                16, DictationFile.FormatAttribute.DSS137kbps12kHzMonoSP);
            this.intToFormatAttributeTable.Add(
                17, DictationFile.FormatAttribute.DSSPro63kbps8kHzMonoLP);
            this.intToFormatAttributeTable.Add(
                18, DictationFile.FormatAttribute.DSSPro137kbps12kHzMonoSP);
            this.intToFormatAttributeTable.Add(
                19, DictationFile.FormatAttribute.DSSPro28kbps16kHzMonoQP);
            this.intToFormatAttributeTable.Add(
                20, DictationFile.FormatAttribute.WMA8kbps800kHzMonoCBR);
            this.intToFormatAttributeTable.Add(
                21, DictationFile.FormatAttribute.WMA16kbps2205kHzMonoCBR);
            this.intToFormatAttributeTable.Add(
                22, DictationFile.FormatAttribute.WMA32kbps4410kHzMonoCBR);
            this.intToFormatAttributeTable.Add(
                23, DictationFile.FormatAttribute.WMA48kbps4410kHzMonoCBR);
            this.intToFormatAttributeTable.Add(
                24, DictationFile.FormatAttribute.WMA12kbps800kHzStereoCBR);
            this.intToFormatAttributeTable.Add(
                25, DictationFile.FormatAttribute.WMA32kbps2250kHzStereoCBR);
            this.intToFormatAttributeTable.Add(
                26, DictationFile.FormatAttribute.WMA64kbps4410kHzStereoCBR);
            this.intToFormatAttributeTable.Add(
                27, DictationFile.FormatAttribute.WMA128kbps4410kHzStereoCBR);
            this.intToFormatAttributeTable.Add(
                28, DictationFile.FormatAttribute.WMA64kbps4410kHzMonoCBR);
        }	

        #endregion

        #endregion

        #endregion
    }
}
