using System;
using System.Windows.Forms;

/// <summary>The rest of MainForm: the form around a results browser whose chosen text opens in a query window.</summary>
internal sealed partial class MainForm
{
    public MainForm(ServiceBag services, Action<string> openText)
    {
        InitializeComponent();
        resultsBrowser.Attach(openText);
    }
}
