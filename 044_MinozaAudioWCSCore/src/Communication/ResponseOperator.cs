/*
 * Writes the HTTP reply for a request, and every path that writes also closes the response. An
 * error reply carries only a status code, 400 by default. A command reply is sent as multipart
 * when the command asks for it: one JSON part, then one octet-stream part per usable binary, then
 * a closing boundary. Otherwise the command's response body is sent alone as UTF-8 JSON with
 * status 200.
 */
using System.Net;
using System.Collections.Generic;
using Minoza.Audio.WCSCore.Plugin;
using System.Text;

namespace Minoza.Audio.WCSCore.Communication
{
    /// <summary>
    /// Responseを返却すする関数群
    /// </summary>
    public static class ResponseOperator
    {
        /// <summary>
        /// Response略
        /// </summary>
        /// <param name="context">コンテキスト情報</param>
        /// <param name="code">HTTP形式エラーコード</param>
        public static void RespondError(
            HttpListenerContext context, HttpStatusCode code = HttpStatusCode.BadRequest)
        {
            /** Response情報取得 **/
            HttpListenerResponse response = context.Response;

            // No body is written; closing the response sends the status with empty content.
            if (response != null)
            {
                /** Responseにエラー情報を設定し終了する**/
                response.StatusCode = (int)code;
                response.Close();
            }

        }

        /// <summary>
        /// 正常にResponse
        /// </summary>
        /// <param name="context">コンテキスト情報</param>
        /// <param name="command">データ情報</param>
        public static void RespondCommand(HttpListenerContext context, IWCSCommand command)
        {
            /** Response情報,取得 **/
            HttpListenerResponse response = context.Response;

            /** パラメータチェック **/
            if (response != null
            && command != null)
            {
                // Multipart is tried first. When it returns true the response is already closed
                // and the JSON branch is skipped.
                if (!RespondMultiPart(response, command))
                {
                    /** Responseを取得する **/
                    string responseBody = command.GetResponseBody();

                    /** UTF-8 バイト列に変更する **/
                    byte[] buffer = System.Text.Encoding.UTF8.GetBytes(responseBody);

                    /** Response情報,HTTPステータスコードを200に **/
                    response.StatusCode = (int)HttpStatusCode.OK;

                    /** Response情報,ContentタイプはJSON形式、エンコードにUTF-8,ContentLengthに事前に変換した文字列のバイト数**/
                    response.ContentType = "application/json; charset=utf-8";
                    // The length is the UTF-8 byte count, not the character count; for example, a
                    // body containing one é counts 2 bytes for it.
                    response.ContentLength64 = buffer.Length;
                    response.ContentEncoding = Encoding.UTF8;

                    /** Responseボディ部に追加 **/
                    response.OutputStream.Write(buffer, 0, buffer.Length);

                    /** Response解放 **/
                    response.Close();
                }
            }
        }

