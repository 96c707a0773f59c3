// Stand-in for the IC licence server, which 041's UDPWrapper (the IC licence client of the
// dictation and transcription modules) asks over UDP for a module's licence: a datagram
// "<request> <module> <licence key> <PC name>" with the request INIT, CHECK or END. A licence
// server can't be had here, so the stand-in always refuses: it answers every datagram with "NG".
//     mono ICLicenseServer.exe <port>        (listens on 127.0.0.1:<port>)
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace ICLicenseServer
{
    static class Program
    {
        const string Refused = "NG";

        static void Main(string[] args)
        {
            using (UdpClient server = new UdpClient(new IPEndPoint(IPAddress.Loopback, int.Parse(args[0]))))
            {
                byte[] answer = Encoding.UTF8.GetBytes(Refused);
                while (true)
                {
                    IPEndPoint client = new IPEndPoint(IPAddress.Any, 0);
                    server.Receive(ref client);
                    server.Send(answer, answer.Length, client);
                }
            }
        }
    }
}
