/*
 * Shows one accumulator's Tag and Item as text in a panel that fills its parent; UpdateValue
 * refreshes them after the designer has built the labels.
 */
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

public partial class ValueInfoControl : UserControl
{
    public ValueInfoControl()
    {
        this.InitializeComponent();
        this.Dock = DockStyle.Fill;
    }
    
    public void UpdateValue(ObjectAccumulator accumulator)
    {
        this.barPanel.BackColor = Color.FromArgb(ConstantLookup.GetInt(498));
        this.tagLabel.Text = StringTable.GetString(62037) + accumulator.Tag.ToString();
        this.itemLabel.Text = StringTable.GetString(62035) + ((CountTable<object>)accumulator).Item.ToString();
        // This runs after the text is set, so the auto-sized label's new width keeps it
        // right-aligned to the container.
        this.tagLabel.Left = this.containerPanel.Width - this.tagLabel.Width - ConstantLookup.GetInt(7);
    }
}
