using System;
using RichTextFormat.Log;
using System.Diagnostics.Contracts;
using System.Text;
using System.Globalization;

namespace RichTextFormat
{
    /// <summary>
    /// Static helpers used while reading and writing the rich text tree: tag tests, character
    /// conversion, language ids, code page, bookmark cleanup and section extraction.
    /// </summary>
    public class RichTextUtilility
    {
        #region Language Constants
        /// <summary>
        /// Windows locale ids as they appear after "\lang" in the document.
        /// </summary>
        public const int LangId_Japanese = 1041;
        public const int LangId_USEnglish = 1033;
        public const int LangId_UKEnglish = 2057;
        public const int LangId_AusEnglish = 3081;
        #endregion

        /// <summary>
        /// Delegates to RtfTags so both classes share one table of dash control words.
        /// </summary>
        public static bool IsSpecialCharControlWord(string strText)
        {
            return RtfTags.IsSpecialCharControlWord(strText);
        }

        /// <summary>
        /// Inverse of the first two replacements in ConvertWhiteSpacesToRTF; the compare is exact,
        /// so a trailing space gives an empty result.
        /// </summary>
        public static string ConvertSpecialCharControlWordToText(string strTag)
        {
            // Unrecognized tags yield an empty string rather than null.
            string strSpecialCharText = "";

            // Check for Endash.
            if (strTag == @"\endash")
                strSpecialCharText = "–";
            else if (strTag == @"\emdash")
                strSpecialCharText = "—";

            // The caller gets "" for anything other than the two dash words.
            return strSpecialCharText;
        }

        /// <summary>
        /// Any control word beginning with "\lang" counts, including "\langfe" and "\langnp", not
        /// only "\lang".
        /// </summary>
        public static bool IsLangSwitch(RichTextTreeNode nodeToTest)
        {
            // NodeText is trimmed before the prefix test so leading spaces do not hide the switch.
            if (nodeToTest.NodeType == RichTextNodeType.Control &&
                        nodeToTest.NodeText.Trim().StartsWith(@"\lang"))
            {
                // The node is a language switch; its number is read by ReadLangId or ParseLangId.
                return true;
            }
            // Text and group nodes never count as language switches.
            return false;
        }

        /// <summary>
        /// Returns 0 when the text after "\lang" is not a plain integer.
        /// </summary>
        public static int ReadLangId(RichTextTreeNode nodeLang)
        {
            // 0 is the fallback; it matches none of the language constants above.
            int nLangID = 0;
            // Failures are logged and swallowed so one bad language token does not stop parsing.
            try
            {
                // "\lang1033" becomes "1033" and parses to 1033; for "\langfe1041" the leftover
                // "fe1041" fails to parse and 0 is returned. Int32.Parse allows surrounding
                // whitespace, so a trailing space is fine.
                nLangID = Int32.Parse(nodeLang.NodeText.Replace(@"\lang", ""));
            }
            catch (Exception ex)
            {
                // Logged as an error; the method still returns 0.
                VRLog.Output(VRLog.LogType.Error, "RichTextUtilility",
                                "ReadLangId", ex.Message);
            }

            // Either the parsed id or 0.
            return nLangID;
        }

        /// <summary>
        /// True only for US (1033), UK (2057) and Australian (3081) English.
        /// </summary>
        public static bool IsLangEnglish (int nLangId)
        {
            return (nLangId == LangId_AusEnglish || 
                nLangId == LangId_UKEnglish ||
                nLangId == LangId_USEnglish);
        }

        /// <summary>
        /// Wide chracters are for language.
        /// </summary>
        public static bool IsWideChar(string strRtfCtlWord)
        {
            // Wide Chracters are of 4 characters length.
            bool bWideChar = false;
            // Exactly four trimmed characters containing "\'", e.g. "\'ba"; "\'b" or "\'ba\'c1"
            // fail. The Contains test runs on the untrimmed text.
            if ((strRtfCtlWord.Trim().Length == 4) && strRtfCtlWord.Contains(@"\'"))
            {
                // First two characters are reverser slash and a single quote.
                // And other two characters are HEX Codes reprensenting the special character.
                bWideChar = true;
            }

            // False for any other length, even if it contains "\'".
            return bWideChar;
        }
        
