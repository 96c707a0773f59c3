using RichTextFormat.Log;
using System;
using System.Diagnostics.Contracts;

namespace RichTextFormat
{
    /// <summary>
    /// Few contexts that can be considered for text evaluatuion.
    /// </summary>
    public class RtfTags
    {
        /// <summary>
        ///     Rtf Tags which do not stand alone, and goes with some text.
        /// </summary>
        private static String[] strValTags =
        {
        // Skip Values
        /* A */@"\animtext", @"\ansicpg", @"\aup", /* B */ @"\bin", @"\binfsxn",
@"\binsxn", @"\bkmkcolf", @"\bkmkcoll", @"\bliptag", @"\blipuid",
@"\blipupi", @"\blue", @"\brdrart", @"\brdrcf", @"\brdrw", @"\brsp",
/* C */@"\cb", @"\cbpat", @"\cchs", @"\cellx", @"\cf", @"\cfpat",
@"\cgrid", @"\charscalex", @"\charscalex", @"\chcbpat", @"\chcfpat",
@"\chshdng", @"\clcbpat", @"\clcfpat", @"\clftsWidth", @"\clpadb",
@"\clpadfb", @"\clpadfl", @"\clpadfr", @"\clpadft", @"\clpadl", @"\clpadr",
@"\clpadt", @"\clshdng", @"\clwWidth", @"\colno", @"\cols", @"\colsr",
@"\colsx", @"\colw", @"\cpg", @"\crauth", @"\crdate", @"\cs", @"\cts",
@"\cufi", @"\culi", @"\curi", /* D */@"\deff", @"\deflang",
@"\deflangfe", @"\deftab", @"\dfrauth", @"\dfrdate", @"\dfrmtxtx",
@"\dfrmtxty", @"\dfrstart", @"\dfrstop", @"\dfrxst", @"\dghorigin",
@"\dghshow", @"\dghspace", @"\dgvorigin", @"\dgvshow", @"\dgvspace",
@"\dibitmap", @"\dn", @"\doctype", @"\dodhgt", @"\dpaendl", @"\dpaendw",
@"\dpastartl", @"\dpastartw", @"\dpcoa", @"\dpcodabs", @"\dpcodescent",
@"\dpcolength", @"\dpcooffset", @"\dpcount", @"\dpfillbgcb", @"\dpfillbgcg",
@"\dpfillbgcr", @"\dpfillbggray", @"\dpfillfgcb", @"\dpfillfgcg",
@"\dpfillfgcr", @"\dpfillfggray", @"\dpfillpat", @"\dplinecob", @"\dplinecog",
@"\dplinecor", @"\dplinegray", @"\dplinew", @"\dppolycount", @"\dpptx",
@"\dppty", @"\dpshadx", @"\dpshady", @"\dptxbxmar", @"\dpx", @"\dpxsize",
@"\dpy", @"\dpysize", @"\dropcapli", @"\dropcapt", @"\ds", @"\dxfrtext",
@"\dy", /* E */@"\edmins", @"\expnd", @"\expndtw",
/* F */@"\f", @"\faauto", @"\fbias", @"\fcharset", @"\fet", @"\ffdefres",
@"\ffhaslistbox", @"\ffhps", @"\ffmaxlen", @"\ffownhelp", @"\ffownstat",
@"\ffprot", @"\ffrecalc", @"\ffres", @"\ffsize", @"\fftype", @"\fftypetxt",
@"\fi", @"\fid", @"\fittext", @"\fn", @"\footery", @"\fosnum", @"\fprq",
@"\frelative", @"\fs", @"\ftnstart", /* G */@"\gcw", @"\green", @"\gutter",
@"\guttersxn", /* H */@"\headery",
@"\highlight", @"\hlfr", @"\hlinkbase", @"\hlloc", @"\hlsrc", @"\hr",
@"\hyphconsec", @"\hyphhotz", /* I */@"\id", @"\ilvl", @"\itap",
/* K */@"\kerning", @"\ksulang", /* L */@"\lang", @"\langfe", @"\langfenp",
@"\langnp", @"\level", @"\levelfollow", @"\levelindent", @"\leveljc",
@"\leveljcn",@"\levellegal", @"\levelnfc", @"\levelnfcn", @"\levelnorestart",
@"\levelold", @"\levelprev", @"\levelprevspace", @"\levelspace",
@"\levelstartat", @"\leveltemplateid", @"\leveltext", @"\li", @"\linemod",
@"\linestart", @"\linestarts", @"\linex", @"\linkval", @"\lin", @"\lisa", @"\lisb",
@"\listid",@"\listoverridecount", @"\listoverrideformat", @"\listoverridestart",
@"\listrestarthdn", @"\listsimple", @"\listtemplateid", @"\ls",
/* M */@"\margb", @"\margbsxn", @"\margl", @"\marglsxn", @"\margr", @"\margrsxn",
@"\margt", @"\margtsxn", @"\min", @"\mo", /* N */@"\nofchars", @"\nofcharsws",
@"\nofpages", @"\nofwords", /* O */@"\objalign", @"\objcropb", @"\objcropl",
@"\objcropr", @"\objcropt", @"\objh", @"\objscalex", @"\objscaley",
@"\objtransy", @"\objw", @"\outlinelevel", /* P */@"\paperh", @"\paperw",
@"\pgbrdropt", @"\pghsxn", @"\pgnhn", @"\pgnstart", @"\pgnstarts", @"\pgnx",
@"\pgny", @"\pgwsxn", @"\picbpp", @"\piccropb", @"\piccropl", @"\piccropr",
@"\piccropt", @"\pich", @"\pichgoal", @"\picscalex", @"\picscaley",
@"\picw", @"\picwgoal", @"\pmmetafile", @"\pncf", @"\pnf", @"\pnfs",
@"\pnindent", @"\pnlvl", @"\pnrauth", @"\pnrdate", @"\pnrnfc", @"\pnrpnbr",
@"\pnrrgb", @"\pnrstart", @"\pnrstop", @"\pnrxst", @"\pnsp", @"\pnstart",
@"\posnegx", @"\posnegy", @"\posx", @"\posy", @"\propname", @"\proptype",
@"\psz", /* R */@"\red", @"\revauth", @"\revauthdel", @"\revbar",
@"\revdttm", @"\revdttmdel", @"\revprop", @"\ri", @"\rin", /* S */@"\s",
@"\sa", @"\sb", @"\sbasedon", @"\sec", @"\sectdefaultcl", @"\sectexpand",
@"\sectlinegrid", @"\sectspecifycl", @"\sectspecifyl",
@"\shading", @"\shpbottom", @"\shpfblwtxt", @"\shpfhdr", @"\shpgrp",
@"\shpleft", @"\shplid", @"\shpright", @"\shprslt", @"\shptop",        
@"\shptxt", @"\shpwrk",@"\shpwr", @"\shpz",    @"\sl", @"\slmult",      
@"\snext", @"\softlheight", @"\staticval", @"\stextflow", @"\subdocument",
/* T */@"\tb", @"\tcf", @"\tcl", @"\tdfrmtxtBottom", @"\tdfrmtxtLeft",
@"\tdfrmtxtRight", @"\tdfrmtxtTop", @"\tposnegx", @"\tposnegy", @"\tposx",
@"\trftsWidthA", @"\trftsWidthB", @"\trftsWidth", @"\trgaph", @"\trleft",
@"\trpaddb", @"\trpaddfb", @"\trpaddfl", @"\trpaddfr", @"\trpaddft",
@"\trpaddl", @"\trpaddr", @"\trpaddt", @"\trrh", @"\trspdb", @"\trspdfb",
@"\trspdfl", @"\trspdfr", @"\trspdft", @"\trspdl", @"\trspdr", @"\trspdt",
@"\trwWidthA", @"\trwWidthB", @"\trwWidth", @"\tx", /* U */@"\uc", @"\ulc", @"\u",
@"\up", /* V */@"\vern", @"\version", @"\viewkind", @"\viewscale", @"\viewzk",
/* W */@"\wbitmap", @"\wbmbitspixel", @"\wbmplanes", @"\wbmwidthbytes",
@"\windowcaption", @"\wmetafile",/* X */@"\xef",
/* Y */@"\yr"};

