using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;

/// <summary>
/// The client of the maker's licence service for one product: checks a licence key (its index, 1 and up when the
/// key is valid), fetches the licence data for an activation token (online or as a file), and reloads the
/// licence. The service's address is a setting (<see cref="WebServiceSettings.LicenseServerUrl"/>); a refusal or an
/// unreachable service is an exception.
/// </summary>
internal sealed class ObjectProxy
{
    private readonly string productCode;

    public ObjectProxy(string productCode)
    {
        this.productCode = productCode;
    }

    public int GetIndex(string licenseKey)
    {
        int index;
        return int.TryParse(Call("check", licenseKey), out index) ? index : 0;
    }

    public string GetPath(string securityToken)
    {
        return Call("activate-file", securityToken);
    }

    public string GetLabel(string securityToken)
    {
        return Call("activate", securityToken);
    }

    public string GetName()
    {
        return Call("reload", "");
    }

    private string Call(string action, string value)
    {
        using (WebClient client = new WebClient())
        {
            NameValueCollection form = new NameValueCollection
            {
                { "action", action },
                { "product", productCode ?? "" },
                { "value", value ?? "" }
            };
            string answer;
            try
            {
                answer = Encoding.UTF8.GetString(client.UploadValues(WebServiceSettings.Default.LicenseServerUrl, form));
            }
            catch (WebException ex)
            {
                string reason = ex.Message;
                HttpWebResponse response = ex.Response as HttpWebResponse;
                if (response != null)
                {
                    using (System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream()))
                    {
                        reason = reader.ReadToEnd();
                    }
                }
                throw new InvalidOperationException("The licence service refused: " + reason, ex);
            }
            if (answer.Trim().Length == 0 || string.Equals(answer.Trim(), "false", StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException("The licence service refused the " + action + " of product " + productCode + ".");
            }
            return answer;
        }
    }
}
