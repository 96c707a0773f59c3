using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tests.Helpers
{
    /// <summary>
    /// A server program that a test starts on 127.0.0.1 (a free port) and stops when it is done.
    /// </summary>
    public sealed class LocalServer : IDisposable
    {
        readonly Process process;

        public int Port { get; }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Starts the program with the arguments made for a port (a free one unless given) and waits
        /// until it listens there.
        /// </summary>
        public LocalServer(string program, Func<int, string> arguments, int port = 0)
        {
            Port = (port != 0) ? port : FreePort();
            process = Process.Start(new ProcessStartInfo(program, arguments(Port)) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
            process.BeginErrorReadLine();
            process.BeginOutputReadLine();
            WaitForPort(Port);
        }

        public static void WaitForPort(int port)
        {
            for (int i = 0; i < 100; ++i)
            {
                try
                {
                    using (var client = new TcpClient())
                    {
                        client.Connect(IPAddress.Loopback, port);
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException("no server on port " + port);
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                process.Kill();
                process.WaitForExit(5000);
            }
            process.Dispose();
        }
    }
}