        /// <summary>
        /// To evaluate if a given string is a number or not.
        /// </summary>
        public static bool IsNumber (String strText)
        {
            // The parsed value is discarded; only success matters.
            int ans = 0;
            // Allows a leading sign and surrounding whitespace, so " -12" counts as a number.
            return int.TryParse(strText, out ans);
        }

        public static bool IsUnicodeChar(string strNodeText)
        {
            // Found a Unicode character.
            // Example \u9391? 
            if (strNodeText.StartsWith(@"\u") &&
                strNodeText.Length == 6 &&
                IsNumber (strNodeText.Substring (2)))
            {
                // A four-digit code point; GetUnicodeValue can convert it.
                return true;
            }

            // Any other shape is not handled as a Unicode escape here.
            return false;
        }

        /// <summary>
        /// Expects input that passed IsUnicodeChar; other text can make Convert.ToInt32 throw.
        /// </summary>
        public static char GetUnicodeValue(string strNodeText)
        {
            // Found a Unicode character.
            // Example \u9391? 
            strNodeText = strNodeText.Replace(@"\u", "");
            return (char)System.Convert.ToInt32(strNodeText);
        }

        /// <summary>
        /// To parse the token string to evaluate if the ctl - Unicode 
        /// character is actually a special character wide character.
        /// This token is known to be a Unicode character \uxxxxx/"
        /// </summary>
        /// <param name="strNodeText"></param>
        /// <returns></returns>
        public static String SplCharFromRtfTag(string strNodeText)
        {
            // To separate the trailing whitespace's.
            string strTrimmedText = strNodeText.Trim();
            // Whitespace trailing the control word is kept so it can be appended back after the
            // decoded character.
            string strExtraText = "";
            // Only trailing whitespace is kept; Trim also drops leading whitespace, and the
            // Substring below assumes there is none.
            if (strNodeText.Length > strTrimmedText.Length)
            {
                // For "\'ba  " this is the two trailing spaces.
                strExtraText = strNodeText.Substring(strTrimmedText.Length);
            }

            // Remove the "\'" part.
            strTrimmedText = strTrimmedText.Replace(@"\'","");
            // "\'ba" becomes "ba", hex 0xBA = 186, the char with that code. Non-hex text throws
            // FormatException to the caller.
            return (((char)int.Parse(strTrimmedText, 
                                    NumberStyles.HexNumber)).ToString() + strExtraText);
        }
        
        /// <summary>
        /// The three characters that must be escaped with a backslash in document text.
        /// </summary>
        public static bool IsRtfSplChar (char ch)
        {
            // Any other character, including control characters, is emitted as is by the callers.
            switch (ch)
            {
                case '\\':
                case '{':
                case '}':
                    // Callers prefix these with "\" so they are not read as syntax.
                    return true;
            }
            // Not a syntax character.
            return false;
        }
      
        /// <summary>
        /// This method detects a Wide Character Node.
        /// Rtf Control Word is \'##, and Example of WC Nodes are 
        /// \'4d\'61, \'c1\'04. Generally WC appears as \'##\'## combination. 
        /// Hence this method checks for those control word groups.
        /// </summary>
        public static bool IsWideCharNode(RichTextTreeNode nodeToCheck)
        {
            // False unless both this node and the next sibling look like hex escapes.
            bool bWideChar = false;
            // Trimmed so a delimiting space does not affect the length check.
            string strNodeText = nodeToCheck.NodeText.Trim();
            // A last child has no next sibling; "" then fails the length test below.
            string strNextNodeText = (nodeToCheck.NextSibling != null) ?
                nodeToCheck.NextSibling.NodeText.Trim() : "";

            // \' + ##\' + ##
            if ((strNodeText.Length == 4) && strNodeText.Contains(@"'") &&
                    (strNextNodeText.Length >= 4) && strNextNodeText.Contains(@"'"))
            {
                // \'## stands for a control word.
                bWideChar = true;
            }
            // Only the first of a pair reports true; the second is judged against its own
            // following sibling.
            return bWideChar;
        }

        /// <summary>
        /// Always returns false whatever node is passed.
        /// </summary>
        public static bool IsSplCharNode(RichTextTreeNode nodeToCheck)
        {
            // No node is ever classified as a special-character node here.
            return false;
        }
       
       /// <summary>
        /// This returns true for intermediate/empty Values
        /// </summary>
        
