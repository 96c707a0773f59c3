/*
 * Parses multipart bodies in which each part is either one JSON document or an octet-stream
 * binary, reading the input through a fixed 4096-byte buffer. Parse finds a boundary, then calls
 * the line reader repeatedly to consume the boundary line and the part headers. It then copies the
 * part's bytes into a MemoryStream for JSON, or into a TempWCSBinary stream for binaries, until
 * the next boundary appears. The buffer, its filled length and the read position are passed by
 * reference between these steps, so each step continues where the previous one stopped. One entry
 * point serves incoming requests; the other serves a downloaded HttpWebResponse, which is first
 * buffered to a temporary file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Net;
using Minoza.Audio.WCSCore.Plugin;

namespace Minoza.Audio.WCSCore.Communication
{
    /// <summary>
    /// HTTPリクエスト解析クラス(マルチパート対応版)
    /// </summary>
    internal class HttpRequestParserMultiPartForWCS : HttpRequestParser
    {
        /// <summary>
        /// バッファサイズ
        /// </summary>
        private const int BUF_SIZE = 4096;

        /// <summary>
        /// 初期化処理を行う
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool Initialize(HttpListenerContext context)
        {
            // Success needs both a JSON part and at least one binary part. The body is always
            // decoded as UTF-8 whatever the request declares, and the file names found by Parse
            // are dropped here.
            bool ret = false;
            HttpListenerRequest request = context.Request;
            List<TempWCSBinary> binaryList = null;

            ///パース処理
            string data = Parse(System.Text.Encoding.UTF8, GetBoundary(request.ContentType), request.InputStream, out binaryList);

            if (!string.IsNullOrEmpty(data) && binaryList != null && binaryList.Count > 0)
            {
                ///データ設定
                Body = data;
                BinaryList = binaryList;
                ret = true;
            }
            
            return ret;
        }

        /// <summary>
        /// 初期化処理を行う
        /// </summary>
        /// <param name="webResponse">HttpWebResponse</param>
        /// <returns></returns>
        public bool Initialize(HttpWebResponse webResponse)
        {
            // Unlike the request overload, Body is set whenever JSON was found, but the result is
            // true only when a binary part arrived. FileNames is filled only in this path.
            bool ret = false;
            byte[] readBuffer = new byte[BUF_SIZE];
            Stream stream = webResponse.GetResponseStream();

            
            List<TempWCSBinary> binaryList = null;
            List<string> fileNames = null;
            string data = null;
            TempWCSBinary temp = new TempWCSBinary();
            // The whole response is first copied to a temporary file and rewound so Parse reads it
            // from the start. The file stream is closed once parsing returns.
            using (Stream postData = temp.CreateFileStream())
            {
                ///読み込み
                int loadedSize = 0;
                while ((loadedSize = stream.Read(readBuffer, 0, BUF_SIZE)) != 0)
                {
                    postData.Write(readBuffer, 0, loadedSize);
                }
                postData.Seek(0, SeekOrigin.Begin);
                ///パース処理
                data = Parse(System.Text.Encoding.UTF8, GetBoundary(webResponse.ContentType), postData, out binaryList, out fileNames);
            }
            
            if (!string.IsNullOrEmpty(data))
            {
                ///ボディ設定
                Body = data;
            }
            if (binaryList != null && binaryList.Count > 0)
            {
                ///バイナリ設定
                BinaryList = binaryList;
                ///ファイル名設定
                FileNames = fileNames;
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// 境界文字列取得
        /// </summary>
        /// <param name="ctype">Content Type文字列</param>
        /// <returns>境界文字列</returns>
        private static string GetBoundary(string ctype)
        {
            // A missing content type, or one with no non-empty boundary parameter, gives null,
            // which makes Parse return null at once.
            if (string.IsNullOrEmpty(ctype))
            {
                return null;
            }

            foreach (string param in ctype.Split(';'))
            {
                // Splitting on the first '=' only keeps any '=' inside the value. Example:
                // multipart/form-data; boundary="abc" yields the value abc, which is unquoted and
                // returned as "--abc", the form in which it appears in the body.
                string[] pair = param.Split(new char[] { '=' }, 2);
                if (pair.Length == 2 && string.Compare(pair[0].Trim(), "boundary", true) == 0)
                {
                    string value = pair[1].Trim().Trim('"');
                    if (value.Length > 0)
                    {
                        return "--" + value;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// One line of a part as returned by the line reader. lineStr is the raw text including its
        /// CR LF. HeaderName is the text before the first colon and Value the text between the
        /// first and second colons, both with CR and LF removed and trimmed.
        /// </summary>
        protected class MultipartHeaderInfo
        {
            public string HeaderName { get; set; }
            public string Value { get; set; }
            public string lineStr { get; set; }
        }

        /// <summary>
        /// ポインタをLFの位置でスキップしてからMultiPart ヘッダー情報を取得する
        /// </summary>
        /// <param name="len">読み込み残りバイト数</param>
        /// <param name="enc">文字エンコード</param>
        /// <param name="startPos">取得開始位置</param>
        /// <param name="buffer">読み込みバイト配列</param>
        /// <param name="input">読み込みストリーム</param>
        /// <returns>ヘッダー情報</returns>
        private static MultipartHeaderInfo SkipPointerToLFAndGetMultiPartHeaderInfo(
            ref int len,
            Encoding enc,
            ref int startPos,
            byte[] buffer,
            Stream input)
        {
            MultipartHeaderInfo headerInfo = new MultipartHeaderInfo();
            // originalStartPos marks where the line starts in the current buffer; it drops to 0
            // whenever the buffer is refilled.
            int originalStartPos = startPos;

            MemoryStream memoryStream = new MemoryStream();
            StreamReader streamReader = null;
            try
            {
                while (true)
                {
                    // Running out of input before a LF, or a position outside the filled part of
                    // the buffer, throws. Neither this method nor Parse catches it, so the
                    // exception reaches the caller of Initialize.
                    if (len == 0)
                    {
                        throw new Exception("Preamble not Found.");
                    }

                    if (startPos < 0 || startPos > len)
                    {
                        throw new Exception("Preamble not Found.");
                    }

                    // Only the filled range from startPos onward is searched, for the byte that LF
                    // has in the given encoding.
                    startPos = Array.IndexOf<byte>(buffer, enc.GetBytes("\n")[0], startPos, len - startPos);

                    if (startPos >= 0)
                    {
                        startPos += 1; //LFより後ろから書き込む
                        // The line is copied up to and including its LF, and startPos is left on
                        // the first byte of the next line, which is where the next call resumes.
                        memoryStream.Write(buffer, originalStartPos, startPos - originalStartPos);
                        break;
                    }
                    else
                    {
                        // With no LF in this buffer, the partial line is saved and the whole
                        // buffer is refilled from the stream, so one header line may span any
                        // number of reads.
                        memoryStream.Write(buffer, originalStartPos, len - originalStartPos);
                        originalStartPos = 0;
                        startPos = 0;
                        //次を読み込む
                        len = input.Read(buffer, 0, BUF_SIZE);
                    }
                }

                memoryStream.Seek(0, SeekOrigin.Begin);

                streamReader = new StreamReader(memoryStream, enc);
                string headerName = "";
                string headerValue = "";
                string lineStr = "";
                try
                {
                    lineStr = streamReader.ReadToEnd();
                    headerName = lineStr.Split(':')[0].Replace("\r", "").Replace("\n", "").Trim();
                    // A line without a colon, such as the boundary line "--abc" CR LF, makes index
                    // 1 throw after HeaderName is already set, so HeaderName becomes "--abc" and
                    // Value stays empty. A blank line gives two empty strings.
                    headerValue = lineStr.Split(':')[1].Replace("\r", "").Replace("\n", "").Trim();
                }
                catch (Exception)
                {
                }
                headerInfo.HeaderName = headerName;
                headerInfo.Value = headerValue;
                headerInfo.lineStr = lineStr;
            }
            finally
            {
                // Disposing the reader also disposes the memory stream under it, so only one of
                // the two needs disposing.
                if (streamReader != null)
                {
                    streamReader.Dispose();
                }
                else
                {
                    memoryStream.Dispose();
                }
            }

            return headerInfo;
        }

        /// <summary>
        /// マルチパートのPOSTボディをパースするメソッド
        /// </summary>
        /// <param name="enc">文字エンコード</param>
        /// <param name="boundary">境界文字列</param>
        /// <param name="input">POSTデータストリーム</param>
        /// <param name="binaryList">バイナリ部バイト列（出力引数）</param>
        /// <returns>データ部文字列</returns>
        private static string Parse(
            Encoding enc,
            string boundary,
            Stream input,
            out List<TempWCSBinary> binaryList)
        {
            // This is the variant used for requests: the file names are collected and then
            // discarded.
            binaryList = null;
            List<string> fileNames = null;
            return Parse(enc, boundary, input, out binaryList, out fileNames);
        }

        /// <summary>
        /// マルチパートのPOSTボディをパースするメソッド
        /// </summary>
        /// <param name="enc">文字エンコード</param>
        /// <param name="boundary">境界文字列</param>
        /// <param name="input">POSTデータストリーム</param>
        /// <param name="binaryList">バイナリ部バイト列（出力引数）</param>
        /// <param name="fileNames">バイナリ部ファイル名（出力引数）</param>
        /// <returns>データ部文字列</returns>
        private static string Parse(
            Encoding enc,
            string boundary,
            Stream input,
            out List<TempWCSBinary> binaryList,
            out List<string> fileNames)
        {
            string data = null;
            binaryList = null;
            fileNames = null;
            if (string.IsNullOrEmpty(boundary))
            {
                return data;
            }
            // ボディ部の解析
            byte[] boundaryBytes = enc.GetBytes(boundary);
            int boundaryLen = boundaryBytes.Length;
            // A boundary of 4096 bytes or more cannot fit the buffer, so nothing is parsed; both
            // early returns happen before any input is read.
            if (boundaryLen >= BUF_SIZE)
            {
                return data;
            }

            byte[] buffer = new byte[BUF_SIZE];                 //読み取りバッファ
            // len holds the count of valid bytes at the start of the buffer.
            int len = input.Read(buffer, 0, BUF_SIZE); // 適当なサイズ

            int startPos = -1;
            // Example: with boundary "--abc" the closing marker is "--abc--".
            string endBoundaryStr = boundary + "--";
            while (true)
            {
                // When the input is exhausted, whatever JSON has been decoded so far is returned,
                // along with any binaries already listed.
                if (len == 0)
                {
                    return data;
                }

                // The search always starts at index 0, because every path through the loop first
                // moves the bytes still to be handled to the front of the buffer.
                startPos = IndexOf(buffer, len, boundaryBytes);
                if (startPos >= 0)
                {
                    // This call consumes the boundary line itself, starting at the match, and
                    // leaves startPos on the following line.
                    MultipartHeaderInfo mhi = SkipPointerToLFAndGetMultiPartHeaderInfo(ref len, enc, ref startPos, buffer, input);
                    // A boundary line holds no colon, so its whole text is the HeaderName.
                    // "--abc--" contains the closing marker and stops parsing, while "--abc"
                    // starts a new part.
                    if (mhi.HeaderName.IndexOf(endBoundaryStr) >= 0)
                    {
                        break;
                    }
                    else
                    {
                        bool isBinary = false;
                        string contentDisposition = null;

                        //ボディ部のヘッダー取得
                        MultipartHeaderInfo[] mhis = new MultipartHeaderInfo[2];
                        // Exactly two header lines are read after the boundary, in either order,
                        // and both Content-Disposition and Content-Type must be among them.
                        mhis[0] = SkipPointerToLFAndGetMultiPartHeaderInfo(ref len, enc, ref startPos, buffer, input);
                        mhis[1] = SkipPointerToLFAndGetMultiPartHeaderInfo(ref len, enc, ref startPos, buffer, input);
                        string contentType = null;

                        for (int i = 0; i < 2; i++)
                        {
                            if (string.Compare(mhis[i].HeaderName, "Content-Disposition", true) == 0)
                            {
                                contentDisposition = mhis[i].Value;
                            }
                            else if (string.Compare(mhis[i].HeaderName, "Content-Type", true) == 0)
                            {
                                contentType = mhis[i].Value;
                            }
                        }

                        //必要なヘッダー取得できていなければ異常終了
                        if (string.IsNullOrEmpty(contentDisposition) || string.IsNullOrEmpty(contentType))
                        {
                            // Returning here keeps whatever earlier parts produced, so data and
                            // binaryList may already be filled.
                            return data;
                        }

                        // Any content type containing application/octet-stream marks a binary
                        // part; every other part must contain application/json.
                        if (contentType.IndexOf("application/octet-stream", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            isBinary = true;
                        }

                        if (isBinary)
                        {
                            // Binary parts need a third line naming Content-Transfer-Encoding with
                            // a value containing binary, which is the layout ResponseOperator
                            // writes.
                            MultipartHeaderInfo mhib = SkipPointerToLFAndGetMultiPartHeaderInfo(ref len, enc, ref startPos, buffer, input);
                            if (mhib.HeaderName.IndexOf("Content-Transfer-Encoding", StringComparison.OrdinalIgnoreCase) < 0
                                || mhib.Value.IndexOf("binary", StringComparison.OrdinalIgnoreCase) < 0)
                            {
                                return data;
                            }
                        }
                        else
                        {
                            if (contentType.IndexOf("application/json", StringComparison.OrdinalIgnoreCase) < 0)
                            {
                                return data;
                            }
                        }

                        //空行を読み飛ばす
                        MultipartHeaderInfo mhie = null;
                        // Further lines are read and discarded until the blank CR LF line that
                        // ends the headers, so extra header lines, such as a length line, are
                        // skipped.
                        do
                        {
                            mhie = SkipPointerToLFAndGetMultiPartHeaderInfo(ref len, enc, ref startPos, buffer, input);
                        } while (!string.IsNullOrEmpty(mhie.lineStr) && mhie.lineStr != "\r\n");

                        int done = -1;

                        // The unread bytes after the headers are moved to the start of the buffer
                        // so the content search below begins at index 0.
                        Array.Copy(buffer, startPos, buffer, 0, len - startPos);
                        len -= startPos;

                        StreamReader streamReader = null;
                        Stream stream = null;
                        TempWCSBinary tempWCSBinary = null;
                        string fileName = "";
                        try
                        {
                            if (isBinary)
                            {
                                // The filename is taken from Content-Disposition by splitting on
                                // ';' and '='; segments without '=' throw on index 1 and are
                                // skipped. Example: form-data; name="wcs-data"; filename="a.wav"
                                // gives a.wav, and the name is empty when no filename is present.
                                string[] temp = contentDisposition.Split(';');

                                foreach (string s in temp)
                                {
                                    try
                                    {
                                        string str_attr = s.Trim().Split('=')[0].Trim();
                                        string str_value = s.Trim().Split('=')[1].Trim();
                                        if (string.Compare(str_attr, "filename", true) == 0)
                                        {
                                            fileName = str_value.Trim(new char[] { '"' });
                                            break;
                                        }
                                    }
                                    catch (Exception)
                                    {

                                    }
                                }
                                // Each binary part gets its own TempWCSBinary, which carries the
                                // parsed filename and supplies the stream the part's content is
                                // written to.
                                tempWCSBinary = new TempWCSBinary();
                                tempWCSBinary.OrgFileName = fileName;
                                stream = tempWCSBinary.CreateFileStream();

                            }
                            else
                            {
                                stream = new MemoryStream();
                            }


                            while (true)
                            {
                                // The whole filled buffer is searched for the next boundary, which
                                // marks the end of this part's content.
                                done = IndexOf(buffer, len, boundaryBytes);
                                if (done >= 0)
                                {
                                    if (done >= 2)
                                    {
                                        // boundaryの存在した位置がSTARTPOSITIONよりも大きければ、その差分を値として入れる。
                                        // ★CR LFの\r\nの2文字が追加されてしまうので、この2文字分を引いて格納する
                                        stream.Write(buffer, 0, done - 2);
                                    }

                                    break;
                                }
                                else
                                {
                                    // No more data and no boundary means the part was never
                                    // closed. Too few bytes to hold back the boundary's length:
                                    // the rest of the part is read first.
                                    if (len <= boundaryLen)
                                    {
                                        int read = input.Read(buffer, len, BUF_SIZE - len);
                                        if (read == 0)
                                        {
                                            return data;
                                        }
                                        len += read;
                                        continue;
                                    }

                                    // Everything except the last boundary-length bytes is written,
                                    // and those bytes are moved to the front and kept, so a
                                    // boundary split across two reads is still found. Example:
                                    // with len 4096 and a 20-byte boundary, 4076 bytes are
                                    // written, 20 are kept, and up to 4076 new bytes are read in
                                    // behind them.
                                    stream.Write(buffer, 0, len - boundaryLen);

                                    Array.Copy(buffer, len - boundaryLen, buffer, 0, boundaryLen);

                                    len = input.Read(buffer, boundaryLen, BUF_SIZE - boundaryLen) + boundaryLen;
                                }
                            }
                            // The finished part is rewound so the JSON decoder below reads it from
                            // the start.
                            stream.Seek(0, SeekOrigin.Begin);
                            if (isBinary)
                            {
                                //発見したバイナリを登録
                                if (binaryList == null)
                                {
                                    binaryList = new List<TempWCSBinary>();
                                }
                                // binaryList and fileNames are both created at the first binary
                                // part and grow together, so index i of each refers to the same
                                // part.
                                binaryList.Add(tempWCSBinary);

                                //発見したファイル名を登録
                                if (fileNames == null)
                                {
                                    fileNames = new List<string>();
                                }
                                fileNames.Add(fileName);
                            }
                            else
                            {
                                streamReader = new StreamReader(stream, enc);
                                // If several JSON parts arrive, each one replaces data, so the
                                // last one wins.
                                data = streamReader.ReadToEnd();
                            }
                        }
                        finally
                        {
                            // Disposing the reader also disposes the MemoryStream; for binaries,
                            // the TempWCSBinary stream is disposed directly.
                            if (streamReader != null)
                            {
                                streamReader.Dispose();
                            }
                            else
                            {
                                stream.Dispose();
                            }

                        }

                        // The buffer is shifted so the boundary that ended this part sits at index
                        // 0, where the next search finds it and reads its line.
                        Array.Copy(buffer, done, buffer, 0, len - done);
                        len -= done;
                    }
                }
                else
                {
                    // No boundary has been found yet, as in a preamble before the first part. A
                    // remainder shorter than the boundary ends parsing; otherwise the last
                    // boundary-length bytes are kept at the front before more is read.
                    if (len < boundaryLen)
                    {
                        return data;
                    }
                    Array.Copy(buffer, len - boundaryLen, buffer, 0, boundaryLen);
                    len = input.Read(buffer, boundaryLen, BUF_SIZE - boundaryLen);
                }
            }

            return data;
        }

        /// <summary>
        /// byte配列の中から指定したbyte配列を検索し
        /// 最初に見つかった位置を返す関数
        /// </summary>
        /// <param name="buffer">対象の配列</param>
        /// <param name="len">対象の配列の長さ</param>
        /// <param name="boundaryBytes">検索するbyte配列</param>
        /// <returns>最初に見つかった位置(見つからなかった場合は-1)</returns>
        private static int IndexOf(byte[] buffer, int len, byte[] boundaryBytes)
        {
            // This is a plain byte-by-byte search over the first len bytes. When len is shorter
            // than the pattern, the loop never runs and -1 is returned.
            for (int i = 0; i <= len - boundaryBytes.Length; i++)
            {
                bool match = true;
                for (int j = 0; j < boundaryBytes.Length && match; j++)
                {
                    match = buffer[i + j] == boundaryBytes[j];
                }
                if (match)
                {
                    return i;
                }

            }
            return -1;
        }
    }
}
