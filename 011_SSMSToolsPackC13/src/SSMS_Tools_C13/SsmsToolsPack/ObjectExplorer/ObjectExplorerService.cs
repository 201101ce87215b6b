/*
 * Exposes the shared insert-statements settings and routes each command handler to a worker built
 * on the base class's Object Explorer service. Each handler creates a fresh worker and passes it
 * an integer from TableAccessor: the plain variants pass slot 8 and the Secondary variants pass
 * slot 7.
 */
using System.Configuration;
using System.Runtime.InteropServices;

using Microsoft.VisualStudio.CommandBars;

using SSMSToolsPackFeatures.InsertStatements;

[ComVisible(false)]
public class InsertStatementsPage : CaptureBase
{
    private CommandBar commandBar;

    /// <summary>
    /// A static constructor runs once, before the type is first used, so the context entry is on
    /// the default settings object before Settings is read.
    /// </summary>
    static InsertStatementsPage()
    {
        InsertStatementsSettings.GetDefault().Context[StringTable.Get(52625)] = StringTable.Get(52635);
    }

    public override ApplicationSettingsBase Settings
    {
        get { return InsertStatementsSettings.GetDefault(); }
    }

    private bool ShowSettingsRun()
    {
        // The dialog is modal and is disposed when it closes; its result is ignored and true is
        // returned either way.
        using (var form = new SettingsDialog2())
        {
            form.ShowDialog();
        }
        return true;
    }

    private void InsertScriptRun(string argument)
    {
        new C13InsertScriptWriter(base.ObjectExplorerService).Prepare(TableAccessor.IntAt(0));
    }

    private bool ExportGridRun()
    {
        new GridExportWorker(base.ObjectExplorerService).Prepare(TableAccessor.IntAt(8));
        return true;
    }

    private bool ExportGridSecondaryRun()
    {
        new GridExportWorker(base.ObjectExplorerService).Prepare(TableAccessor.IntAt(7));
        return true;
    }

    private bool InsertStatementsRun()
    {
        // A new command per call means no state carries over between runs.
        new InsertStatementsCommand(base.ObjectExplorerService).Prepare(TableAccessor.IntAt(8));
        return true;
    }

    private bool InsertStatementsSecondaryRun()
    {
        new InsertStatementsCommand(base.ObjectExplorerService).Prepare(TableAccessor.IntAt(7));
        return true;
    }

    private bool InsertStatementRun()
    {
        new InsertStatementCommand(base.ObjectExplorerService).Prepare(TableAccessor.IntAt(8));
        return true;
    }

    private bool InsertStatementSecondaryRun()
    {
        new InsertStatementCommand(base.ObjectExplorerService).Prepare(TableAccessor.IntAt(7));
        return true;
    }

    private bool CopyStatementsRun()
    {
        new CopyStatementsCommand(base.ObjectExplorerService).Prepare(TableAccessor.IntAt(8));
        return true;
    }

    private bool CopyStatementsSecondaryRun()
    {
        new CopyStatementsCommand(base.ObjectExplorerService).Prepare(TableAccessor.IntAt(7));
        return true;
    }
}
