using System.Collections.Generic;

/// <summary>The rest of GridDataOperationsSettingsPage: at start it takes the filter and summary tool windows and their controls.</summary>
public partial class GridDataOperationsSettingsPage
{
    public override void Start()
    {
        m_filterMgr = Host.ToolWindow<C13FilterPanel>();
        FilterWindow = Host.ToolWindowOf<C13FilterPanel>();
        m_grdMgr = Host.ToolWindow<GroupedGridPanel>();
        QueryWindow = Host.ToolWindowOf<GroupedGridPanel>();
        m_gridList = new List<int>();
    }
}
