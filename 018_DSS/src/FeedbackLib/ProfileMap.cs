/*
 * Holds fixed lookup tables that pair XPath expressions, all rooted at a DOCUMENT element, with
 * keyword strings, stored as lists of AnonymizeStruct. The lists are static and built once with
 * the class, so every caller shares the same instances. Readonly fixes only the field reference,
 * so the list contents can still change.
 */
using System.Collections.Generic;
using System.IO.Compression;
using System.Xml.Serialization;

namespace DSS.FeedbackLib
{
    public static partial class ProfileMap
    {
        /// <summary>
        /// Each entry pairs a descendant-axis XPath with a Keyword. Three entries sit under
        /// Z_NO_03_PARTNER, each ending at a different element: Z_COM_NO, Z_NO and Z_BJKSTATUS.
        /// </summary>
        public static readonly List<AnonymizeStruct> _keyXPathMap = new List<AnonymizeStruct>
        {
            new AnonymizeStruct{ XPath = "//DOCUMENT//Z_WEB_REFERENCE//Z_WR_VALUE", Keyword = "ZWKNWEHSG0110" },
            new AnonymizeStruct{ XPath = "//DOCUMENT//Z_NO_03_PARTNER//Z_COM_NO", Keyword = "RB8590" },
            new AnonymizeStruct{ XPath = "//DOCUMENT//Z_NO_03_PARTNER//Z_NO", Keyword = "ZWKNAGEBII0210" },
            new AnonymizeStruct{ XPath = "//DOCUMENT//Z_CURRENCY_RATE_DETAILS", Keyword = "ZWKJKURSDTL0400" },
            new AnonymizeStruct{ XPath = "//DOCUMENT//Z_NO_12_PARTNER//Z_COM_NO", Keyword = "ZWKJKPARTNER0610" },
            new AnonymizeStruct{ XPath = "//DOCUMENT//Z_NO_03_PARTNER//Z_BJKSTATUS", Keyword = "ZWKJKSTATUS0830" },
        };

        /// <summary>
        /// Here Keyword holds a tag-like value; Z_AGT repeats a step of its own path. The
        /// Z_NO_03_PARTNER//Z_COM_NO path also appears in _keyXPathMap, but with a different
        /// keyword.
        /// </summary>
        public static readonly List<AnonymizeStruct> _parentXPathMap = new List<AnonymizeStruct>
        {
            new AnonymizeStruct{ XPath = "//DOCUMENT//Z_NO_08_RATEDETAIL//Z_AGT//Z_AGT_INFO", Keyword = "Z_AGT" },
            new AnonymizeStruct{ XPath = "//DOCUMENT//Z_NO_03_PARTNER//Z_COM_NO", Keyword = "Z_No_03" },
            new AnonymizeStruct{ XPath = "//DOCUMENT//Z_NO_07_CARGO//Z_CMD_INFO", Keyword = "Z_No_07" },
            new AnonymizeStruct{ XPath = "//DOCUMENT//Z_NO_22_FREETIMECOMPUTE", Keyword = "Z_No_22" },
            new AnonymizeStruct{ XPath = "//DOCUMENT//Z_NO_13_FREECARGO", Keyword = "Z_No_13" },
            new AnonymizeStruct{ XPath = "//DOCUMENT//Z_NO_10_BLVOYAGE", Keyword = "Z_No_10" },
        };

        public static readonly List<AnonymizeStruct> _customXPathMap = new List<AnonymizeStruct>
        {
            new AnonymizeStruct()
            {
                // The last step uses a single slash, so it matches only Browse elements that are
                // direct children of Application.
                XPath = "//DOCUMENT//TargetFolder//UserInputList//Application/Browse",
                KeywordNode = "Name"
            }
        };

        public static readonly List<AnonymizeStruct> _parentCustomFolderXPathMap = new List<AnonymizeStruct>
        {
            new AnonymizeStruct{ XPath = "//DOCUMENT//TargetFolder//TargetDoc//TemplateRecApplication", Keyword = "TargetFolder" },
        };

        public static readonly List<AnonymizeStruct> _customCustomFolderXPathMap = new List<AnonymizeStruct>
        {
            new AnonymizeStruct
            {
                // This matches Application elements at any depth under UserInputList, which
                // includes the parents of the Browse nodes selected by _customXPathMap.
                XPath = "//DOCUMENT//TargetFolder//UserInputList//Application",
                Keyword = "TemplateRecApplication"
            }
        };
    }
}
