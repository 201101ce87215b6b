// Stand-in for the maker's web site the add-in posts to (007 UpdateChecker `<site>Forms/Statistics/...`: usage
// statistics and error reports, rejections, the latest version; 009's update check; 003 ServiceClient
// `<site>/Free/QueryCountService.svc/...`), on this machine: at the site RegistryReader.KeyName names (its Forms/ paths;
// LicenceService takes the rest of that site), or on a port of its own that a setting is pointed at. A form post is
// answered "true" (the services' "accepted"), a GET with Message. Everything received is kept in Received, in order.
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

        public MakerSite(int port)
        {
            SiteUrl = "http://localhost:" + port;
            listener.Prefixes.Add(SiteUrl + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>The Forms/ paths of the site <paramref name="siteUrl"/> (ending in '/').</summary>
        public MakerSite(string siteUrl)
        {
            SiteUrl = siteUrl;
            listener.Prefixes.Add(siteUrl + "Forms/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>The site root the add-in's setting names.</summary>
        public string SiteUrl { get; }

        /// <summary>What the add-in sent: "path: name=value&amp;...".</summary>
        public List<string> Received { get; } = new List<string>();

        public string Message { get; set; } = "1.0.0.0";

        public static int FreePort()
        {
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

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
