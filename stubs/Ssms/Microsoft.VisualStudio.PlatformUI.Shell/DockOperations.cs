// Stands in for Visual Studio's Microsoft.VisualStudio.PlatformUI.Shell.DockOperations
// (Microsoft.VisualStudio.Shell.ViewManager.dll): moves a tab within its group.
using System;

namespace Microsoft.VisualStudio.PlatformUI.Shell
{
    public static class DockOperations
    {
        public static void MoveTab(ViewElement element, int steps, bool wrap)
        {
            var siblings = element.Siblings;
            if (siblings == null || siblings.Count == 0)
            {
                return;
            }
            int index = siblings.IndexOf(element) + steps;
            index = wrap ? ((index % siblings.Count) + siblings.Count) % siblings.Count : Math.Max(0, Math.Min(siblings.Count - 1, index));
            siblings.Remove(element);
            siblings.Insert(index, element);
        }
    }
}
