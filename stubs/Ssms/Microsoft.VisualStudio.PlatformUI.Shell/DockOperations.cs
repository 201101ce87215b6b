// Stands in for Microsoft.VisualStudio.PlatformUI.Shell.DockOperations: moves a tab within its group.
namespace Microsoft.VisualStudio.PlatformUI.Shell
{
    public static class DockOperations
    {
        public static void MoveTab(ViewElement tab, int position, bool activate = false)
        {
            ViewGroup group = tab.Parent;
            group.Children.Remove(tab);
            group.Children.Insert(position, tab);
            if (activate)
            {
                group.SelectedElement = tab;
            }
        }
    }
}
