/*
 * Copies bookmarks from a source document into a destination by reading the source's bookmarks,
 * starting from the first child of its root, in start/end pairs. Each start node is inserted at
 * its text position, and the end node is added after it. Pairing stops once either result is null.
 */
using System.Linq;

namespace RichTextFormat
{
    public class DocumentMerge
    {
        public void MergeBookmarks(RichTextDocument docDest,RichTextDocument docSrc)
        {
            BookmarkIterator bmIter = new BookmarkIterator(docSrc.RootNode.Children.First);
            RichTextBookmark bookmarkStart;
            RichTextBookmark bookmarkEnd;

            bookmarkStart =  bmIter.Next();
            bookmarkEnd = bmIter.Next();

            while ((bookmarkStart != null) && (bookmarkEnd != null))
            {
                docDest.InsertNode(bookmarkStart.Position, bookmarkStart.Node);
                bookmarkStart.Node.AddAfter(bookmarkEnd.Node);
                bookmarkStart = bmIter.Next();
                bookmarkEnd = bmIter.Next();
            }

        }

    }
}