        /// <summary>
        ///     Rtf Tags which are Destination in nature, and should not be printed.
        /// </summary>
        private static String[] strDestTags =
        { @"\aftncn", @"\aftnsep", @"\aftnsepc", @"\annotation", @"\atnauthor",
@"\atnicn", @"\atnid", @"\atnref", @"\atntime", @"\atrfend", @"\atrfstart",
@"\author", @"\background", @"\bkmkend", @"\bkmkstart", @"\buptim",
@"\category", @"\colortbl", @"\comment", @"\company", @"\creatim",
@"\datafield", @"\do", @"\doccomm", @"\docvar", @"\dptxbxtext", @"\falt",
@"\fchars", @"\ffdeftext", @"\ffentrymcr", @"\ffexitmcr", @"\ffformat",
@"\ffhelptext", @"\ffl", @"\ffname", @"\ffstattext", @"\field", @"\file",
@"\filetbl", @"\fldinst", @"\fldrslt", @"\fldtype", @"\fname", @"\fontemb",
@"\fontfile", @"\fonttbl", @"\footer", @"\footerr", @"\footerf", @"\footerl",
@"\footnote", @"\formfield", @"\ftncn", @"\ftnsep", @"\ftnsepc", @"\g",
@"\gridtbl", @"\headerr", @"\header", @"\headerf", @"\headerl", @"\htmltag",
@"\info", @"\keycode", @"\keywords", @"\lchars", @"\levelnumbers", @"\listname",
@"\listtext", @"\manager", @"\mhtmltag", @"\nesttableprops", @"\nextfile",
@"\nonesttables", @"\objalias", @"\objclass", @"\objdata", @"\object",
@"\objname", @"\objsect", @"\objtime", @"\operator", @"\panose", @"\picprop",
@"\pict", @"\pn", @"\pnseclvl", @"\pntext", @"\pntxta", @"\pntxtb", @"\printim",
@"\private", @"\pwd", @"\pxe", @"\result", @"\revtbl", @"\revtim", @"\rxe",
@"\shppict", @"\nonshppict", @"\stylesheet", @"\subject", @"\tc", @"\template",
@"\title", @"\txe", @"\ud", @"\upr", @"\urtf", @"\userprops", @"\xe" };

