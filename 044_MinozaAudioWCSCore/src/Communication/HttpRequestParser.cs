/*
 * Holds one request's parsed content. The plain version reads the whole body as text. The
 * multipart subclass also fills the binary list and the file names.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using Minoza.Audio.WCSCore.Plugin;

namespace Minoza.Audio.WCSCore.Communication
{
    /// <summary>
    /// HTTPリクエスト解析クラス
    /// </summary>
    internal class HttpRequestParser
    {
        /// <summary>
        /// ボディ部
        /// </summary>
        public string Body { get; protected set; }
        /// <summary>
        /// 付属バイナリリスト
        /// </summary>
        public List<TempWCSBinary> BinaryList { get; protected set; }
        /// <summary>
        /// 付属バイナリのファイル名
        /// </summary>
        public List<string> FileNames { get; protected set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HttpRequestParser()
        {
        }

        /// <summary>
        /// 初期化処理を行う
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public virtual bool Initialize(HttpListenerContext context)
        {
            bool ret = false;
            HttpListenerRequest request = context.Request;

            // The body is decoded with the request's own declared encoding. Disposing the reader
            // also closes the request input stream.
            using (StreamReader textReader = new StreamReader(request.InputStream, request.ContentEncoding))
            {
                string body = textReader.ReadToEnd();
                // An empty body counts as failure and leaves Body null. BinaryList and FileNames
                // are never set in this class.
                if(!string.IsNullOrEmpty(body))
                {
                    Body = body;
                    ret = true;
                }
            }

            return ret;
        }
    }
}
