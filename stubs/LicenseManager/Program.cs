// Stand-in for the licence manager (LM), the licence server that 061's UAService reports the
// modules' accounts to: XML POSTed over HTTP. A licence server can't be had here, so the stand-in
// always refuses. It answers the state query (get_lm_state), so the service finds it there, and
// answers every account registration (send_reg_account_R6), whatever it asks, with result 1201: no
// licence is registered. Anything else gets 400 Bad Request.
//     mono LicenseManager.exe <port>        (listens on http://127.0.0.1:<port>/)
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace LicenseManager
{
    static class Program
    {
        const string NoLicenseRegistered = "1201";

        static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
            listener.Start();
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string name = RequestName(context.Request);
                string result = (name == "send_reg_account_R6") ? "<result>" + NoLicenseRegistered + "</result>" : "";
                if (name == "get_lm_state" || name == "send_reg_account_R6")
                {
                    byte[] body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\" ?><dss_service revision=\"0001\">"
                        + "<response name=\"" + name + "\"/><data/>" + result + "</dss_service>");
                    context.Response.ContentType = "text/xml";
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                else
                {
                    context.Response.StatusCode = 400;
                }
                context.Response.Close();
            }
        }

        /// <summary>
        /// The name of the request in the POSTed XML, or null when there is none.
        /// </summary>
        static string RequestName(HttpListenerRequest request)
        {
            XmlDocument document = new XmlDocument { XmlResolver = null };
            try
            {
                using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    document.Load(reader);
                }
            }
            catch (XmlException)
            {
                return null;
            }
            XmlAttribute name = document.SelectSingleNode("/dss_service/request/@name") as XmlAttribute;
            return (name != null) ? name.Value : null;
        }
    }
}
