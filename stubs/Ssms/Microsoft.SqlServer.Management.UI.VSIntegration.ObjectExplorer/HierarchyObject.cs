// Stand-in for SSMS's Object Explorer HierarchyObject: a node's menu handler, holding the menu items added to it.
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public class HierarchyObject : IMenuHandler, IWinformsMenuHandler
    {
        private readonly ArrayList childItems = new ArrayList();

        public INodeInformation Parent { get; set; }

        public void AddChild(string key, object child)
        {
            childItems.Add(child);
        }

        /// <summary>The node's context menu: the items of every menu handler added to it, told this node first.</summary>
        public ToolStripItem[] GetMenuItems()
        {
            List<ToolStripItem> items = new List<ToolStripItem>();
            foreach (object child in childItems)
            {
                if (child is IMenuHandler handler)
                {
                    handler.Parent = Parent;
                }
                if (child is IWinformsMenuHandler menu)
                {
                    items.AddRange(menu.GetMenuItems());
                }
            }
            return items.ToArray();
        }
    }
}