    public static bool TextTokenGet_CanIgnoreTextNode (RichTextTreeNode nodeToCheck)
        {
            // Do not return text, if the text was under skip-node.
            // This appears as, "Text" appears as a ctl-sibling;
            if (nodeToCheck == null)
                return true;

            // Evaluation is for Text Node.
            if (nodeToCheck.NodeType != RichTextNodeType.Text)
                return false;

            // A text token whose preceding sibling is a value control word is that word's
            // argument, not document text.
            if (nodeToCheck.PreviousSibling != null)
            {
                // Check if the node has a skip tag as its parent.
                if (nodeToCheck.PreviousSibling.NodeType == RichTextNodeType.Control &&
                    RtfTags.IsValue(nodeToCheck.PreviousSibling.NodeText.Trim()))
                    return true;

            }
            // Text with no value word before it, or a first child, is kept.
            return false;
        }

        /// <summary>
        /// This checks to ignore group nodes. This returns true for nodes inside Destination
        /// nodes and hence can be ignored.
        /// </summary>
        public static bool TextTokenGet_CanIgnoreGroup (RichTextTreeNode treeNode)
        {
            // Only groups can be skipped as a whole; other node types return false.
            if (treeNode.NodeType != RichTextNodeType.Group)
                return false;

            // A group led by a symbol such as "\*" or by a destination word holds no printable
            // text.
            if (treeNode.Children.First != null)
            {
                if (RtfTags.IsSymbol(treeNode.Children.First.NodeText))
                    return true;

                else if (RtfTags.IsDestination(treeNode.Children.First.NodeText))
                    return true;
            }
            // An empty group has no first child, so this test is skipped for it.
            if (treeNode.Children.First != null && treeNode.Children.First.NextSibling != null)
            {
                // Covers groups written as "{\* \destination ...}" where the destination word
                // comes second.
                RichTextTreeNode secondnode = treeNode.Children.First.NextSibling;
                if (RtfTags.IsDestination(secondnode.NodeText))
                    return true;
            }

            // The group contains printable content.
            return false;
        }

        /// <summary>
        ///     When writing the evaluated text to RTF document, the "\n" has to be 
        /// represented as "\par\r" in an rtf document. Also to Add Tabs ("\t" has 
        /// to be represented as "\tab ".(Please consider the whitespace at the end).
        /// </summary>
        public static string ConvertWhiteSpacesToRTF(string strText)
        {
            // Dashes are written as control words before the newline and tab replacements; each
            // replacement ends with a space or newline that ends the control word.
            return (strText.Replace(@"—", @"\emdash ").
                Replace(@"–", @"\endash ").
                    Replace("\n", @"\par" + Environment.NewLine).
                    Replace("\t", @"\tab "));
        }

        /// <summary>
        ///     This checks if the given character is a Spl-Char.
        /// RTF has predefined set of characters that has to be expressed as
        /// hex-decimal values. For example, "º" is represeted as \'ba in the RTF
        /// document. Hence while writing this text back, such characters has to be
        /// converted first.
        /// </summary>
        /// <param name="ch">character to be tested.</param>
        /// <returns>True, if the charcater falls under special charcters that has to 
        /// be represented as '\##'.
        /// False, if the given character is a regular Alpha-Numeric character.</returns>
        public static bool IsSpecialCharAscii (char ch)
        {
            // Characters 128 to 255 are written as "\'" plus lowercase hex, e.g. 'º' (186) gives
            // "\'ba". ASCII passes through.
            if ((ch > 127) && (ch <= 255))
                return true;
            return false;
        }

        /// <summary>
        /// Above 255 the character cannot be expressed with one "\'" byte.
        /// </summary>
        public static bool IsUnicodeChar (char ch) 
        {
            // Code 256 and up; surrogate halves also count and are each written separately.
            if (ch > 255)
                return true;
            return false;
        }

