/*
 * Chooses the request-body parser by content type: multipart bodies go to the multipart parser and
 * any other body to the plain text parser, and the chosen parser reads the body at once. A null
 * result means either that there was no body or that the read failed, and only the failed read is
 * logged.
 */
using System;
using System.Net;
using System.Reflection;
using Minoza.Audio.WCSCore.WCSLogger;

namespace Minoza.Audio.WCSCore.Communication
{
    /// <summary>
    /// HTTPリクエスト解析クラスファクトリ
    /// </summary>
    internal static class HttpParserFactory
    {

        /// <summary>
        /// HTTPパーサーを取得する。
        /// </summary>
        /// <param name="context">webからのRequest</param>
        /// <returns>RequestBodyを文字列に変換したもの</returns>
        internal static HttpRequestParser GetParser(HttpListenerContext context)
        {
            HttpRequestParser parser = null;

            HttpListenerRequest request = context.Request;

            #region Multipart/form-dataのとき　HttpParserMultiPartForWCSクラスをインスタンス化する
            // Without an entity body no parser is created and null is returned.
            if (request.HasEntityBody)
            {
                // This is a case-insensitive substring test, so "Multipart/Form-Data; boundary=x"
                // matches.
                if (request.ContentType != null && request.ContentType.IndexOf("multipart/form-data", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    parser = new HttpRequestParserMultiPartForWCS();
                }
                else
                {
                    parser = new HttpRequestParser();
                }

                if(!parser.Initialize(context))
                {
                    parser = null;
                    Logger.LogError(MethodBase.GetCurrentMethod(), ErrorMessage.UnexpectedProblems);
                }
            }
            #endregion

            return parser;
        }
    }
}
