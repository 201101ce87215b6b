using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using global::SSMSToolsPackB.Properties;

[GeneratedCode("System.Web.Services", "4.8.4084.0")]
[DesignerCategory("code")]
[WebServiceBinding(Name = "SsmsToolsPackServiceSoap", Namespace = "http://www.SsmsToolsPack.example/")]
public class SsmsToolsPackService : SoapHttpClientProtocol
{
    private SendOrPostCallback ZadnjaVerzijaOperationCompleted;

    private SendOrPostCallback JaviNapakoOperationCompleted;

    private SendOrPostCallback PodajPovratnoInformacijoOperationCompleted;

    private bool useDefaultCredentialsSetExplicitly;

    public new string Url
    {
        get
        {
            return base.Url;
        }
        set
        {
            if (IsLocalFileSystemWebService(base.Url) && !useDefaultCredentialsSetExplicitly && !IsLocalFileSystemWebService(value))
            {
                base.UseDefaultCredentials = false;
            }
            base.Url = value;
        }
    }

    public new bool UseDefaultCredentials
    {
        get
        {
            return base.UseDefaultCredentials;
        }
        set
        {
            base.UseDefaultCredentials = value;
            useDefaultCredentialsSetExplicitly = true;
        }
    }

    public SsmsToolsPackService()
    {
        Url = Settings.Instance().SSMSToolsPackB_SSMSToolsPackWebService_SsmsToolsPackService;
        if (IsLocalFileSystemWebService(Url))
        {
            UseDefaultCredentials = true;
            useDefaultCredentialsSetExplicitly = false;
        }
        else
        {
            useDefaultCredentialsSetExplicitly = true;
        }
    }

    public event ZadnjaVerzijaCompletedEventHandler ZadnjaVerzijaCompleted;

