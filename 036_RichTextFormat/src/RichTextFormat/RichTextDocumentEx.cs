/*
 * Extends RichTextDocument with a header field instance; Save passes its path and encoding
 * straight to the base Save and returns that result.
 */
using System.Text;

namespace RichTextFormat
{
    internal class RichTextDocumentEx : RichTextDocument
    {
        private RichTextHeaderField _headerField = new RichTextHeaderField();

        public RichTextDocumentEx()
        {

        }

        public void BuildHeaderAndFooter()
        {
        }

        public override ResultCode Save(string strOutputPath, Encoding oEncoding)
        {
            return base.Save(strOutputPath, oEncoding);
        }
    }
}
