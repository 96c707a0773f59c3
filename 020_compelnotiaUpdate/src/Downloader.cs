/*
 * Downloads one URI to a local file in 1024-byte chunks, retrying only on timeouts and reporting
 * through four events that all receive the same mutable DownloadEventArgs. Download blocks its
 * calling thread, so Pause and Cancel take effect only when called from another thread. Those two
 * methods only set _state, which the read loop checks before writing each chunk. On an error the
 * partial file is deleted and the exception goes to DownloadErrorEvent, or is rethrown when no
 * handler is attached. ProgressFinishedEvent is raised on every exit path, after the streams are
 * closed and _state is reset to Normal.
 */
using System;
using System.Net;
using System.IO;

namespace com.pelnotia.Update
{
    /// <summary>
    /// 文件下载器
    /// </summary>
    public class Downloader
    {
        private enum DownloadState
        {
            Normal,
            Pause,
            Cancel,
        }

        /// <summary>
        /// Base request timeout in milliseconds. Each retry adds this amount again instead of
        /// reusing it.
        /// </summary>
        private int _timeout = 20000;
        /// <summary>
        /// Number of extra attempts after the first one, used only when the failure is a timeout.
        /// </summary>
        private int _retry = 1;
        private IWebProxy _proxy;
        /// <summary>
        /// Read by the chunk loop and written by Pause and Cancel. It starts at Normal, and
        /// Download sets it back to Normal on exit, so the next call starts unpaused.
        /// </summary>
        private DownloadState _state;
       
        public event DownloadEventHandler ProgressInitEvent;
        public event DownloadEventHandler ProgressChangedEvent;
        public event DownloadEventHandler ProgressFinishedEvent;
        public event DownloadEventHandler DownloadErrorEvent;


        public Downloader()
        {
            // The proxy defaults to the system-wide one and can be replaced through Proxy before
            // Download is called.
            _proxy = WebRequest.DefaultWebProxy;
        }

        /// <summary>
        /// 文件下载实现函数
        /// </summary>
        /// <param name="requestUri">下载文件的URI资源位置</param>
        /// <param name="filePath">下载文件存放路径</param>
        public void Download(string requestUri, string filePath)
        {
            // One args object serves every event of this call, so handlers see CurrentLength,
            // Percentage and Exception change in place.
            DownloadEventArgs args = new DownloadEventArgs(new Uri(requestUri), filePath);  // 传递给事件处理程序的参数

            WebRequest request = null;

            WebResponse response = null;

            Stream webStream = null;

            Stream localStream = null;

            //触发开始下载事件
            if (ProgressInitEvent != null)
            {
                // Raised before any request is sent, so it fires even when the request later
                // fails.
                ProgressInitEvent(this, args);
            }

            try
            {
                //可以重试多次发送请求（防止请求超时）
                int retryCount = 0, timeout = this.Timeout;

                // Each pass builds a fresh request. With Timeout 20000 and Retry 1, the first try
                // waits 20000 ms. A timeout raises the wait to 40000 ms for the second try, and a
                // second timeout is rethrown.
                while (true)
                {
                    request = WebRequest.Create(requestUri);

                    request.Method = "GET";

                    request.Timeout = timeout;

                    request.Proxy = Proxy;
                    try
                    {
                        response = request.GetResponse();
                        break;
                    }
                    catch (WebException ex)
                    {
                        // Any WebException other than a timeout, such as an HTTP error status, is
                        // rethrown at once without a retry.
                        if (retryCount < Retry && ex.Status == WebExceptionStatus.Timeout)
                        {
                            retryCount++;
                            timeout += this.Timeout;
                        }
                        else
                        {
                            throw ex;
                        }
                    }
                }

                // 每次读入字节数
                int readByteCount = 0;

                byte[] bytes = new byte[1024];

                webStream = response.GetResponseStream();

                // MaxLength is taken from the response before reading starts and is the divisor
                // for every percentage below.
                args.MaxLength = response.ContentLength;

                // 下载前，清空已有文件
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                   
                // FileShare.Read lets other readers open the file while it is being written.
                localStream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.Read);

                // 分块读入数据
                while ((readByteCount = webStream.Read(bytes, 0, bytes.Length)) > 0)
                {
                    //当暂停或取消后，不再下载数据
                    while (_state == DownloadState.Pause)
                    {
                        // Pausing blocks this thread in 500 ms sleeps between chunks, and the
                        // response stream stays open meanwhile.
                        System.Threading.Thread.Sleep(500);
                    }
                    if (_state == DownloadState.Cancel)
                    {
                        // Cancel stops reading without raising an error. The finally block later
                        // deletes the partial file.
                        break;
                    }

                    // 保存文件到本地磁盘
                    localStream.Write(bytes, 0, readByteCount);

                    // Example: after 512 of 2048 bytes, CurrentLength is 512 and the percentage
                    // below is 25.
                    args.CurrentLength += readByteCount;

                    //计算当前下载百分比
                    int percentage = (int)(((float)(args.CurrentLength) / (float)args.MaxLength) * 100);

                    //如果下载百分比发生变化，触发改变事件
                    if (percentage != args.Percentage)
                    {
                        // Percentage starts at 0, so the changed event fires first at 1 percent
                        // and then once per whole-percent step, not once per chunk.
                        args.Percentage = percentage;

                        if (ProgressChangedEvent != null)
                            ProgressChangedEvent(this, args);
                    }
                }
            }
            catch (Exception ex)
            {
                // The streams are closed before the delete, because the file cannot be removed
                // while this FileStream still holds it open.
                if (localStream != null)
                    localStream.Close();

                if (webStream != null)
                    webStream.Close();

                if (response != null)
                    response.Close();

                if (File.Exists(filePath))
                    File.Delete(filePath);

                if (DownloadErrorEvent != null)
                {
                    // Exception is set only when a handler exists. Otherwise the exception leaves
                    // Download after the finally block has run.
                    args.Exception = ex;
                    DownloadErrorEvent(this, args);
                }
                else
                {
                    throw ex;
                }
            }
            finally
            {
                // These closes repeat the ones in catch and cover the success and cancel paths.
                // Closing an already closed stream again has no effect.
                if (localStream != null)
                    localStream.Close();

                if (webStream != null)
                    webStream.Close();

                if (response != null)
                    response.Close();

                if (_state == DownloadState.Cancel)
                {
                    try
                    {
                        //结束后删除取消的下载文件
                        if (File.Exists(filePath))
                            File.Delete(filePath);
                    }
                    catch (Exception ex)
                    {
                        // A failed delete of the cancelled file is reported through
                        // DownloadErrorEvent and is never rethrown.
                        args.Exception = ex;
                        if (DownloadErrorEvent != null)
                            DownloadErrorEvent(this, args);
                    }
                }

                _state = DownloadState.Normal;

                // Raised on success, cancel and error alike, including when the error is being
                // rethrown to the caller.
                if (ProgressFinishedEvent != null)
                {
                    ProgressFinishedEvent(this, args);
                }
            }
        }

