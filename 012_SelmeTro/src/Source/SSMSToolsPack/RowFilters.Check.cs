using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using SSMSToolsPackFeatures.EdPlus;

/// <summary>
/// The other half of <see cref="RowFilters"/>: before a query runs, its harmful statements (TRUNCATE, UPDATE or
/// DELETE without WHERE, DROP, an unclosed transaction: the Editor Plus checks) are listed for confirmation; the
/// query runs when there is none or when the user confirms.
/// </summary>
internal sealed partial class RowFilters {
    public bool Show() {
        EnvDTE.TextDocument document = Doublet.GetTextDocument(SelmeTroHost.Current?.Dte.ActiveWindow);
        if (document == null) {
            return true;
        }
        string selected = document.Selection.Text;
        if (SelmeTroEdPlusSettings.GetInstance().CheckHarmWhenSelectedTextOnly && string.IsNullOrEmpty(selected)) {
            return true;
        }
        string text = string.IsNullOrEmpty(selected) ? document.StartPoint.CreateEditPoint().GetText(document.EndPoint) : selected;
        TSqlFragment fragment = new TSql160Parser(true).Parse(new StringReader(text), out IList<ParseError> errors);
        if (errors.Count > 0) {
            return true;
        }
        TransactionStatementCollector collector = new TransactionStatementCollector(0, 0);
        fragment.Accept(collector);
        List<LoggedEntry> entries = collector.CollectStatements();
        if (entries.Count == 0) {
            return true;
        }
        using (StatementCheckDialog dialog = new StatementCheckDialog(entries, SelmeTroHost.Current.DteFeature.ActiveQueryControl, "The query holds statements that may change or lose data. Run it anyway?")) {
            return dialog.ShowDialog() == DialogResult.OK;
        }
    }
}
