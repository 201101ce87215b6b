/*
 * A top-docked control shows two statistics lines above a separator bar. Callers fill it through
 * ShowTimestamps or ShowDuration; each recolors the separator, sets the label texts and moves the
 * count label to the right edge. The constructor must run InitializeComponent first, because both
 * methods use the child controls it creates.
 */
using System.ComponentModel;
using System.Windows.Forms;

public class TimestampFooter : UserControl
{
	private IContainer components;
	private Panel containerPanel;
	private Panel separatorPanel;
	private Label timeLabel;
	private Label countLabel;
	private Label titleLabel;

	public TimestampFooter()
	{
        this.InitializeComponent();
        Dock = DockStyle.Top;
	}
	public void ShowTimestamps(DateSummary summary)
	{
		separatorPanel.BackColor = System.Drawing.Color.FromArgb(-835597);
		timeLabel.Text = "Last compilation time: " + summary.Primary.ToString("hh: mm dd / MM / yyyy");
		countLabel.Text = "Compilation count: " + summary.Secondary.ToString("hh: mm dd / MM / yyyy");
		// countLabel auto-sizes, so its Width already fits the new text; this keeps its right edge
		// 2 pixels inside the panel (500 wide, label 100 gives Left 398).
		countLabel.Left = containerPanel.Width - countLabel.Width - 2;
	}
	public void ShowDuration(TimeSpanStats stats)
	{
		separatorPanel.BackColor = System.Drawing.Color.FromArgb(-835597);
		titleLabel.Text = "Current compilation Time Elapsed: ";
		timeLabel.Text = "Time elapsed: " + stats.Primary;
		countLabel.Text = "Compilation count: " + stats.Secondary;
		// Realigned as in ShowTimestamps because the new text changes the label's width.
		countLabel.Left = containerPanel.Width - countLabel.Width - 2;
	}
    /// <summary>
    /// Frees the component container only on explicit disposal, not during finalization.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        bool flag = disposing;
        if (flag)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

	private void InitializeComponent()
	{
		this.containerPanel = new Panel();
		this.titleLabel = new Label();
		this.separatorPanel = new Panel();
		this.timeLabel = new Label();
		this.countLabel = new Label();
		this.containerPanel.SuspendLayout();
		this.SuspendLayout();
		// 
		// containerPanel
		// 
		this.containerPanel.BackColor = System.Drawing.SystemColors.Control;
		this.containerPanel.BorderStyle = BorderStyle.FixedSingle;
		this.containerPanel.Controls.Add(this.titleLabel);
		this.containerPanel.Controls.Add(this.separatorPanel);
		this.containerPanel.Controls.Add(this.timeLabel);
		this.containerPanel.Controls.Add(this.countLabel);
		this.containerPanel.Dock = DockStyle.Top;
		this.containerPanel.Location = new System.Drawing.Point(0, 0);
		this.containerPanel.Name = "containerPanel";
		this.containerPanel.Size = new System.Drawing.Size(500, 40);
		this.containerPanel.TabIndex = 0;
		// 
		// titleLabel
		// 
		this.titleLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left;
		this.titleLabel.AutoSize = true;
		this.titleLabel.Location = new System.Drawing.Point(5, 23);
		this.titleLabel.Name = "titleLabel";
		this.titleLabel.Size = new System.Drawing.Size(170, 13);
		this.titleLabel.TabIndex = 3;
		this.titleLabel.Text = "titleLabel";
		this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// separatorPanel
		// 
		this.separatorPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.separatorPanel.BackColor = System.Drawing.SystemColors.Control;
		this.separatorPanel.BorderStyle = BorderStyle.FixedSingle;
		this.separatorPanel.Location = new System.Drawing.Point(3, 19);
		this.separatorPanel.Name = "separatorPanel";
		this.separatorPanel.Size = new System.Drawing.Size(492, 2);
		this.separatorPanel.TabIndex = 1;
		// 
		// timeLabel
		// 
		this.timeLabel.AutoSize = true;
		this.timeLabel.Location = new System.Drawing.Point(5, 3);
		this.timeLabel.Name = "timeLabel";
		this.timeLabel.Size = new System.Drawing.Size(120, 13);
		this.timeLabel.TabIndex = 4;
		this.timeLabel.Text = "timeLabel";
		// 
		// countLabel
		// 
		this.countLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		this.countLabel.AutoSize = true;
		this.countLabel.Location = new System.Drawing.Point(390, 3);
		this.countLabel.Name = "countLabel";
		this.countLabel.Size = new System.Drawing.Size(100, 13);
		this.countLabel.TabIndex = 2;
		this.countLabel.Text = "countLabel";
		// 
		// TimestampFooter
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Controls.Add(this.containerPanel);
		this.Name = "TimestampFooter";
		this.Size = new System.Drawing.Size(500, 40);
		this.containerPanel.ResumeLayout(false);
		this.containerPanel.PerformLayout();
		this.ResumeLayout(false);
	}
}
