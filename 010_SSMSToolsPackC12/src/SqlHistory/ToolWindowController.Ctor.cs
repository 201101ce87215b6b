using System.Reflection;
using EnvDTE;
using EnvDTE80;

/// <summary>
/// The current-window history tool window: created with the list control in it, hidden or shown as it was when
/// SSMS closed; the list follows the text view that is active.
/// </summary>
internal sealed partial class ToolWindowController
{
    public ToolWindowController(C12Host host)
    {
        object control = null;
        window = (Window2)((Windows2)host.Dte.Windows).CreateToolWindow2(host.AddIn, Assembly.GetExecutingAssembly().Location,
            typeof(PageGridControl).FullName, PageGridControl.DisplayName, typeof(PageGridControl).GUID.ToString("B"), ref control);
        gridControl = control;
        showOnNextView = SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.a().CurrentWindowHistoryStartUpVisibility;
        window.Visible = false;
        host.Editor.ViewActivated.Add(AttachView);
        host.Editor.ViewClosed.Add(DetachView);
    }
}
