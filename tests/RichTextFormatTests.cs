/*
 * Exercises the RTF and IDX library end to end through temporary files. An IDX word list becomes
 * playback tokens, and those tokens become bookmarks in an RTF file or a template. RTF is also
 * read back to plain text, and a document bound to a rich text box follows typing, undo, redo and
 * saving. Each test writes its inputs with Write into a folder of its own and checks the files it
 * produces. The IDX sample holds two timed words with a second of silence between them, so trimmed
 * and untrimmed timings give different, checkable numbers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DNSIDX;
using DSS.DssFormat;
using RichTextFormat;
using Xunit;

namespace Tests
{
    /// <summary>036_RichTextFormat: IDX playback info, RTF with playback bookmarks, plain text, the bound editor document.</summary>
    public class RichTextFormatTests
    {
        // "Hello" 10.5-11.0 s, "world" 12.0-12.4 s, with a space and an unspoken "." between and after.
        const string Idx = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<IDX><body>\n"
            + "<WRD Id=\"1\" SRT=\"Hello\" Start=\"10.5\" End=\"11.0\"/>\n<WRD Id=\"2\" SRT=\"world\" Start=\"12.0\" End=\"12.4\"/>\n"
            + "<REF WRD_Id=\"1\">Hello</REF><SPC/><REF WRD_Id=\"2\">world</REF><NOSPEECH>.</NOSPEECH>\n</body></IDX>\n";
        /// <summary>
        /// Plain RTF whose visible text, "Hello world.", matches the IDX words, so bookmarks can be
        /// placed at the word positions.
        /// </summary>
        const string Rtf = @"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl{\f0 Arial;}}\pard Hello world.\par}";

        /// <summary>
        /// A fresh GUID folder for each test instance; xUnit builds a new instance for every test,
        /// so no two tests share files.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "RichTextFormatTests", Guid.NewGuid().ToString("N"));

        string Write(string name, string text)
        {
            // The folder is created on the first write; tests that only build an output path rely
            // on an earlier Write having made it.
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>A rich text box like the editor's: typing reaches the bound document first.</summary>
        class EditorBox : RichTextBox
        {
            /// <summary>
            /// Raises the key press before changing the text, the order in which a real keystroke
            /// arrives, so a bound document sees the key while the old selection is still in place.
            /// </summary>
            public void Type(char ch)
            {
                OnKeyPress(new KeyPressEventArgs(ch));
                SelectedText = ch.ToString();
            }
        }

        [Fact]
        public void IdxGivesPlaybackTokensWithSilenceTrimmed()
        {
            string idx = Write("a.idx", Idx);

            IDXPlaybackInfo info = IDXDocument.CreateFromFile(idx, Encoding.UTF8).CreatePlaybackInfo();

            // Four tokens: Hello, the space, world and the unspoken full stop.
            Assert.Equal(4, info.Tokens.Count);
            // world's StartPosition of 6 counts the five letters of Hello and the space before it.
            IDXPlaybackToken hello = info.Tokens[0], space = info.Tokens[1], world = info.Tokens[2];
            // Hello starts at text position 0 and, with the 10.5 s of leading silence trimmed, at
            // time 0; its duration is 11.0 - 10.5 s = 500 ms.
            Assert.Equal(new object[] { "Hello", 0, 0, 500, IDXPlaybackTokenType.VRText }, new object[] { hello.Text, hello.StartPosition, hello.StartTime, hello.Duration, hello.TokenType });
            // The SPC element becomes a text token with no recognized word behind it.
            Assert.Equal(IDXPlaybackTokenType.NonVRText, space.TokenType);
            // The second of pause between the words is trimmed away.
            Assert.Equal(new object[] { "world", 6, 500, 400 }, new object[] { world.Text, world.StartPosition, world.StartTime, world.Duration });
            // With the extra false argument the pause is kept: world starts 12.0 - 10.5 = 1.5 s
            // after Hello, 1500 ms, instead of the trimmed 500.
            Assert.Equal(1500, IDXDocument.CreateFromFile(idx, false, Encoding.UTF8).CreatePlaybackInfo().Tokens[2].StartTime);
        }

        [Fact]
        public void IdxWithoutAnEncodingKeepsAccentedWords()
        {
            // Removing the encoding declaration and putting non-ASCII letters in a word checks
            // that the reader, given null for the encoding, still decodes the UTF-8 that
            // File.WriteAllText wrote.
            string idx = Write("a.idx", Idx.Replace(" encoding=\"utf-8\"", "").Replace("world", "Grüße"));

            Assert.Equal("Grüße", IDXDocument.CreateFromFile(idx, null).CreatePlaybackInfo().Tokens[2].Text);
        }

        [Fact]
        public void RtfGetsBookmarksOfTheIdxTokens()
        {
            string rtf = Write("a.rtf", Rtf), idx = Write("a.idx", Idx), output = Path.Combine(dir, "out.rtf");

            // The bookmark name pattern fills {start} and {duration} with each token's trimmed
            // milliseconds.
            Assert.Equal(RichTextFormat.ResultCode.Success, new RichTextDocumentBuilder().BuildRtfFromIDX(rtf, idx, output, "position_{start}_{duration}"));

            string built = File.ReadAllText(output);
            // An empty vrsection bookmark pair marks where the recognized text begins; each word
            // then gets an empty pair named from its timing just before its first letter.
            Assert.Contains(@"{\*\bkmkstart vrsection}{\*\bkmkend vrsection}{\*\bkmkstart position_0_500}{\*\bkmkend position_0_500}Hello", built);
            // world gets position_500_400 from its trimmed start and its 400 ms, and a second
            // vrsection pair follows it directly.
            Assert.Contains(@"{\*\bkmkstart position_500_400}{\*\bkmkend position_500_400}world{\*\bkmkstart vrsection}", built);
            // Bookmarks add no visible text, so reading the output back gives the original
            // sentence.
            Assert.Equal("Hello world.", RichTextDocument.CreateFromFile(output).GetText());
        }

        [Fact]
        public void TemplateGetsTheFieldsAndTheRecognizedTextAtItsLabel()
        {
            // The template holds two labels: [AUTHOR_ID] for a field value and [VR_START_POSITION]
            // for the place where the recognized text goes.
            string template = Write("t.rtf", @"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl{\f0 Arial;}}\pard Author: [AUTHOR_ID]\par [VR_START_POSITION] End\par}");
            string idx = Write("a.idx", Idx), output = Path.Combine(dir, "out.rtf");

            // Only AuthorID is set on the tags, and the test expects it to replace [AUTHOR_ID].
            Assert.Equal(RichTextFormat.ResultCode.Success, new RichTextDocumentBuilder().ExtractTimeDataFromIDX(template, idx, output, "", "", new DORVETROTags { AuthorID = "JD" }));

            // Paragraph breaks read back as newlines; the label is gone and the IDX words take its
            // place.
            Assert.Equal("Author: JD\nHello world. End", RichTextDocument.CreateFromFile(output).GetText());
            // Unlike BuildRtfFromIDX, this path names the bookmark with world's untrimmed start,
            // 12.0 s as 12000 ms.
            Assert.Contains(@"{\*\bkmkstart position_12000_400}{\*\bkmkend position_12000_400}world", File.ReadAllText(output));
        }

        [Fact]
        public void MissingIdxLeavesACopyOfTheRtf()
        {
            string rtf = Write("a.rtf", Rtf), output = Path.Combine(dir, "out.rtf");

            // The missing IDX is reported as ErrFileNotFound, yet the output file is still
            // written.
            Assert.Equal(RichTextFormat.ResultCode.ErrFileNotFound, new RichTextDocumentBuilder().BuildRtfFromIDX(rtf, Path.Combine(dir, "none.idx"), output, "position_{start}_{duration}"));

            // The output equals the input RTF text unchanged.
            Assert.Equal(Rtf, File.ReadAllText(output));
        }

        [Fact]
        public void WordAfterAControlSymbolStaysText()
        {
            // \- is an RTF control symbol, which ends after one character, so "operative" must be
            // read as text and not as part of a control word.
            string rtf = Write("a.rtf", Rtf.Replace("Hello world.", @"Hello co\-operative world."));

            // The optional hyphen shows nothing; the letters after it are kept.
            Assert.Equal("Hello cooperative world.", RichTextDocument.CreateFromFile(rtf).GetText());
        }

        [Fact]
        public void PlainTextIsTheRecognizedSection()
        {
            // The text before the first vrsection pair and after the second lies outside the
            // recognized section.
            string rtf = Write("a.rtf", @"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl{\f0 Arial;}}\pard Dear Sir, {\*\bkmkstart vrsection}{\*\bkmkend vrsection}Hello world.{\*\bkmkstart vrsection}{\*\bkmkend vrsection} Regards\par}");
            string text = Path.Combine(dir, "a.txt");

            // GetTextDataEx writes the plain text to the file given as its second argument.
            Assert.Equal(RichTextFormat.ResultCode.Success, new RichTextDocumentBuilder().GetTextDataEx(rtf, text));

            // Only the words between the two vrsection markers are written, without the greeting
            // or the closing around them.
            Assert.Equal("Hello world.", File.ReadAllText(text));
        }

        [Fact]
        public void BoundDocumentReplacesAWordUndoesRedoesAndSaves()
        {
            string rtf = Write("a.rtf", Rtf), saved = Path.Combine(dir, "saved.rtf");
            // Binding comes before LoadFile, so the document is attached to the box for the load
            // and for every later edit.
            RichTextDocument document = RichTextDocument.CreateFromFile(rtf, null);
            using (var box = new EditorBox())
            {
                document.Bind(box);
                box.LoadFile(rtf);

                // Selects characters 6 to 10 of "Hello world.", the word world, which the first
                // typed letter replaces.
                box.Select(6, 5);
                foreach (char ch in "there")
                {
                    box.Type(ch);
                }
                // The bound document follows the box's text after typing, with no explicit sync
                // call.
                Assert.Equal("Hello there.", document.GetText());

                // The typing is undone in one step, the deletion of the selected word in the next.
                document.HandleWndProc(Message.Create(box.Handle, RichTextDocument.EM_UNDO, IntPtr.Zero, IntPtr.Zero));
                // The EM_UNDO messages go straight to the document's HandleWndProc, not to the
                // box.
                Assert.Equal("Hello .", document.GetText());
                document.HandleWndProc(Message.Create(box.Handle, RichTextDocument.EM_UNDO, IntPtr.Zero, IntPtr.Zero));
                Assert.Equal("Hello world.", document.GetText());
                // Two redos replay the deletion and then the typing, in the order they were first
                // made.
                document.HandleWndProc(Message.Create(box.Handle, RichTextDocument.EM_REDO, IntPtr.Zero, IntPtr.Zero));
                document.HandleWndProc(Message.Create(box.Handle, RichTextDocument.EM_REDO, IntPtr.Zero, IntPtr.Zero));
                Assert.Equal("Hello there.", document.GetText());
            }

            // Saving happens after the box is disposed, and the saved file still holds the edited
            // text.
            Assert.Equal(RichTextFormat.ResultCode.Success, document.Save(saved, null));
            Assert.Equal("Hello there.", RichTextDocument.CreateFromFile(saved).GetText());
        }

        [Fact]
        public void SavingAgainOverTheSavedFileWritesTheDocumentOnce()
        {
            string saved = Path.Combine(dir, "saved.rtf");
            RichTextDocument document = RichTextDocument.CreateFromFile(Write("a.rtf", Rtf));

            Assert.Equal(RichTextFormat.ResultCode.Success, document.Save(saved, null));
            string once = File.ReadAllText(saved);
            // The second save over the file already written gives the same text as the first, so
            // the document is not written into it twice.
            Assert.Equal(RichTextFormat.ResultCode.Success, document.Save(saved, null));
            Assert.Equal(once, File.ReadAllText(saved));
        }

        [Fact]
        public void HeaderMergesIntoADocumentWithoutParagraphDefaults()
        {
            var header = new RichTextHeaderField();
            // The source RTF gets a \header group just after the font table, and ExtractFrom takes
            // the header from there.
            header.ExtractFrom(RichTextDocument.CreateFromFile(Write("a.rtf", Rtf.Replace(@"}}\pard", @"}}{\header\pard Page head\par}\pard"))));
            // Removing "\pard " leaves the target with no paragraph reset after its font table.
            RichTextDocument document = RichTextDocument.CreateFromFile(Write("b.rtf", Rtf.Replace(@"\pard ", "")));

            header.MergeTo(document);

            Assert.Equal(RichTextFormat.ResultCode.Success, document.Save(Path.Combine(dir, "saved.rtf"), null));
            // The header lands directly after the font table's closing braces, and the body text
            // stays.
            Assert.Contains(@";}}{\header\pard Page head\par", File.ReadAllText(Path.Combine(dir, "saved.rtf")));
            Assert.Contains("Hello world.", File.ReadAllText(Path.Combine(dir, "saved.rtf")));
        }

        [Fact]
        public void VerbalCommentLengthensItsTokenAndShiftsTheLaterOnes()
        {
            IDXPlaybackInfo info = IDXDocument.CreateFromFile(Write("a.idx", Idx), Encoding.UTF8).CreatePlaybackInfo();

            // The asserts add 1000 ms, the difference between the comment's two constructor
            // arguments: Hello, whose span holds 200 ms, grows from 500 to 1500 ms, and world's
            // start moves from 500 to 1500.
            new DssVerbalCommentProcessor().InsertVerbalComments(ref info, new List<DssVerbalComment> { new DssVerbalComment(200, 1200) });

            Assert.Equal(1500, info.Tokens[0].Duration);
            // The lengthened token keeps its start; only the later tokens shift.
            Assert.Equal(0, info.Tokens[0].StartTime);
            Assert.Equal(1500, info.Tokens[2].StartTime);
        }
    }
}