        /// <summary>
        ///     Convert the given text to RTF form. Depending on the output document encoding,
        /// some of the charcter has to be changed to their Rtf Equivalent forms.
        /// Example: The character º has hex value of '\'ba' in ANSI encoding. Converting the 
        /// returned string to Text will display the same character itself.
        /// </summary>
        /// <param name="strText">Text to be converted to RTF form.</param>
        /// <param name="oEncoding">Output document encoding.</param>
        /// <returns>Returns a string value in RTF text form.</returns>
        public static string ConvertSpecialSymbolsToRTF (string strText, Encoding oEncoding)
        {
            // Each character is appended to a new string, so time grows quadratically with the
            // text length.
            String strEvalString = "";
            if (oEncoding == null)
                return ConvertSpecialSymbolsToRTF(strText);

            // The bytes are only checked for null; conversion below works on strText itself.
            byte [] arByteText = Encoding.Unicode.GetBytes (strText);
            if (arByteText == null)
                return strText;

            // Convert the given characters.
            char chCurrent;
            int nIndex = 0;
            while (nIndex < strText.Length)
            {
                // The char is used as it is; Convert.ToChar on a char does not change it.
                chCurrent = Convert.ToChar (strText[nIndex]);

                if (IsSpecialCharAscii (chCurrent))
                {
                    // "{0:x}" gives no leading zero, though the range 128..255 always makes two
                    // hex digits.
                    strEvalString += @"\'" + String.Format ("{0:x}", Convert.ToInt32(chCurrent));
                }
                else if (IsUnicodeChar (chCurrent))
                {
                    strEvalString += @"\u" + ((Convert.ToInt32 (chCurrent)).ToString () + "?");
                }
                else if (IsRtfSplChar (chCurrent))
                {
                    // Backslash and braces become "\\", "\{" and "\}".
                    strEvalString += @"\" + chCurrent.ToString ();
                }
                else
                    strEvalString += chCurrent.ToString ();

                // Exactly one character is consumed per pass.
                nIndex++;
            }

            // The oEncoding value is only checked for null; it does not change the output.
            return strEvalString;
        }
        
       /// <summary>
        ///     Convert the given text to RTF form.
        /// Example: The character º has hex value of '\'ba'. Converting the 
        /// returned string to Text will display the same character itself, in rtf document form.
        /// </summary>
        /// <param name="strText">Text to be converted to RTF form.</param>
        /// <returns>Returns a string value in RTF text form.</returns>
        public static string ConvertSpecialSymbolsToRTF (string strText)
        {
            // Characters above 255 are copied unescaped here, unlike the overload that takes an
            // encoding.
            String strEvalString = "";
            // A failure, e.g. null input, returns the original text and logs instead of throwing.
            try
            {
                // Local alias; null strText throws on Length below and is caught.
                string txt = strText;

                // Walks the text one UTF-16 unit at a time.
                int nIndex = 0;
                while (nIndex < txt.Length)
                {
                    // Each unit is classified once per pass.
                    char chCurrent = txt[nIndex];

                    if (IsSpecialCharAscii(chCurrent))
                    {
                        // 128..255 become "\'" plus two lowercase hex digits, e.g. 233 gives
                        // "\'e9".
                        strEvalString += @"\'" + String.Format("{0:x}", 
                                                Convert.ToInt32(chCurrent));
                    }
                    else if (IsRtfSplChar(chCurrent))
                    {
                        // Escapes the three syntax characters so the result parses back to the
                        // same text.
                        strEvalString += @"\" + chCurrent.ToString();
                    }
                    else
                        strEvalString += chCurrent.ToString();

                    // Advances one unit per pass.
                    nIndex++;
                }
            }
            catch (Exception ex)
            {
                // On error the raw input is returned, not a partial result.
                strEvalString = strText;

                // Log the error with a function.
                VRLog.Output(VRLog.LogType.Error, "RichTextUtility",
                    "ConvertSpecialSymbolsToRTF", ex.Message);
            }
            // The escaped text, or the input when an error occurred.
            return strEvalString;
        }
        
        /// <summary>
        /// Differs from ReadLangId in using Convert.ToInt32, which returns 0 for null text instead
        /// of throwing.
        /// </summary>
        public static int ParseLangId(string strNodeText)
        {
            // 0 is returned when the remainder is not an integer.
            int nLangId = 0;
            // Every "\lang" in the text is removed, not just the prefix; "\langfe1041" leaves
            // "fe1041" and gives 0.
            strNodeText = strNodeText.Replace(@"\lang", "");
            // Parse errors are logged, never thrown.
            try
            {
                // Convert.ToInt32 parses in the current culture.
                nLangId = Convert.ToInt32 (strNodeText);
            }
            catch (Exception ex)
            {
                // Log the error with a function.
                VRLog.Output(VRLog.LogType.Error, "RichTextUtility",
                    "ParseLangId", ex.Message);
            }

            // Parsed id or 0.
            return nLangId;
        }

