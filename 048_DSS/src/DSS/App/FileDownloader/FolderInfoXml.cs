/*
 * Reads and writes the settings of one dictation folder held in a folder XmlNode. Each value sits
 * in a child element found by an XPath relative to that node, except the ID and ParentID
 * attributes. Readers throw ApplicationException when the element or attribute is missing, and
 * setters only change the InnerText of elements that already exist. Flags are read through
 * ConfigBase.IsTrue and written with ConfigBase.ToYesNoText, the password is stored in
 * Cryptogramer's hex form, and three lookup tables built in the constructor turn stored text and
 * IDs into enum values.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// DocumentBus/Folderの定義情報
    /// </summary>
    public class FolderInfoXml
    {
        /// <summary>
        /// These XPaths are relative to RootNode; the Encryption/ and FormatConversion/ paths reach
        /// one level down into child groups.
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
        /// Names of attributes on the folder node itself, read through Attributes rather than by
        /// XPath.
        /// </summary>
        private const string IDAttribute = "ID";
        private const string ParentIDAttribute = "ParentID";

        /// <summary>
        /// The folder element that every XPath and attribute lookup starts from; it is set once in
        /// the constructor.
        /// </summary>
        private XmlNode RootNode { get; set; }
        /// <summary>
        /// Maps the exact text of the Type element to a folder type. The dictionary uses the
        /// default case-sensitive comparer.
        /// </summary>
        private Dictionary<string, DictationFolder.FolderType> StringToFoloderTypeTable { get; set; }
        /// <summary>
        /// Maps a conversion format ID to its file format; several IDs share one format.
        /// </summary>
        private Dictionary<int, DSS.DssFormat.DssFileFormat> FormatTable { get; set; }
        /// <summary>
        /// Maps the same conversion format IDs to their detailed format attribute.
        /// </summary>
        private Dictionary<int, DictationFile.FormatAttribute> IntToFormatAttributeTable { get; set; }

        /// <summary>
        /// 構築
        /// </summary>
        /// <param name="node">folderノード</param>
        public FolderInfoXml( XmlNode node )
        {
            // The dictionaries must exist before the Initialize methods fill them. The node is
            // stored as given, so a null node only fails later, on the first read or write.
            this.StringToFoloderTypeTable = new Dictionary<string, DictationFolder.FolderType>();
			this.FormatTable = new Dictionary<int, DSS.DssFormat.DssFileFormat>();
			this.IntToFormatAttributeTable = new Dictionary<int, DictationFile.FormatAttribute>();
            InitializeStringToFoloderTypeTable();
			InitializeFormatAttributeTable();
            InitializeFormatTable();
            this.RootNode = node;
        }

        /// <summary>
        /// フォルダのタイプを取得
        /// </summary>
        /// <returns>フォルダのタイプ</returns>
        public DictationFolder.FolderType GetFolderType()
        {
            string folderTypeValue = GetFolderTypeValue();
            DictationFolder.FolderType folderType;
            // Type text with no table entry, including a spelling that differs only in letter
            // case, throws instead of falling back to a default.
            if ( !this.StringToFoloderTypeTable.TryGetValue( folderTypeValue, out folderType ) )
            {
                throw new ApplicationException( "this.stringToFoloderTypeTable.TryGetValue is false. key = " + folderTypeValue );
            }

            return folderType;
        }

        private string GetFolderTypeValue()
        {
            // Every reader follows this pattern: SelectSingleNode returns null for a missing
            // element, and that becomes an ApplicationException naming the XPath.
            XmlNode selectResult = RootNode.SelectSingleNode(FolderTypeXPath);
            if (selectResult == null)
            {
                throw new ApplicationException("SelectSingleNode is null. XPath = Type");
            }

            return selectResult.InnerText;
        }

        /// <summary>
        /// IDを取得
        /// </summary>
        /// <returns>ID</returns>
        public string GetFolderID()
        {
            // The attribute indexer returns null when the attribute is absent, and that is turned
            // into an ApplicationException, like a missing element.
            XmlAttribute attribute = RootNode.Attributes[IDAttribute];
            if (attribute == null)
            {
                throw new ApplicationException("Attributes[ID] is null.");
            }

            return attribute.InnerText;
        }

        /// <summary>
        /// 親IDを取得
        /// </summary>
        /// <returns>親ID</returns>
        public string GetParentFolderID()
        {
            // Reading ParentID from a node without that attribute throws rather than returning an
            // empty ID.
            XmlAttribute attribute = RootNode.Attributes[ParentIDAttribute];
            if (attribute == null)
            {
                throw new ApplicationException("Attributes[ParentID] is null.");
            }

            return attribute.InnerText;
        }

        /// <summary>
        /// フォルダ名を取得
        /// </summary>
        /// <returns>フォルダ名</returns>
        public string GetAliasFolderName()
        {
            XmlNode selectResult = RootNode.SelectSingleNode(FolderNameXPath);
			if (selectResult == null)
			{
				throw new ApplicationException("SelectSingleNode is null. XPath = Name");
			}

            return selectResult.InnerText;
        }

		public void SetAliasFolderName(string name)
		{
			// Writes the name exactly as given; an empty string is stored, while null throws in
			// SetNodeText.
			SetNodeText(FolderNameXPath, name);
		}

		/// <summary>
		/// フォルダ名連動の取得
		/// </summary>
		/// <returns>フォルダ名連動</returns>
		public bool EnablesFolderNameSynchronized()
		{
			string synchronize = GetSynchronizeFolderNameValue();
			bool enables = false;
			// The flag is true only when ConfigBase.IsTrue accepts the stored text; any other text
			// reads as false.
			if (ConfigBase.IsTrue(synchronize))
			{
				enables = true;
			}

			return enables;
		}

		private string GetSynchronizeFolderNameValue()
		{
			XmlNode selectResult = RootNode.SelectSingleNode(SynchronizeFolderNameXPath);
			if ( selectResult == null )
			{
				throw new ApplicationException("SelectSingleNode is null. XPath = SynchronizeFolderName");
			}

			return selectResult.InnerText;
		}

		public void SetSynchronizeFolderName( bool enables )
		{
			// The bool is turned into text by ConfigBase.ToYesNoText in the SetNodeText overload
			// that takes a bool.
			SetNodeText(SynchronizeFolderNameXPath, enables);
		}

		/// <summary>
		/// フォルダの有効無効の取得
		/// </summary>
		/// <returns>フォルダの有効無効</returns>
		public bool EnablesFolder()
		{
			string enabled = GetEnabledFolderValue();
			bool enables = false;
			if (ConfigBase.IsTrue(enabled))
			{
				enables = true;
			}

			return enables;
		}

		public void SetFolderEnabled(bool enables)
		{
			SetNodeText(EnablesXPath, enables);
		}

		/// <summary>
		/// Public raw getter that returns the stored text without parsing it.
		/// </summary>
		public string GetEnabledFolderValue()
		{
			XmlNode selectResult = RootNode.SelectSingleNode(EnablesXPath);
			if (selectResult == null)
			{
				throw new ApplicationException("SelectSingleNode is null. XPath = Enables");
			}

			return selectResult.InnerText;
		}

		/// <summary>
		/// 自動ダウンロードの有効無効の取得
		/// </summary>
		/// <returns>自動ダウンロードの有効無効</returns>
		public bool EnablesAutoDownload()
		{
			string enabled = GetEnabledAutoDownloadValue();
			bool enables = false;
			if (ConfigBase.IsTrue(enabled))
			{
				enables = true;
			}

			return enables;
		}

		/// <summary>
		/// A missing AutoDownload element throws; the text of a present one is returned unparsed.
		/// </summary>
		public string GetEnabledAutoDownloadValue()
		{
			XmlNode selectResult = RootNode.SelectSingleNode(AutoDownloadXPath);
			if (selectResult == null)
			{
				throw new ApplicationException("SelectSingleNode is null. XPath = AutoDownload");
			}

			return selectResult.InnerText;
		}

		public void SetAutoDownloadEnabled(bool enables)
		{
			SetNodeText(AutoDownloadXPath, enables);
		}

        /// <summary>
        /// 暗号化対象にするかの取得
        /// </summary>
        /// <returns>暗号化対象にするかの取得</returns>
        public bool EnablesEncryption()
        {
            string enabled = GetEnabledEncryptionValue();
            bool enables = false;
			// Encryption is on only when ConfigBase.IsTrue accepts the stored text.
			if (ConfigBase.IsTrue(enabled))
			{
				enables = true;
			}

            return enables;
        }

        public string GetEnabledEncryptionValue()
        {
            XmlNode selectResult = RootNode.SelectSingleNode(EnablesEncryptionXPath);
            if (selectResult == null)
            {
                throw new ApplicationException("SelectSingleNode is null. XPath = Encryption/Enables");
            }

            return selectResult.InnerText;
        }

        public void SetEncryptionEnabled(bool enables)
        {
            SetNodeText(EnablesEncryptionXPath, enables);
        }

        /// <summary>
        /// 暗号化パスワードの取得
        /// </summary>
        /// <returns>暗号化パスワード</returns>
        public string GetEncryptionPassword()
        {
            // The stored value is the hex text written by SetEncryptionPassword. Empty or
            // odd-length text decrypts to an empty string rather than throwing.
            string el = GetRawEncryptionPassword();
            // A new Cryptogramer per call is enough, because every instance uses the same key.
            Cryptogramer myCrypt = new Cryptogramer();

            return myCrypt.GetDecryptionString( el );
        }

        /// <summary>
        /// コンフィグファイルから暗号化されたパスワードを取得
        /// </summary>
        /// <returns>暗号化されたパスワード</returns>
        public string GetRawEncryptionPassword()
        {
            // Returns the encrypted hex text as stored, without decrypting it.
            XmlNode selectResult = RootNode.SelectSingleNode(EncryptionPasswordXPath);
            if (selectResult == null)
            {
                throw new ApplicationException("SelectSingleNode is null. XPath = Encryption/Password");
            }

            return selectResult.InnerText;
        }

        public void SetEncryptionPassword(string password)
        {
            Cryptogramer myCrypt = new Cryptogramer();
            // The password is encrypted and hex-encoded, so the element always holds an even
            // number of lowercase hex digits. A null password throws inside
            // Encoding.ASCII.GetBytes before anything is written.
            string formattedPassword = myCrypt.GetEncryptionString( password );
            SetNodeText(EncryptionPasswordXPath, formattedPassword);
        }

        /// <summary>
        /// 暗号化フォーマットを取得
        /// </summary>
        /// <returns>暗号化フォーマット</returns>
        public Encrypter.DssProEncryptionFormat GetEncryptionFormat()
        {
            string value = GetEncryptionFormatValue();

            // Only the exact text "High" selects High; any other value, including an empty one,
            // reads as Standard.
            return StringToEncryptionFormat( value );
        }

        public string GetEncryptionFormatValue()
        {
            XmlNode selectResult = RootNode.SelectSingleNode(EncryptionFormatXPath);
            if (selectResult == null)
            {
                throw new ApplicationException("SelectSingleNode is null. XPath = Encryption/DssProFormat");
            }

            return selectResult.InnerText;
        }

        public void SetEncryptionFormat(Encrypter.DssProEncryptionFormat format)
        {
            // ConfigBase.EncryptionFormatToString supplies the text. The reader recognises only
            // the exact text "High", so High reads back only if that is the text written for it.
            string formatString = ConfigBase.EncryptionFormatToString(format);
            SetNodeText(EncryptionFormatXPath, formatString);
        }

		/// <summary>
		/// フォーマット変換するかどうかの取得
		/// </summary>
		/// <returns>フォーマット変換するかどうか</returns>
		public bool EnablesFormatConvart()
		{
			string enabled = GetEnabledFormatConvartValue();
			bool enables = false;
			// Format conversion is on only when ConfigBase.IsTrue accepts the Enables text.
			if (ConfigBase.IsTrue(enabled))
			{
				enables = true;
			}

			return enables;
		}

		public string GetEnabledFormatConvartValue()
		{
			XmlNode selectResult = RootNode.SelectSingleNode(EnablesFormatConversionXPath);
			if (selectResult == null)
			{
				throw new ApplicationException("SelectSingleNode is null. XPath = FormatConversion/Enables");
			}

			return selectResult.InnerText;
		}

		public void SetEnabledFormatConvart(bool enables)
		{
			SetNodeText(EnablesFormatConversionXPath, enables);
		}

		/// <summary>
		/// フォーマット変換の形式を取得
		/// </summary>
		/// <returns>フォーマット変換の形式</returns>
        public DSS.DssFormat.DssFileFormat GetConversionFomat()
        {
            // int.Parse throws FormatException for non-numeric text. The number is then looked up
            // in FormatTable, so 18 gives DssPro.
            int formatID = int.Parse( GetConversionFomatValue() );
            DSS.DssFormat.DssFileFormat format;
            // IDs outside 1 to 28 have no entry and throw with the ID in the message.
            if ( !this.FormatTable.TryGetValue( formatID, out format ) )
            {
                throw new ApplicationException( "TryGetValue is false. formatID=[" + formatID.ToString() + "]" );
            }

            return format;
        }

        private string GetConversionFomatValue()
        {
            XmlNode selectResult = RootNode.SelectSingleNode( FormatConversionAttributeIDXPath );
            if (selectResult == null)
            {
				throw new ApplicationException("SelectSingleNode is null. XPath = FormatConversion/FormatAttributeID");
            }

            return selectResult.InnerText;
        }

		/// <summary>
		/// フォーマット変換の属性を取得
		/// </summary>
		/// <returns>フォーマット変換のフォーマット属性</returns>
		public DictationFile.FormatAttribute GetConversionFomatAttribute()
		{
			// Reads the same FormatAttributeID element as GetConversionFomat, so one stored ID
			// fixes both the file format and the attribute; 16 gives Dss and
			// DSS137kbps12kHzMonoSP.
			int formatID = int.Parse(GetConversionFomatAttributeValue());
			DictationFile.FormatAttribute format;
			if ( !IntToFormatAttributeTable.TryGetValue(formatID, out format))
			{
				throw new ApplicationException( "TryGetValue is false. formatID=[" + formatID.ToString() + "]" );
			}

			return format;
		}

		public string GetConversionFomatAttributeValue()
		{
			// Same element and checks as GetConversionFomatValue, offered as a public raw getter.
			XmlNode selectResult = RootNode.SelectSingleNode( FormatConversionAttributeIDXPath );
			if ( selectResult == null )
			{
				throw new ApplicationException("SelectSingleNode is null. XPath = FormatConversion/FormatAttributeID");
			}

			return selectResult.InnerText;
		}

		public void SetConversionFomatAttribute( DictationFile.FormatAttribute formatAttribute )
		{
			// The enum's integer value is written, and reading maps it back through
			// IntToFormatAttributeTable. A round trip therefore needs that integer to be the table
			// key for the same attribute.
			int formatAttributeInt = (int)formatAttribute;
			SetNodeText(FormatConversionAttributeIDXPath, formatAttributeInt.ToString());
		}

		/// <summary>
		/// フォーマット変換時に元ファイルを削除するかどうかの取得
		/// </summary>
		/// <returns>フォーマット変換時に元ファイルを削除するかどうか</returns>
		public bool DeletesOriginalFileInFormatConversion()
		{
			string enabled = GetDeletedOriginalFileInFormatConversionValue();
			bool enables = false;
			// The original file is marked for deletion after conversion only when
			// ConfigBase.IsTrue accepts the stored text.
			if (ConfigBase.IsTrue(enabled))
			{
				enables = true;
			}

			return enables;
		}

		public string GetDeletedOriginalFileInFormatConversionValue()
		{
			XmlNode selectResult = RootNode.SelectSingleNode(FormatConversionDeletesOriginalFileXPath);
			if (selectResult == null)
			{
				throw new ApplicationException("SelectSingleNode is null. XPath = FormatConversion/DeletesOriginalFile");
			}

			return selectResult.InnerText;
		}

		public void SetDeletedOriginalFileInFormatConversion(bool enables)
		{
			SetNodeText(FormatConversionDeletesOriginalFileXPath, enables);
		}

		/// <summary>
		/// フォルダのパスを取得
		/// </summary>
		/// <returns>フォルダのパス</returns>
        public string GetFolderPathWithReplace()
        {
            string filePath = GetRawFolderPath();
            // The raw Path text is passed through ConfigBase.GetFolderPathWithMyDocumentReplacer
            // before it is returned; GetRawFolderPath returns the text unchanged.
            return ConfigBase.GetFolderPathWithMyDocumentReplacer(filePath);
        }

		public string GetRawFolderPath()
		{
			XmlNode selectResult = RootNode.SelectSingleNode(FolderPathXPath);
			if (selectResult == null)
			{
				throw new ApplicationException("SelectSingleNode is null. XPath = Path");
			}

			return selectResult.InnerText;
		}

        public void SetFolderPath(string path)
        {
            // Stores the path exactly as given, without the replacement that
            // GetFolderPathWithReplace applies when reading.
            SetNodeText(FolderPathXPath, path);
        }

		private void SetNodeText(string xPath, bool enables)
		{
			// Every flag is written through ConfigBase.ToYesNoText, so all flag elements share one
			// text form.
			string val = ConfigBase.ToYesNoText(enables);
			SetNodeText(xPath, val);
		}

        private void SetNodeText(string xPath, string innerText)
        {
            // Null is rejected before the lookup, so a missing value never clears an element.
            if (innerText == null)
            {
                throw new ArgumentNullException("innerText");
            }

            XmlNode selectResult = RootNode.SelectSingleNode(xPath);
            // Setters never create elements: a missing node throws instead of being added.
            if (selectResult == null)
            {
                throw new ApplicationException("SelectSingleNode is null. XPath = " + xPath);
            }

            // Only the in-memory node held by RootNode changes; this class writes nothing to disk.
            selectResult.InnerText = innerText;
        }

        private Encrypter.DssProEncryptionFormat StringToEncryptionFormat(string value)
        {
            // string.Equals compares ordinally and case-sensitively, so "high" reads as Standard.
            if (value.Equals("High"))
            {
                return Encrypter.DssProEncryptionFormat.High;
            }

            return Encrypter.DssProEncryptionFormat.Standard;
        }

        private void InitializeStringToFoloderTypeTable()
        {
            // Clearing first lets the table be rebuilt without Add throwing on duplicate keys.
            this.StringToFoloderTypeTable.Clear();
            // The keys are the exact Type strings accepted from the XML; any other spelling makes
            // GetFolderType throw.
            this.StringToFoloderTypeTable.Add( "DownloadTray", DictationFolder.FolderType.DownloadTray );
            this.StringToFoloderTypeTable.Add( "FolderA", DictationFolder.FolderType.FolderA );
            this.StringToFoloderTypeTable.Add( "FolderB", DictationFolder.FolderType.FolderB );
            this.StringToFoloderTypeTable.Add( "FolderC", DictationFolder.FolderType.FolderC );
            this.StringToFoloderTypeTable.Add( "FolderD", DictationFolder.FolderType.FolderD );
            this.StringToFoloderTypeTable.Add( "FolderE", DictationFolder.FolderType.FolderE );
            this.StringToFoloderTypeTable.Add( "FolderF", DictationFolder.FolderType.FolderF );
            this.StringToFoloderTypeTable.Add( "FolderG", DictationFolder.FolderType.FolderG );
            this.StringToFoloderTypeTable.Add( "CustomFolder", DictationFolder.FolderType.CustomFolder );
            this.StringToFoloderTypeTable.Add( "SubFolder", DictationFolder.FolderType.SubFolder );
        }

        private void InitializeFormatTable()
        {
            this.FormatTable.Clear();
            // IDs 1 to 14 map to EmbeddedWmaData, 15 and 16 to Dss, 17 to 19 to DssPro, and 20 to
            // 28 to Wma. These match the groups of attributes in InitializeFormatAttributeTable.
            this.FormatTable.Add( 1,  DSS.DssFormat.DssFileFormat.EmbeddedWmaData );
            this.FormatTable.Add( 2,  DSS.DssFormat.DssFileFormat.EmbeddedWmaData );
            this.FormatTable.Add( 3,  DSS.DssFormat.DssFileFormat.EmbeddedWmaData );
            this.FormatTable.Add( 4,  DSS.DssFormat.DssFileFormat.EmbeddedWmaData );
            this.FormatTable.Add( 5,  DSS.DssFormat.DssFileFormat.EmbeddedWmaData );
            this.FormatTable.Add( 6,  DSS.DssFormat.DssFileFormat.EmbeddedWmaData );
            this.FormatTable.Add( 7,  DSS.DssFormat.DssFileFormat.EmbeddedWmaData );
            this.FormatTable.Add( 8,  DSS.DssFormat.DssFileFormat.EmbeddedWmaData );
            this.FormatTable.Add( 9,  DSS.DssFormat.DssFileFormat.EmbeddedWmaData );
            this.FormatTable.Add( 10, DSS.DssFormat.DssFileFormat.EmbeddedWmaData );
            this.FormatTable.Add( 11, DSS.DssFormat.DssFileFormat.EmbeddedWmaData );
            this.FormatTable.Add( 12, DSS.DssFormat.DssFileFormat.EmbeddedWmaData );
            this.FormatTable.Add( 13, DSS.DssFormat.DssFileFormat.EmbeddedWmaData );
            this.FormatTable.Add( 14, DSS.DssFormat.DssFileFormat.EmbeddedWmaData );
            this.FormatTable.Add( 15, DSS.DssFormat.DssFileFormat.Dss );
            this.FormatTable.Add( 16, DSS.DssFormat.DssFileFormat.Dss );
            this.FormatTable.Add( 17, DSS.DssFormat.DssFileFormat.DssPro );
            this.FormatTable.Add( 18, DSS.DssFormat.DssFileFormat.DssPro );
            this.FormatTable.Add( 19, DSS.DssFormat.DssFileFormat.DssPro );
            this.FormatTable.Add( 20, DSS.DssFormat.DssFileFormat.Wma );
            this.FormatTable.Add( 21, DSS.DssFormat.DssFileFormat.Wma );
            this.FormatTable.Add( 22, DSS.DssFormat.DssFileFormat.Wma );
            this.FormatTable.Add( 23, DSS.DssFormat.DssFileFormat.Wma );
            this.FormatTable.Add( 24, DSS.DssFormat.DssFileFormat.Wma );
            this.FormatTable.Add( 25, DSS.DssFormat.DssFileFormat.Wma );
            this.FormatTable.Add( 26, DSS.DssFormat.DssFileFormat.Wma );
            this.FormatTable.Add( 27, DSS.DssFormat.DssFileFormat.Wma );
            this.FormatTable.Add( 28, DSS.DssFormat.DssFileFormat.Wma );
        }

		/// <summary>
		/// フォーマット属性テーブルを初期化
		/// </summary>
        private void InitializeFormatAttributeTable()
		{
            this.IntToFormatAttributeTable.Clear();
            // Each ID names the attribute whose file format has the same ID in FormatTable; for
            // example, 17 to 19 are the DSSPro attributes and map to DssPro there.
            this.IntToFormatAttributeTable.Add(1, DictationFile.FormatAttribute.PCM4410kHz16bitStereo);
            this.IntToFormatAttributeTable.Add(2, DictationFile.FormatAttribute.PCM4410kHz16bitMono);
            this.IntToFormatAttributeTable.Add(3, DictationFile.FormatAttribute.PCM3200kHz16bitStereo);
            this.IntToFormatAttributeTable.Add(4, DictationFile.FormatAttribute.PCM3200kHz16bitMono);
            this.IntToFormatAttributeTable.Add(5, DictationFile.FormatAttribute.PCM2205kHz16bitStereo);
            this.IntToFormatAttributeTable.Add(6, DictationFile.FormatAttribute.PCM2205kHz16bitMono);
            this.IntToFormatAttributeTable.Add(7, DictationFile.FormatAttribute.PCM1600kHz16bitStereo);
            this.IntToFormatAttributeTable.Add(8, DictationFile.FormatAttribute.PCM1600kHz16bitMono);
            this.IntToFormatAttributeTable.Add(9, DictationFile.FormatAttribute.PCM1200kHz16bitStereo);
            this.IntToFormatAttributeTable.Add(10, DictationFile.FormatAttribute.PCM1200kHz16bitMono);
            this.IntToFormatAttributeTable.Add(11, DictationFile.FormatAttribute.PCM11025kHz16bitStereo);
            this.IntToFormatAttributeTable.Add(12, DictationFile.FormatAttribute.PCM11025kHz16bitMono);
            this.IntToFormatAttributeTable.Add(13, DictationFile.FormatAttribute.PCM800kHz16bitStereo);
            this.IntToFormatAttributeTable.Add(14, DictationFile.FormatAttribute.PCM800kHz16bitMono);
            this.IntToFormatAttributeTable.Add(15, DictationFile.FormatAttribute.DSS63kbps8kHzMonoLP);
            this.IntToFormatAttributeTable.Add(16, DictationFile.FormatAttribute.DSS137kbps12kHzMonoSP);
            this.IntToFormatAttributeTable.Add(17, DictationFile.FormatAttribute.DSSPro63kbps8kHzMonoLP);
            this.IntToFormatAttributeTable.Add(18, DictationFile.FormatAttribute.DSSPro137kbps12kHzMonoSP);
            this.IntToFormatAttributeTable.Add(19, DictationFile.FormatAttribute.DSSPro28kbps16kHzMonoQP);
            this.IntToFormatAttributeTable.Add(20, DictationFile.FormatAttribute.WMA8kbps800kHzMonoCBR);
            this.IntToFormatAttributeTable.Add(21, DictationFile.FormatAttribute.WMA16kbps2205kHzMonoCBR);
            this.IntToFormatAttributeTable.Add(22, DictationFile.FormatAttribute.WMA32kbps4410kHzMonoCBR);
            this.IntToFormatAttributeTable.Add(23, DictationFile.FormatAttribute.WMA48kbps4410kHzMonoCBR);
            this.IntToFormatAttributeTable.Add(24, DictationFile.FormatAttribute.WMA12kbps800kHzStereoCBR);
            this.IntToFormatAttributeTable.Add(25, DictationFile.FormatAttribute.WMA32kbps2250kHzStereoCBR);
            this.IntToFormatAttributeTable.Add(26, DictationFile.FormatAttribute.WMA64kbps4410kHzStereoCBR);
            this.IntToFormatAttributeTable.Add(27, DictationFile.FormatAttribute.WMA128kbps4410kHzStereoCBR);
            this.IntToFormatAttributeTable.Add(28, DictationFile.FormatAttribute.WMA64kbps4410kHzMonoCBR);
        }
    }
}
