using System;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using SSMSToolsPackFeatures.InsertStatements;

/// <summary>
/// The rest of InsertScriptWriter: the dialog choosing the query, the databases and the output, and the script of
/// the query's rows as INSERT statements (into the document, the clipboard or one file per database).
/// </summary>
internal sealed partial class InsertScriptWriter
{
	private readonly C10Host host;

	public InsertScriptWriter(C10Host host)
	{
		this.host = host;
	}

	/// <summary>Asks for the query, the databases, the row limit and the folder, then scripts the rows.</summary>
	public override void DocumentAccess(int offset)
	{
		Offset = offset;
		using (FolderSelectionForm form = new FolderSelectionForm())
		{
			if (form.ShowDialog(Tie.Owner) != DialogResult.OK)
			{
				return;
			}
			ExportBatch batch = new ExportBatch { Text = form.Description, Prefix = form.FolderPath, Progress = form.Quantity };
			batch.Items.AddRange(form.GetSelectedItems());
			if (Offset == 0)
			{
				Offset = string.IsNullOrEmpty(batch.Prefix) ? 3 : 0;
			}
			new Couple(RunExport, DeliverScript, batch).Run();
		}
	}

	/// <summary>Runs the query in each chosen database and writes its rows as INSERT statements.</summary>
	private void WriteScript(Couple worker)
	{
		ExportBatch batch = (ExportBatch)worker.Argument;
		StringWriter script = new StringWriter();
		ulong batchSize = Math.Max(1UL, InsertStatementsSettings.Instance.BatchSize);
		int position = 0;
		foreach (SettingsSnapshot item in batch.Items)
		{
			SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(this.host.WindowProvider.ConnectionString) { DataSource = item.GetText(), InitialCatalog = item.GetLabel() };
			using (SqlConnection connection = new SqlConnection(builder.ConnectionString))
			using (SqlCommand command = new SqlCommand(batch.Text, connection))
			{
				connection.Open();
				SqlDataReader reader = command.ExecuteReader();
				if (!reader.Read())
				{
					reader.Close();
					continue;
				}
				CacheState state = new CacheState(position++, "[" + item.GetLabel() + "].[dbo].[" + reader.GetSchemaTable().Rows[0]["BaseTableName"] + "]");
				for (int field = 0; field < reader.FieldCount; field++)
				{
					state.AddItem("[" + reader.GetName(field) + "]", true);
				}
				TextWriter writer = string.IsNullOrEmpty(batch.Prefix) ? script : OpenWriter(Path.Combine(batch.Prefix, item.GetLabel() + ".sql"));
				ulong rowsLeft = batch.Progress == 0 ? ulong.MaxValue : batch.Progress;
				for (ulong package = 1; !reader.IsClosed && rowsLeft > 0 && !worker.CancellationPending; package++)
				{
					ulong rows = Math.Min(batchSize, rowsLeft);
					GenerateInsertStatements(reader, writer, state, rows, package, worker);
					rowsLeft -= rows;
				}
				if (writer != script)
				{
					writer.Close();
				}
				reader.Close();
			}
		}
		worker.Script = script.ToString();
	}
}
