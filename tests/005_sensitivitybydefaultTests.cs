using System.Data.SqlClient;
using Ssms.StandIn;
using Xunit;

public class PartTests005
{
    [Fact]
    public void Connection_factory_gives_a_SqlClient_connection_for_the_query_windows_server_and_database()
    {
        var host = new HostDte();
        a addIn = PartTests006.Start(host);
        HostWindow query = host.OpenQueryWindow("SQLQuery1.sql", "select 1");
        query.Server = "S1";
        query.Database = "Shop";
        var info = addIn.StatusBar.CurrentConnectionInfo;
        using (SqlConnection connection = SqlHelper.BuildConnectionFromInfo(info))
        {
            Assert.Equal("S1", connection.DataSource);
            Assert.Equal("Shop", connection.Database);
            Assert.Equal(30, connection.ConnectionTimeout);
        }
        Assert.StartsWith("Data Source=S1;Initial Catalog=Shop;", SqlHelper.GetConnectionString(info));
        Assert.Equal("", SqlHelper.BuildConnection(info, true).Database);
    }
}
