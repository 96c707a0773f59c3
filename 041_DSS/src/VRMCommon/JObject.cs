/*
 * Turns a list of timed recognized words plus the matching edited text into playback tokens, then
 * writes those tokens into a rich-text template as text runs wrapped in named bookmarks.
 * CreatePlaybackData drives the work. CreatePlaybackInfo aligns Words with the space-split text
 * and pairs each word's Offset and Duration, parsed by TimeToMilliSecond, with a text item.
 * DeleteVerbalCommentTromToken then drops tokens that fall inside verbal comments, and the rest
 * are chained into the document, which is saved. Words is shared state that must be filled first,
 * and CreatePlaybackInfo trims and edits it in place.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Text;
using DSS.DssFormat;
using DSS;
using RichTextFormat;
using DNSIDX;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using ResultCode = RichTextFormat.ResultCode;

namespace VRMCommon
{
    /// <summary>
    /// Holds the recognized words for one document and reports progress of the node-insertion stage
    /// through ProgressUpdate, with values from 90 to 99.
    /// </summary>
    public class JsonInfo
    {
        /// <summary>
        /// A null Text, Offset or Duration in any entry makes CreatePlaybackInfo fail through its
        /// catch and return null.
        /// </summary>
        public IList<JsonWords> Words { get; set; }
        public JsonInfo()
        {
            Words = new List<JsonWords>();
        }


        public delegate void ProgressUpdateEventHandler(int percentage);
        /// <summary>
        /// Raised from Task.Run tasks that are not awaited, so handlers run off the caller's thread
        /// and calls may arrive in any order.
        /// </summary>
        public event ProgressUpdateEventHandler ProgressUpdate;

        /// <summary>
        /// Collects every non-whitespace token whose whole time span lies within a comment's
        /// StartTime to EndTime, plus the whitespace token directly after it, and removes them only
        /// after all scans so indices stay stable while scanning. A token inside two overlapping
        /// comments is collected twice, and the second Remove finds nothing. Remaining tokens keep
        /// their StartPosition values.
        /// </summary>
        public void DeleteVerbalCommentTromToken(ref IDXPlaybackInfo idxPlaybackInfo, List<DssVerbalComment> listVerbalComments)
        {
            var lstTempToken = new List<IDXPlaybackToken>();

            foreach (var objVerbalComment in listVerbalComments)
            {
                for (var iLop = 0; iLop < idxPlaybackInfo.Tokens.Count; iLop++)
                {
                    // Whitespace tokens carry zero start time and duration, so they are removed
                    // only as the neighbour of a removed word, never by their own timing.
                    if (idxPlaybackInfo.Tokens[iLop].TokenType == IDXPlaybackTokenType.tkn_Whitespace)
                        continue;

                    var PretokenStart = idxPlaybackInfo.Tokens[iLop].StartTime;
                    var PretokenEnd = PretokenStart + idxPlaybackInfo.Tokens[iLop].Duration;
                    var PretokenStartPosition = idxPlaybackInfo.Tokens[iLop].StartPosition;
                    var PretokenLength = idxPlaybackInfo.Tokens[iLop].Length;

                    // This early exit relies on text tokens being in ascending start time.
                    if (objVerbalComment.EndTime < PretokenStart)
                        break;

                    // Containment is inclusive: for a comment from 1000 to 2000 ms, a token
                    // starting at 1200 with duration 800 is removed, but one with duration 900 is
                    // kept.
                    if (PretokenStart >= objVerbalComment.StartTime && PretokenEnd <= objVerbalComment.EndTime)
                    {
                        lstTempToken.Add(idxPlaybackInfo.Tokens[iLop]);

                        if (iLop != idxPlaybackInfo.Tokens.Count - 1)
                        {
                            var nextTokenStartPosition = idxPlaybackInfo.Tokens[iLop + 1].StartPosition;

                            // Only the space that starts exactly at this token's StartPosition
                            // plus Length is taken along, so removing a word does not leave its
                            // trailing space behind.
                            if (idxPlaybackInfo.Tokens[iLop + 1].TokenType == IDXPlaybackTokenType.tkn_Whitespace && nextTokenStartPosition == PretokenStartPosition + PretokenLength)
                            {
                                lstTempToken.Add(idxPlaybackInfo.Tokens[iLop + 1]);
                            }
                        }
                    }
                }
            }

            foreach (var objTempToken in lstTempToken)
            {
                idxPlaybackInfo.Tokens.Remove(objTempToken);
            }
        }

        /// <summary>
        /// On success returns true with an empty result. On failure returns false with result set
        /// to a ResultCode name: RTFCode_File_Write_Failed when token building fails or anything
        /// throws, otherwise the code returned by Save.
        /// </summary>
        public bool CreatePlaybackData(string templateFile, string saveFileName, Encoding encodeType, List<DssVerbalComment> listVerbalComments, string textData, out string result)
        {
            int percentage;
            try
            {
                const string IDXnameFormat = "position_{start}_{duration}";
                const string strBookmarkName = "[VR_START_POSITION]";
                // Tokens are built before the template is opened, so an empty Words list or an
                // unparsable time fails without touching any file.
                IDXPlaybackInfo idxPlaybackInfo = CreatePlaybackInfo(textData);

                if (idxPlaybackInfo == null)
                {
                    result = ResultCode.RTFCode_File_Write_Failed.ToString();
                    return false;
                }

                var resultCode = ResultCode.RTFCode_OK;
                RichTextDocument rtfDoc = RichTextDocument.CreateFromFile(templateFile);
                string strBMVRSecName = "vrsection";
                //verbal untokenize
                if (listVerbalComments != null && listVerbalComments.Count != 0)
                {
                    DeleteVerbalCommentTromToken(ref idxPlaybackInfo, listVerbalComments);
                }



                TemplateFieldManager tfm = new TemplateFieldManager(rtfDoc);



                var nd = new RichTextTreeNode(RichTextNodeType.NODE_TEXT, String.Empty);
                // The [VR_START_POSITION] field is replaced by an empty text node that becomes the
                // insertion anchor. When UpdateFieldWithNode reports failure, the anchor is the
                // document's last text token instead.
                if (!tfm.UpdateFieldWithNode(strBookmarkName, nd))
                {
                    nd = rtfDoc.TextTokens[rtfDoc.TextTokens.Count - 1];
                }


                var curToken = idxPlaybackInfo.Tokens[0];
                // A vrsection bookmark pair at position 0 opens the section right after the
                // anchor, and a second pair closes it. The variable now is the cursor that each
                // new node is chained after, so document order follows token order.
                var FirstspBookmarkStart = new RichTextBookmark(strBMVRSecName, 0x00, RichTextBookmarkType.BK_START);
                var FirstspBookmarkEnd = new RichTextBookmark(strBMVRSecName, 0x00, RichTextBookmarkType.BK_END);
                nd.AddAfter(FirstspBookmarkStart.Node);
                FirstspBookmarkStart.Node.AddAfter(FirstspBookmarkEnd.Node);

                var now = FirstspBookmarkEnd.Node;

                var lasttokenindex = -1;
                var isaddspEnd = false;
                //get del last token
                for (var iLop = idxPlaybackInfo.Tokens.Count - 1; iLop >= 0; iLop--)
                {

                    // Finds the last text token so the closing vrsection pair follows it directly,
                    // with any trailing whitespace tokens placed after the pair. The index stays
                    // -1 when no text token exists.
                    if (idxPlaybackInfo.Tokens[iLop].TokenType == IDXPlaybackTokenType.tkn_Text)
                    {
                        lasttokenindex = iLop;
                        break;
                    }
                }

                percentage = 90;
                for (var iLop = 0; iLop < idxPlaybackInfo.Tokens.Count; iLop++)
                {
                    // With 50 tokens, index 25 gives 25 / 50 * 10 = 5.0, which reports 95. The
                    // last index never reaches 100.
                    var count = (double)iLop / idxPlaybackInfo.Tokens.Count * 10.0;
                    _ = Task.Run(() => ProgressUpdate?.Invoke(percentage + (int)count));
                    if (idxPlaybackInfo.Tokens[iLop].TokenType == IDXPlaybackTokenType.tkn_Text)
                    {
                        curToken = idxPlaybackInfo.Tokens[iLop];
                        // Each text token gets a zero-width start/end bookmark pair at its
                        // StartPosition, named from its timing, placed before its text node. For
                        // example, start 1500 and duration 320 give position_1500_320. Whitespace
                        // tokens get the same structure under the name nospeech.
                        var strTextFieldName = IDXnameFormat.Replace("{start}", curToken.StartTime.ToString()).Replace("{duration}", curToken.Duration.ToString());

                        var bookmarkStart = new RichTextBookmark(strTextFieldName, curToken.StartPosition, RichTextBookmarkType.BK_START);
                        var bookmarkEnd = new RichTextBookmark(strTextFieldName, curToken.StartPosition, RichTextBookmarkType.BK_END);
                        var newNode = new RichTextTreeNode(RichTextNodeType.NODE_TEXT, curToken.Text);
                        now.AddAfter(bookmarkStart.Node);
                        bookmarkStart.Node.AddAfter(bookmarkEnd.Node);
                        bookmarkEnd.Node.AddAfter(newNode);
                        now = newNode;

                        if (lasttokenindex == iLop)
                        {
                            // The closing pair sits at the end offset of the last text token; for
                            // example, StartPosition 120 and Length 5 give 125. isaddspEnd stops a
                            // second closing pair from being added after the loop.
                            var spBookmarkStart = new RichTextBookmark(strBMVRSecName, curToken.StartPosition + curToken.Length, RichTextBookmarkType.BK_START);
                            var spBookmarkEnd = new RichTextBookmark(strBMVRSecName, curToken.StartPosition + curToken.Length, RichTextBookmarkType.BK_END);
                            now.AddAfter(spBookmarkStart.Node);
                            spBookmarkStart.Node.AddAfter(spBookmarkEnd.Node);
                            now = spBookmarkEnd.Node;
                            isaddspEnd = true;
                        }
                    }
                    else if (idxPlaybackInfo.Tokens[iLop].TokenType == IDXPlaybackTokenType.tkn_Whitespace)
                    {
                        curToken = idxPlaybackInfo.Tokens[iLop];
                        var strTextFieldName = "nospeech";

                        var bookmarkStart = new RichTextBookmark(strTextFieldName, curToken.StartPosition, RichTextBookmarkType.BK_START);
                        var bookmarkEnd = new RichTextBookmark(strTextFieldName, curToken.StartPosition, RichTextBookmarkType.BK_END);
                        var newNode = new RichTextTreeNode(RichTextNodeType.NODE_TEXT, curToken.Text);
                        now.AddAfter(bookmarkStart.Node);
                        bookmarkStart.Node.AddAfter(bookmarkEnd.Node);
                        bookmarkEnd.Node.AddAfter(newNode);
                        now = newNode;
                    }
                }

                // Reached only when no text token exists, so the closing pair uses the last
                // whitespace token's position.
                if (!isaddspEnd)
                {
                    var spBookmarkStart = new RichTextBookmark(strBMVRSecName, curToken.StartPosition + curToken.Length, RichTextBookmarkType.BK_START);
                    var spBookmarkEnd = new RichTextBookmark(strBMVRSecName, curToken.StartPosition + curToken.Length, RichTextBookmarkType.BK_END);
                    now.AddAfter(spBookmarkStart.Node);
                    spBookmarkStart.Node.AddAfter(spBookmarkEnd.Node);
                }

                rtfDoc.Refresh();
                resultCode = rtfDoc.Save(saveFileName, encodeType);

                if (resultCode != ResultCode.RTFCode_OK)
                {
                    result = resultCode.ToString();
                    return false;
                }

                result = String.Empty;
                return true;
            }
            catch (Exception e)
            {
                var resultCode = ResultCode.RTFCode_File_Write_Failed;
                result = resultCode.ToString();
                return false;
            }
        }

        /// <summary>
        /// Formats milliseconds as hh:mm:ss:fff, the form TimeToMilliSecond reads back: 3723456
        /// gives 3723 whole seconds, shown as 01:02:03, plus 456 ms, so 01:02:03:456. Any fraction
        /// is truncated first, and hh shows only the hours component, so a day or more is not
        /// represented. Every call here passes 0, giving 00:00:00:000 for words given no duration.
        /// </summary>
        private string AddDuration(double duration)
        {
            var timeSpan = TimeSpan.FromSeconds((int)duration / 1000);

            var ms = (int)duration % 1000;
            return $"{timeSpan.ToString(@"hh\:mm\:ss")}:{ms.ToString("D3")}";
        }

        /// <summary>
        /// Returns null when Words is empty, when a paired word's Offset or Duration does not have
        /// four colon-separated parts, or when any exception occurs. More words than text items
        /// tries a forward alignment first. More text items, or a failed first pass, uses a
        /// look-ahead alignment. Equal counts pair word i with item i directly.
        /// </summary>
        public IDXPlaybackInfo CreatePlaybackInfo(string textData)
        {
            try
            {
                if (Words.Count == 0)
                {

                    return null;
                }

                string[] textDataSplit = null;
                var textDataList = new List<string>();
                if (!String.IsNullOrEmpty(textData))
                {
                    // Turns CRLF and CR into LF, puts a space after each LF and splits on spaces,
                    // so each line break stays at the end of the item before it. For example, "a
                    // b", a newline, then "c" gives a, b plus LF, and c. The loop removes the
                    // empty items left by double spaces and the lone LF items left by blank lines,
                    // taking one of each per pass.
                    textDataSplit = textData.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\n ").Split(' ');
                    textDataList = new List<string>(textDataSplit);

                    var count = textDataList.Where(x => x == "" || x == "\n").Count();
                    for (var i = 0; i < count; i++)
                    {
                        textDataList.Remove("");
                        textDataList.Remove("\n");
                    }
                }

                // Keeps copies, as new JsonWords objects sharing the same immutable strings, so
                // the look-ahead pass can restart from the original data after the first pass has
                // edited Words.
                var originalTextDataList = new List<string>(textDataList);
                List<JsonWords> orgWords = new List<JsonWords>();
                for (var i = 0; i < Words.Count(); i++)
                {
                    var jsonWords = new JsonWords();
                    jsonWords.Text = (string)Words[i].Text.Clone();
                    jsonWords.Duration = (string)Words[i].Duration.Clone();
                    jsonWords.Offset = (string)Words[i].Offset.Clone();
                    orgWords.Add(jsonWords);
                }


                var listCorrectWord = true;
                List<int> lstDelLine = new List<int>();
                var jsonWordCount = Words.Count();
                var textDataCount = textDataList.Count();
                if (jsonWordCount > textDataCount)
                {
                    var textDataIndex = -1;
                    var nullWordCounter = -1;
                    var firstNull = false;
                    var nullcount = 0;
                    var nullduration = 0.0;

                    // Merges runs of neighbouring items that each contain a digit. For example,
                    // call, 12, 34, now becomes call, "12 34", now. Indices are applied highest
                    // first, so a chain 1, 2, 3 folds right to left into "1 2 3" and removals do
                    // not shift pending indices.
                    for (int i = 0; i < textDataList.Count() - 1; i++)
                    {
                        Regex regexToCheck = new Regex(@"\d");
                        if (regexToCheck.IsMatch(textDataList[i]) && regexToCheck.IsMatch(textDataList[i + 1]))
                        {
                            lstDelLine.Add(i + 1);
                        }
                    }

                    lstDelLine.Reverse();
                    foreach (var txtIndex in lstDelLine)
                        textDataList[txtIndex - 1] = textDataList[txtIndex - 1] + " " + textDataList[txtIndex];

                    foreach (var delIndex in lstDelLine)
                        textDataList.RemoveAt(delIndex);

                    lstDelLine.Clear();


                    // textDataIndex is the text cursor and normally advances one item per word.
                    // After a word fails to match, it gets zero duration and firstNull is set.
                    // Later words then stop advancing the cursor and wait for an item that matches
                    // one of the remaining words, with extra unmatched words counted in nullcount.
                    foreach (var word in Words)
                    {
                        nullWordCounter++;
                        if (!firstNull)
                        {
                            textDataIndex++;
                            nullduration = 0.0;
                        }
                        // The text has run out, so one empty placeholder per remaining word is
                        // added and recorded. Each placeholder and its word are removed as a pair
                        // after the loop.
                        if (textDataIndex >= textDataList.Count())
                        {
                            for (var i = textDataIndex; i < Words.Count(); i++)
                            {
                                textDataList.Insert(i, "");
                                lstDelLine.Add(i);
                                nullduration += TimeToMilliSecond(Words[i].Duration);
                            }
                            Words[textDataIndex - 1].Duration = AddDuration(0);
                            break;
                        }

                        if (firstNull)
                        {
                            List<JsonWords> lstWords = new List<JsonWords>();
                            JsonWords[] arrWords = Words.ToArray();
                            List<JsonWords> lstFirstWords = arrWords.ToList();

                            List<JsonWords> lstAfter = lstFirstWords.GetRange(nullWordCounter, Words.Count() - nullWordCounter);
                            // Candidates are the current and later words found case-insensitively
                            // inside the item and no longer than it. A candidate must equal the
                            // item, ignoring case, or be its exact-case prefix followed by one
                            // non-alphanumeric character, matching the single-character rule in
                            // CheckJsonAndText. If no candidate qualifies, the item is skipped and
                            // the next word is tried against the following item.
                            lstWords = lstAfter.Where(x => textDataList[textDataIndex].ToLower().Contains(x.Text.ToLower()) && x.Text.Length <= textDataList[textDataIndex].Length).ToList();

                            if ((lstWords == null && textDataList[textDataIndex] != "") || lstWords.Count == 0)
                            {
                                textDataIndex++;
                                continue;
                            }

                            bool correctWord = false;
                            for (var i = 0; i < lstWords.Count(); i++)
                            {
                                if (textDataList[textDataIndex].Length == lstWords[i].Text.Length)
                                {
                                    if (textDataList[textDataIndex].ToLower().Equals(lstWords[i].Text.ToLower()))
                                    {
                                        correctWord = true;
                                        break;
                                    }
                                }
                                else if (textDataList[textDataIndex].Length > lstWords[i].Text.Length)
                                {
                                    if (textDataList[textDataIndex].Substring(0, lstWords[i].Text.Length) == lstWords[i].Text)
                                    {
                                        var subTDList = textDataList[textDataIndex].Substring(lstWords[i].Text.Length, textDataList[textDataIndex].Length - lstWords[i].Text.Length);

                                        if (Regex.Matches(subTDList, @"^[^0-9a-zA-Z]+$").Count == textDataList[textDataIndex].Length - lstWords[i].Text.Length)
                                        {
                                            correctWord = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (!correctWord)
                            {
                                textDataIndex++;
                                continue;
                            }
                        }

                        // A match closes any run of extra unmatched words. nullcount placeholders
                        // are inserted before the item and recorded, the word nullcount + 1 places
                        // back is given zero duration, and the cursor moves past the placeholders
                        // onto the matched item.
                        if (textDataList.Count() > textDataIndex && textDataList[textDataIndex].ToLower().Contains(word.Text.ToLower()))
                        {
                            if (nullcount != 0)
                            {
                                for (var i = 0; i < nullcount; i++)
                                {
                                    textDataList.Insert(textDataIndex, "");
                                    lstDelLine.Add(textDataIndex + i);
                                }
                                Words[nullWordCounter - nullcount - 1].Duration = AddDuration(0);
                                textDataIndex += nullcount;
                            }

                            firstNull = false;
                            nullcount = 0;
                            nullduration = 0;
                        }
                        else
                        {
                            word.Duration = AddDuration(0);
                            if (!firstNull)
                            {
                                textDataIndex++;
                                firstNull = true;
                            }
                            else
                            {
                                nullcount++;
                            }
                        }
                    }

                    // Equal lengths mean each placeholder has a word at the same index, so both
                    // are removed together, highest index first. Otherwise only the placeholders
                    // are removed, and listCorrectWord sends the work to the look-ahead pass.
                    if (Words.Count() == textDataList.Count())
                    {
                        lstDelLine.Reverse();
                        foreach (var delIndex in lstDelLine)
                        {
                            Words.RemoveAt(delIndex);
                            textDataList.RemoveAt(delIndex);
                        }
                    }
                    else
                    {
                        lstDelLine.Reverse();
                        foreach (var delIndex in lstDelLine)
                            textDataList.RemoveAt(delIndex);

                        listCorrectWord = false;
                    }
                }

                // Restarts from the saved copies. Words.Clear empties the list object the property
                // held before it is pointed at a fresh list.
                if (!listCorrectWord || jsonWordCount < textDataCount)
                {
                    textDataList.Clear();
                    textDataList = new List<string>(originalTextDataList);
                    Words.Clear();
                    Words = new List<JsonWords>(orgWords);

                    List<int> lstNewLine = new List<int>();
                    List<int> lstDelWord = new List<int>();

                    var jsonWordIndex = 0;
                    lstDelLine.Clear();
                    var jsonNullWordCount = 0;

                    // Pairs item i with the word at jsonWordIndex. On a miss it looks up to 15
                    // words ahead. If word j matches, the skipped words get zero duration and
                    // empty placeholders are inserted at i, moving i onto the matched item. If
                    // none matches, the item goes into lstDelWord and the word cursor stays put.
                    // Inserts happen only at the current i, so indices already recorded stay
                    // valid.
                    for (var i = 0; i < textDataList.Count(); i++)
                    {
                        if (jsonWordIndex >= Words.Count())
                            break;
                        if (CheckJsonAndText(textDataList[i], Words[jsonWordIndex].Text))
                        {
                            jsonWordIndex++;
                            continue;
                        }

                        var correctCheck = true;
                        for (var j = jsonWordIndex; j < jsonWordIndex + 15; j++)
                        {
                            if (j >= Words.Count())
                                break;
                            if (CheckJsonAndText(textDataList[i], Words[j].Text))
                            {
                                correctCheck = false;
                                for (var k = jsonWordIndex; k < j; k++)
                                {
                                    lstNewLine.Add(k);
                                    Words[k].Duration = AddDuration(0);
                                    // After unmatched items, the first skipped word gets no
                                    // placeholder and pairs with the preceding unmatched item
                                    // instead. For example, one unmatched item followed by a match
                                    // two words ahead adds one placeholder, not two.
                                    if (jsonNullWordCount != 0)
                                    {
                                        if (k != jsonWordIndex)
                                        {
                                            textDataList.Insert(i, "");
                                            lstDelLine.Add(i);
                                            i++;
                                        }
                                    }
                                    else
                                    {
                                        textDataList.Insert(i, "");
                                        lstDelLine.Add(i);
                                        i++;
                                    }
                                }
                                jsonNullWordCount = 0;
                                jsonWordIndex = j + 1;
                                break;

                            }
                        }
                        if (correctCheck)
                        {
                            lstDelWord.Add(i);
                            jsonNullWordCount++;
                        }
                    }
                    List<int> lstContinuousIndex = new List<int>();
                    // Runs of consecutive unmatched items are folded into the first item of the
                    // run, adding a space unless that item contains a line break, and the absorbed
                    // items are blanked. For example, unmatched items at 4, 5 and 6 give indices 5
                    // and 6, processed 6 then 5, so item 4 ends up holding all three texts.
                    for (var i = 0; i < lstDelWord.Count; i++)
                    {
                        if (i < lstDelWord.Count - 1 && lstDelWord[i] == lstDelWord[i + 1] - 1)
                        {
                            lstContinuousIndex.Add(lstDelWord[i + 1]);
                        }
                    }
                    lstContinuousIndex.Reverse();
                    for (var i = 0; i < lstContinuousIndex.Count; i++)
                    {
                        if (lstContinuousIndex[i] != 0)
                        {
                            if (!textDataList[lstContinuousIndex[i] - 1].Contains("\n"))
                                textDataList[lstContinuousIndex[i] - 1] += " ";
                            textDataList[lstContinuousIndex[i] - 1] += textDataList[lstContinuousIndex[i]];
                            textDataList[lstContinuousIndex[i]] = "";
                        }
                    }

                    // A dummy word with Offset "0" is inserted at each blanked index so the words
                    // line up with the text again. Every word whose Offset is exactly "0" is then
                    // queued for removal.
                    foreach (var index in lstContinuousIndex)
                    {
                        if (Words.Count() > index)
                        {
                            JsonWords newWords = new JsonWords();
                            newWords.Text = "";
                            newWords.Duration = AddDuration(0);
                            newWords.Offset = "0";

                            Words.Insert(index, newWords);
                        }

                    }
                    lstContinuousIndex.Clear();
                    for (var i = 0; i < Words.Count(); i++)
                    {
                        if (Words[i].Offset == "0")
                            lstContinuousIndex.Add(i);
                    }
                    foreach (var index in lstContinuousIndex)
                    {
                        if (!lstDelLine.Contains(index))
                            lstDelLine.Add(index);
                    }
                    // Removal runs from the highest index down over both lists, and Words is
                    // shortened only while it still has that index.
                    lstDelLine.Sort();
                    lstDelLine.Reverse();

                    foreach (var delIndex in lstDelLine)
                    {
                        if (Words.Count() > delIndex)
                        {
                            Words.RemoveAt(delIndex);
                        }
                        textDataList.RemoveAt(delIndex);
                    }
                    lstDelLine.Clear();
                    if (Words.Count() == textDataList.Count())
                    {
                        for (var j = 0; j < textDataList.Count(); j++)
                        {
                            if (textDataList[j] == "")
                            {
                                lstDelLine.Add(j);
                            }
                        }
                        lstDelLine.Reverse();

                        foreach (var delIndex in lstDelLine)
                        {
                            if (Words.Count() > delIndex)
                            {
                                Words.RemoveAt(delIndex);
                            }
                            textDataList.RemoveAt(delIndex);

                        }
                    }
                }


                // Builds one text token per word from the item at the same index, stopping when
                // the text runs out. The token text is the edited item, but Length and the running
                // position come from the recognized word. For example, hello and world give tokens
                // at 0 and 6 with a space token at 5, while an item "hello," still gets Length 5.
                // A zero-time space follows each word except the last word and items containing a
                // line break.
                var idxPlaybackInfo = new IDXPlaybackInfo();
                var lastIndex = -1;
                var lastPosition = 0;

                foreach (var word in Words)
                {
                    lastIndex++;
                    if (textDataList.Count <= lastIndex)
                        break;


                    string newTextData = string.Empty;
                    newTextData = textDataList[lastIndex];

                    var jsonDurationDouble = TimeToMilliSecond(word.Duration);
                    var jsonOffsetDouble = TimeToMilliSecond(word.Offset);
                    if (jsonDurationDouble == -1 || jsonOffsetDouble == -1)
                    {
                        return null;
                    }
                    idxPlaybackInfo.Tokens.Add(new IDXPlaybackToken(newTextData, lastPosition, word.Text.Length, (int)jsonOffsetDouble, (int)jsonDurationDouble, IDXPlaybackTokenType.tkn_Text));
                    lastPosition += word.Text.Length;

                    if (lastIndex + 1 != Words.Count)
                    {
                        if (!newTextData.Contains("\n"))
                        {
                            idxPlaybackInfo.Tokens.Add(new IDXPlaybackToken(" ", lastPosition, 1, 0, 0, IDXPlaybackTokenType.tkn_Whitespace));
                            lastPosition++;
                        }
                    }
                }
                return idxPlaybackInfo;
            }
            catch (Exception e)
            {
                return null;
            }
        }
        /// <summary>
        /// Returns true when the item equals the word, ignoring case and line breaks, or starts
        /// with it and the rest is non-alphanumeric. The anchored pattern yields at most one match,
        /// so the count equals the remainder length only for a one-character remainder: "hello,"
        /// matches hello, but "hello!)" and hellos do not.
        /// </summary>
        public bool CheckJsonAndText(string text, string json)
        {
            text = text.Replace("\n", "");
            if (text.Length >= json.Length && text.ToLower().Contains(json.ToLower()))
            {
                if (text.Length == json.Length)
                {
                    return true;
                }
                else if (text.Length > json.Length && text.Substring(0, json.Length).ToLower() == json.ToLower())
                {
                    var subTDList = text.Substring(json.Length, text.Length - json.Length);
                    if (Regex.Matches(subTDList, @"^[^0-9a-zA-Z]+$").Count == text.Length - json.Length)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Converts hh:mm:ss:fff text to milliseconds: 00:01:02:345 gives 345 + 2000 + 60000 =
        /// 62345. Text that does not split into exactly four parts returns -1, which callers
        /// reject, while a non-numeric part makes Convert.ToInt32 throw. The sum is computed in int
        /// before becoming a double.
        /// </summary>
        public double TimeToMilliSecond(string time)
        {
            var split = time.Split(':');

            int Hour = 0;
            int Minute = 0;
            int Second = 0;
            int MilliSecond = 0;

            if (split.Length != 4)
                return -1;

            foreach (var (v, i) in split.Select((v, i) => (v, i)))
            {
                string value = v;

                switch (i)
                {
                    case 0:
                        Hour = Convert.ToInt32(value);
                        break;
                    case 1:
                        Minute = Convert.ToInt32(value);
                        break;
                    case 2:
                        Second = Convert.ToInt32(value);
                        break;
                    case 3:
                        MilliSecond = Convert.ToInt32(value);
                        break;
                    default:
                        break;
                }
            }

            return MilliSecond + Second * 1000 + Minute * 60 * 1000 + Hour * 60 * 60 * 1000;
        }
    }

    /// <summary>
    /// Offset and Duration hold time text in the form TimeToMilliSecond parses. An Offset of
    /// exactly "0" marks the padding entries that CreatePlaybackInfo inserts and later removes.
    /// </summary>
    public class JsonWords
    {
        public JsonWords()
        {
        }

        public string Text { get; set; }
        public string Offset { get; set; }
        public string Duration { get; set; }
    }


}
