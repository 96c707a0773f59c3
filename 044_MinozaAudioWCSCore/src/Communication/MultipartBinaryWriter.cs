/*
 * Streams one binary file as a multipart body part: a formatted header, the raw file bytes, then a
 * CRLF. The constructor measures the file and encodes the header once, so GetTotalSize can report
 * the exact byte count before Write sends anything.
 */
using System;
using System.IO;
using System.Text;
using Minoza.Audio.WCSCore.Plugin;

namespace Minoza.Audio.WCSCore.Communication
{
    public class MultipartBinaryWriter
    {
        const int BUF_SIZE = 1024 * 4;
        private WCSMultiPartResponse _targetInfo = null;
        private byte[] _header = null;
        private long _binaryFileLength;
        private Encoding _encoding = null;

        private MultipartBinaryWriter(){}

        public MultipartBinaryWriter(WCSMultiPartResponse targetInfo, string header, string boundary, Encoding encoding)
        {
            if (targetInfo == null || string.IsNullOrEmpty(header) || string.IsNullOrEmpty(boundary) || encoding == null)
            {
                throw new ArgumentException();
            }

            // The file is opened here only to read its length. If the file is missing,
            // construction fails with the FileStream exception.
            using (var fileStream = new FileStream(targetInfo.BinaryFilePath, FileMode.Open, FileAccess.Read))
            {
                _binaryFileLength = fileStream.Length;
            }

            // The header template receives the boundary as {0}, the part name as {1} and the file
            // length in bytes as {2}. It is encoded once with the caller's encoding.
            _header = encoding.GetBytes(string.Format(header, boundary, targetInfo.BinaryHeaderName, _binaryFileLength.ToString()));
            _targetInfo = targetInfo;
            _encoding = encoding;
        }

        public void Write(Stream writeStream)
        {
            writeStream.Write(_header, 0, _header.Length);

            using (var fileStream = new FileStream(_targetInfo.BinaryFilePath, FileMode.Open, FileAccess.Read))
            {
                byte[] buf = new byte[BUF_SIZE];
                int filled = 0;

                // Copies in 4 KB chunks until Read returns 0, so the whole file is never held in
                // memory.
                while(true)
                {
                    filled = fileStream.Read(buf, 0, BUF_SIZE);

                    if (filled == 0)
                    {
                        break;
                    }

                    writeStream.Write(buf, 0, filled);
                }
            }

            byte[] tail = _encoding.GetBytes("\r\n");

            writeStream.Write(tail, 0, tail.Length);
        }

        public long GetTotalSize()
        {
            byte[] tail = _encoding.GetBytes("\r\n");

            // Example: a 120-byte header, a 10000-byte file and a 2-byte UTF-8 CRLF give 10122.
            // This matches what Write emits as long as the file has not changed since
            // construction.
            return _header.Length + _binaryFileLength + tail.Length;
        }
    }
}
