using System.Data;
using System.Data.SqlClient;
using SSMSToolsPackFeatures.SqlHistory;

/// <summary>The rest of ActionLogFlusher: writes the queued history entries into the history database.</summary>
sealed partial class ActionLogFlusher
{
    private const string InsertSql =
        "INSERT INTO dbo.SqlHistory (ActionTime, EndTime, ObjectName, ObjectText, UserName, ActionDetails) " +
        "VALUES (@ActionTime, @EndTime, @ObjectName, @ObjectText, @UserName, @ActionDetails)";

    private void FlushQueue()
    {
        lock (locker)
        {
            if (_DBQueue.Count == 0)
            {
                return;
            }
            using (SqlConnection connection = new SqlConnection(ActionLoggerSettings.Instance().DbSaveConnString))
            {
                connection.Open();
                while (_DBQueue.Count > 0)
                {
                    C13ActionLogEntry entry = _DBQueue.Peek();
                    using (SqlCommand command = new SqlCommand(InsertSql, connection))
                    {
                        command.Parameters.Add("@ActionTime", SqlDbType.DateTime2).Value = entry.a;
                        command.Parameters.Add("@EndTime", SqlDbType.DateTime2).Value = entry.b == default(System.DateTime) ? (object)System.DBNull.Value : entry.b;
                        command.Parameters.Add("@ObjectName", SqlDbType.NVarChar).Value = entry.c ?? "";
                        command.Parameters.Add("@ObjectText", SqlDbType.NVarChar).Value = entry.d ?? "";
                        command.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = entry.e ?? "";
                        command.Parameters.Add("@ActionDetails", SqlDbType.NVarChar).Value = entry.f ?? "";
                        command.ExecuteNonQuery();
                    }
                    _DBQueue.Dequeue();
                }
            }
        }
    }
}
