using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.SqlServer.Management.SqlMgmt.ShowPlan;

/// <summary>
/// Runs the analyzer over a plan: each operator's properties become a page, the rules score them, and the
/// operators are shown as thumbnails in a bar chart coloured by their worst warning.
/// </summary>
internal sealed partial class PlanTreeBuilder
{
    private readonly PlanHost host;
    private List<ThumbnailControl> thumbnails;

    public PlanTreeBuilder(PlanHost host)
    {
        this.host = host;
    }

    /// <summary>The warnings of the last run, by operator id (-1: about the whole plan).</summary>
    internal IDictionary<long, IList<Item>> Warnings { get; private set; }

    private PlanHost GetHost()
    {
        return host;
    }

    internal void Build()
    {
        List<C12PageCache> pages = host.Items.Select(BuildNodeInfo).ToList();
        bucketMapper = new ProviderRegistry();
        Warnings = bucketMapper.MapToBuckets(pages);
        thumbnails = pages.Select(page => new ThumbnailControl(new Bitmap(16, 16), page.GetCount(), 0, page.GetLabel())).ToList();
        BarChartPanel chart = new BarChartPanel(thumbnails);
        host.ContentPanel.Controls.Add(chart);
        InitializeNodeView();
        chart.SetItemGroups(Warnings);
    }

    /// <summary>Shows only the operators that have a property of the name searched for.</summary>
    private void OnSearchRequested(object sender, NamedValueEventArgs e)
    {
        HashSet<long> matching = new HashSet<long>(host.Items
            .Where(node => node.NodeOriginal.Properties.Find(e.GetName(), true) != null)
            .Select(node => node.ID));
        foreach (ThumbnailControl thumbnail in thumbnails)
        {
            thumbnail.Visible = string.IsNullOrEmpty(e.GetName()) || matching.Contains(thumbnail.GetPageNumber());
        }
    }
}