        /// <summary>
        /// Matches groups written as "{\*\bkmkstart label}": "\*" first and "\bkmkstart" second.
        /// </summary>
        public static bool IsBookmarkStartNode(RichTextTreeNode nodeToCheck)
        {
            // Count > 1 guarantees a second child, so reading NextSibling is safe.
            if ((nodeToCheck.Children.Count > 1) &&
                (nodeToCheck.Children.First.NodeText == @"\*") &&
                (nodeToCheck.Children.First.NextSibling.NodeText.Trim() == @"\bkmkstart"))
            {
                // The label is the third child; see GetBookmarkLabel.
                return true;
            }

            // Any other group or node is not a bookmark start.
            return false;
        }

        /// <summary>
        /// Same layout as the start test, with "\bkmkend" as the second child.
        /// </summary>
        public static bool IsBookmarkEndNode(RichTextTreeNode nodeToCheck)
        {
            // The "\*" comparison is untrimmed, while the second child is trimmed.
            if ((nodeToCheck.Children.Count > 1) &&
                (nodeToCheck.Children.First.NodeText == @"\*") &&
                (nodeToCheck.Children.First.NextSibling.NodeText.Trim() == @"\bkmkend"))
            {
                // Group is "{\*\bkmkend label}".
                return true;
            }

            // Not a bookmark end.
            return false;
        }