        /// <summary>
        /// Symbols that are to be treated as text
        /// </summary>
        private static String[] strSymbols = 
        {
@"\'", /* Special characters expressed as hexadecimal symbols */
@"\-", /* Optional hyphen */
@"\*", @"\:", /* Subentry in an index entry */
@"\\", /* Backslash */
@"\_", /* Non breaking hyphen */
@"\{", /* Left brace */
@"\|", /* Formula character */
@"\}", /* Right brace */
@"\~", /* Non breaking space */
        };

        /// <summary>
        /// Control words that stand for a single dash character;
        /// ConvertSpecialCharControlWordToText maps each entry to its text form.
        /// </summary>
        private static String[] strSplCharCtlWord =
        {
            /* Endash */@"\endash",
            /* Emdash */@"\emdash"
        };
        
        /// <summary>
        ///     Rtf Tag groups are True, if the given text belongs to tags that are treated
        ///     as Values and not Text. This method compares the given text against known
        ///     singled tags and Tag groups, such as Value Tags, Single Tags and Destinations.
        /// </summary>
        /// <param name="strTag">
        ///     string value of the token, excepted to be found as Tag Group.
        /// </param>
        /// <returns>
        ///     True, if the given text is part of Tag that are treated as Values.
        ///     Flase, if the given text is not part of Tags that are treated as Values.
        /// </returns>
        public static bool IsValue (string strTag)
        {
            // Linear scan over the value-tag table; the match is exact and case-sensitive after
            // trimming, so "\lang1033" does not match "\lang" and only a bare control word is
            // recognized.
            for (int nTag = 0; nTag < strValTags.Length; nTag++)
            {
                // The token is trimmed on every pass, so a null strTag throws here rather than
                // returning false.
                if (strTag.Trim() == strValTags[nTag])
                    return true;
            }
            // Unknown or empty tags are not values.
            return false;
        }

        /// <summary>
        /// True only for the exact words "\endash" and "\emdash" after trimming surrounding
        /// whitespace.
        /// </summary>
        public static bool IsSpecialCharControlWord(string strTag)
        {
            // Same exact, case-sensitive comparison as IsValue, against the dash table.
            for (int nTag = 0; nTag < strSplCharCtlWord.Length; nTag++)
            {
                if (strTag.Trim() == strSplCharCtlWord[nTag])
                    return true;
            }
            // Any other control word, including one with a numeric parameter, returns false.
            return false;
        }


