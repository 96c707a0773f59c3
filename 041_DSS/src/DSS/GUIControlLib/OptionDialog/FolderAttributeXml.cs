/*
 * Keeps two boolean folder attributes, an encryption flag and a confidentiality flag, in a
 * FolderAttr.xml file inside the folder passed to the constructor. Load reads the file and sets a
 * flag only when a matching child element appears under /root/attribute, and the Encryption and
 * Ownership properties read and change the flags. Save rebuilds the whole document from the flags
 * and writes it through SaveXML, which makes up to three attempts, and Delete removes the file.
 * Load and Delete check for the file through IsExist, and failures in each step are reported only
 * through Debug.Fail.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using System.Threading;
using System.Diagnostics;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// フォルダ [.DSFLD] 配下に置かれた XML ファイルに属性を保存する
	/// </summary>
	internal class FolderAttributeXml
	{
		/// <summary>
		/// XMLルート階層
		/// </summary>
		protected const string xnameRoot = "root";

		/// <summary>
		/// XMLファイル本体に設定する属性名
		/// </summary>
		protected const string xnameAttribute = "attribute";

		/// <summary>
		/// 暗号属性の XML 要素名
		/// </summary>
		protected const string xnameEncrypt = "cryptical";

		/// <summary>
		/// 守秘属性の XML 要素名
		/// </summary>
		protected const string xnameOwnership = "confidential";

		/// <summary>
		/// 暗号属性・守秘属性の XML解析に使用する XPath
		/// </summary>
		protected const string xpathAttribute = "/root/attribute";

		/// <summary>
		/// XML 処理を繰り返す回数
		/// </summary>
		protected const int maxRetry = 3;

		/// <summary>
		/// XMLファイル名
		/// </summary>
		protected const string filename = "FolderAttr.xml";

		/// <summary>
		/// XMLファイルのパス
		/// </summary>
		protected string xmlPath = string.Empty;

		/// <summary>
		/// XMLファイルの説明
		/// </summary>
		protected string xmlComment = "DssPlayer FolderAttributeXML";

		/// <summary>
		/// XMLファイルを暗号化する
		/// </summary>
		protected bool attrEncrypt = false;

		/// <summary>
		/// 守秘属性を保存する
		/// </summary>
		protected bool attrOwnership = false;

		/// <summary>
		/// DSFldフォルダに格納するXMLファイルのクラス
		/// </summary>
		/// <param name="folderPath">Folder path which includes FolderAttr.XML file</param>
		public FolderAttributeXml(string folderPath)
		{
			if (!string.IsNullOrEmpty(folderPath))
			{
				// Trims whitespace and any trailing separators before appending the file name, so
				// "C:\x\ " and "C:\x" both give "C:\x\FolderAttr.xml". A null or empty folder
				// leaves the path empty, which makes IsExist false and Save return false.
				this.xmlPath = folderPath.Trim().TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar.ToString() + filename;
			}
		}


		/// <summary>
		/// フォルダに格納されているXMLファイルをパースする
		/// </summary>
		/// <returns>true=成功</returns>
		public bool Load()
		{
			// The flags are reset first, so a missing or unreadable file reads as neither
			// attribute being set.
			this.attrEncrypt = false;
			this.attrOwnership = false;

			if (this.IsExist)
			{
				//パース開始
				try
				{
					XmlDocument document = new XmlDocument();
					// With no resolver, external resources referenced by the file are not fetched
					// during Load.
					document.XmlResolver = null;
					document.Load( this.xmlPath );
					XmlNode rootNode = document.SelectSingleNode( xpathAttribute );

					if  ( rootNode != null && rootNode.ChildNodes != null )
					{
						int count = rootNode.ChildNodes.Count;
						for( int i = 0; i < count ; i++ )
						{
							XmlNode node = rootNode.ChildNodes.Item( i );
							if ( node != null )
							{
								// Element names are matched case-insensitively and only their
								// presence counts; content and other children are ignored, so an
								// empty Cryptical element still sets the encryption flag.
								if ( node.Name.ToLower() == xnameEncrypt )
								{
									this.attrEncrypt = true;
								}
								else if ( node.Name.ToLower() == xnameOwnership )
								{
									this.attrOwnership = true;
								}
							}
						}
					}

				}
				catch( Exception )
				{
					Debug.Fail( "XMLファイルを解析できませんでした" );
				}

			}

			// Returns true in every case, including a missing file or a parse error, so callers
			// cannot tell these cases apart by the result.
			return true;
		}


		/// <summary>
		/// XMLのタグを生成する
		/// </summary>
		/// <returns>true=成功</returns>
		public bool Save()
		{
			bool result = false;
			if ( string.IsNullOrEmpty( this.xmlPath ) )
			{
				return false;
			}


			try
			{
				XmlDocument document = new XmlDocument();

				//XML宣言
				XmlDeclaration xmldecl;  
				xmldecl = document.CreateXmlDeclaration( "1.0", null, null );  
				document.AppendChild( xmldecl );

				//コメント
				XmlComment xcmt = document.CreateComment( this.xmlComment );
				document.AppendChild( xcmt );

				//XML本体
				XmlElement rootElement = document.CreateElement(xnameRoot);
				document.AppendChild(rootElement);
				// The resulting shape is root, then one attribute element holding an empty
				// cryptical and/or confidential element only for the flags that are true. With
				// both flags false the attribute element is empty, and Load reads that back as
				// both false.
				XmlElement attrElement = document.CreateElement(xnameAttribute);
				rootElement.AppendChild( attrElement );

				//暗号属性
				if ( this.attrEncrypt )
				{
					XmlElement xmlEncrypt = document.CreateElement( xnameEncrypt );
					attrElement.AppendChild( xmlEncrypt );
				}

				//守秘属性
				if ( this.attrOwnership )
				{
					XmlElement xmlOwnership = document.CreateElement( xnameOwnership );
					attrElement.AppendChild( xmlOwnership );
				}

				result = this.SaveXML( document, this.xmlPath ); 

			}
			catch( Exception )
			{
				Debug.Fail( "タグ作成に失敗しました" );
			}


			return result;
		}


		/// <summary>
		/// XMLファイルを削除する
		/// </summary>
		/// <returns>true=成功</returns>
		public bool Delete()
		{
			// A file that is already absent counts as deleted.
			if ( !this.IsExist )
			{
				return true;
			}

			bool result = false;
			try
			{
				File.Delete( this.xmlPath );
				result = true;
			}
			catch ( Exception )
			{
				Debug.Fail( "XMLファイルを削除できませんでした" );
			}

			return result;
		}


		/// <summary>
		/// 暗号属性を設定する
		/// </summary>
		public bool Encryption
		{
			get
			{
				return this.attrEncrypt;
			}
			set
			{
				this.attrEncrypt = value;
			}

		}


		/// <summary>
		/// 守秘属性を設定する
		/// </summary>
		public bool Ownership
		{
			get
			{
				return this.attrOwnership;
			}
			set
			{
				this.attrOwnership = value;
			}

		}


		/// <summary>
		/// Check whether FolderAttr.XML file is exist or not.
		/// </summary>
		/// <returns>True / False</returns>
		public bool IsExist
		{
			get
			{
				//nullをゆるすと、File.Exists()が例外を処理する、、
				bool result = false;

				try
				{
					if ( !string.IsNullOrEmpty( this.xmlPath ) )
					{
						// An empty path, as left by a null or empty constructor argument, reports
						// false without touching the file system.
						result = File.Exists( this.xmlPath );
					}
				}
				catch ( Exception )
				{
					Debug.Fail( "Existを取得できませんでした" );
				}

				return result;
			}
		}


		/// <summary>
		/// Save Document tag as XML file.
		/// </summary>
		/// <param name="document">XML documents.</param>
		/// <param name="path">Save path.</param>
		/// <returns>True / False</returns>
		protected bool SaveXML( XmlDocument document, string path )
		{
			if(document == null || string.IsNullOrEmpty(path))
			{
				return false;
			}

			XmlTextWriter xmlWriter = null;
			bool result = false;

			// Up to maxRetry (3) attempts with a 25 ms pause between them. The loop stops once the
			// XmlTextWriter has been opened, and result records whether the write itself finished.
			for(int frequency = 0 ; frequency < maxRetry ; frequency++)
			{
				try
				{
					// ファイルの最終行が'>'で終了している場合は、改行を入れて
					// Notepadで編集しやすくする
					string final = document.InnerXml;
					// Appends a newline after the last tag so the file ends with a line break;
					// this changes the document that was passed in.
					if(final[final.Length-1] == '>')
					{
						XmlWhitespace xmlCr = document.CreateWhitespace( Environment.NewLine );
						document.AppendChild( xmlCr );
					}

					
					//XML書き込み
					xmlWriter = new XmlTextWriter( path, System.Text.Encoding.UTF8 );
					xmlWriter.Formatting =  Formatting.Indented;
					xmlWriter.IndentChar = ' ';
					xmlWriter.Indentation = 2;
					document.WriteTo( xmlWriter );
					result = true;
				}
				catch(Exception)
				{
					Debug.Fail("XMLの書き込みに失敗しました。");
				}
	
				// ファイルの書き込みに成功したので処理を終了する
				if(xmlWriter != null)
				{
					break;
				}
			
				// sleep
				Thread.Sleep(25);
			}

			// ファイルをクローズする
			if(xmlWriter != null)
			{
				// The writer is closed once, after the loop, which flushes the written XML to the
				// file.
				xmlWriter.Close();
			}

			return result;
		}

	}
}
