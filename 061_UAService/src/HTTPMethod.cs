/*
 * Sends and receives text over HTTP in one of two roles: Listen waits on a local address for one
 * incoming TCP connection and then speaks raw HTTP on that socket, while Connect only prepares an
 * HttpWebRequest to a remote address. Each Listen or Connect sets _ConnTypeEnum, NONE on failure,
 * and Read, Write and BadRequestSend branch on it, so one of them must come first. In the socket
 * role a caller reads the request, then answers with Write or BadRequestSend; in the HTTP role
 * Write posts the body and Read fetches the response.
 */
using System;
using System.IO;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace UAService
{
    /// <summary>
    /// HTTP Method
    /// 　サーバ機能とクライアント機能の両方を持ち、
    /// 　単一のソケットで通信を行うことを特徴にしている
    /// </summary>
    class HTTPMethod
    {
        //--------------------
        // Constantes
        //--------------------
        /// <summary>受信タイムアウト</summary>
        private const int _cREAD_TIMEOUT = 10000;
        /// <summary>送信タイムアウト</summary>
        private const int _cWRITE_TIMEOUT = 10000;
        /// <summary>接続タイムアウト</summary>
        private const int _cCONNECT_TIMEOUT = 10000;

        /// <summary>受信バッファサイズ</summary>
        private const int _cREAD_BUFFER_SIZE = 1024;
        /// <summary>送信バッファサイズ</summary>
        private const int _cWRITE_BUFFER_SIZE = 1024;
        /// <summary>テキストの文字コード</summary>
        private const string _cENCODE_UTF8 = "utf-8";

        /// <summary>Listen処理の制御時間</summary>
        private const int _cLISTEN_CYCLE_TIME = 10;
        /// <summary>接続処理の制御時間</summary>
        private const int _cCONNECT_CYCLE_TIME = 10;

        /// <summary>
        /// Selects the behaviour of Read, Write and BadRequestSend; NONE, the default, makes Read
        /// return null and Write return false.
        /// </summary>
        private enum ConnectionType
        {
            NONE = 0,
            HTTP = 1,
            SOCKET,
        }

        private TcpClient _clsSocket;                   // TcpClientクラスオブジェクト
        private TcpListener _clsListener;               // TcpListenerクラスオブジェクト
        private HttpWebRequest _clsWebRequest;          // WebRequestクラスオブジェクト
        private ConnectionType _ConnTypeEnum;           // 接続の種別
        /// <summary>
        /// One decoder is kept for the object's lifetime, so a partial character carried over by
        /// one ReadSocket call is completed by the next.
        /// </summary>
        private Decoder _clsDecoder = Encoding.GetEncoding(_cENCODE_UTF8).GetDecoder(); // 受信データの文字デコーダ

        /// <summary>
        /// Signalled by ListenerCallBack once a client is accepted; Listen waits on it and resets
        /// it before each new wait.
        /// </summary>
        private ManualResetEvent _clsListenerDone;      // 非同期受信のリトライ停止状態 

        /// <summary>
        /// 非同期ソケット受信のコールバック処理
        /// </summary>
        /// <param name="callListener">状態オブジェクト</param>
        private void ListenerCallBack(IAsyncResult callListener)
        {
            // Runs on a thread-pool thread when the pending accept completes, and stores the
            // accepted socket in _clsSocket before signalling, so Listen finds it once its wait
            // ends.
            try
            {
                // Listenerをパラメータで渡す。理由は次のため
                // ディストラクタのセットのタイミングで再Listenされないように
                _clsListener = (TcpListener)callListener.AsyncState;        // 状態オブジェクトの取得
                _clsSocket = _clsListener.EndAcceptTcpClient(callListener); // 非同期要求を完了して新しいソケットを返す

                _clsSocket.SendTimeout = _cWRITE_TIMEOUT;                   // ソケットの送信タイムアウト設定
                _clsSocket.ReceiveTimeout = _cREAD_TIMEOUT;                 // ソケットの受信タイムアウト設定

                _clsListenerDone.Set();                                     // 非同期ソケット受信停止信号をセットすることで、LISTEN処理を終了する
            }
            catch (ObjectDisposedException)                                 // ソケットによる通信が途中中断された時の例外
            {
            }
        }

        /// <summary>
        /// ソケット受信処理
        /// </summary>
        /// <returns>受信したデータ(T:$S1$)</returns>
        private string ReadSocket()
        {
            // Returns null when there is no socket, when the read throws one of the caught
            // exceptions, or when zero bytes arrive, which means the peer closed its side.
            string strRecvData = null;

            if (_clsSocket != null)
            {
                int intRecvLength = 0;
                byte[] strBaseRecvData = new byte[_cREAD_BUFFER_SIZE];   // 受信データの格納領域

                try
                {
                    NetworkStream clsReadStream = _clsSocket.GetStream();       // ソケット通信時の送受信ストリームを取得する
                    // A single Read returns whatever has arrived, up to 1024 bytes, so one message
                    // may take several calls; the socket branch of Read loops for that.
                    intRecvLength = clsReadStream.Read(strBaseRecvData, 0, _cREAD_BUFFER_SIZE); // ストリームの読み込みを行い、受信したデータを格納する
                }
                catch (System.IO.IOException)                                   // 同期読み取り操作の失敗
                {
                }
                catch (ObjectDisposedException)                                 // ソケットによる通信が途中中断された時の例外
                {
                }
                catch (InvalidOperationException)                               // ストリームが読み取りに対応していない
                {
                }

                if (0 < intRecvLength)
                { 
                    // A multibyte UTF-8 character split across two reads is held by the decoder
                    // until its remaining bytes arrive.
                    char[] chrRecvData = new char[Encoding.GetEncoding(_cENCODE_UTF8).GetMaxCharCount(intRecvLength)];
                    // GetChars may yield fewer characters than bytes when the chunk ends inside a
                    // sequence; only intCharLength characters go into the string.
                    int intCharLength = _clsDecoder.GetChars(strBaseRecvData, 0, intRecvLength, chrRecvData, 0);
                    strRecvData = new string(chrRecvData, 0, intCharLength); // 受信したデータを文字列に変換する
                }
            }

            return strRecvData; // 取得要求されたデータを返す
        }

        /// <summary>
        /// ソケット送信処理
        /// </summary>
        /// <returns></returns>
        private bool WriteSocket(string strSendData)
        {
            bool blnSendResult = false;
             
            if (_clsSocket != null)
            { 
                byte[] baseSendData = Encoding.GetEncoding(_cENCODE_UTF8).GetBytes(strSendData);
                
                try
                {
                    // データを送信するためのストリームを取得
                    NetworkStream clsWriteStream = _clsSocket.GetStream();

                    // The whole encoded string is written in one call; true means only that Write
                    // returned without one of the caught exceptions.
                    clsWriteStream.Write(baseSendData, 0, baseSendData.Length);    // データを送信する
                                      
                    blnSendResult = true;
                }
                catch (System.IO.IOException)                                   // 同期書き込み操作の失敗
                {
                }
                catch (ObjectDisposedException)                                 // ソケットによる通信が途中中断された時の例外
                {
                }
                catch (InvalidOperationException)                               // ストリームが書き込みに対応していない
                {
                }
            }
            return blnSendResult;
        }


        /// <summary>
        /// サーバからの接続要求を待つ
        /// </summary>
        /// <param name="strIPAddress">自分のIPアドレス</param>
        /// <param name="intPort">自分のポート</param>
        /// <returns>接続成功フラグ(T:成功)</returns>
        public bool Listen(string strIPAddress, int intPort)
        {
            bool blnResult = false;
            try
            {
                // The endpoint is used only when the listener is first created; later calls reuse
                // the existing listener, so an address or port passed then is not applied.
                IPEndPoint clsLocalIPEndPoint = new IPEndPoint(IPAddress.Parse(strIPAddress), intPort);
                if (_clsListenerDone == null)
                {
                    // 非同期ソケット受信停止信号を作成
                    _clsListenerDone = new ManualResetEvent(false);
                }
                else
                { 
                    // Resetting clears the signal left by the previous accept; without it the wait
                    // below would end at once with the old socket already closed.
                    _clsListenerDone.Reset();                    
                }
                if (_clsListener == null)
                {   // クライアントからの接続要求受信用のインスタンス（ソケット）作成
                    _clsListener = new TcpListener(clsLocalIPEndPoint);
                }
                // A socket from an earlier accept is closed first, because ListenerCallBack will
                // overwrite the field.
                if (_clsSocket != null)
                {   // ソケットが残っていたら、クローズする。
                    _clsSocket.Close();
                    _clsSocket = null;
                }
                // 指定するネットワークインターフェイスとポートでリスンを開始する
                _clsListener.Start();
                // 指定されたコールバック メソッドを呼び出す、クライアントからの接続受付
                _clsListener.BeginAcceptTcpClient(this.ListenerCallBack, _clsListener);
                
                // ソケット受信停止信号がセットされるまでの間、受信リトライを繰り返す
                do
                { }while (!_clsListenerDone.WaitOne(_cLISTEN_CYCLE_TIME, true));

                // Reaching here means ListenerCallBack has run; the wait loop above has no time
                // limit, so Listen blocks until a client connects.
                blnResult = true;                                       // 接続成功(=クライアントからの接続要求の受け入れ成功)
                _ConnTypeEnum = ConnectionType.SOCKET;                  // ソケット通信が行われたことを示す
            }
            catch (SocketException)                                     // Socket 接続の確立中に、エラーが発生した時の例外
            {
                _ConnTypeEnum = ConnectionType.NONE;                    // 未接続
            }
            catch (ArgumentOutOfRangeException)                         // ポート番号が範囲外の時の例外
            {
                _ConnTypeEnum = ConnectionType.NONE;                    // 未接続
            }
            catch (FormatException)                                     // かしこではIPアドレス構文解析に失敗したときの例外
            {
                _ConnTypeEnum = ConnectionType.NONE;                    // 未接続
            }
            return blnResult;
        }

        /// <summary>
        /// サーバへの接続を行う
        /// </summary>
        /// <param name="strIPAddress">接続先のIPアドレス</param>
        /// <param name="intPort">接続先のポート</param>
        /// <returns>接続成功フラグ(T:成功)</returns>
        public bool Connect(string strIPAddress, int intPort)
        {
            bool blnResult = false;

            string strAddress;

            // 接続先アドレスが http/https のスキームで始まっている場合
            if (strIPAddress.StartsWith("http://") || strIPAddress.StartsWith("https://"))
            {
                strAddress = strIPAddress + ":" + intPort.ToString();    //接続先アドレスの文字列にポート番号を追加する
            }
            else
            {
                strAddress = "http://" + strIPAddress + ":" + intPort.ToString();   //接続先アドレスの文字列にポート番号を追加しhttp://を付ける
            }
            try
            {
                // WebRequest.Create only builds the request object and sends nothing, so true
                // means the address formed a valid URI; connection failures show up later in Write
                // or Read.
                _clsWebRequest = (HttpWebRequest)WebRequest.Create(strAddress); // サーバ接続用のインスタンス作成
                _clsWebRequest.KeepAlive = false;                               // keep-aliveを無効にイニシャライズ
                _ConnTypeEnum = ConnectionType.HTTP;                            // http通信を行うことを示すタイプをセット
                blnResult = true;                                               // 接続成功
            }
            catch (UriFormatException)                                          // アドレスの URI が無効なとき、発行される例外
            {
                _ConnTypeEnum = ConnectionType.NONE;                            // 未接続
            }
            return blnResult;
        }

        /// <summary>
        ///  受信処理
        /// </summary>
        /// <returns>受信したデータ(T:$S1$)</returns>
        public string Read()
        {
            string strRecvData = null;

            switch (_ConnTypeEnum)
            {
                case ConnectionType.SOCKET:             // ソケットによる受信処理
                    int intHeaderPos = 0;
                    int intContentLength = 0;
                    string[] strCrLf = { "\r\n" }; // CrLf
            			
                    // The first chunk must contain the whole header block up to the blank line;
                    // otherwise no body is returned.
                    string strRecvDataBase = ReadSocket();
                    if (strRecvDataBase != null)
                    {
                        intHeaderPos = strRecvDataBase.IndexOf("\r\n\r\n"); // CrLf CrLfを検索

                        if (intHeaderPos >= 0)  // CrLfCrLfを見つけたら
                        {
                            // ヘッダーを切り出す（ヘッダー部にLengthを記述しているはず）
                            string strHeaderData = strRecvDataBase.Substring(0, intHeaderPos);
                            // データ部のバイト数を調べる為にまずヘッダー部を行で切り分ける
                            string[] strHeaderLines = strHeaderData.Split(strCrLf, StringSplitOptions.RemoveEmptyEntries);

                            // データ部のバイト数をヘッダー部から探す
                            foreach (string line in strHeaderLines)
                            {
                                // The header name is matched case-sensitively at the start of the
                                // line; the value is the text after the first colon, and
                                // Int32.TryParse accepts surrounding spaces, so "Content-Length:
                                // 1500" gives 1500.
                                if ((line.Length >= "Content-Length".Length)
                                 && (line.Substring(0, "Content-Length".Length) == "Content-Length"))
                                {
                                    string matchs = line.Substring(line.IndexOf(":") + 1);
                                    Int32.TryParse(matchs, out intContentLength);
                                    break;
                                }
                            }

                            // A missing header or a failed parse leaves 0 here, and Read then
                            // returns null even though a header was received.
                            if (intContentLength > 0)
                            {
                                // ヘッダー部を取り除いてデータをひとつのテキストに結合
                                strRecvData = strRecvDataBase.Substring(intHeaderPos + "\r\n".Length + "\r\n".Length);
                                // Reads go on until the body's UTF-8 byte count reaches
                                // Content-Length; e.g. with length 1500 and a 100-byte header, the
                                // first 1024-byte chunk gives 924 body bytes, and a second read of
                                // 576 ends the loop. Any extra bytes stay in the result.
                                while (Encoding.UTF8.GetByteCount(strRecvData) < intContentLength)
                                {
                                    strRecvDataBase = ReadSocket();

                                    if (strRecvDataBase == null)
                                    {
                                        // A failed or empty follow-up read discards the partial
                                        // body.
                                        strRecvData = null;
                                        break;
                                    }
                                    else
                                    {
                                        strRecvData += strRecvDataBase;
                                    }
                                }
                            }
                        }
                    }
                    break;
                case ConnectionType.HTTP:               // HTTPによる受信処理

                    if (_clsWebRequest != null)
                    {
                        byte[] baseRecvData = new byte[_cREAD_BUFFER_SIZE];  // 受信データの格納領域

                        _clsWebRequest.Timeout = _cREAD_TIMEOUT;            // 受信タイムアウトを設定する
          
                        try
                        { 
                            // GetResponse sends the request; if Write was not called first, it
                            // goes out with the default GET method and no body. Error status codes
                            // and timeouts raise WebException, which leaves the result null.
                            WebResponse clsResponse = _clsWebRequest.GetResponse();     // HTTP 応答を返す
                            Stream clsStream = clsResponse.GetResponseStream();         // HTTP返答データストリームをゲットしている
                            // The whole response body is read to the end of the stream.
                            strRecvData = new StreamReader(clsStream, Encoding.UTF8).ReadToEnd();        // 受信したデータを文字列に変換する
                            clsStream.Close();      // ストリームをクローズ 
                            clsResponse.Close();    // 応答をクローズ
                        }
                        catch (WebException)                // HTTPプロトコルエラー
                        {
                        }
                    }
                    break;
            }
            return strRecvData; // 取得要求されたデータを返す
        }

        /// <summary>
        ///  送信処理
        /// </summary>
        /// <param name="strSendData">送信するデータ(T:$S1$)</param>
        /// <returns>送信成功フラグ(T:成功)</returns>
        public bool Write(string strSendData)
        {
            bool blnWriteResult = false;

            if (strSendData == null)
            {
                return false;
            }

            switch (_ConnTypeEnum)
            {
                case ConnectionType.SOCKET:             // ソケットによる送信処理
                    // Content-Length counts UTF-8 bytes, not characters, matching how the socket
                    // branch of Read measures a body; e.g. "<a>é</a>" is 8 characters but 9 bytes.
                    string outputMsg = "HTTP/1.1 200 OK\r\nContent-Length: " +  
                       Encoding.UTF8.GetByteCount(strSendData) + "\r\nContent-Type: text/xml\r\n\r\n";

                    blnWriteResult = WriteSocket(outputMsg + strSendData);
                    break;
                case ConnectionType.HTTP:               // HTTPによる送信処理

                    if (_clsWebRequest != null)
                    {
                        _clsWebRequest.ContentType = "text/xml"; // コンテンツタイプを xml に設定
                        _clsWebRequest.Method = "POST"; // HTTPメソッドを"POST"に設定

                        try
                        {
                            // GetRequestStream opens the connection, the body is written in one
                            // call, and closing the stream finishes it before Read calls
                            // GetResponse.
                            Stream write = _clsWebRequest.GetRequestStream();
                            string target = strSendData;
                            byte[] byteTarget = Encoding.UTF8.GetBytes(target); // 文字列をバイト配列に変換する
                            write.Write(byteTarget, 0, byteTarget.Length); // 送信
                            write.Close(); // ストリームのクローズ
                            blnWriteResult = true;
                        }
                        catch (WebException) { }
                        catch (IOException) { }
                        catch (ObjectDisposedException) { }
                        catch (InvalidOperationException) { }
                    }
                    break;
            }
            return blnWriteResult;
        }

        /// <summary>
        /// 接続を閉じる
        /// </summary>
        public void Close()
        {
            // The listener is left started and _ConnTypeEnum unchanged, so a later Listen reuses
            // the same listener.
            if (_clsSocket != null)
            {
                _clsSocket.Close();     // ソケットクローズ
                _clsSocket = null;
            }

            if (_clsWebRequest != null)
            {
                // After Abort the field is null, so HTTP-mode Read and Write do nothing until
                // Connect runs again.
                _clsWebRequest.Abort();
                _clsWebRequest = null;
            }           
        }

        /// <summary>
        /// Bad XMLを受信した時の送信処理
        /// </summary>
        public void BadRequestSend()
        {
            // Has effect only after a successful Listen; the reply is a bare status line with no
            // body, and the send result is ignored.
            if (_ConnTypeEnum == ConnectionType.SOCKET)
            {
                string outputMsg = "HTTP/1.1 400 Bad Request\r\n\r\n";
                WriteSocket(outputMsg);
            }
        }
    }
}
