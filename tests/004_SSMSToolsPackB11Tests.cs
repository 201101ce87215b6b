using System.Linq;
using System.Windows.Forms;
using Xunit;

// 004's jobs run from the copies that build (its own classes are twins of 006/007/008's, see the csproj); the jobs
// whose code another part's test already runs point to that test:
//  1 commands, menus, dispatch: PartTests006.Core_commands_are_registered_through_the_package_run_by_name_and_removed_at_shutdown
//  2 grid search: PartTests006.Grid_search_selects_matching_cells_or_column_names
//  3 plan search and jump: PartTests006.Plan_search_ranks_nodes_by_name_and_property_and_selects_one
//  4 plan bitmap (006 ControlBitmapCollector/PlanGraphHost.CaptureGraphImage): no test, Mono hands back no image from the
//    clipboard (Clipboard.GetImage is null), so the capture stops there and shows its error box
//  5 Object Explorer menu and node information: PartTests006.Object_Explorer_node_gets_the_menu_item_and_its_names_are_read_from_its_urn
//  6 schema cache, gzip file, progress form: PartTests006.Object_cache_loads_a_database_from_its_gzip_cache_file_with_its_progress_window;
//    from the server (its query goes to the connection, no SQL Server here): PartTests007.Progress_window_shows_the_cache_load_from_the_server_and_offers_retry_when_the_connection_fails
//  7 pick list: PartTests006.Object_picker_lists_the_paths_and_returns_the_row_chosen_with_Enter
//  8 editor key interception: PartTests007.Keystroke_filter_on_each_query_view_lets_registered_handlers_swallow_keys
//  9 events: PartTests006.Command_and_text_view_watchers_call_their_subscribers, PartTests003.Opening_and_closing_a_query_window_reaches_window_document_and_text_view_listeners
// 10 query-window helpers: PartTests006.Query_window_helpers_open_scripts_and_blank_windows_with_the_current_connection; the
//    current frame (element 2, read with out, the mended ref/out): PartTests003.A_blank_script_opens_with_the_connection_given_and_its_text_view_is_the_active_one
// 11 connection factory: PartTests005.Connection_factory_gives_a_SqlClient_connection_for_the_query_windows_server_and_database
// 12 licence web calls: registration and activation: PartTests008.Licence_check_asks_the_licence_service_and_never_passes; notice: below
// 13 settings to XML: PartTests006.Settings_are_written_to_XML_and_read_back; the options dialog base: below
// 14 shortcut dialog: below
// 15 tracing, error report: PartTests006.Tracing_aspect_logs_entry_and_exit_to_the_trace_file_when_switched_on, PartTests006.Error_report_shows_the_environment_and_the_newer_version_and_sends_to_the_maker_site,
//    PartTests006.A_core_command_that_throws_opens_the_error_report_with_its_exception
// 16 XML-safe reader: PartTests007.Text_readers_escape_XML_and_drop_characters_XML_forbids
public class PartTests004
{
    [Fact]
    public void KeyComboDialog_gives_a_chord_and_a_single_binding_back_as_they_were_given()
    {
        using (var chord = new KeyComboDialog("Run script", "CTRL+K, CTRL+D"))
        {
            Assert.Equal("Run script", chord.Title);
            Assert.Equal("CTRL+K, CTRL+D", chord.ResultText);
        }
        using (var single = new KeyComboDialog("Run script", "CTRL+Shift+F5"))
        {
            Assert.Equal("CTRL+Shift+F5", single.ResultText);
        }
    }

    [Fact]
    public void KeyComboDialog_opens_on_a_chord_whose_second_stroke_has_no_modifier()
    {
        using (var chord = new KeyComboDialog("Run script", "CTRL+K, D"))
        {
            Assert.StartsWith("CTRL+K, ", chord.ResultText);
            Assert.EndsWith("+D", chord.ResultText);
        }
    }

    [Fact]
    public void Licence_notice_is_read_from_the_licence_service()
    {
        using (var service = new Ssms.StandIn.LicenceService())
        {
            var gateway = Microsoft.SqlServer.Management.SqlStudio.SqlPackage.B16.WebGateway.Instance;
            Assert.Equal(Microsoft.SqlServer.Management.SqlStudio.SqlPackage.B16.WebGateway.ResultCode.Ok, gateway.FetchString(out string notice));
            Assert.Equal("", notice);
            Assert.Contains("/Distribution/PublicServices/getposts.aspx", service.Requests);
        }
    }

    private sealed class Options : System.Configuration.ApplicationSettingsBase
    {
        [System.Configuration.UserScopedSetting, System.Configuration.DefaultSettingValue("5")]
        public int Depth { get => (int)this["Depth"]; set => this["Depth"] = value; }

        [System.Configuration.UserScopedSetting, System.Configuration.DefaultSettingValue("Free")]
        public string Edition { get => (string)this["Edition"]; set => this["Edition"] = value; }
    }

    private sealed class OptionsForm : SettingsFormBase
    {
        public OptionsForm(Options options)
        {
            Settings = options;
            HookSettingChanging();
        }
    }

    [Fact]
    public void Options_dialog_keeps_locked_settings_and_OK_saves_the_others_and_closes()
    {
        var options = new Options();
        AppHelpers.LockedSettingNames.Add("Edition");
        try
        {
            using (var form = new OptionsForm(options))
            {
                form.Show();
                options.Depth = 9;
                options.Edition = "Full";
                Assert.Equal("Free", options.Edition);
                ((Button)form.Controls.Find("okButton", true).Single()).PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.False(form.Visible);
            }
            options.Reload();
            Assert.Equal(9, options.Depth);
        }
        finally
        {
            AppHelpers.LockedSettingNames.Remove("Edition");
        }
    }
}
