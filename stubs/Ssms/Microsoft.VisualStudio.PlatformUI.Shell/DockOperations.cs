// Stands in for Microsoft.VisualStudio.PlatformUI.Shell.DockOperations: moves a tab within its group.
namespace Microsoft.VisualStudio.PlatformUI.Shell
{
    public static class DockOperations
    {
        public static void MoveTab(ViewElement view, int position)
        {
            ViewGroup group = view.Parent;
            if (group == null)
            {
                return;
            }
            group.VisibleChildren.Remove(view);
            group.VisibleChildren.Insert(position, view);
        }
    }
}
