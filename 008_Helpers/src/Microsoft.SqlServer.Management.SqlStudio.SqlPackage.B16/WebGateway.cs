/*
 * Provides a single shared client for web pages under a base URL built from
 * RegistryReader.KeyName. PostValue and PostEncodedValue both post the HTML-encoded value as the
 * form field LicenseKey to the same page and differ only in the Content-Type header they set. Each
 * maps a response body that parses as true to Ok and anything else to Unknown. FetchString
 * downloads the text of another page. Every method first checks RegistryReader.CanAccessRegistry
 * and returns Failed without any network call when it is false, and WebClient exceptions propagate
 * to the caller.
 */
using System.Collections.Specialized;
using System.Net;

namespace Microsoft.SqlServer.Management.SqlStudio.SqlPackage.B16
{
    public class WebGateway
    {
        /// <summary>
        /// Created when the type is initialised. The protected constructor limits creation to this
        /// class and its subclasses.
        /// </summary>
        private static WebGateway instance = new WebGateway();

        protected WebGateway()
        {
            // Every URL is built by appending a page name to this base.
            this.baseUrl = RegistryReader.KeyName + "Distribution/PublicServices/";
        }

        public static WebGateway Instance
        {
            get { return instance; }
        }

        public ResultCode PostValue(string value)
        {
            if (!RegistryReader.CanAccessRegistry())
            {
                return ResultCode.Failed;
            }
            string url = this.baseUrl + "checklicensekeyusage.aspx";
            using (var client = new WebClient())
            {
                // Requests go through the system proxy settings.
                client.Proxy = WebRequest.GetSystemWebProxy();
                client.Headers[HttpRequestHeader.ContentType] = StringTable.fe(8763);
                var values = new NameValueCollection();
                var encoded = WebUtility.HtmlEncode(value);
                values.Add("LicenseKey", encoded);
                var response = client.UploadValues(url, "POST", values);
                // bool.TryParse ignores case, so a body of "True" gives Ok, while "false" or any
                // unparseable text gives Unknown.
                if (bool.TryParse(System.Text.Encoding.UTF8.GetString(response), out bool result)
                    && result)
                {
                    return ResultCode.Ok;
                }
            }
            return ResultCode.Unknown;
        }

        public ResultCode PostEncodedValue(string value)
        {
            if (!RegistryReader.CanAccessRegistry())
            {
                return ResultCode.Failed;
            }

            var url = this.baseUrl + "checklicensekeyusage.aspx";
            using (var client = new WebClient())
            {
                client.Proxy = WebRequest.GetSystemWebProxy();
                client.Headers[HttpRequestHeader.ContentType] = StringTable.fe(8679);
                var values = new NameValueCollection();
                var encoded = WebUtility.HtmlEncode(value);
                values.Add("LicenseKey", encoded);
                var response = client.UploadValues(url, "POST", values);
                // This uses the same parsing as PostValue, so the two methods report results
                // identically.
                if (bool.TryParse(System.Text.Encoding.UTF8.GetString(response), out bool result)
                    && result)
                {
                    return ResultCode.Ok;
                }
            }
            return ResultCode.Unknown;
        }

        public ResultCode FetchString(out string text)
        {
            const string defaultText = "";
            // Assigned before the registry check so the out parameter is set, as empty text, on
            // the Failed path.
            text = defaultText;
            if (!RegistryReader.CanAccessRegistry())
            {
                return ResultCode.Failed;
            }

            var url = this.baseUrl + "getposts.aspx";
            using (var client = new WebClient())
            {
                client.Proxy = WebRequest.GetSystemWebProxy();
                // Ok is returned only after the download completes, and a failed download throws
                // instead of returning a code.
                text = client.DownloadString(url);
            }
            return ResultCode.Ok;
        }

        public enum ResultCode
        {
            Ok,
            Failed,
            Unknown,
        }

        private string baseUrl;
    }
}
