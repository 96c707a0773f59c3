using System;
using System.Collections.Generic;
using System.Xml;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// @~english
    /// Operation in Folder tag.
    /// 
    /// @~japanese
    /// Foldersタグ内の操作
    /// </summary>
    public class FolderInfoXml
    {
        /// <summary>
        /// @~english
        /// The node name of the folder type. 
        /// 
        /// @~japanese
        /// フォルダの種別のXPath.
        /// </summary>
        private const string FolderTypeXPath = "Type";

        /// <summary>
        /// @~english
        /// The node name of folder's name.
        /// 
        /// @~japanese
        /// フォルダ名のXPath.
        /// </summary>
        private const string FolderNameXPath = "Name";

        /// <summary>
        /// @~english
        /// The node name of folder's path.
        /// 
        /// @~japanese
        /// フォルダのパスのXPath.
        /// </summary>
        private const string FolderPathXPath = "Path";

        /// <summary>
        /// @~english
        /// The node name of whether the folder was enabled.
        /// 
        /// @~japanese
        /// フォルダが有効かどうかを示すXPath.
        /// </summary>
        private const string EnablesXPath = "Enables";

        /// <summary>
        /// @~english
        /// The attribute name of the folder id.
        /// 
        /// @~japanese
        /// フォルダのIDの属性名.
        /// </summary>
        private const string IDAttribute = "ID";

        /// <summary>
        /// @~english
        /// The attribute name of the parent folder id.
        /// 
        /// @~japanese
        /// 親フォルダのIDの属性名.
        /// </summary>
        private const string ParentIDAttribute = "ParentID";

        /// <summary>
        /// @~english
        /// Folders tag node.
        /// 
        /// @~japanese
        /// Foldersタグ以下のノード
        /// </summary>
        /// <returns><see cref="System.Xml.XmlNode"/></returns>
        private XmlNode RootNode { get; set; }

        /// <summary>
        /// @~english
        /// Table of the String <==> the folder type.
        /// The key is a folder type name.
        /// The value is a <see cref="DictationFolder.FolderType"/>.
        /// 
        /// @~japanese
        /// 文字列 <==> フォルダ種類 の対応テーブル
        /// keyは、フォルダ種類名
        /// valueは、<see cref="DictationFolder.FolderType"/>
        /// </summary>
        /// <returns>
        /// @~english
        /// Dictionary(string ==> DictationFolder.FolderType)
        /// @~japanese
        /// Dictionary(string ==> DictationFolder.FolderType)
        /// </returns>
        private Dictionary<string, DictationFolder.FolderType> StringToFoloderTypeTable { get; set; }

        /// <summary>
        /// @~english
        /// Constructor.
        /// 
        /// @~japanese
        /// コンストラクタ
        /// </summary>
        /// <param name="node">@~english Folders tag node @~japanese Foldersタグ以下のノード</param>
        public FolderInfoXml(XmlNode node)
        {
            // The table must exist before the fill method runs, since that method calls Clear and
            // Add on it.
            StringToFoloderTypeTable = new Dictionary<string,DictationFolder.FolderType>();
            InitializeStringToFoloderTypeTable();

            RootNode = node;
        }

        /// <summary>
        /// @~english
        /// Gets the Folder type.
        /// 
        /// @~japanese
        ///フォルダの種別を取得します。
        /// </summary>
        /// <returns>@~english The folder type. @~japanese フォルダの種別</returns>
        public DictationFolder.FolderType GetFolderType()
        {
            string folderTypeValue = this.GetFolderTypeValue();
            DictationFolder.FolderType folderType;

            // Lookup is case-sensitive; any Type text not in the table, such as "foldera", raises
            // an exception instead of defaulting.
            if (false == this.StringToFoloderTypeTable.TryGetValue(folderTypeValue, out folderType))
                throw new ApplicationException("this.stringToFoloderTypeTable.TryGetValue is false. key = " + folderTypeValue);

            return folderType;
        }

        /// <summary>
        /// @~english
        /// Gets the Folder type in the XML.
        /// 
        /// @~japanese
        /// XMLのフォルダ種別を取得します。
        /// </summary>
        /// <returns>@~english フォルダ種別の文字列 @~japanese フォルダ種別の文字列</returns>
        private string GetFolderTypeValue()
        {
            // The XPath names are relative, so they are resolved among the children of the node
            // passed to the constructor.
            XmlNode node = RootNode.SelectSingleNode(FolderTypeXPath);

            if (node == null)
                throw new ApplicationException("SelectSingleNode is null. XPath = Type");

            return node.InnerText;
        }

        /// <summary>
        /// @~english
        /// Gets the folder id.
        /// 
        /// @~japanese
        /// フォルダのIDを取得します。
        /// </summary>
        /// <returns>@~english フォルダのID @~japanese フォルダのID</returns>
        public string GetFolderID()
        {
            // Attributes is indexed by name and returns null when absent, which is turned into an
            // exception so callers never get a null ID.
            XmlAttribute xmlAttribute = this.RootNode.Attributes[IDAttribute];

            if (xmlAttribute == null)
                throw new ApplicationException("Attributes[ID] is null.");

            return xmlAttribute.InnerText;
        }

        /// <summary>
        /// @~english
        /// Get the parent folder id.
        /// 
        /// @~japanese
        /// 親のフォルダIDを取得します。
        /// </summary>
        /// <returns>@~english 親フォルダのID @~japanese 親フォルダのID</returns>
        public string GetParentFolderID()
        {
            // Missing ParentID raises an exception, so callers must only ask for it on entries
            // that carry the attribute.
            XmlAttribute xmlAttribute = this.RootNode.Attributes[ParentIDAttribute];

            if (xmlAttribute == null)
                throw new ApplicationException("Attributes[ParentID] is null.");

            return xmlAttribute.InnerText;
        }

        /// <summary>
        /// @~english
        /// Gets the alias of the folder name.
        /// 
        /// @~japanese
        /// フォルダの別名を取得します。
        /// </summary>
        /// <returns>@~english フォルダの別名 @~japanese フォルダの別名</returns>
        public string GetAliasFolderName()
        {
            XmlNode node = RootNode.SelectSingleNode(FolderNameXPath);

            if (node == null)
                throw new ApplicationException("SelectSingleNode is null. XPath = Name");

            return node.InnerText;
        }

        /// <summary>
        /// @~english
        /// Sets the alias of the folder name.
        /// 
        /// @~japanese
        /// フォルダの別名を設定します。
        /// </summary>
        /// <param name="name">@~english フォルダの別名 @~japanese フォルダの別名</param>
        public void SetAliasFolderName(string name)
        {
            this.SetNodeText(FolderNameXPath, name);
        }

        /// <summary>
        /// @~english
        /// Gets whether enables the folder.
        /// 
        /// @~japanese
        /// フォルダが有効かどうかを取得します。
        /// </summary>
        /// <returns>@~english フォルダが有効かどうか @~japanese フォルダが有効かどうか</returns>
        public bool EnablesFolder()
        {
            string value = this.GetEnabledFolderValue();
            bool enables = false;

            // Any text that ConfigBase.IsTrue does not accept, including empty, gives false.
            if (ConfigBase.IsTrue(value))
                enables = true;

            return enables;
        }

        /// <summary>
        /// @~english
        /// Sets whether enables the folder.
        /// 
        /// @~japanese
        /// フォルダが有効かどうかを設定します。
        /// </summary>
        /// <param name="enables">@~english フォルダが有効かどうか @~japanese フォルダが有効かどうか</param>
        public void SetFolderEnabled(bool enables)
        {
            this.SetNodeText(EnablesXPath, enables);
        }

        /// <summary>
        /// @~english
        /// Gets whether enables the folder in XML directly.
        /// 
        /// @~japanese
        /// XMLのフォルダが有効かどうかを直接取得します。
        /// </summary>
        /// <returns>@~english フォルダが有効かどうかの文字列（Yes or No） @~japanese フォルダが有効かどうかの文字列（Yes or No）</returns>
        public string GetEnabledFolderValue()
        {
            XmlNode node = RootNode.SelectSingleNode(EnablesXPath);

            if (node == null)
                throw new ApplicationException("SelectSingleNode is null. XPath = Enables");

            return node.InnerText;
        }

        /// <summary>
        /// @~english
        /// Gets the folder path with replaced the String of the MyDocument.
        /// The String of the MyDocument is %MyDocument% or $(MyDocument).
        /// 
        /// @~japanese
        /// フォルダのマイドキュメントの文字列を置換してからフォルダパスを取得します。
        /// マイドキュメントの文字列は%MyDocument%もしくは$(MyDocument)です。
        /// </summary>
        /// <returns>@~english マイドキュメントの文字列を置換したフォルダパス @~japanese マイドキュメントの文字列を置換したフォルダパス</returns>
        public string GetFolderPathWithReplace()
        {
            // The raw text is kept in the XML; only the returned copy has the MyDocument token
            // expanded.
            return ConfigBase.GetFolderPathWithMyDocumentReplacer(this.GetRawFolderPath());
        }

        /// <summary>
        /// @~english
        /// Gets the folder path in XML.
        /// 
        /// @~japanese
        /// XML中のフォルダパスを取得します。
        /// </summary>
        /// <returns>@~english フォルダのパス @~japanese フォルダのパス</returns>
        public string GetRawFolderPath()
        {
            XmlNode node = RootNode.SelectSingleNode(FolderPathXPath);

            if (node == null)
                throw new ApplicationException("SelectSingleNode is null. XPath = Path");

            return node.InnerText;
        }

        /// <summary>
        /// @~english
        /// Sets the folder path.
        /// 
        /// @~japanese
        /// フォルダのパスを設定します。
        /// </summary>
        /// <param name="path">@~english フォルダのパス @~japanese フォルダのパス</param>
        public void SetFolderPath(string path)
        {
            // The path is stored as given; no token substitution is reversed, so pass the raw form
            // to keep it portable.
            this.SetNodeText(FolderPathXPath, path);
        }

        /// <summary>
        /// @~english
        /// Sets the arguments(xPath, enables) to Tag(XmlNode).
        /// 
        /// @~japanese
        /// 引数(xPath, enables)をタグ(XmlNode)に設定する。
        /// </summary>
        /// <param name="xPath">@~english Target Tag XPath. @~japanese 対象タグのXPath。</param>
        /// <param name="enables">@~english true or false. @~japanese true or false</param>
        private void SetNodeText(string xPath, bool enables)
        {
            // Booleans are written in the same text form that EnablesFolder reads back through
            // ConfigBase.IsTrue.
            string enablesText = ConfigBase.ToYesNoText(enables);
            this.SetNodeText(xPath, enablesText);
        }

        /// <summary>
        /// @~english
        /// Sets the arguments(xPath, innerText) to Tag(XmlNode).
        /// 
        /// @~japanese
        /// 引数(xPath, innerText)をタグ(XmlNode)に設定する。
        /// </summary>
        /// <param name="xPath">@~english Target Tag XPath. @~japanese 対象タグのXPath。</param>
        /// <param name="innerText">@~english Text in Tag(XmlNode). @~japanese タグ(XmlNode)内のテキスト。</param>
        private void SetNodeText(string xPath, string innerText)
        {
            // Null is rejected before any lookup so the node is never left partly changed.
            if(null == innerText)
                throw new ArgumentNullException("innerText");

            XmlNode node = RootNode.SelectSingleNode(xPath);

            if (node == null)
                throw new ApplicationException("SelectSingleNode is null. XPath = " + xPath);

            // Setting InnerText replaces all child content of the node with a single text value.
            node.InnerText = innerText;
        }

        /// <summary>
        /// @~english
        /// Initialize Table of the String <==> the folder type.
        /// 
        /// @~japanese
        /// 文字列 <==> フォルダ種類 の対応テーブルを初期化します。
        /// </summary>
        private void InitializeStringToFoloderTypeTable()
        {
            // Each key is added once; Add throws on a duplicate, so new folder types need a unique
            // name.
            this.StringToFoloderTypeTable.Clear();

            this.StringToFoloderTypeTable.Add(@"DownloadTray", DictationFolder.FolderType.DownloadTray);
            this.StringToFoloderTypeTable.Add(@"FolderA", DictationFolder.FolderType.FolderA);
            this.StringToFoloderTypeTable.Add(@"FolderB", DictationFolder.FolderType.FolderB);
            this.StringToFoloderTypeTable.Add(@"FolderC", DictationFolder.FolderType.FolderC);
            this.StringToFoloderTypeTable.Add(@"FolderD", DictationFolder.FolderType.FolderD);
            this.StringToFoloderTypeTable.Add(@"FolderE", DictationFolder.FolderType.FolderE);
            this.StringToFoloderTypeTable.Add(@"FolderF", DictationFolder.FolderType.FolderF);
            this.StringToFoloderTypeTable.Add(@"FolderG", DictationFolder.FolderType.FolderG);
            this.StringToFoloderTypeTable.Add(@"CustomFolder", DictationFolder.FolderType.CustomFolder);
            this.StringToFoloderTypeTable.Add(@"SubFolder", DictationFolder.FolderType.SubFolder);
        }
    }
}
