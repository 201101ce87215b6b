/*
 * Database node built from an ExplorerState, which it keeps and uses to set both image keys and
 * the tooltip.
 */
using SelmeTro;
using System.Windows.Forms;

sealed class DatabaseObjectNode : ObjectExplorerNode, IDatabaseNode
{
    private ExplorerState state;

    public DatabaseObjectNode()
    {
    }

    public DatabaseObjectNode(ExplorerState a) : base(a.getNode())
    {
        setState(a);
        ImageKey = FolderOptionsPage.StatusText + a.getValidatableObject();
        SelectedImageKey = FolderOptionsPage.StatusText + a.getValidatableObject();
        ToolTipText = a.getExceptionMessage();
    }

    /// <summary>
    /// Hides the base UpdateText. Calls through this type return the stored state without
    /// relabelling, while calls through ObjectExplorerNode still relabel.
    /// </summary>
    public new ExplorerState UpdateText()
    {
        return state;
    }

    private void setState(ExplorerState a)
    {
        state = a;
    }
}
