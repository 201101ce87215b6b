/*
 * Posts HTML-encoded text to web endpoints under a base address built from RegistryReader.KeyName,
 * and downloads a server-time string, through one shared instance. Each call first requires
 * RegistryReader.CanAccessRegistry. It then uses a new WebClient with the system proxy and
 * disposes it in a finally block. Network exceptions are not caught and reach the caller.
 */
using System;
using System.Text;
using System.Collections.Specialized;
using System.Net;

public class UpdateChecker
{
	public enum SendResult
	{
		Success,
		Failure,
		Unknown
	}

	private static UpdateChecker instance;

	private string baseAddress;

	public static UpdateChecker Instance => instance;

	static UpdateChecker()
	{
		instance = new UpdateChecker();
	}

	protected UpdateChecker()
	{
		baseAddress = RegistryReader.KeyName + "Forms/Statistics";
	}

	/// <summary>
	/// Failure means the registry check failed before any request was made. Success needs a reply
	/// body that parses as true. A reply of "false", or of text that is not a boolean, gives
	/// Unknown.
	/// </summary>
	public SendResult SendReport(string data)
	{
		string value = null;
		NameValueCollection nameValueCollection = null;
		byte[] array = null;
		bool result = false;
		if (!RegistryReader.CanAccessRegistry())
		{
			return SendResult.Failure;
		}
		string address = baseAddress + "/SaveStatistics";
		WebClient webClient = new WebClient();
		try
		{
			webClient.Proxy = WebRequest.GetSystemWebProxy();
			// The payload is HTML-encoded and then form-posted as the statisticsData field.
			value = WebUtility.HtmlEncode(data);
			nameValueCollection = new NameValueCollection();
			nameValueCollection.Add("statisticsData", value);
			array = webClient.UploadValues(address, "POST", nameValueCollection);
			if (bool.TryParse(Encoding.UTF8.GetString(array), out result) && result)
			{
				return SendResult.Success;
			}
		}
		finally
		{
			if (webClient != null)
			{
				((IDisposable)webClient).Dispose();
			}
		}
		return SendResult.Unknown;
	}

	/// <summary>
	/// Follows the same flow as SendReport, but posts to SaveRejections under the rejectionData
	/// field.
	/// </summary>
	public SendResult SendMessage(string data)
	{
		string value = null;
		NameValueCollection nameValueCollection = null;
		byte[] array = null;
		bool result = false;
		if (!RegistryReader.CanAccessRegistry())
		{
			return SendResult.Failure;
		}
		string address = baseAddress + "/SaveRejections";
		WebClient webClient = new WebClient();
		try
		{
			webClient.Proxy = WebRequest.GetSystemWebProxy();
			value = WebUtility.HtmlEncode(data);
			nameValueCollection = new NameValueCollection();
			nameValueCollection.Add("rejectionData", value);
			array = webClient.UploadValues(address, "POST", nameValueCollection);
			if (bool.TryParse(Encoding.UTF8.GetString(array), out result) && result)
			{
				return SendResult.Success;
			}
		}
		finally
		{
			if (webClient != null)
			{
				((IDisposable)webClient).Dispose();
			}
		}
		return SendResult.Unknown;
	}

	/// <summary>
	/// Returns Success whenever the download completes, whatever the content. A failed registry
	/// check gives Failure and an empty response.
	/// </summary>
	public SendResult DownloadVersionInfo(out string response)
	{
		if (!RegistryReader.CanAccessRegistry())
		{
			response = "";
			return SendResult.Failure;
		}
		string address = string.Concat(baseAddress, "/GetServerTime");
		WebClient webClient = new WebClient();
		try
		{
			webClient.Proxy = WebRequest.GetSystemWebProxy();
			response = webClient.DownloadString(address);
		}
		finally
		{
			if (webClient != null)
			{
				((IDisposable)webClient).Dispose();
			}
		}
		return SendResult.Success;
	}
}
