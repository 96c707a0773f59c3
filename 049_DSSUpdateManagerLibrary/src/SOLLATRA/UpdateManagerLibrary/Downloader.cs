/*
 * Downloads one URI to a local file on a background thread, resuming from whatever the file
 * already holds by sending an HTTP range request from its current length. BeginDownload starts
 * DownloadCore, which repeats TryDownloadBlock until the file reaches the size the server
 * reported, the retry budget runs out or CancelDownload signals the shared cancel event. Each
 * block reads the response's Content-Range to place the write position, then TransferStream copies
 * buffers and raises progress events. When the loop ends, the final status is chosen from the
 * error flag, the size match, the cancel event and an optional MD5 check against CorrectHash. All
 * events are raised on the worker thread.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Net;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using DSS.UpdateManagerLibrary;

namespace SOLLATRA.UpdateManagerLibrary
{
	public class Downloader : IDisposable
	{
		/// <summary>
		/// Called twice by IsValidHash: first with a null buffer to learn the length into
		/// destCount, then with a buffer of that length to receive the hash bytes.
		/// </summary>
		[DllImportAttribute("CryptLib.dll", EntryPoint = "#3", CharSet = CharSet.Unicode)]
		private static extern bool GetMD5HashValue(string path, byte[] dest, out uint destCount);

		private const int BUF_SIZE = 1024;
		/// <summary>
		/// Matches a Content-Range value such as "bytes 500-999/2000", capturing first as 500 and
		/// len as 2000; either the range or the length may be "*", which leaves that group empty.
		/// </summary>
		private const string CONTENT_RANGE_MATCHING = @"bytes\s+(?:(?<first>\d*)-(?<last>\d*)|\*)/(?:(?<len>\d+)|\*)";

		/// <summary>
		/// Shared between the caller and the worker: set by CancelDownload, reset by BeginDownload,
		/// and polled by the retry wait, the loop condition and every buffer in TransferStream.
		/// </summary>
		private ManualResetEvent _cancelEvent = new ManualResetEvent(false);
		private Thread _thread;
		private DownloaderStatusChangedEventHandler _downloaderStatusChangedEventHandler;
		private DownloaderInProgressEventHandler _downloaderInProgressEventHandler;
		private DownloaderErrorEventHandler _downloaderErrorEventHandler;

		private int _requestTimeout = 100000;
		private int _readWriteTimeout = 300000;
		private int _failCount = 0;
		private int _retryCount = 0;
		private int _retryDelay = 0;
		private string _uri = string.Empty;
		private string _path = string.Empty;
		private byte[] _buffer = new byte[BUF_SIZE];
		private DownloaderStatus _status;
		/// <summary>
		/// Starts at long.MaxValue so the loop condition holds until a response reports the real
		/// size.
		/// </summary>
		private long _totalSize = long.MaxValue;
		private long _downloadedSize = 0;
		private WebExceptionStatus _webExpStatus = WebExceptionStatus.Success;
		private string _correctHash = string.Empty;
		private IWebProxy _proxy;
		private System.Object _tag = null;

		public int RetryCount
		{
			get { return _retryCount; }
			set { _retryCount = value; }
		}

		public int RetryDelay
		{
			get { return _retryDelay; }
			set { _retryDelay = value; }
		}

		public int RequestTimeout
		{
			get { return _requestTimeout; }
			set { _requestTimeout = value; }
		}

		public int ReadWriteTimeout
		{
			get { return _readWriteTimeout; }
			set { _readWriteTimeout = value; }
		}

		public DownloaderStatus Status
		{
			get { return _status; }
		}

		public WebExceptionStatus DownloadExceptionStatus
		{
			get { return _webExpStatus; }
			private set { _webExpStatus = value; }
		}

		public IWebProxy Proxy
		{
			get { return _proxy; }
			set { _proxy = value; }
		}

		public string URI
		{
			get { return _uri; }
			set { _uri = value; }
		}

		public string Path
		{
			get { return _path; }
			set { _path = value; }
		}

		public long BufferSize
		{
			get { return _buffer.LongLength; }
			// Allocates a fresh buffer of the given length; TransferStream reads up to its full
			// length on each pass.
			set { _buffer = new byte[value]; }
		}

		public long TotalSize
		{
			get { return _totalSize; }
		}

		public long DownloadedSize
		{
			get { return _downloadedSize; }
		}

		public bool IsRunning
		{
			get
			{
				bool ret = false;
				lock (this)
				{
					// Join(0) returns true once the thread has ended, so this is true only while a
					// worker exists and has not yet finished.
					ret = (this._thread != null) && (!this._thread.Join(0));
				}
				return ret;
			}
		}

		public string CorrectHash
		{
			get { return _correctHash; }
			set { _correctHash = value; }
		}

		public object Tag
		{
			get { return _tag; }
			set { _tag = value; }
		}

		public event DownloaderStatusChangedEventHandler DownloaderStatusChanged
		{
			add { _downloaderStatusChangedEventHandler += value; }
			remove { _downloaderStatusChangedEventHandler -= value; }
		}

		public event DownloaderInProgressEventHandler DownloaderInProgress
		{
			add { _downloaderInProgressEventHandler += value; }
			remove { _downloaderInProgressEventHandler -= value; }
		}

		public event DownloaderErrorEventHandler DownloaderError
		{
			add { _downloaderErrorEventHandler += value; }
			remove { _downloaderErrorEventHandler -= value; }
		}

		private bool CanContinueDownload
		{
			// The loop goes on while bytes remain, failures stay within RetryCount and no cancel
			// is signalled; with RetryCount 2, a third failure makes _failCount 3 and stops the
			// loop, so three attempts in all.
			get { return _downloadedSize < _totalSize && _failCount <= _retryCount && !_cancelEvent.WaitOne(0, false); }
		}
		
		public Downloader()
		{
			try
			{
				// If reading the default proxy throws, requests are sent with no proxy.
				this._proxy = WebRequest.DefaultWebProxy;
			}
			catch (Exception)
			{
				this._proxy = null;
			}
		}

		public void Dispose()
		{
			// Signals cancel and waits for the worker before the event is closed.
			this.CancelDownload();
			if (_thread != null)
			{
				_thread.Join();
			}
			_cancelEvent.Close();
		}

		public void BeginDownload()
		{
			lock (this)
			{
				// A call while a worker exists is ignored; where the next run resumes is decided
				// by the file's length, not by state left from an earlier run.
				if (this._thread == null)
				{
					_cancelEvent.Reset();
					this._totalSize = Int64.MaxValue;
					this._thread = new Thread(new ThreadStart(this.DownloadCore));
					this._thread.Name = "Downloader - DownloadCore";
					this._thread.Start();
				}
			}
		}

		public void CancelDownload()
		{
			lock (this)
			{
				if (this._thread != null)
				{
					_cancelEvent.Set();
				}
			}
		}

		public bool Join(int timeout)
		{
			Thread th = null;
			lock (this)
			{
				th = this._thread;
			}
			return th == null || th.Join(timeout);
		}

		public bool Join()
		{
			return this.Join(-1);
		}

		private void DownloadCore()
		{

			bool retError = false;

			try
			{
				this._failCount = 0;
				this.ModifyDownloaderStatus(DownloaderStatus.Downloading, this._failCount, false);

				// OpenOrCreate keeps existing bytes, so a partial file from an earlier run is
				// resumed rather than restarted.
				using (FileStream fs = new FileStream(this._path, FileMode.OpenOrCreate, FileAccess.Write))
				{
					this._downloadedSize = fs.Length;

					Exception excpt = null;
					do
					{
						bool succeeded = true;
						try
						{
							if (_failCount != 0)
							{
								// we attempt to retry
								_cancelEvent.WaitOne(_retryDelay, false); // sometimes user wants to CancelDownload during retry-interval
								this.ModifyDownloaderStatus(DownloaderStatus.Downloading, this._failCount, false);
							}
							this.TryDownloadBlock(fs);
						}
						catch (WebException wexpt)
						{
							succeeded = false;
							// A 416 reply means the server has no bytes after the requested
							// offset, so the file is taken as complete by making the total equal
							// the current size, and no failure is counted.
							if (wexpt.Response is HttpWebResponse && ((HttpWebResponse)wexpt.Response).StatusCode == HttpStatusCode.RequestedRangeNotSatisfiable)
							{
								// update StatusCode occured
								_totalSize = _downloadedSize; // complete
								succeeded = true;
							}
							excpt = wexpt;
							DownloadExceptionStatus = wexpt.Status;
							if (wexpt.Status == WebExceptionStatus.ProxyNameResolutionFailure)
							{
								// we can not connect to proxy, so we should not try to recover the Failure
								retError = true;
								break;
							}

						}
						catch (Exception e)
						{
							succeeded = false;
							excpt = e;
						}
						// Read back after every attempt, successful or not, so the next request
						// resumes from the bytes actually written.
						this._downloadedSize = fs.Length;
						if (!succeeded)
						{
							++_failCount;
							if (_downloaderErrorEventHandler != null)
							{
								_downloaderErrorEventHandler(this, this._failCount, excpt);
							}
						}
						// retry until the download is completed.
					} while (CanContinueDownload);
				}
			}
			catch (Exception ex)
			{
				retError = true;
				if (_downloaderErrorEventHandler != null)
				{
					_downloaderErrorEventHandler(this, this._failCount, ex);
				}
			}
			finally
			{
				lock (this)
				{
					// Cleared before the final status event, so handlers already see IsRunning as
					// false.
					_thread = null;
				}

				System.Diagnostics.Trace.WriteLine("--- Downloaded ---");

				// A hard error wins first, then a size mismatch is split into canceled or failed
				// by the cancel event, and only a complete file goes on to the hash check.
				if (retError)
				{
					this.ModifyDownloaderStatus(DownloaderStatus.Failed, this._failCount, true);
				}
				else if (this._totalSize != _downloadedSize)
				{
					// Downloading is canceled or aborted due to error.
					if (_cancelEvent.WaitOne(0, false))
					{
						this.ModifyDownloaderStatus(DownloaderStatus.Canceled, this._failCount, true);
						System.Diagnostics.Trace.WriteLine("--- Canceled ---");
					}
					else
					{
						this.ModifyDownloaderStatus(DownloaderStatus.Failed, this._failCount, true);
						System.Diagnostics.Trace.WriteLine("--- Failed ---");
					}
				}
				else
				{
					if (!IsValidHash())
					{
						this.ModifyDownloaderStatus(DownloaderStatus.HashError, this._failCount, true);
						System.Diagnostics.Trace.WriteLine("--- HashError ---");
					}
					else
					{
						this.ModifyDownloaderStatus(DownloaderStatus.Finished, this._failCount, true);
						System.Diagnostics.Trace.WriteLine("--- Finished ---");
					}
				}
			}
		}

		private bool OnRemoteCertificateValidationCallback(
			object sender,
			X509Certificate certificate,
			X509Chain chain,
			SslPolicyErrors sslPolicyErrors)
		{
			// Accepts a server certificate only when no SSL policy errors were reported.
			return sslPolicyErrors == SslPolicyErrors.None;
		}

		private void TryDownloadBlock(FileStream fs)
		{
			// ServerCertificateValidationCallback is static, so assigning it here affects every
			// request made through ServicePointManager in the process.
			ServicePointManager.ServerCertificateValidationCallback = OnRemoteCertificateValidationCallback;

			WebRequest webRequest = WebRequest.Create(this._uri);
			this.InitHttpRequest(webRequest, this._downloadedSize);
			using (WebResponse webResponse = webRequest.GetResponse())
			{
				long begin = 0;
				Downloader.GetResponseSize(webResponse, out begin, out _totalSize);
				// Truncating to the server's start offset keeps the file aligned with the
				// response: a 206 for "bytes 500-..." keeps 500 bytes, while a plain 200 reply
				// leaves begin at 0 and rewrites the file from the start.
				fs.SetLength(begin);
				fs.Position = begin;

				// begin advances by each buffer written; _downloadedSize is refreshed from the
				// file length by DownloadCore only after this returns.
				this.TransferStream(webResponse.GetResponseStream(), fs, ref begin);
			}
			fs.Flush();
		}

		private void InitHttpRequest(WebRequest req, long begin)
		{
			if (req is HttpWebRequest)
			{
				HttpWebRequest httpWebReq = (HttpWebRequest)req;
				httpWebReq.Timeout = _requestTimeout;
				httpWebReq.ReadWriteTimeout = _readWriteTimeout;
				httpWebReq.Proxy = _proxy;

				// Both no-cache headers ask intermediaries not to answer from a cache.
				httpWebReq.Headers.Add(@"Pragma", @"no-cache");
				httpWebReq.Headers.Add(@"Cache-Control", @"no-cache");
				// Requests the range from begin to the end of the resource, so begin 0 asks for
				// the whole file.
				httpWebReq.AddRange((int)begin);
				httpWebReq.KeepAlive = false;
			}
		}

		private static void GetResponseSize(WebResponse res, out long begin, out long total)
		{
			// Without a 206 reply the total is the response's ContentLength and writing starts at
			// 0.
			total = res.ContentLength;
			begin = 0;
			if (res is HttpWebResponse)
			{
				HttpWebResponse httpRes = (HttpWebResponse)res;
				if (httpRes.StatusCode == HttpStatusCode.PartialContent)
				{
					Match m = Regex.Match(httpRes.GetResponseHeader("Content-Range"), CONTENT_RANGE_MATCHING);

					if (m.Groups["first"].Length > 0)
					{
						begin = long.Parse(m.Groups["first"].Value);
					}
					if (m.Groups["len"].Length > 0)
					{
						total = long.Parse(m.Groups["len"].Value);
					}
				}
			}
		}

		private void TransferStream(Stream src, Stream dest, ref long size)
		{
			int l = 0;
			// The cancel event is checked before each read, so a cancel stops the copy after at
			// most one more buffer; a read of 0 means the response has ended.
			while (!_cancelEvent.WaitOne(0, false) && (l = src.Read(_buffer, 0, _buffer.Length)) != 0)
			{
				dest.Write(_buffer, 0, l);
				size += (long)l;

				if (this._downloaderInProgressEventHandler != null)
				{
					// Reports the running offset against the total, both in bytes, after each
					// buffer is written.
					_downloaderInProgressEventHandler(this, size, _totalSize);
				}
			}
		}

		private void ModifyDownloaderStatus(DownloaderStatus status, int failCount, bool end)
		{
			// end is false for the start and each retry, and true only for the final status raised
			// from DownloadCore's finally block.
			this._status = status;
			if (this._downloaderStatusChangedEventHandler != null)
			{
				this._downloaderStatusChangedEventHandler(this, status, failCount, end);
			}
		}

		private bool IsValidHash()
		{
			if (_correctHash.Length == 0)
			{
				// Hash value is not specified. We do not check it in this case...
				return true;
			}

			// Calculate MD5 hash value.
			bool ret = false;
			byte[] dest = null;
			uint destCount = 0;
			// A false return or a zero length from the size query leaves ret false, which fails
			// the check.
			if (GetMD5HashValue(_path, null, out destCount) && destCount > 0)
			{
				dest = new byte[destCount];
				ret = GetMD5HashValue(_path, dest, out destCount);
			}
			if (!ret)
			{
				return false;
			}

			// To the text format.
			StringBuilder sb = new StringBuilder();
			// The hash bytes become uppercase hex and are compared with CorrectHash uppercased, so
			// the expected value may be given in either case.
			foreach (byte b in dest)
			{
				// Pads bytes below 0x10 so every byte gives two hex digits; 0x0A becomes "0A" and
				// 0xFF becomes "FF".
				if (b < 0x10) // 0 - 15
				{
					sb.Append("0");
				}
				sb.Append(b.ToString("X"));
			}

			// Compare it to the correct value.
			if (!_correctHash.ToUpper().Equals(sb.ToString()))
			{
				return false;
			}

			return true;
		}
	}
}