    [SoapDocumentMethod("http://www.SsmsToolsPack.example/ZadnjaVerzija", RequestNamespace = "http://www.SsmsToolsPack.example/", ResponseNamespace = "http://www.SsmsToolsPack.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string ZadnjaVerzija()
    {
        return (string)Invoke("ZadnjaVerzija", new object[0])[0];
    }

    public void ZadnjaVerzijaAsync()
    {
        ZadnjaVerzijaAsync(null);
    }

    public void ZadnjaVerzijaAsync(object userState)
    {
        if (ZadnjaVerzijaOperationCompleted == null)
        {
            ZadnjaVerzijaOperationCompleted = OnZadnjaVerzijaOperationCompleted;
        }
        InvokeAsync("ZadnjaVerzija", new object[0], ZadnjaVerzijaOperationCompleted, userState);
    }

    private void OnZadnjaVerzijaOperationCompleted(object arg)
    {
        if (ZadnjaVerzijaCompleted != null)
        {
            InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
            ZadnjaVerzijaCompleted(this, new ZadnjaVerzijaCompletedEventArgs(invokeCompletedEventArgs.Results, invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
        }
    }

    public event JaviNapakoCompletedEventHandler JaviNapakoCompleted;

    [SoapDocumentMethod("http://www.SsmsToolsPack.example/JaviNapako", RequestNamespace = "http://www.SsmsToolsPack.example/", ResponseNamespace = "http://www.SsmsToolsPack.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public bool JaviNapako(string verzijaVSa, string verzija)
    {
        return (bool)Invoke("JaviNapako", new object[2]
        {
      verzijaVSa,
      verzija
        })[0];
    }

    public void JaviNapakoAsync(string verzijaVSa, string verzija)
    {
        JaviNapakoAsync(verzijaVSa, verzija, null);
    }

    public void JaviNapakoAsync(string verzijaVSa, string verzija, object userState)
    {
        if (JaviNapakoOperationCompleted == null)
        {
            JaviNapakoOperationCompleted = OnJaviNapakoOperationCompleted;
        }
        InvokeAsync("JaviNapako", new object[2]
        {
      verzijaVSa,
      verzija
        }, JaviNapakoOperationCompleted, userState);
    }

    private void OnJaviNapakoOperationCompleted(object arg)
    {
        if (JaviNapakoCompleted != null)
        {
            InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
            JaviNapakoCompleted(this, new JaviNapakoCompletedEventArgs(invokeCompletedEventArgs.Results, invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
        }
    }

    public event PodajPovratnoInformacijoCompletedEventHandler PodajPovratnoInformacijoCompleted;

    [SoapDocumentMethod("http://www.SsmsToolsPack.example/PodajPovratnoInformacijo", RequestNamespace = "http://www.SsmsToolsPack.example/", ResponseNamespace = "http://www.SsmsToolsPack.example/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public bool PodajPovratnoInformacijo(string povratnaInformacija)
    {
        return (bool)Invoke("PodajPovratnoInformacijo", new object[1]
        {
      povratnaInformacija
        })[0];
    }

    public void PodajPovratnoInformacijoAsync(string povratnaInformacija)
    {
        PodajPovratnoInformacijoAsync(povratnaInformacija, null);
    }

    public void PodajPovratnoInformacijoAsync(string povratnaInformacija, object userState)
    {
        if (PodajPovratnoInformacijoOperationCompleted == null)
        {
            PodajPovratnoInformacijoOperationCompleted = OnPodajPovratnoInformacijoOperationCompleted;
        }
        InvokeAsync("PodajPovratnoInformacijo", new object[1]
        {
      povratnaInformacija
        }, PodajPovratnoInformacijoOperationCompleted, userState);
    }

    private void OnPodajPovratnoInformacijoOperationCompleted(object arg)
    {
        if (PodajPovratnoInformacijoCompleted != null)
        {
            InvokeCompletedEventArgs invokeCompletedEventArgs = (InvokeCompletedEventArgs)arg;
            PodajPovratnoInformacijoCompleted(this, new PodajPovratnoInformacijoCompletedEventArgs(invokeCompletedEventArgs.Results, invokeCompletedEventArgs.Error, invokeCompletedEventArgs.Cancelled, invokeCompletedEventArgs.UserState));
        }
    }

    public new void CancelAsync(object userState)
    {
        base.CancelAsync(userState);
    }

    private bool IsLocalFileSystemWebService(string url)
    {
        if (url == null || url == string.Empty)
        {
            return false;
        }
        Uri uri2 = new Uri(url);
        if (uri2.Port >= 1024 && string.Compare(uri2.Host, "localHost", StringComparison.OrdinalIgnoreCase) == 0)
        {
            return true;
        }
        return false;
    }
}

public delegate void ZadnjaVerzijaCompletedEventHandler(object sender, ZadnjaVerzijaCompletedEventArgs e);

[GeneratedCode("System.Web.Services", "4.8.4084.0")]
[DesignerCategory("code")]
public class ZadnjaVerzijaCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal ZadnjaVerzijaCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public string LatestVersion
    {
        get
        {
            RaiseExceptionIfNecessary();
            return (string)results[0];
        }
    }
}

public delegate void JaviNapakoCompletedEventHandler(object sender, JaviNapakoCompletedEventArgs e);

[GeneratedCode("System.Web.Services", "4.8.4084.0")]
[DesignerCategory("code")]
public class JaviNapakoCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal JaviNapakoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public bool Succeeded
    {
        get
        {
            RaiseExceptionIfNecessary();
            return (bool)results[0];
        }
    }
}

public delegate void PodajPovratnoInformacijoCompletedEventHandler(object sender, PodajPovratnoInformacijoCompletedEventArgs e);

[GeneratedCode("System.Web.Services", "4.8.4084.0")]
[DesignerCategory("code")]
public class PodajPovratnoInformacijoCompletedEventArgs : AsyncCompletedEventArgs
{
    private object[] results;

    internal PodajPovratnoInformacijoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
        : base(exception, cancelled, userState)
    {
        this.results = results;
    }

    public bool Submitted
    {
        get
        {
            RaiseExceptionIfNecessary();
            return (bool)results[0];
        }
    }
}
