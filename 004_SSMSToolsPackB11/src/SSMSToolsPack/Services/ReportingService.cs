/*
 * Posts registration and activation data to a server and downloads a notice text, all through one
 * shared instance. Each request first checks AppSettings.a() and returns early without any network
 * access when it is false. Otherwise it appends a looked-up path to the base URL and sends the
 * request through a WebClient that uses the system proxy. The two submit methods HTML-encode the
 * data into a single form field and read the reply as a boolean.
 */
using System.Collections.Specialized;
using System.Net;
using System.Text;

public class LicenseClient
{
	public enum ServerResponse : int
	{
		Accepted = 0,
		Rejected = 1,
		Failed = 2
	}

	/// <summary>
	/// The instance is created once, by the static constructor, and the protected constructor
	/// leaves Instance as the only way for code outside subclasses to get one.
	/// </summary>
	private static LicenseClient instance;

	private string baseUrl;

	static LicenseClient()
	{
		LicenseClient.instance = new LicenseClient();
	}

	public static LicenseClient Instance
	{
		get
		{
			return LicenseClient.instance;
		}
	}

	protected LicenseClient()
	{
		// The base URL is fixed at construction from AppSettings.lz and a looked-up suffix, and
		// every request appends its own path to it.
		this.baseUrl = AppSettings.lz + ResourceStringLoader.LookupString(34415);
	}

	public LicenseClient.ServerResponse SubmitRegistration(string data)
	{
		if (!AppSettings.a())
		{
			return (LicenseClient.ServerResponse)ValueDecoder.fh(1);
		}
		string url = this.baseUrl + ResourceStringLoader.LookupString(34404);
		using (WebClient client = new WebClient())
		{
			client.Proxy = WebRequest.GetSystemWebProxy();
			// Sets the header chosen by casting fh(78) to HttpRequestHeader before the upload.
			client.Headers[(HttpRequestHeader)ValueDecoder.fh(78)] = ResourceStringLoader.LookupString(34384);
			// The payload is HTML-encoded before it goes into the form, so the server receives
			// entity-escaped text.
			string encoded = WebUtility.HtmlEncode(data);
			NameValueCollection values = new NameValueCollection();
			values.Add(ResourceStringLoader.LookupString(34358), encoded);
			// Nothing here catches exceptions, so a network failure in UploadValues propagates to
			// the caller.
			byte[] response = client.UploadValues(url, ResourceStringLoader.LookupString(34345), values);
			bool accepted;
			// Only a body that parses as a boolean and is true avoids the fh(5) return. For
			// example, "True" parses as accepted, while "yes" fails to parse.
			if (!bool.TryParse(Encoding.UTF8.GetString(response), out accepted) || !accepted)
			{
				return (LicenseClient.ServerResponse)ValueDecoder.fh(5);
			}
		}
		return (LicenseClient.ServerResponse)ValueDecoder.fh(0);
	}

	public LicenseClient.ServerResponse SubmitActivation(string data)
	{
		if (!AppSettings.a())
		{
			return (LicenseClient.ServerResponse)ValueDecoder.fh(1);
		}
		// Follows the same flow as SubmitRegistration and differs only in the looked-up path,
		// header value and field name.
		string url = this.baseUrl + ResourceStringLoader.LookupString(34338);
		using (WebClient client = new WebClient())
		{
			client.Proxy = WebRequest.GetSystemWebProxy();
			client.Headers[(HttpRequestHeader)ValueDecoder.fh(78)] = ResourceStringLoader.LookupString(34309);
			string encoded = WebUtility.HtmlEncode(data);
			NameValueCollection values = new NameValueCollection();
			values.Add(ResourceStringLoader.LookupString(34312), encoded);
			byte[] response = client.UploadValues(url, ResourceStringLoader.LookupString(34304), values);
			bool accepted;
			if (!bool.TryParse(Encoding.UTF8.GetString(response), out accepted) || !accepted)
			{
				return (LicenseClient.ServerResponse)ValueDecoder.fh(5);
			}
		}
		return (LicenseClient.ServerResponse)ValueDecoder.fh(0);
	}

	public LicenseClient.ServerResponse FetchNotice(out string notice)
	{
		// notice is assigned before the check, so the out parameter holds the looked-up default
		// when the method returns early.
		notice = ResourceStringLoader.LookupString(33243);
		if (!AppSettings.a())
		{
			return (LicenseClient.ServerResponse)ValueDecoder.fh(1);
		}
		string url = this.baseUrl + ResourceStringLoader.LookupString(33235);
		using (WebClient client = new WebClient())
		{
			client.Proxy = WebRequest.GetSystemWebProxy();
			notice = client.DownloadString(url);
		}
		return (LicenseClient.ServerResponse)ValueDecoder.fh(0);
	}
}
