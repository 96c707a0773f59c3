using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;

namespace Tests.Helpers
{
    /// <summary>
    /// The web server updates come from, on 127.0.0.1 (a free port): it serves the files it was
    /// given by name, a range of one (206) when the request asks for one, and can cut one file's
    /// first transfer short after some bytes, as a dropped connection does. It keeps the requests
    /// it got ("name range").
    /// </summary>
    public sealed class UpdateServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
        readonly Thread thread;
        string cutFile;
        int cutAfter;

        public List<string> Requests { get; } = new List<string>();

        public string Url { get; }

        public UpdateServer()
        {
            Url = "http://127.0.0.1:" + LocalServer.FreePort() + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public void Add(string name, byte[] content)
        {
            lock (files)
            {
                files[name] = content;
            }
        }

        public void Add(string name, string text)
        {
            Add(name, Encoding.UTF8.GetBytes(text));
        }

        /// <summary>The next transfer of the file stops after that many bytes.</summary>
        public void CutOnce(string name, int after)
        {
            cutFile = name;
            cutAfter = after;
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string name = context.Request.Url.AbsolutePath.TrimStart('/');
                string range = context.Request.Headers["Range"];
                byte[] content;
                lock (files)
                {
                    Requests.Add(name + " " + range);
                    files.TryGetValue(name, out content);
                }
                HttpListenerResponse response = context.Response;
                if (content == null)
                {
                    response.StatusCode = 404;
                    response.Close();
                    continue;
                }
                int begin = 0;
                if (range != null && range.StartsWith("bytes=") && range.EndsWith("-"))
                {
                    begin = int.Parse(range.Substring(6, range.Length - 7));
                    response.StatusCode = 206;
                    response.AddHeader("Content-Range", "bytes " + begin + "-" + (content.Length - 1) + "/" + content.Length);
                }
                response.ContentLength64 = content.Length - begin;
                try
                {
                    if (name == cutFile)
                    {
                        cutFile = null;
                        response.OutputStream.Write(content, begin, cutAfter);
                        response.OutputStream.Flush();
                        response.Abort();
                        continue;
                    }
                    response.OutputStream.Write(content, begin, content.Length - begin);
                    response.Close();
                }
                catch (Exception)
                {
                    // the client went away
                }
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