        /// <summary>
        ///     Rtf Tag groups are True, if the given text belongs to Destination Tags that
        ///     should not be considered for value extraction. This method compares the given 
        ///     text against known singled Destinations, that are to be ignored during evaluation. 
        /// </summary>
        /// <param name="strTag">
        ///     string value of the token, excepted to be found as Destination.
        /// </param>
        /// <returns>
        ///     True, if the given text is part of Tag that are treated as Destinations.
        ///     False, if the given text is not part of Tags that are treated as Destinations.
        /// </returns>
        public static bool IsDestination(string strTag)
        {
            // Exact match against the destination table; a destination word followed by a
            // parameter or text in the same token will not match.
            for (int nTag = 0; nTag < strDestTags.Length; nTag++)
            {
                // Trimming lets a token that carries its delimiting space, such as "\fonttbl ",
                // still match.
                if (strTag.Trim() == strDestTags[nTag])
                    return true;
            }
            // Tokens not listed are treated as printable content by callers.
            return false;
        }

        /// <summary>
        /// Matches only the two-character symbol forms; "\'ba" with its hex digits is longer than
        /// "\'" and so returns false.
        /// </summary>
        public static bool IsSymbol (string strTag)
        {
            for (int nTag = 0; nTag < strSymbols.Length; nTag++)
            {
                // Comparison is after trimming, so "\~ " also matches "\~".
                if (strTag.Trim () == strSymbols[nTag])
                    return true;
            }
            // Anything other than the listed symbols is not a symbol.
            return false;
        }
    }

    /// <summary>
    /// This is to defind a special character node. 
    /// Special character node points to control word inside, so alteast one control 
    /// word should follow. 
    /// It is used only to emit this node to the backend controls.
    /// </summary>
    class sSpecialCharNode : RichTextTreeNode
    {
        /// <summary>
        /// The wrapped node stays the owner of the evaluated text; this node forwards reads and
        /// writes to it.
        /// </summary>
        RichTextTreeNode _nodeInner;

        /// <summary>
        /// The base text is passed empty because both texts are filled in from the inner node
        /// below.
        /// </summary>
        public sSpecialCharNode (RichTextTreeNode nodeInner)
            : base (RichTextNodeType.SpecialCharacter, "")
        {
            _nodeInner = nodeInner;
            // Keeps the raw "\'##" form so the node can be written back unchanged.
            this._strNodeText = nodeInner.NodeText;
            // Decodes the hex digits after "\'" into one character; a token that is not "\'" plus
            // hex makes int.Parse throw from this constructor.
            this._strNodeEvalText = 
                RichTextUtilility.SplCharFromRtfTag (nodeInner.NodeText);
        }

        /// <summary>
        /// Forwarding means a value set through this node changes the inner node, and a read never
        /// returns the decoded text stored above.
        /// </summary>
        public override string EvaluatedNodeText
        {
            get
            {
                // Returns the inner node's text, not the _strNodeEvalText set in the constructor.
                return _nodeInner.EvaluatedNodeText;
            }
            set
            {
                // Writes go to the inner node so both views stay in step.
                _nodeInner.EvaluatedNodeText = value;
            }
        }
    }

    /// <summary>
    /// Pairs a node with a copy of its text taken at a point in time, so the text can be compared
    /// or restored later.
    /// </summary>
    public class RichTextTreeNodeState
    {
        string _strNodeText;
        RichTextTreeNode _nodeRef;

        public RichTextTreeNodeState (RichTextTreeNode node)
        {
            // The node is held by reference; only the text is snapshotted.
            _nodeRef = node;
            // Captured now, so later edits to EvaluatedNodeText do not change SavedNodeText.
            this._strNodeText = node.EvaluatedNodeText;
        }

        /// <summary>
        /// Lets the caller record text other than the node's current evaluated text.
        /// </summary>
        public RichTextTreeNodeState(RichTextTreeNode node, string strNodeText)
        {
            // Stored as given; null is accepted.
            this._strNodeText = strNodeText;
            this._nodeRef = node;
        }

        /// <summary>
        /// The same node instance passed in, not a copy.
        /// </summary>
        public RichTextTreeNode Node
        {
            get
            {
                return this._nodeRef;
            }
        }

        /// <summary>
        /// The text as it was when this state was created.
        /// </summary>
        public string SavedNodeText
        {
            get
            {
                return this._strNodeText;
            }
        }
    }
}