        /// <summary>
        /// 取消下载
        /// </summary>
        public void Cancel()
        {
            // Takes effect at the next chunk. Calling it during a pause also ends the sleep loop,
            // because that loop runs only while the state is Pause.
            _state = DownloadState.Cancel;
        }

        /// <summary>
        /// 暂停下载
        /// </summary>
        /// <param name="pause">是否暂停</param>
        public void Pause(bool pause)
        {
            // Pause(false) sets Normal, so it also overrides a Cancel that the loop has not seen
            // yet.
            if (pause)
                _state = DownloadState.Pause;
            else
                _state = DownloadState.Normal;
        }
        
        /// <summary>
        /// 设置HttpWebRequest请求超时时间
        /// 默认20秒
        /// </summary>
        public int Timeout
        {
            set 
            {
                _timeout = value;
            }
            get
            {
                return _timeout;
            }
        }

        /// <summary>
        /// 设置请求超时情况下的重试次数
        /// 默认重试1次
        /// </summary>
        public int Retry
        {
            set 
            {
                _retry = value;
            }
            get
            {
                return _retry;
            }
        }
        
        /// <summary>
        /// 设置下载代理服务器
        /// </summary>
        public IWebProxy Proxy
        {
            set 
            {
                _proxy = value;
            }
            get
            {
                return _proxy;
            }
        }
    }

    public delegate void DownloadEventHandler(object sender, DownloadEventArgs args);

    /// <summary>
    /// 传递下载信息的参数
    /// </summary>
    public class DownloadEventArgs : System.EventArgs
    {
        private Uri _targetUri;

        private string _filePath;

        private long _currentLength;

        private long _maxLength;

        private Exception _exception;

        private int _percentage;

        public DownloadEventArgs(Uri uri, string filePath)
        {
            _targetUri = uri;
            _filePath = filePath;
        }

        /// <summary>
        /// 文件下载的URI资源位置
        /// </summary>
        public Uri TargetUri
        {
            get
            {
                return _targetUri;
            }
        }

        /// <summary>
        /// 保存下载数据的文件路径
        /// </summary>
        public string FilePath
        {
            get
            {
                return _filePath;
            }
        }

        /// <summary>
        /// 已下载的长度(单位：字节)
        /// </summary>
        public long CurrentLength
        {
            set
            {
                _currentLength = value;
            }

            get
            {
                return _currentLength;
            }
        }

        /// <summary>
        /// 下载文件的总长度(单位：字节)
        /// </summary>
        public long MaxLength
        {
            set
            {
                _maxLength = value;
            }

            get
            {
                return _maxLength;
            }
        }

        /// <summary>
        /// 异常类
        /// </summary>
        public Exception Exception
        {
            set
            {
                _exception = value;
            }

            get
            {
                return _exception;
            }
        }

        /// <summary>
        /// 下载完成的百分比
        /// </summary>
        public int Percentage
        {
            set
            {
                _percentage = value;
            }

            get
            {
                return _percentage;
            }
        }
    }

}
