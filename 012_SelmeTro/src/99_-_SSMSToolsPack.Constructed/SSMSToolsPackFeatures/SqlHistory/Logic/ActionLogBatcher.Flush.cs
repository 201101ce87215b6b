using System.Collections.Generic;
using System.Data.SqlClient;
using SSMSToolsPackFeatures.SqlHistory;

/// <summary>
/// The other half of <see cref="SqlHistoryBatcher"/>: the queued history records are written in one batch to the
/// history table of the history database (table dbo.SqlHistory, made when missing).
/// </summary>
internal sealed partial class SqlHistoryBatcher
{
	private const string CreateTable = "IF OBJECT_ID(N'dbo.SqlHistory') IS NULL CREATE TABLE dbo.SqlHistory (Id int IDENTITY PRIMARY KEY, TriggeredAt datetime2 NOT NULL, UserName nvarchar(256) NULL, ConnectionString nvarchar(max) NULL, SqlStatement nvarchar(max) NULL, Description nvarchar(max) NULL)";

	private const string InsertEntry = "INSERT INTO dbo.SqlHistory (TriggeredAt, UserName, ConnectionString, SqlStatement, Description) VALUES (@at, @user, @connection, @sql, @description)";

	private void FlushQueue()
	{
		List<SqlHistoryEntry> batch;
		lock (_syncRoot)
		{
			batch = new List<SqlHistoryEntry>(_backgroundActionQueue);
			_backgroundActionQueue.Clear();
		}
		batch.RemoveAll(entry => entry.j);
		if (batch.Count == 0)
		{
			return;
		}
		using (SqlConnection connection = new SqlConnection(HistoryLoggerSettings.a().DbSaveConnectionString))
		{
			connection.Open();
			using (SqlTransaction transaction = connection.BeginTransaction())
			{
				new SqlCommand(CreateTable, connection, transaction).ExecuteNonQuery();
				foreach (SqlHistoryEntry entry in batch)
				{
					using (SqlCommand command = new SqlCommand(InsertEntry, connection, transaction))
					{
						command.Parameters.AddWithValue("@at", entry.a);
						command.Parameters.AddWithValue("@user", (object)entry.f ?? System.DBNull.Value);
						command.Parameters.AddWithValue("@connection", (object)entry.c ?? System.DBNull.Value);
						command.Parameters.AddWithValue("@sql", (object)entry.e ?? System.DBNull.Value);
						command.Parameters.AddWithValue("@description", (object)entry.d ?? System.DBNull.Value);
						command.ExecuteNonQuery();
					}
				}
				transaction.Commit();
			}
		}
	}
}