        /// <summary>
        /// Returns null when the file cannot be read, has no "ansicpg", or names an unknown code
        /// page.
        /// </summary>
        public static Encoding GetEncodingFromRTFFile(string sRTFPath)
        {
            // Null is the failure result; callers then fall back to escapes that do not depend on
            // the encoding.
            Encoding oEncoding = null;
        
            // Held outside the try so it can be closed after a failure.
            System.IO.TextReader tRead = null;

            try
            {
                // Initialize the Text Reader.
                tRead = new System.IO.StreamReader(sRTFPath);

                // Read the contents.
                string strData = tRead.ReadToEnd();

                // Find the Encoding information.
                int nPos = strData.IndexOf("ansicpg") + 7;
                // When "ansicpg" is missing, IndexOf returns -1 and nPos becomes 6, so the search
                // starts near the top of the file and yields a wrong substring or an exception.
                int nDelPos = strData.IndexOf(@"\", nPos);

                // For "\ansicpg1252\" this is "1252"; the number must be followed directly by a
                // backslash.
                string strEncoding = strData.Substring(nPos, (nDelPos - nPos));
                // 1252 gives the Windows Latin-1 code page; an unknown number throws and is
                // logged.
                oEncoding = Encoding.GetEncoding(Convert.ToInt32(strEncoding));

                // Close the reader.
                tRead.Close();
                // Cleared so the close after the catch does not run a second time.
                tRead = null;
            }
            catch (Exception ex)
            {
                // Log the error with a function.
                VRLog.Output(VRLog.LogType.Error, "RichTextUtility",
                    "GetEncodingFromRTFFile", ex.Message);
            }

            // Just check if we need to close the reader.
            if (tRead != null)
                tRead.Close();

            // The code page encoding, or null on any error.
            return oEncoding;
        }

        /// <summary>
        /// Depth-first search that stops at the first node whose evaluated type is text.
        /// </summary>
        public static bool HasDocumentText (RichTextTreeNode nodeToCheck)
        {
            // A node with no children and no text gives false.
            bool bTextFound = false;

            // Uses EvaluatedNodeType, so a node that evaluates to text counts even when its raw
            // type differs.
            if (nodeToCheck.EvaluatedNodeType == RichTextNodeType.Text)
                return true;

            // Children are visited in order; recursion depth follows group nesting.
            for (int nNode = 0; nNode < nodeToCheck.Children.Count; nNode++)
            {
                // Each child subtree is searched completely before the next one.
                bTextFound = RichTextUtilility.HasDocumentText (nodeToCheck.Children.GetAt(nNode));
                // Stops at the first text found.
                if (bTextFound)
                    break;
            }

            // True if any descendant evaluates to text.
            return bTextFound;
        }

        /// <summary>
        /// Deletes the nodes of a bookmark together with the content after it when no document text
        /// lies before the next bookmark.
        /// </summary>
        public static void RemoveEmptyBookmarks (RichTextDocument rtfDoc)
        {
            // The iterator yields bookmarks in document order, and Next is called twice for each
            // bookmark, as in the other section readers.
            BookmarkIterator bIt = new BookmarkIterator(rtfDoc.RootNode);
            // bkStart and bkEnd hold the values returned by the two Next calls that make up one
            // step.
            RichTextBookmark bkStart = null, bkEnd = null;

            RichTextTreeNode bkStartNode, bkEndNode, node;
            String bkLabel;
            bool bIsEmpty;

            // Computed once, before any nodes are removed.
            bool bNoText = (rtfDoc.GetText().Length == 0); // Document is text-less.
            // Reset on every pass below.
            bool bRemoveBookmark = true;
            // Prime the first step; with no bookmarks the loop never runs.
            bkStart = bIt.Next();
            if (bkStart != null)
            {
                // The second Next of the step; nothing is checked here beyond null.
                bkEnd = bIt.Next();
            }

            // Runs while both calls of the last step returned a bookmark.
            while (bkStart != null && bkEnd != null)
            {
                // Saved before advancing, because bkStart is replaced below.
                bkStartNode = bkStart.ActualNode;
                // Label of the bookmark being judged.
                bkLabel = bkStart.Label;

                // Forward the bReader to the next bookmark.
                bkStart = bIt.Next();
                // Second Next of the following step.
                bkEnd = bIt.Next();

                // By default every bookmark is a candidate.
                bRemoveBookmark = true;
                // In a document with text, "vrsection" bookmarks are always kept; in a document
                // without text they can be removed too.
                if (!bNoText) //Document not text-less.
                                // If the document is text less, there is no need to check for bookmark contents.
                    bRemoveBookmark = (bkLabel != "vrsection");

                // A following bookmark exists, so the range is bounded by it.
                if (bkStart != null && bkEnd != null)
                {
                    // Only candidate bookmarks have their range scanned.
                    if (bRemoveBookmark)
                    {
                        // The next bookmark's node marks the end of the range.
                        bkEndNode = bkStart.ActualNode;

                        // Just check the text between two bookmarks.
                        node = bkStartNode.NextSibling;
                        // Stays true unless any node in the range holds text.
                        bIsEmpty = true;

                        // Check till we encounter the end of the bookmark.
                        while (node != null && node != bkEndNode)
                        {
                            // The scan keeps going after a hit; only the flag matters.
                            if (RichTextUtilility.HasDocumentText(node))
                            {
                                // Found non-empty text, between the bookmarks.
                                bIsEmpty = false;
                            }

                            // When bkEndNode is not a later sibling, the scan stops at the end
                            // of the parent.
                            node = node.NextSibling;
                        }

                        // Only ranges without text are removed.
                        if (bIsEmpty)
                        {
                            // Empty bookmark, hence remove it.
                            node = bkStartNode;

                            // Removes the start node and everything up to, but not including, the
                            // next bookmark node, or to the end of the parent.
                            while (node != null && node != bkEndNode)
                            {
                                // The sibling link is read before LeaveParent detaches the node.
                                RichTextTreeNode rtfNode = node;
                                // Must come before LeaveParent, which may clear the link.
                                node = node.NextSibling;
                                // Detaches the node from the tree.
                                rtfNode.LeaveParent();
                            }
                        }
                    } // if (bRemoveBookmark)
                }
                else
                {
                    // Last bookmark, check till the end of the document.
                    if (bRemoveBookmark)
                        RemoveBookmark(bkStartNode);
                    // The last bookmark has been handled, so stop.
                    break;
                }
            }
        }

        /// <summary>
        /// Removes a bookmark node and all its later siblings when none of them hold text; used for
        /// the last bookmark, which has no following bookmark to end it.
        /// </summary>
        static void RemoveBookmark(RichTextTreeNode nodeHolder)
        {
            // Confirm that there is text between the Bookmarks.

            try
            {
                // The bookmark node itself is also removed when the range is empty.
                RichTextTreeNode node = nodeHolder;

                // Just check the text between two bookmarks.
                node = node.NextSibling;
                // Stays true unless a later sibling holds text.
                bool bIsEmpty = true;

                // Check till we encounter the end of the bookmark.
                while (node != null)
                {
                    // Every sibling up to the end of the parent is checked.
                    if (RichTextUtilility.HasDocumentText(node))
                    {
                        // Found non-empty text, between the bookmarks.
                        bIsEmpty = false;
                    }

                    // Null after the last sibling ends the scan.
                    node = node.NextSibling;
                }

                // Nothing is removed if any text follows.
                if (bIsEmpty)
                {
                    // Empty bookmark, hence remove it.
                    node = nodeHolder;

                    // Removes the bookmark and every sibling after it.
                    while (node != null)
                    {
                        // Kept so the link can be read before detaching.
                        RichTextTreeNode rtfNode = node;
                        // Read before LeaveParent so the walk can continue.
                        node = node.NextSibling;
                        // Detaches from the parent.
                        rtfNode.LeaveParent();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged; the tree may be left partly pruned.
                VRLog.Output(VRLog.LogType.Error, "RichTextUtilility",
                    "RemoveBookmark", ex.Message);
            }
        }

        /// <summary>
        /// Throws if the group has fewer than three children.
        /// </summary>
        static string GetBookmarkLabel(RichTextTreeNode node)
        {
            // Please note that the sequence of operations in bookmarks are:
            // GROUP { '\*' '\bkmkstart' Label }
            return node.Children.First.NextSibling.NextSibling.NodeText;
        }

        /// <summary>
        /// Returns through the ref arguments the positions of the first two "vrsection" bookmarks;
        /// -1 for any that is not found.
        /// </summary>
        public static void GetVRSectionTextRange(RichTextDocument document,
                                    ref int nStart, ref int nEnd)
        {
            // The current bookmark of the walk.
            RichTextBookmark bk;
            bool bStartFound = false;
            // -1 means not found; both are written back even on error.
            int nStartPos = -1, nEndPos = -1;

            // Start reading from the document contents.
            BookmarkIterator bItr = new BookmarkIterator(document.RootNode.Children.First);
            try
            {
                // First bookmark, or null when there is none.
                bk = bItr.Next();
                
                // Forward the iterator by one step. This is done, since
                // we have specified bkmkStart tags. {\*\bkmkstart vrsection} are
                // in pairs, hence to have a "bk" read, we need to forward it.
                bItr.Next ();
                // Stops when the bookmarks run out or when the second "vrsection" is found.
                while (bk != null)
                {
                    // Only bookmarks with this exact label are counted.
                    if (bk.Label == "vrsection")
                    {
                        if (!bStartFound)
                        {
                            // The first match sets the start.
                            bStartFound = true;
                            // Position as reported by the bookmark.
                            nStartPos = bk.Position;
                        }
                        else
                        {
                            // Till the second bookmark appears, take the body text,
                            // and write it back.

                            // Just do, not request for next!
                            nEndPos = bk.Position;
                            // Leaves the loop without advancing the iterator further.
                            break;
                        }
                    }

                    // Forware the iterator, to next bookmark.
                    bk = bItr.Next();

                    // Forward the iterator, since it is grid like,
                    // Select -> End -> Select.
                    bItr.Next();

                        // Checks that each following bookmark is attached to the tree.
                        if (bk != null)
                        {
                            // A bookmark at the root would have no parent.
                            RichTextTreeNode node = bk.ActualNode.Parent;
                            Contract.Assert(node != null);
                        }
                }

            }
            catch (Exception ex)
            {
                // Logged under a different class name; the positions found so far are still
                // returned.
                VRLog.Output(VRLog.LogType.Error, "RichTextDocument",
                    "GetVRSectionTextRange", ex.Message);
            }

            // Assigned after the try, so callers always get a value.
            nStart = nStartPos;
            nEnd = nEndPos;
        }

        /// <summary>
        /// Rebuilds the document text between the first "vrsection" bookmark end and the next
        /// "vrsection" bookmark start; returns "" when no end bookmark is found.
        /// </summary>
        public static String GetVRSectionRTF(RichTextDocument document, Encoding oEncoding)
        {
            // Filled only while bStartFound is true.
            String strContent = "";
            // Set at the end of the first "vrsection" bookmark.
            bool bStartFound = false;

            try
            {
                // Start reading from the document contents.
                TreeNodeIterator nodeItr = new TreeNodeIterator(document.RootNode);

                // Just ignore the Document and root nodes at the start.
                TreeNodeVisitInfo visitInfo = nodeItr.Next();

                // The iterator visits a group once on entry and again after each child.
                while (visitInfo != null)
                {
                    // Braces are written only for groups, based on the visit count.
                    if (visitInfo.TreeNode.NodeType == RichTextNodeType.Group)
                    {
                        // Start detecting from the Visit 2nd time. Till the last one.
                        if (RichTextUtilility.IsBookmarkEndNode(visitInfo.TreeNode))
                        {
                            // Label from the third child of the group.
                            if (RichTextUtilility.GetBookmarkLabel(visitInfo.TreeNode) 
                                    == "vrsection")
                            {
                                // Only the first "vrsection" end starts copying.
                                if (!bStartFound)
                                {
                                    // Even though visit Count is 2, we are calling this -- after End.
                                    Contract.Assert(visitInfo.VisitCount == 1);
                                    // Not used afterward.
                                    RichTextTreeNode node = visitInfo.TreeNode;
                                    // Copying starts after this group.
                                    bStartFound = true;
                                    // After the node is parsed, try holding on the reading.
                                    // till you encounter the start of node again.
                                    nodeItr.SkipChildren();

                                    // Move to the node next taht we ignored. We dont
                                    // want to copy "{ \* /bkmkend vrsection"
                                    visitInfo = nodeItr.Next();
                                    // Two calls skip past this group and the next visit, so the
                                    // bookmark group is not copied.
                                    visitInfo = nodeItr.Next();
                                }
                            }
                        }
                        else if (RichTextUtilility.IsBookmarkStartNode(visitInfo.TreeNode))
                        {
                            // Found another bookmark start, hence end reading, we start
                            // from the first found - {\*\bkmkstrat vrsection}
                            if (RichTextUtilility.GetBookmarkLabel (visitInfo.TreeNode) == "vrsection")
                            {
                                // Found the bookmark.
                                if (bStartFound)
                                {
                                    // Found another start bookmark, Break
                                    // Let this check be for detecting another vrsection.
                                    break;
                                }
                                else
                                {
                                    // Cant read children, since we already printed the contents of
                                    // {\*\bkmkstart vrsection} so skip children.
                                    nodeItr.SkipChildren();
                                }
                            }
                        }

                        // Visit this node right. Insert a Group Start Bkt. 
                        if (visitInfo.TreeNode.NodeType == RichTextNodeType.Group &&
                            visitInfo.VisitCount == 1)
                        {
                            // Write "{", beore writing a group.
                            if (bStartFound)
                                strContent += "{";
                        }
                        else if (visitInfo.TreeNode.NodeType == RichTextNodeType.Group &&
                            visitInfo.TreeNode.Children.Count == visitInfo.VisitCount - 1)
                        {
                            // Write "}", since there is no next-child left.
                            if (bStartFound)
                                strContent += "}";
                        }
                    }

                    // Nothing is appended for visits outside the section.
                    string strText = "";
                    // Copies only between the two bookmarks.
                    if (bStartFound)
                    {
                        // Decoded escapes go out as raw characters here, not re-escaped; other
                        // control words are passed through with dashes, newlines and tabs
                        // converted.
                        if (visitInfo.TreeNode.NodeType == RichTextNodeType.Control)
                        {
                            if (RichTextUtilility.IsUnicodeChar(visitInfo.TreeNode.NodeText))
                            {
                                // The decoded character replaces the escape.
                                strText = RichTextUtilility.GetUnicodeValue
                                    (visitInfo.TreeNode.NodeText).ToString();
                            }
                            else if (RichTextUtilility.IsWideChar(visitInfo.TreeNode.NodeText))
                            {
                                // "\'ba" becomes the single character with code 0xBA.
                                strText = RichTextUtilility.SplCharFromRtfTag
                                    (visitInfo.TreeNode.NodeText.Trim()).ToString();
                            }
                            else
                                strText = RichTextUtilility.ConvertWhiteSpacesToRTF(visitInfo.TreeNode.NodeText);
                        }
                        else if (visitInfo.TreeNode.NodeType == RichTextNodeType.Text)
                        {
                            // A text node is visited only once.
                            Contract.Assert(visitInfo.VisitCount == 1);
                            // Text is escaped for the target encoding, so braces and backslashes
                            // stay literal.
                            strText = RichTextUtilility.ConvertSpecialSymbolsToRTF
                                            (visitInfo.TreeNode.EvaluatedNodeText, oEncoding);
                        }

                        // Appended in visit order.
                        strContent += strText;
                    }

                    // Moves to the next visit.
                    visitInfo = nodeItr.Next();
                }
            }
            catch (Exception ex)
            {
                // Log the error with a function.
                VRLog.Output(VRLog.LogType.Error, "RichTextDocumentTokens",
                    "ReadTokens", ex.Message);
            }

            // Returns what was gathered before any error.
            return strContent;
        }
    }
}
