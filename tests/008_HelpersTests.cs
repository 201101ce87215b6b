using System.IO;
using System.Linq;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.SqlStudio.SqlPackage.B16;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Ssms.StandIn;
using Xunit;

// 008's classes but AppHelpers, WebGateway, RegistryReader and f stay out as twins of 001/004/006/007's (see the
// csproj); where another part's test runs the same code it is named here:
//  1 bootstrap: PartTests006.Start_creates_the_core_parts_and_disconnect_unadvises_them; its diagnostics table:
//    PartTests006.Error_report_shows_the_environment_and_the_newer_version_and_sends_to_the_maker_site
//  2 commands and menus: PartTests006.Core_commands_are_registered_through_the_package_run_by_name_and_removed_at_shutdown
//  3 command hooks: PartTests006.Command_and_text_view_watchers_call_their_subscribers
//  4 keystroke filter: PartTests007.Keystroke_filter_on_each_query_view_lets_registered_handlers_swallow_keys
//  5 query-window helpers: insert and execute below; the others: as 003's job 4
//  6 object-name cache: as 003's job 10
//  7 Object Explorer: PartTests006.Object_Explorer_node_gets_the_menu_item_and_its_names_are_read_from_its_urn
//  8 grid search, 9 plan search and image: as 003's jobs 11, 13
// 10 shortcut dialog, item picker, progress dialog: PartTests004.KeyComboDialog_gives_a_chord_and_a_single_binding_back_as_they_were_given,
//    PartTests006.Object_picker_lists_the_paths_and_returns_the_row_chosen_with_Enter, as 003's job 10
// 11 settings: PartTests006.Settings_are_written_to_XML_and_read_back
// 12 logging, error report: as 003's job 17
// 13 server discovery: as 003's job 18 (no test)
// 14 XML-safe reading, 15 licence web service, and the compression helpers: below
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
    public void A_compressed_stream_reads_back_to_its_text()
    {
        byte[] text = System.Text.Encoding.UTF8.GetBytes("SELECT * FROM dbo.Orders");
        var compressed = new MemoryStream();
        AppHelpers.CompressStream(new MemoryStream(text)).CopyTo(compressed);
        Assert.Equal(text, AppHelpers.DecompressBytes(compressed.ToArray()));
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
