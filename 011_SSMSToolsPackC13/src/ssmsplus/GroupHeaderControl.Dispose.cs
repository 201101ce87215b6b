using System.Windows.Forms;

/// <summary>
/// Specific Dispose method of the header.
/// </summary>
internal sealed partial class GroupHeaderControl : UserControl
{
    /// <summary>
    /// Override of the Dispose method disposing all inner elements of the header.
    /// </summary>
    /// <param name="disposing"><code>true</code> to release both managed and unmanaged resources; <code>false</code> to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
        // The null check is needed because InitializeComponent never creates components, so it can
        // still be null here.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
