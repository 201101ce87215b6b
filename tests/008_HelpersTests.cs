using System.IO;
using System.Linq;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.SqlStudio.SqlPackage.B16;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Ssms.StandIn;
using Xunit;

public class PartTests008
{
    [Fact]
    public void Insert_opens_a_query_window_on_the_connection_puts_the_text_in_and_executes_it()
    {
        var host = new HostDte();
        a addIn = PartTests006.Start(host);
        var connection = new UIConnectionInfo { ServerName = "SRV1" };
        UIConnectionInfoUtil.SetDatabaseName(connection, "Sales");

        Assert.True(AppHelpers.InsertTextInEditor(addIn, "SELECT 1", true, connection));
        HostWindow window = host.ActiveWindowHost;
        Assert.Equal(("SRV1", "Sales", "SELECT 1"), (window.Server, window.Database, window.DocumentHost.TextHost.Text));
        Assert.Equal(new[] { "Query.Execute" }, host.ExecutedCommands);

        Assert.True(AppHelpers.InsertTextInEditor(addIn, "SELECT 2", false));
        Assert.Equal("SELECT 2", host.ActiveWindowHost.DocumentHost.TextHost.Text);
        Assert.Single(host.ExecutedCommands);
        host.Quit();
    }

    [Fact]
    public void A_file_is_read_without_the_characters_xml_forbids_and_a_missing_one_reads_as_null()
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, "a\u0001b\u000Bc\td\r\n\u0084e");
        Assert.Equal("abc\td\r\ne", AppHelpers.ReadFileDecoded(path));
        File.Delete(path);
        Assert.Null(AppHelpers.ReadFileDecoded(path));
    }

    [Fact]
    public void Licence_check_asks_the_licence_service_and_never_passes()
    {
        using (var service = new LicenceService())
        {
            Assert.Equal(WebGateway.ResultCode.Unknown, WebGateway.Instance.PostValue("ANY-KEY"));
            Assert.Equal(WebGateway.ResultCode.Unknown, WebGateway.Instance.PostEncodedValue("ANY-KEY"));
            Assert.Equal(2, service.Requests.Count(r => r == "/Distribution/PublicServices/checklicensekeyusage.aspx"));
        }
    }
}
