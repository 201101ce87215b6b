/*
 * Supplies the settings page for CRUD generation. A static constructor writes an entry into the
 * shared CRUD generator settings singleton, which the Settings property also returns.
 * RunInBackground runs the generation on a progress worker and stores the output in worker.Result.
 * InsertIntoActiveDocument then places that output into the active editor, so it has to run after
 * RunInBackground. BooleanToDecisionString builds marker strings from a tab id and option numbers.
 */
using System;
using System.Runtime.InteropServices;
using EnvDTE;

[ComVisible(false)]
public partial class CrudGeneratorSettingsPage : CaptureBase
{
    private ReplacementSettings settings;

    static CrudGeneratorSettingsPage()
    {
        // Runs once before the type is first used. It writes a Context entry into the singleton,
        // with the key and value both taken from StringTable lookups.
        SSMSToolsPackFeatures.CrudGenerator.CRUDGeneratorSettings.Instance().Context[StringTable.Get(79283)] = StringTable.Get(79293);
    }

    public override System.Configuration.ApplicationSettingsBase Settings
    {
        get { return SSMSToolsPackFeatures.CrudGenerator.CRUDGeneratorSettings.Instance(); }
    }

    /// <summary>
    /// Returns false only when cancellation was requested before generation started. Otherwise the
    /// generation output ends up in worker.Result, and two progress reports bracket the work.
    /// </summary>
    public Boolean RunInBackground(ExportProgress worker)
    {
        Boolean resultsDoingGenerator = false;

        worker.ReportProgress(2);

        if (!worker.CancellationPending)
        {
            worker.Result = ProcessCrudGeneration(worker);

            resultsDoingGenerator = true;
            worker.ReportProgress(TableAccessor.IntAt(63));
        }

        return resultsDoingGenerator;
    }

    /// <summary>
    /// Reads worker.Result, so it depends on RunInBackground having filled it first. If there is no
    /// active window, or the window has no text document, it returns false and leaves the editor
    /// untouched.
    /// </summary>
    public bool InsertIntoActiveDocument(ExportProgress worker)
    {
        Boolean resultsDoneGenerator = false;

        Window window = null;
        window = base.Shared.Ide.GetActiveWindow();

        if (window == null)
        {
            resultsDoneGenerator = false;
            return resultsDoneGenerator;

        }

        TextDocument textDoc = Explorer.GetTextDocument(window);
        if (textDoc == null)
        {
            resultsDoneGenerator = false;
            return resultsDoneGenerator;
        }

        // An edit point at StartPoint places the generated text above any content the document
        // already holds.
        textDoc.StartPoint.CreateEditPoint().Insert(worker.Result.ToString());

        resultsDoneGenerator = true;

        return resultsDoneGenerator;
    }

    private bool PerformGeneration()
    {
        Boolean resultsGeneration = false;

        using (CrudGeneratorDialog frm = new CrudGeneratorDialog(settings))
        {
            frm.ShowDialog();
        }

        resultsGeneration = true;

        return resultsGeneration;
    }

    /// <summary>
    /// For example, tab "tbpCRUDOptions" with iOption 2 and iChoice 5 gives
    /// "--&lt;CRUD&gt;2_5--&lt;CRUD/&gt;". An iXOption of -1 on the quote or naming tabs yields
    /// only the closing marker. Any tab id not listed returns an empty string.
    /// </summary>
    private String BooleanToDecisionString(string tabID, int iOption, int iChoice, int iXOption)
    {
        string resultsDecisionString = string.Empty;

        if (tabID == "tbpCRUDOptions" || tabID == "tbpCRUDOptionsWhere")
        {
            resultsDecisionString = "--<CRUD>" + iOption + "_" + iChoice + "--<CRUD/>";
        }
        else if (tabID == "tbpCRUDComment" || tabID == "tbpCRUDCommentTrans" || tabID == "tbpCRUDCommentWhere")
        {
            resultsDecisionString = string.Concat("--<CRUD>", iChoice, "--<CRUD/>");
        }
        else if (tabID == "tbpCRUDQuotes" || tabID == "tbpCRUDNamingConvention" || tabID == "tbpCRUDDecapitalize" || tabID == "tbpCRUDTableHint" || tabID == "tbpCRUDIndentation" || tabID == "tbpCRUDWordSeparator")
        {
            if (iXOption == -1)
            {
                resultsDecisionString = "--<CRUD/>";
            }
            else
            {
                resultsDecisionString = string.Concat("--<CRUD>", iXOption, "--<CRUD/>");
            }
        }

        return resultsDecisionString;
    }

    private struct ConnectionDetails
    {
        public string Server;
        public string Database;
        public string UserName;
        public string Password;
        public Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo ConnectionInfo;
        public string Instance;
        public string Alias;
    }
}
