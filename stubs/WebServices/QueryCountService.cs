// Stand-in for the maker's free-edition usage service `<site>/Free/QueryCountService.svc` (003 ServiceClient):
// LogQueryTitle and LogFeedback take a form post and answer "true"; UpdateQueryCount answers the message text.
// Everything received is kept in Received, in order. Run it alone with `mono WebServices.StandIn.exe [port]`.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace WebServices.StandIn
{
    public sealed class QueryCountService : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public QueryCountService(int port)
        {
            SiteUrl = "http://localhost:" + port;
            listener.Prefixes.Add(SiteUrl + "/Free/QueryCountService.svc/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>The site root the add-in's setting names; the service is under /Free/QueryCountService.svc.</summary>
        public string SiteUrl { get; }

        /// <summary>What the add-in sent: "operation: name=value&amp;...".</summary>
        public List<string> Received { get; } = new List<string>();

        public string Message { get; set; } = "Queries counted: 0";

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
                string operation = context.Request.Url.AbsolutePath.Substring(context.Request.Url.AbsolutePath.LastIndexOf('/') + 1);
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                string answer;
                if (operation == "UpdateQueryCount")
                {
                    answer = Message;
                }
                else
                {
                    NameValueCollection form = HttpUtility.ParseQueryString(body);
                    answer = form.Count > 0 ? "true" : "false";
                }
                lock (Received)
                {
                    Received.Add(operation + ": " + HttpUtility.UrlDecode(body));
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

        public static void Main(string[] args)
        {
            using (var service = new QueryCountService(args.Length > 0 ? int.Parse(args[0]) : 8733))
            {
                Console.WriteLine("QueryCountService stand-in at " + service.SiteUrl + "/Free/QueryCountService.svc (Enter stops it)");
                Console.ReadLine();
                foreach (string line in service.Received)
                {
                    Console.WriteLine(line);
                }
            }
        }
    }
}
