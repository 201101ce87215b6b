/*
 * Two pages derived from Quadruple. One asks the app manager to cache tables for the editor's
 * current connection, and calls First after a connect dialog returns OK. The other builds text on
 * a background worker and inserts it into the active editor document. Each static constructor sets
 * a fixed key in its settings object's Context. RunBackgroundWork stores ReadFields' result in
 * UserState, and InsertIntoActiveDocument relies on that value being set.
 */
using System.ComponentModel;
using System.Configuration;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SSMSToolsPackFeatures.CrudGenerator;
using SSMSToolsPackFeatures.DatabaseCache;

[ComVisible(false)]
public class DatabaseCachePage : Quadruple
{
	static DatabaseCachePage()
	{
		SelmeTroDbCacheSettings.GetInstance().Context["SettingsKey"] = "SettingsValue";
	}

	private bool GetTables()
	{
		UIConnectionInfo srcCon = base.SSMS.Editor.CurrentConnection;
		base.SSMS.AppManager.AddTablesToCache(srcCon, "", "");

		return true;
	}

	private bool ShowCachedResults()
	{
		using (var qrf = new ConnectDialog(this.SSMS))
		{
			if (qrf.ShowDialog() == DialogResult.OK)
			{
				// First runs only when the dialog is confirmed, so cancelling leaves things
				// unchanged.
				this.First();
			}
		}

		return true;
	}
}

[ComVisible(false)]
public partial class CrudGeneratorPage : Quadruple
{
	private ReplacementTextProvider replacementProvider;

	static CrudGeneratorPage()
	{
		CRUDGeneratorSettings.Instance().Context["SettingsKey"] = "SettingsValue";
	}

	public override System.Configuration.ApplicationSettingsBase Settings
	{
		get
		{
			return CRUDGeneratorSettings.Instance();
		}
	}

	public bool RunBackgroundWork(SelmeTroTriple worker)
	{
		worker.ReportProgress(25);

		// If cancellation was requested after the 25% report, this returns false without setting
		// UserState or reporting 75.
		if (worker.CancellationPending)
		{
			return false;
		}
		else
		{
			worker.UserState = this.ReadFields(worker);
			worker.ReportProgress(75);
		}

		return true;
	}

	public bool InsertIntoActiveDocument(SelmeTroTriple worker)
	{
		EnvDTE.Window win = null;
		win = SSMS.Editor.GetActiveWindow();
		// Returns false without inserting when there is no active window or text document.
		if (win == null) return false;
		TextDocument doc = Doublet.GetTextDocument(win);
		if (doc == null) return false;
		// Text goes in at the document's start point, ahead of any existing content.
		var edit_point = doc.StartPoint;
		edit_point.CreateEditPoint().Insert(worker.UserState.ToString());

		return true;
	}

	private bool Execute()
	{
		using (OptionsDialog3 tfrm = new OptionsDialog3(this.replacementProvider))
		{
			tfrm.ShowDialog();
		}

		return true;
	}

	/// <summary>
	/// Maps a script name to a Select string built from the integers' decimal text, so "SSE-Select"
	/// with 1 and 2 gives "Select 1 from 2". Any unlisted name returns the empty string.
	/// </summary>
	private string ReplaceFields(string scriptText, int schemaColumn, int tableColumn, int columnsColumn)
	{
		string sqlOutput = string.Empty;

		if (scriptText == "SSE-Select" || scriptText == "SDE-Select")
		{
			sqlOutput = $"Select {schemaColumn.ToString()} from {tableColumn.ToString()}";
		}
		else if (scriptText == "SSE-Insert" || scriptText == "SSE-InlineInsert" || scriptText == "SDE-Insert")
		{
			sqlOutput = $"Select {tableColumn.ToString()}";
		}
		else if (scriptText == "SSE-Update" || scriptText == "SSE-InlineUpdate" || scriptText == "SDE-Update" || scriptText == "SDE-InlineUpdate" || scriptText == "SSE-Delete" || scriptText == "SDE-Delete")
		{
			// A value of -1 gives "Select *", while any other value, such as 3, gives "Select 3".
			if (columnsColumn == -1)
			{
				sqlOutput = "Select *";
			}
			else
			{
				sqlOutput = $"Select {columnsColumn.ToString()}";
			}
		}

		return sqlOutput;
	}

	private struct Entry
	{
		public string OutputText;
		public string SchemaColumn;
		public string TableColumn;
		public string ColumnColumn;
		public UIConnectionInfo SourceConnection;
		public string SchemaName;
		public string TableName;
	}
}