        /// <summary>
        /// マルチパート送信 
        /// </summary>
        /// <param name="response">レスポンス</param>
        /// <param name="command">送信コマンド</param>
        /// <returns>マルチパート送信を行ったか</returns>
        private static bool RespondMultiPart(HttpListenerResponse response, IWCSCommand command)
        {
            bool ret = false;

            #region レスポンスがマルチパートかどうかを調べる
            // Either condition selects multipart, so IsMultiResponse with no data still sends a
            // multipart reply that holds only the JSON part.
            if (command.MultipartResponseData != null || command.IsMultiResponse)
            {
                /** マルチパート送信の、バイナリデータファイルパスリスト **/
                List<WCSMultiPartResponse> resList = new List<WCSMultiPartResponse>();

                /** マルチパート送信の有効な場合、情報リストへ追加する **/
                if (command.MultipartResponseData != null)
                {
                    foreach (WCSMultiPartResponse mp in command.MultipartResponseData)
                    {
                        // Entries missing a header name or a file path are left out without
                        // notice.
                        if ((mp.BinaryHeaderName != null) && (mp.BinaryFilePath != null))
                        {
                            resList.Add(mp);
                        }
                    }
                }

                #region マルチパートの境界文字列を作る
                #region 境界文字列変数の初期化
                string boundarystr = "wcsboundary";
                string boundary = "";
                #endregion
                #region 境界文字列変数に時刻文字列を追加
                // Example: a TickCount of 12345 gives wcsboundary12345; a negative count keeps its
                // minus sign.
                int tickCount = System.Environment.TickCount;
                boundary = boundarystr + tickCount.ToString();
                #endregion
                #endregion
                #region レスポンスにContent-Typeを追加し、文字コードをUTF8にする
                response.ContentType = "multipart/form-data; boundary=" + boundary;
                Encoding utf = System.Text.Encoding.UTF8;
                response.ContentEncoding = utf;
                #endregion

                /** ヘッダー＋JSON部分のコンテンツ **/
                #region マルチパートヘッダに境界値を追加し、JSON部分をバイナリにする。
                byte[] jsonBuf = null;
                {
                    // The JSON part follows the layout that the multipart parser's Parse reads:
                    // boundary line, Content-Disposition, Content-Type, blank line, body, then CR
                    // LF before the next boundary.
                    string work = "";
                    work = command.GetResponseBody();
                    /** ヘッダー部分 **/
                    work = "--" + boundary
                           + "\r\n"
                           + "Content-Disposition: form-data; name=\"wcs-response\"\r\n"
                           + "Content-Type: application/json; charset=utf-8\r\n"
                           + "\r\n"
                           + work
                           + "\r\n";
                    jsonBuf = utf.GetBytes(work);
                    #region  JSONバイナリ部分を追加
                    long totalSize = jsonBuf.Length;
                    List<MultipartBinaryWriter> multiList = new List<MultipartBinaryWriter>();
                    for (int i = 0; i < resList.Count; i++)
                    {
                        #region バイナリデータ部分を設定する
                        WCSMultiPartResponse binary = resList[i];
                        // This binary-part header template has three placeholders. It is handed
                        // unformatted to MultipartBinaryWriter together with the boundary and
                        // encoding, and the writer also reports the part's total size.
                        work = "--{0}\r\n"
                           + "Content-Disposition: form-data; name=\"wcs-data\"; filename=\"{1}\"\r\n"
                           + "Content-Type: application/octet-stream\r\n"
                           + "Content-Transfer-Encoding: binary\r\n"
                           + "WCS-Data-Length: {2}\r\n"
                           + "\r\n";
                        MultipartBinaryWriter mpwriter = new MultipartBinaryWriter(binary, work, boundary, utf);
                        // totalSize adds the JSON bytes, each writer's reported size and the
                        // closing boundary. The writes below must produce exactly this many bytes,
                        // because the length is declared before any byte is sent.
                        totalSize += mpwriter.GetTotalSize();
                        multiList.Add(mpwriter);
                        #endregion
                    }
                    #endregion
                    #region 境界値終端部分を作る
                    work = "--" + boundary + "--" + "\r\n";
                    #endregion
                    #region 境界値終端部分バイナリを作る
                    byte[] endBuf = utf.GetBytes(work);
                    totalSize += endBuf.Length;
                    #endregion
                    #region レスポンスの誤作動防止のためにマルチパート総バイト数を記載する。
                    response.ContentLength64 = totalSize;
                    #endregion
                    #region 総計を書く込む。
                    // The writes follow the order summed above: the JSON part, then the binary
                    // parts in list order, then the closing boundary line.
                    response.OutputStream.Write(jsonBuf, 0, jsonBuf.Length);
                    foreach (MultipartBinaryWriter wr in multiList)
                    {
                        wr.Write(response.OutputStream);
                    }
                    response.OutputStream.Write(endBuf, 0, endBuf.Length);
                    // The status code is never set in this path, so the reply goes out with
                    // HttpListenerResponse's default of 200.
                    response.Close();

                    ret = true;
                    #endregion
                }
                #endregion
            }
            #endregion

            return ret;
        }
    }
}
