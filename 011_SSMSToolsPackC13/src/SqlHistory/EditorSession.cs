using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;

/// <summary>
/// The SQL history's link to the editor: <c>l</c> opens a history text in a new query window, <c>g</c> syncs the pack
/// settings to TFS (true when the sync failed), <c>m</c> ends the session at shutdown.
/// </summary>
internal sealed class EditorSession
{
    private readonly DTE2 dte;

    public EditorSession(DTE2 dte)
    {
        this.dte = dte;
    }

    public bool Closed { get; private set; }

    public void l(string text)
    {
        ServiceCache.ScriptFactory.CreateNewBlankScript(ScriptType.Sql, QueryWindow.Active?.Connection, null);
        TextDocument document = Explorer.Second(dte.ActiveDocument);
        document?.StartPoint.CreateEditPoint().Insert(text);
    }

    public bool g()
    {
        string settingsFile = System.Configuration.ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
        try
        {
            using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(new ProcessStartInfo("tf", "checkin \"" + settingsFile + "\" /noprompt") { UseShellExecute = false }))
            {
                process.WaitForExit();
                return process.ExitCode != 0;
            }
        }
        catch (Win32Exception)
        {
            return true;
        }
    }

    public void m()
    {
        Closed = true;
    }
}
