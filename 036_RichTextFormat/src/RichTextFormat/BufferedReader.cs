/*
 * Loads a whole rich-text source into one string, either passed in or read from a file, and serves
 * characters from it through a movable cursor. Read and Peek return the next character code, or -1
 * when the cursor equals the text length. A RichTextDocumentLayoutMap is built over the same text
 * at construction and answers which partition holds a given index. The brace scans look forward
 * from the cursor; only SeekToEndOfTheNode moves it.
 */
using System;
using System.Text;
using System.IO;
namespace RichTextFormat
{
    public class BufferedReader
    {
        /// <summary>
        /// Set only by the file constructors; the string constructor leaves it null, and Close then
        /// does nothing.
        /// </summary>
        TextReader _reader;
        RichTextDocumentLayoutMap _documentLayoutMap;
        String _strFileData;
        int _nCurrPos;

        public BufferedReader(String strTextData)
        {
            _strFileData = strTextData;
            _nCurrPos = 0;
            _documentLayoutMap = new RichTextDocumentLayoutMap();
            _documentLayoutMap.Build(_strFileData);
        }

        public BufferedReader(string strFilename,Encoding oEncoding)
        {
            _reader = new StreamReader(strFilename, oEncoding);
            _nCurrPos = 0;
            _strFileData = _reader.ReadToEnd();
            _documentLayoutMap = new RichTextDocumentLayoutMap();
            _documentLayoutMap.Build(_strFileData);
        }

        /// <summary>
        /// With bDetectEncoding, StreamReader picks the encoding from a byte order mark; the whole
        /// file is read at once either way.
        /// </summary>
        public BufferedReader(string strFilename,bool bDetectEncoding)
        {
            _reader = new StreamReader(strFilename, bDetectEncoding);
            _strFileData = _reader.ReadToEnd();
            _nCurrPos = 0;
            _documentLayoutMap = new RichTextDocumentLayoutMap();
            _documentLayoutMap.Build(_strFileData);

        }

        public DocumentPartition GetCurrentPartition()
        {
            return _documentLayoutMap.LocatePartition(_nCurrPos);
        }

        public DocumentPartition GetPartition(int nIndex)
        {
            return _documentLayoutMap.LocatePartition(nIndex);
        }


        /// <summary>
        /// Counts the '{' characters after the cursor. The search starts at cursor plus one, so a
        /// brace at the cursor itself is not counted, and the cursor is left unchanged.
        /// </summary>
        public int GetNumberOfGroups()
        {
            int nCurrPos = _nCurrPos;
            int nDepth = 0;
            int nCount = 0;

            while(nCurrPos >= 0)
            {
                nCurrPos = _strFileData.IndexOfAny(new char[] { '{', '}' }, nCurrPos + 1);
                if (nCurrPos < 0) break;
                if (_strFileData[nCurrPos] == '{')
                {
                    nDepth++; nCount++;
                }
                else if (_strFileData[nCurrPos] == '}')
                    nDepth--;
            }
            return nCount;
        }
        public String GetData()
        {
            return _strFileData;
        }

        public int GetCurrentPosition()
        {
            return _nCurrPos;
        }

        public void Seek(int nPosition)
        {
            _nCurrPos = nPosition;
        }

        /// <summary>
        /// Moves the cursor to the '}' that closes the group the cursor is inside. For "{a{b}c}"
        /// with the cursor at 1, the brace at 2 raises depth to 1 and the one at 4 lowers it to 0.
        /// The one at 6 makes depth -1, so the cursor lands on 6. If no such brace exists, the
        /// cursor stays put.
        /// </summary>
        public void SeekToEndOfTheNode()
        {
            int nCurrPos = _nCurrPos;
            int nDepth = 0;

            while(nCurrPos >= 0)
            {
                nCurrPos = _strFileData.IndexOfAny(new char[] { '{', '}' }, nCurrPos + 1);
                if (nCurrPos < 0) break;
                if (_strFileData[nCurrPos] == '{')
                    nDepth++;
                else if (_strFileData[nCurrPos] == '}')
                    nDepth--;

                if (nDepth < 0)
                {
                    _nCurrPos = nCurrPos;
                    return;
                }
            }
        }

        public void Close()
        {
            if (_reader != null)
                _reader.Close();
        }


        public String ReadBlock(int nStartIndex, int nNumChars)
        {
            return _strFileData.Substring(nStartIndex, nNumChars);
        }
        /// <summary>
        /// Returns the character at the cursor and advances past it.
        /// </summary>
        public int Read()
        {
            int ch ;
            if (_nCurrPos == _strFileData.Length)
                ch =  -1;                
            else
                ch = (int)_strFileData[_nCurrPos++];
            return ch;
             
        }

        public int Peek()
        {
            int ch;
            if (_nCurrPos == _strFileData.Length)
                ch = -1;
            else
                ch =(int) _strFileData[_nCurrPos];
            return ch;
        }
    }
}
