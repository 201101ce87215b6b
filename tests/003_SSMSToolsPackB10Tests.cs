using System.Collections.Generic;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Ssms.StandIn;
using Xunit;

// 003's classes stay out as twins of 006/007's: its jobs run through the copies that build.
public class PartTests003
{
    private static a Start(HostDte host, string server, string database)
    {
        HostWindow query = host.OpenQueryWindow("SQLQuery1.sql", "select 1");
        query.Server = server;
        query.Database = database;
        return PartTests002.Start(host);
    }

    [Fact]
    public void A_blank_script_opens_with_the_connection_given_and_its_text_view_is_the_active_one()
    {
        var host = new HostDte();
        a addIn = Start(host, "S1", "Shop");
        Assert.Same(host.ActiveWindowHost.TextView, ComProxy.Unwrap(addIn.StatusBar.ActiveTextView));
        addIn.StatusBar.CreateBlankScriptWindow(new UIConnectionInfo { ServerName = "S2" });
        Assert.Equal("S2", addIn.StatusBar.CurrentConnectionInfo.ServerName);
        Assert.Same(host.ActiveWindowHost.TextView, ComProxy.Unwrap(addIn.StatusBar.ActiveTextView));
    }

    [Fact]
    public void Closing_a_query_window_reaches_document_and_text_view_listeners()
    {
        var host = new HostDte();
        a addIn = PartTests002.Start(host);
        var seen = new List<string>();
        addIn.DocumentEvents.AddOnViewUnregistered(view => { seen.Add("view closed " + ((HostTextView)ComProxy.Unwrap(view)).Document.DocumentHost.Name); return true; });
        addIn.StatusBar.SubscribeDocumentEvents((path, readOnly) => { seen.Add("opening " + path); return true; },
            d => { seen.Add("opened " + d.Name); return true; },
            d => { seen.Add("closing " + d.Name); return true; },
            d => { seen.Add("saved " + d.Name); return true; });
        host.Events.DocumentEventsHost.RaiseOpening("SQLQuery1.sql", false);
        host.OpenQueryWindow("SQLQuery1.sql", "").Close();
        Assert.Equal(new[] { "opening SQLQuery1.sql", "opened SQLQuery1.sql", "closing SQLQuery1.sql", "view closed SQLQuery1.sql" }, seen);
    }

    [Fact]
    public void Connection_string_of_the_query_window_uses_its_windows_or_sql_authentication()
    {
        var host = new HostDte();
        a addIn = Start(host, "S1", "Shop");
        UIConnectionInfo connection = addIn.StatusBar.CurrentConnectionInfo;
        Assert.StartsWith("Data Source=S1;Initial Catalog=Shop;Integrated Security=True;", SqlHelper.GetConnectionString(connection));

        connection.AuthenticationType = 1;
        connection.UserName = "app";
        connection.Password = "secret";
        Assert.StartsWith("Data Source=S1;Initial Catalog=Shop;Integrated Security=False;User ID=app;Password=secret;", SqlHelper.GetConnectionString(connection));
    }

    [Fact]
    public void Feedback_is_posted_to_the_maker_site_and_its_answer_read()
    {
        // 003's ServiceClient (query title and feedback) is 007's UpdateChecker: the report is 006's error-report test.
        using (var site = new MakerSite(RegistryReader.KeyName))
        {
            Assert.Equal(UpdateChecker.SendResult.Success, UpdateChecker.Instance.SendMessage("slow <query>"));
            Assert.Contains("/Forms/Statistics/SaveRejections: rejectionData=slow &lt;query&gt;", site.Received);
        }
    }
}
