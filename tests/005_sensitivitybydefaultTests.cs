using System.Data.SqlClient;
using EnvDTE;
using Microsoft.VisualStudio.Shell.Interop;
using Ssms.StandIn;
using Xunit;

// 005's jobs run from the copies that build (twins of 004's, and of 006/007/008's, see the csproj); where another
// part's test runs the same code it is named here:
//  1 command registration with status: below (registration and dispatch: PartTests006.Core_commands_are_registered_through_the_package_run_by_name_and_removed_at_shutdown)
//  5 Object Explorer: whether a connection is open there and its node tree: below (its two reflected calls are two
//    different methods, not 005's one "GetDatabaseExplorer")
//  2 grid search, 3 plan search, 5 Object Explorer menu and node, 6 schema index, 8 pick list, 9 key interception, 10 events,
//    14 settings in XML, 15 shortcut dialog, 17 XML-safe readers: as 004's jobs 2, 3, 5, 6, 7, 8, 9, 13, 14, 16
//    (tests/004_SSMSToolsPackB11Tests.cs)
//  7 progress form for background SQL jobs: PartTests007.Progress_window_shows_the_cache_load_from_the_server_and_offers_retry_when_the_connection_fails
//  4 plan bitmap: as 004's job 4
// 11 query-window helpers (VSFPROPID_IsWindowActive mended to VSFPROPID5.VSFPROPID_IsPinned): below (and PartTests006.Query_window_helpers_open_scripts_and_blank_windows_with_the_current_connection)
// 12 connection factory: below
// 13 error report, upload, new-version notice: PartTests006.Error_report_shows_the_environment_and_the_newer_version_and_sends_to_the_maker_site
// 16 tracing: PartTests006.Tracing_aspect_logs_entry_and_exit_to_the_trace_file_when_switched_on; its exception path: below
//    (006's aspect, which builds, calls GC.Collect only for an OutOfMemoryException: the inverted test is mended)
public class PartTests005
{
    [Fact]
    public void Connection_factory_gives_a_SqlClient_connection_for_the_query_windows_server_and_database()
    {
        var host = new HostDte();
        a addIn = PartTests006.Start(host);
        TestWindows.Query(host, "S1", "Shop", "select 1");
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

    [Fact]
    public void Command_status_is_enabled_for_the_cores_and_the_features_commands_and_unsupported_for_others()
    {
        var host = new HostDte();
        a addIn = PartTests006.Start(host);
        addIn.CommandBridge.Factory.AddCommand(EnvDTE80.vsCommandControlType.vsCommandControlTypeButton, "FindInGrid", "Find in grid");
        vsCommandStatus Status(string name)
        {
            vsCommandStatus status = vsCommandStatus.vsCommandStatusUnsupported;
            object text = null;
            addIn.QueryStatus("SSMSToolsPack.Connect." + name, vsCommandStatusTextWanted.vsCommandStatusTextWantedNone, ref status, ref text);
            return status;
        }
        Assert.Equal(vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled, Status("FindInGrid"));
        Assert.NotEqual(vsCommandStatus.vsCommandStatusUnsupported, Status("SearchInGrid"));
        Assert.Equal(vsCommandStatus.vsCommandStatusUnsupported, Status("NoSuchCommand"));
    }

    private sealed class Hierarchy : Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.IExplorerHierarchy
    {
        public string Name => "S1";
    }

    [Fact]
    public void Object_Explorer_tells_whether_a_connection_is_open_with_its_database_and_hands_its_node_tree()
    {
        var host = new HostDte();
        a addIn = PartTests006.Start(host);
        var info = new Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo { ServerName = "S1", AuthenticationType = 0 };
        Microsoft.SqlServer.Management.UI.ConnectionDlg.UIConnectionInfoUtil.SetDatabaseName(info, "Shop");
        Assert.False(addIn.Toolbars.CheckIfAlreadyConnected(info, out bool withDb));
        var tree = new Hierarchy();
        host.ObjectExplorerTree.Connected[Microsoft.SqlServer.Management.UI.ConnectionDlg.UIConnectionInfoUtil.GetCoreConnectionInfo(info, false).ConnectionString] = tree;
        Assert.True(addIn.Toolbars.CheckIfAlreadyConnected(info, out withDb));
        Assert.False(withDb);
        Assert.Same(tree, addIn.Toolbars.GetHierarchy(info, false));
        Assert.Null(addIn.Toolbars.GetHierarchy(info, true));
    }

    [Fact]
    public void Window_lock_flag_is_the_frames_pinned_property()
    {
        var host = new HostDte();
        a addIn = PartTests006.Start(host);
        HostWindow query = host.OpenQueryWindow("SQLQuery1.sql", "select 1");
        var window = ComProxy.As<Window>(query);
        Assert.False(addIn.StatusBar.IsWindowFlagSet(window));
        addIn.StatusBar.SetWindowFlag(window);
        query.Frame.GetProperty((int)__VSFPROPID5.VSFPROPID_IsPinned, out object pinned);
        Assert.Equal(true, pinned);
        Assert.True(addIn.StatusBar.IsWindowFlagSet(window));
    }

    [Fact]
    public void Tracing_aspect_marks_a_failing_method_lets_the_caller_go_on_and_shows_the_error_report()
    {
        var host = new HostDte();
        PartTests006.Start(host);
        var aspect = new SSMSToolsPackB.Diagnostics.TracingAndExceptionHandlingAttribute();
        aspect.CompileTimeInitialize(typeof(ServerScriptCache).GetMethod("ClearAll"), null);
        aspect.RuntimeInitialize(typeof(ServerScriptCache).GetMethod("ClearAll"));
        var error = new System.InvalidOperationException("boom");
        var args = new PostSharp.Aspects.MethodExecutionArgs(null, new PostSharp.Aspects.Arguments()) { Exception = error };
        string shown = null;
        Ui.WhileOpen<ErrorReportForm>(() => aspect.OnException(args), form =>
        {
            shown = form.Controls.Find("ReportTextBox", true)[0].Text;
            form.Close();
        }, 100);
        Assert.Equal(PostSharp.Aspects.FlowBehavior.Continue, args.FlowBehavior);
        Assert.EndsWith("ServerScriptCache.ClearAll", (string)error.Data["Failing Method Name"]);
        Assert.Contains("boom", shown);
    }
}
