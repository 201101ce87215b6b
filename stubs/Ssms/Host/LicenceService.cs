// Stand-in: the vendor's licence web service ("<site>Distribution/PublicServices/checklicensekeyusage.aspx" and
// "getposts.aspx"), on this machine. It ALWAYS refuses a licence key ("false") and has no news posts. The add-in's
// site setting (008's StringTable key 12206) points at http://localhost:18008/.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;

namespace Ssms.StandIn
{
    public sealed class LicenceService : IDisposable
    {
        public const string Prefix = "http://localhost:18008/";

        // One listener on the fixed port, started by the first instance and kept for the process (tests run side by
        // side, and a listener closed and opened again at once on Mono refuses connections for a while).
        private static readonly object gate = new object();
        private static readonly List<LicenceService> live = new List<LicenceService>();
        private static HttpListener listener;

        /// <summary>The paths asked for, in order.</summary>
        public List<string> Requests { get; } = new List<string>();

        public LicenceService()
        {
            lock (gate)
            {
                live.Add(this);
                if (listener == null)
                {
                    listener = new HttpListener();
                    listener.Prefixes.Add(Prefix);
                    listener.Start();
                    HttpListener started = listener;
                    new Thread(() => Serve(started)) { IsBackground = true }.Start();
                }
            }
        }

        private static void Serve(HttpListener listener)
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
                string path = context.Request.Url.AbsolutePath;
                lock (gate)
                {
                    foreach (LicenceService service in live)
                    {
                        service.Requests.Add(path);
                    }
                }
                byte[] body = Encoding.UTF8.GetBytes(path.EndsWith("checklicensekeyusage.aspx", StringComparison.OrdinalIgnoreCase) ? "false" : "");
                context.Response.ContentType = "text/plain";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            lock (gate)
            {
                live.Remove(this);
            }
        }
    }
}
