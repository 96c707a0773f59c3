/*
 * Exposes one XML settings element as typed properties: an author ID string, its transferValue
 * attribute, and a list of folders built from the FolderName children under FolderNameList. Scalar
 * values go through the base class's getValue, getUintValue and setValue by XPath. The folder list
 * is rebuilt from the XML on each read and written back as newly created FolderName elements on
 * each assignment, so the XML document passed to the constructor holds the data.
 */
using System;
using System.Collections;
using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Basicfoにする属性情yを格Dする抽象クラス。
    /// </summary>
    public class CfgDvElmtBasic : CfgDvElement
    {

        /// <summary>
        /// AuthorIDのセヌパス。
        /// </summary>
        private const string strAuthorIDXPath = "/Element/AuthorID";

        /// <summary>
        /// FolderNameListのセヌパス。
        /// </summary>
        private const string strFolderNameListXPath = "/Element/FolderNameList";

        /// <summary>
        /// FolderNameListのセヌパス(CfgDvElmtBasic_DPF200)
        /// </summary>
        private const string strFolderNameXPath = "/Element/FolderNameList/FolderName";

        /// <summary>
        /// AuthorID の TransferValueのセヌパス(AT20120416_02用)
        /// </summary>
        private const string strAuthorIDTransferValueXPath = "/Element/AuthorID/@transferValue";

        /// <summary>
        /// FolderNameList の TransferValueのセヌパス(CfgDvElmtBasic_DPF200)
        /// </summary>
        private const string strFolderNameTransferValueXPath = "/Element/FolderNameList/FolderName/@transferValue";

        /// <summary>
        /// FolderNameノ`ド名(DPF200)
        /// </summary>
        private const string strTagFolderName = "FolderName";

        /// <summary>
        /// TransferValueのセヌアトリビュ`ト名。(DPF200)
        /// </summary>
        private const string strxAttributeTransferValue = "transferValue";
        
        /// <summary>
        /// AuthorID。
        /// </summary>
        public string strAuthorID
        {
            get
            {
                // Reads the text at /Element/AuthorID through the base getValue; how a missing
                // node is handled is decided there.
                return getValue(strAuthorIDXPath);
            }

            set
            {
                setValue(strAuthorIDXPath, value);
            }
        }

        /// <summary>
        /// AuthorID の TransferValue(AT20120416_02用)
        /// </summary>
        public uint uiAuthorIDTransferValue
        {
            get
            {
                return getUintValue(strAuthorIDTransferValueXPath);
            }

            set
            {
                // Stored as decimal text, so 7 is written as the attribute value "7".
                setValue(strAuthorIDTransferValueXPath, value.ToString());
            }
        }

        /// <summary>
        /// フォルダ名リストのリスト()
        /// </summary>
        /// <remarks>
        /// fYフォルダ名にはn性があるので、「\\」「/」を含む文字列はフォルダ名P扱いしないのでご⑿⒆
        /// </remarks>
        public ArrayList arrFolderList
        {
            get
            {
                // 2018/04/10 内Hを求める 1/2(内Hのみ) START
                _arrFolderList.Clear();
                // 2018/04/10 内Hを求める 1/2(内Hのみ) END
                foreach (XmlNode xn in this.getXmlNodes(strFolderNameXPath))
                {
                    //フォルダ情螭螐・龌蜢Ń庾簑氓翱@
                    if (!String.IsNullOrEmpty(xn.InnerText))
                    {
                        // Only nodes with non-empty text get here; an empty FolderName is skipped
                        // and adds no entry.
                        CfgDvFolderBasic pic = new CfgDvFolderBasic();
                        pic.strFolderName = xn.InnerText;
                        foreach (XmlAttribute xatt in xn.Attributes)
                        {
                            // String.Compare with default arguments is case-sensitive, so only an
                            // attribute spelled exactly transferValue is used; without it the
                            // folder keeps its constructed transfer value.
                            if ((String.Compare(xatt.Name, strxAttributeTransferValue)) == 0)
                            {
                                uint ui;
                                if (!(uint.TryParse(xatt.Value, out ui)))
                                {
                                    // Text that is not a valid uint, such as "-1" or "abc",
                                    // becomes 2147483647 (int.MaxValue), not uint.MaxValue.
                                    ui = int.MaxValue;
                                }
                                pic.uiFolderNameTransferValue = ui;
                            }
                        }
                        _arrFolderList.Add(pic);
                    }
                }

                return _arrFolderList;
            }

            set
            {
                // The caller's list becomes the backing field itself, so a later read through the
                // getter clears and refills that same object.
                _arrFolderList = value;

                XmlElement pic;
                XmlNode xn = getXmlNode(strFolderNameListXPath);
                XmlDocument xd = xn.OwnerDocument;

                // The node is passed by reference, so removeChild may replace xn before the new
                // children are appended to it.
                this.removeChild(ref xn);

                // foreach casts each entry to CfgDvFolderBasic, so an entry of another type throws
                // InvalidCastException, and a null list throws NullReferenceException here.
                foreach (CfgDvFolderBasic fdb in _arrFolderList)
                {
                    pic = xd.CreateElement(strTagFolderName);
                    pic.InnerText = fdb.strFolderName;
                    pic.SetAttribute(strxAttributeTransferValue, fdb.uiFolderNameTransferValue.ToString());
                    xn.AppendChild(pic);
                }

                // Writes the rebuilt node back at the FolderNameList path; each folder is stored
                // as a FolderName element with its name as text and a transferValue attribute.
                this.setXmlNode(strFolderNameListXPath, xn);
            }
        }
        private ArrayList _arrFolderList = new ArrayList();

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="xmlDoc">
        /// XMLドキュメント。
        /// </param>
        public CfgDvElmtBasic(System.Xml.XmlDocument xmlDoc) : base(xmlDoc)
        {
        }
    }
}
