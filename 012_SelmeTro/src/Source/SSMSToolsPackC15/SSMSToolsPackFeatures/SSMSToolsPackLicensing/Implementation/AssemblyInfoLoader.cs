using System.Collections.Generic;
using System.Reflection;
using System.Xml;

internal sealed class AssemblyInfoLoader
{
	public IDictionary<string, string> ReadLicenseData(string id, global::System.Version addinVersion, string buildtoolsfileurl)
	{
		object[] args = new object[] { id, addinVersion, buildtoolsfileurl };
		return (IDictionary<string, string>)ReflectionInvoker.Invoke(6679153, MethodBase.GetMethodFromHandle(MethodBase.GetCurrentMethod().MethodHandle, GetType().TypeHandle), this, args);
	}

	private void ReportFailedDownload(XmlDocument xDocFails)
	{
		object[] args = new object[] { xDocFails };
		ReflectionInvoker.Invoke(6678533, null, this, args);
	}

	private IDictionary<string, string> ProcessLicenseFileDownload(XmlDocument xDoc, global::System.Version addinVersion, string buildtoolsfileurl)
	{
		object[] args = new object[] { xDoc, addinVersion, buildtoolsfileurl };
		return (IDictionary<string, string>)ReflectionInvoker.Invoke(6678070, MethodBase.GetMethodFromHandle(MethodBase.GetCurrentMethod().MethodHandle, GetType().TypeHandle), this, args);
	}

	private byte[] CalcMD5(Assembly a)
	{
		object[] args = new object[] { a };
		return (byte[])ReflectionInvoker.Invoke(6684158, null, this, args);
	}
}
