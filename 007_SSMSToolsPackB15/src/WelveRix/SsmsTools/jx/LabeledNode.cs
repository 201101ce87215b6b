/*
 * Extends the tree node with four display strings (category, tooltip, shortcut and icon) that are
 * set in the constructor and read-only afterward, while name, data and level pass straight to the
 * base node.
 */
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

public class LabeledNode : TreeNode2
{
    private string category;
    private string tooltip;
    private string shortcut;
    private string icon;
    
    /// <summary>
    /// Every value is stored as given, with no null or empty checks.
    /// </summary>
    public LabeledNode(string name, byte[] data, int level, string category, string tooltip, string shortcut, string icon) : base(name, data, level)
    {
    this.Category = category;
    this.Tooltip = tooltip;
    this.Shortcut = shortcut;
    this.Icon = icon;
    }

    public string Category
    {
        get{return this.category;}
        private set{this.category = value;}
    }

    public string Tooltip
    {
        get{return this.tooltip;}
        private set{this.tooltip = value;}
    }

    public string Shortcut
    {
        get{return this.shortcut;}
        private set{this.shortcut = value;}
    }

    public string Icon
    {
        get{return this.icon;}
        private set{this.icon = value;}
    }
}
