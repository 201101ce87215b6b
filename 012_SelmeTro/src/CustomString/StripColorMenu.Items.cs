using System.Windows.Forms;

/// <summary>
/// The other half of <see cref="StripColorMenu"/>: the colour strip's context menu items (dock the strip left,
/// right, top or bottom, each with an icon in the strip's colour; choose, preview and reset the colour) and the
/// handler told when a preview starts or ends.
/// </summary>
internal sealed partial class StripColorMenu
{
    private readonly ToolStripMenuItem OriginalIconItem;
    private readonly ToolStripMenuItem ColorIconItem;
    private readonly ToolStripMenuItem TopIconItem;
    private readonly ToolStripMenuItem BottomIconItem;

    public StripColorMenu(StateChangedHandler stateChanged)
    {
        this.InitializeComponent();
        this.stateChanged = stateChanged;
        this.serverIndex = -1;
        this.OriginalIconItem = new ToolStripMenuItem("Dock Left", null, this.OnDockLeftClick) { Name = "OriginalIconItem" };
        this.ColorIconItem = new ToolStripMenuItem("Dock Right", null, this.OnDockRightClick) { Name = "ColorIconItem" };
        this.TopIconItem = new ToolStripMenuItem("Dock Top", null, this.OnDockTopClick) { Name = "TopIconItem" };
        this.BottomIconItem = new ToolStripMenuItem("Dock Bottom", null, this.OnDockBottomClick) { Name = "BottomIconItem" };
        this.Items.AddRange(new ToolStripItem[]
        {
            this.OriginalIconItem,
            this.ColorIconItem,
            this.TopIconItem,
            this.BottomIconItem,
            new ToolStripSeparator(),
            new ToolStripMenuItem("Choose Color...", null, this.OnChooseColorClick) { Name = "ChooseColorItem" },
            new ToolStripMenuItem("Preview Color...", null, this.OnPreviewColorClick) { Name = "PreviewColorItem" },
            new ToolStripMenuItem("Reset Preview", null, this.OnResetPreviewClick) { Name = "ResetPreviewItem" }
        });
    }
}
