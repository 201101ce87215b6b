/*
 * Singleton client that posts feedback and reports to a server and fetches a notice. Each call
 * first checks q.a() and returns Unavailable when it is false, without touching the network. The
 * two submit methods HTML-encode the text and send it as a single form field with a fixed
 * Authorization header through the system proxy. They count a call as a success only when the
 * response body parses as true.
 */
using System;
using System.Net;
using System.Text;
using System.Xml.Serialization;

public class FeedbackClient
{
    public enum SubmitResult
    {
        Ok,
        Unavailable,
        Failed
    }
	private static FeedbackClient instance;

    private string baseUrl;
	static FeedbackClient()
	{
		instance = new FeedbackClient();
	}

    public static FeedbackClient Instance => instance;

    protected FeedbackClient()
    {
        // Every request path is appended to this base, so it is built once, in the singleton's
        // constructor.
        baseUrl = q.lx + ResourceDecryptor.LookupString(24961);
    }

    public SubmitResult SubmitFeedback(string text)
    {
		if (!q.a())
		{
			return SubmitResult.Unavailable;
		}
		string path = baseUrl + ResourceDecryptor.LookupString(25022);
		using (WebClient webClient = new WebClient())
		{
			webClient.Proxy = WebRequest.GetSystemWebProxy();
			string value = WebUtility.HtmlEncode(text);
			System.Collections.Specialized.NameValueCollection nameValueCollection = new System.Collections.Specialized.NameValueCollection();
			nameValueCollection.Add(ResourceDecryptor.LookupString(25037), value);
			webClient.Headers[HttpRequestHeader.Authorization] = ResourceDecryptor.LookupString(25007);
			byte[] pathBytes = webClient.UploadValues(path, ResourceDecryptor.LookupString(25002), nameValueCollection);
			bool result;
			// A body that is not a boolean and a body of false both yield Failed, while network
			// errors from UploadValues are not caught and propagate.
			if (!Boolean.TryParse(Encoding.UTF8.GetString(pathBytes), out result) || !result)
			{
				return SubmitResult.Failed;
			}
		}
		return SubmitResult.Ok;
    }

    public SubmitResult SubmitReport(string text)
    {
		if (!q.a())
		{
			return SubmitResult.Unavailable;
		}
		string path = baseUrl + ResourceDecryptor.LookupString(25028);
		using (WebClient webClient = new WebClient())
		{
			webClient.Proxy = WebRequest.GetSystemWebProxy();
			string value = WebUtility.HtmlEncode(text);
			System.Collections.Specialized.NameValueCollection nameValueCollection = new System.Collections.Specialized.NameValueCollection();
			nameValueCollection.Add(ResourceDecryptor.LookupString(25058), value);
			webClient.Headers[HttpRequestHeader.Authorization] = ResourceDecryptor.LookupString(24863);
			byte[] pathBytes = webClient.UploadValues(path, ResourceDecryptor.LookupString(24858), nameValueCollection);
			bool result;
			if (!Boolean.TryParse(Encoding.UTF8.GetString(pathBytes), out result) || !result)
			{
				return SubmitResult.Failed;
			}
		}
		return SubmitResult.Ok;
    }

    public SubmitResult FetchNotice(out string notice)
    {
		string text = ResourceDecryptor.LookupString(24893);
		// The out value is set before the check, so a caller still gets it when the result is
		// Unavailable.
		notice = text;
		if (!q.a())
		{
			return SubmitResult.Unavailable;
		}
		string path = string.Concat(baseUrl, ResourceDecryptor.LookupString(24885));
		using (WebClient webClient = new WebClient())
		{
			webClient.Proxy = WebRequest.GetSystemWebProxy();
			// Download errors propagate as exceptions instead of producing a Failed result.
			notice = webClient.DownloadString(path);
		}
		return SubmitResult.Ok;
    }
}
