// Stand-in for the maker's web site the add-in posts to (007 UpdateChecker `<site>Forms/Statistics/...`: usage
// statistics and error reports, rejections, the latest version), on this machine, at the site RegistryReader.KeyName
// names. It takes the site's Forms/ paths (LicenceService takes the rest of the same site). A form post is answered
// "true" (the services' "accepted"), a GET with Message. Everything received is kept in Received, in order.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace Ssms.StandIn
{
    public sealed class MakerSite : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public MakerSite(string siteUrl)
        {
            listener.Prefixes.Add(siteUrl + "Forms/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>What the add-in sent: "path: name=value&amp;...".</summary>
        public List<string> Received { get; } = new List<string>();

        public string Message { get; set; } = "1.0.0.0";

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                string path = context.Request.Url.AbsolutePath;
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                string answer;
                if (context.Request.HttpMethod == "GET")
                {
                    answer = Message;
                }
                else
                {
                    answer = body.Contains("=") ? "true" : "false";
                }
                lock (Received)
                {
                    Received.Add(path + ": " + WebUtility.UrlDecode(body));
                }
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.ContentType = "text/plain";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
