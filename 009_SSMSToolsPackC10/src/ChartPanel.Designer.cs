using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public partial class ChartPanel : UserControl
{
    private IContainer components;
    private Label capacityLabel;
    private Label availableLabel;
    private Label usageLabel;
    private Panel usageBar;
    private Panel usageFill;
    private Panel topValuesPanel;
    private Panel detailsPanel;
    private RadioButton bottomValuesRadio;
    private RadioButton topValuesRadio;
    private Panel chartContainer;
    private Panel usagePanel;
    private Panel bottomValuesPanel;
    private Label maxValueLabel;
    private Label minValueLabel;
    private Label shownCountLabel;
    private CheckBox titleCheckBox;
    private TextBox keyTextBox;
    private Label valueLabel;
    private Label positionLabel;
    private Panel upperLine;
    private Panel lowerLine;
    private Panel colorPanel;
    private Button copyButton;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.capacityLabel = new System.Windows.Forms.Label();
        this.availableLabel = new System.Windows.Forms.Label();
        this.usageLabel = new System.Windows.Forms.Label();
        this.usageBar = new System.Windows.Forms.Panel();
        this.usageFill = new System.Windows.Forms.Panel();
        this.topValuesPanel = new System.Windows.Forms.Panel();
        this.detailsPanel = new System.Windows.Forms.Panel();
        this.bottomValuesRadio = new System.Windows.Forms.RadioButton();
        this.topValuesRadio = new System.Windows.Forms.RadioButton();
        this.chartContainer = new System.Windows.Forms.Panel();
        this.upperLine = new System.Windows.Forms.Panel();
        this.lowerLine = new System.Windows.Forms.Panel();
        this.positionLabel = new System.Windows.Forms.Label();
        this.keyTextBox = new System.Windows.Forms.TextBox();
        this.valueLabel = new System.Windows.Forms.Label();
        this.bottomValuesPanel = new System.Windows.Forms.Panel();
        this.shownCountLabel = new System.Windows.Forms.Label();
        this.minValueLabel = new System.Windows.Forms.Label();
        this.maxValueLabel = new System.Windows.Forms.Label();
        this.usagePanel = new System.Windows.Forms.Panel();
        this.titleCheckBox = new System.Windows.Forms.CheckBox();
        this.colorPanel = new System.Windows.Forms.Panel();
        this.copyButton = new System.Windows.Forms.Button();
        this.usageBar.SuspendLayout();
        this.chartContainer.SuspendLayout();
        this.usagePanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // capacityLabel
        // 
        this.capacityLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this.capacityLabel.AutoSize = true;
        this.capacityLabel.Location = new System.Drawing.Point(ResourceTables.IntAt(92), 2);
        this.capacityLabel.Name = StringLookup.fg(51432);
        this.capacityLabel.Size = new System.Drawing.Size(ResourceTables.IntAt(358), ResourceTables.IntAt(21));
        this.capacityLabel.TabIndex = ResourceTables.IntAt(25);
        this.capacityLabel.Text = StringLookup.fg(51412);
        // 
        // availableLabel
        // 
        this.availableLabel.Anchor = (System.Windows.Forms.AnchorStyles)ResourceTables.IntAt(42);
        this.availableLabel.AutoSize = true;
        this.availableLabel.Location = new System.Drawing.Point(ResourceTables.IntAt(436), 24);
        this.availableLabel.Name = StringLookup.fg(51395);
        this.availableLabel.Size = new System.Drawing.Size(ResourceTables.IntAt(363), ResourceTables.IntAt(21));
        this.availableLabel.TabIndex = ResourceTables.IntAt(71);
        this.availableLabel.Text = StringLookup.fg(51406);
        // 
        // usageLabel
        // 
        this.usageLabel.AutoSize = true;
        this.usageLabel.Location = new System.Drawing.Point(2, 24);
        this.usageLabel.Name = StringLookup.fg(51513);
        this.usageLabel.Size = new System.Drawing.Size(ResourceTables.IntAt(409), ResourceTables.IntAt(21));
        this.usageLabel.TabIndex = ResourceTables.IntAt(36);
        this.usageLabel.Text = StringLookup.fg(51497);
        // 
        // usageBar
        // 
        this.usageBar.BackColor = System.Drawing.Color.Teal;
        this.usageBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.usageBar.Controls.Add(this.usageFill);
        this.usageBar.Location = new System.Drawing.Point(ResourceTables.IntAt(33), 17);
        this.usageBar.Name = StringLookup.fg(51458);
        this.usageBar.Size = new System.Drawing.Size(ResourceTables.IntAt(393), 4);
        this.usageBar.TabIndex = 2;
        // 
        // usageFill
        // 
        this.usageFill.BackColor = System.Drawing.Color.PaleTurquoise;
        this.usageFill.Dock = System.Windows.Forms.DockStyle.Right;
        this.usageFill.Location = new System.Drawing.Point(ResourceTables.IntAt(437), 0);
        this.usageFill.Name = StringLookup.fg(51570);
        this.usageFill.Size = new System.Drawing.Size(ResourceTables.IntAt(232), 2);
        this.usageFill.TabIndex = 0;
        // 
        // topValuesPanel
        // 
        this.topValuesPanel.Anchor = (System.Windows.Forms.AnchorStyles)ResourceTables.IntAt(21);
        this.topValuesPanel.BackColor = System.Drawing.SystemColors.Control;
        this.topValuesPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.topValuesPanel.Location = new System.Drawing.Point(5, ResourceTables.IntAt(211));
        this.topValuesPanel.Name = StringLookup.fg(51553);
        this.topValuesPanel.Size = new System.Drawing.Size(ResourceTables.IntAt(342), ResourceTables.IntAt(146));
        this.topValuesPanel.TabIndex = ResourceTables.IntAt(438);
        // 
        // detailsPanel
        // 
        this.detailsPanel.Anchor = (System.Windows.Forms.AnchorStyles)ResourceTables.IntAt(21);
        this.detailsPanel.BackColor = System.Drawing.SystemColors.Control;
        this.detailsPanel.Location = new System.Drawing.Point(8, ResourceTables.IntAt(439));
        this.detailsPanel.Name = StringLookup.fg(51537);
        this.detailsPanel.Size = new System.Drawing.Size(ResourceTables.IntAt(305), ResourceTables.IntAt(121));
        this.detailsPanel.TabIndex = ResourceTables.IntAt(440);
        // 
        // bottomValuesRadio
        // 
        this.bottomValuesRadio.AutoSize = true;
        this.bottomValuesRadio.Location = new System.Drawing.Point(ResourceTables.IntAt(144), 3);
        this.bottomValuesRadio.Name = StringLookup.fg(51544);
        this.bottomValuesRadio.Size = new System.Drawing.Size(ResourceTables.IntAt(441), 17);
        this.bottomValuesRadio.TabIndex = ResourceTables.IntAt(191);
        this.bottomValuesRadio.TabStop = true;
        this.bottomValuesRadio.Text = StringLookup.fg(51528);
        this.bottomValuesRadio.UseVisualStyleBackColor = true;
        this.bottomValuesRadio.CheckedChanged += new System.EventHandler(this.bottomValuesRadio_CheckedChanged);
        // 
        // topValuesRadio
        // 
        this.topValuesRadio.AutoSize = true;
        this.topValuesRadio.Location = new System.Drawing.Point(8, 3);
        this.topValuesRadio.Name = StringLookup.fg(51619);
        this.topValuesRadio.Size = new System.Drawing.Size(ResourceTables.IntAt(441), 17);
        this.topValuesRadio.TabIndex = ResourceTables.IntAt(341);
        this.topValuesRadio.TabStop = true;
        this.topValuesRadio.Text = StringLookup.fg(51600);
        this.topValuesRadio.UseVisualStyleBackColor = true;
        this.topValuesRadio.CheckedChanged += new System.EventHandler(this.topValuesRadio_CheckedChanged);
        // 
        // chartContainer
        // 
        this.chartContainer.Anchor = (System.Windows.Forms.AnchorStyles)ResourceTables.IntAt(21);
        this.chartContainer.BackColor = System.Drawing.SystemColors.Control;
        this.chartContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.chartContainer.Controls.Add(this.upperLine);
        this.chartContainer.Controls.Add(this.lowerLine);
        this.chartContainer.Controls.Add(this.positionLabel);
        this.chartContainer.Controls.Add(this.keyTextBox);
        this.chartContainer.Controls.Add(this.valueLabel);
        this.chartContainer.Controls.Add(this.topValuesPanel);
        this.chartContainer.Controls.Add(this.bottomValuesPanel);
        this.chartContainer.Controls.Add(this.shownCountLabel);
        this.chartContainer.Controls.Add(this.topValuesRadio);
        this.chartContainer.Controls.Add(this.minValueLabel);
        this.chartContainer.Controls.Add(this.bottomValuesRadio);
        this.chartContainer.Controls.Add(this.maxValueLabel);
        this.chartContainer.Location = new System.Drawing.Point(8, ResourceTables.IntAt(221));
        this.chartContainer.Name = StringLookup.fg(51592);
        this.chartContainer.Size = new System.Drawing.Size(ResourceTables.IntAt(305), ResourceTables.IntAt(176));
        this.chartContainer.TabIndex = ResourceTables.IntAt(440);
        // 
        // upperLine
        // 
        this.upperLine.Anchor = (System.Windows.Forms.AnchorStyles)ResourceTables.IntAt(42);
        this.upperLine.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.upperLine.Location = new System.Drawing.Point(ResourceTables.IntAt(436), ResourceTables.IntAt(180));
        this.upperLine.Name = StringLookup.fg(51704);
        this.upperLine.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.upperLine.Size = new System.Drawing.Size(ResourceTables.IntAt(52), 1);
        this.upperLine.TabIndex = ResourceTables.IntAt(255);
        // 
        // lowerLine
        // 
        this.lowerLine.Anchor = (System.Windows.Forms.AnchorStyles)ResourceTables.IntAt(42);
        this.lowerLine.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.lowerLine.Location = new System.Drawing.Point(ResourceTables.IntAt(436), ResourceTables.IntAt(211));
        this.lowerLine.Name = StringLookup.fg(51687);
        this.lowerLine.Size = new System.Drawing.Size(ResourceTables.IntAt(52), 1);
        this.lowerLine.TabIndex = ResourceTables.IntAt(166);
        // 
        // positionLabel
        // 
        this.positionLabel.Location = new System.Drawing.Point(ResourceTables.IntAt(33), ResourceTables.IntAt(150));
        this.positionLabel.Name = StringLookup.fg(51666);
        this.positionLabel.Size = new System.Drawing.Size(22, ResourceTables.IntAt(21));
        this.positionLabel.TabIndex = ResourceTables.IntAt(214);
        this.positionLabel.TextAlign = (System.Drawing.ContentAlignment)ResourceTables.IntAt(16);
        // 
        // keyTextBox
        // 
        this.keyTextBox.Anchor = (System.Windows.Forms.AnchorStyles)ResourceTables.IntAt(21);
        this.keyTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.keyTextBox.Location = new System.Drawing.Point(ResourceTables.IntAt(73), ResourceTables.IntAt(150));
        this.keyTextBox.Name = StringLookup.fg(51650);
        this.keyTextBox.ReadOnly = true;
        this.keyTextBox.Size = new System.Drawing.Size(ResourceTables.IntAt(346), ResourceTables.IntAt(21));
        this.keyTextBox.TabIndex = 0;
        this.keyTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // 
        // valueLabel
        // 
        this.valueLabel.Anchor = (System.Windows.Forms.AnchorStyles)ResourceTables.IntAt(42);
        this.valueLabel.BackColor = System.Drawing.Color.White;
        this.valueLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.valueLabel.Location = new System.Drawing.Point(ResourceTables.IntAt(442), ResourceTables.IntAt(180));
        this.valueLabel.Name = StringLookup.fg(51762);
        this.valueLabel.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
        this.valueLabel.Size = new System.Drawing.Size(115, ResourceTables.IntAt(87));
        this.valueLabel.TabIndex = ResourceTables.IntAt(439);
        this.valueLabel.TextAlign = (System.Drawing.ContentAlignment)ResourceTables.IntAt(16);
        // 
        // bottomValuesPanel
        // 
        this.bottomValuesPanel.Anchor = (System.Windows.Forms.AnchorStyles)ResourceTables.IntAt(21);
        this.bottomValuesPanel.BackColor = System.Drawing.SystemColors.Control;
        this.bottomValuesPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.bottomValuesPanel.Location = new System.Drawing.Point(5, ResourceTables.IntAt(211));
        this.bottomValuesPanel.Name = StringLookup.fg(51746);
        this.bottomValuesPanel.Size = new System.Drawing.Size(ResourceTables.IntAt(342), ResourceTables.IntAt(146));
        this.bottomValuesPanel.TabIndex = ResourceTables.IntAt(440);
        // 
        // shownCountLabel
        // 
        this.shownCountLabel.Anchor = (System.Windows.Forms.AnchorStyles)ResourceTables.IntAt(42);
        this.shownCountLabel.Location = new System.Drawing.Point(ResourceTables.IntAt(443), 5);
        this.shownCountLabel.Name = StringLookup.fg(51733);
        this.shownCountLabel.Size = new System.Drawing.Size(ResourceTables.IntAt(48), ResourceTables.IntAt(21));
        this.shownCountLabel.TabIndex = ResourceTables.IntAt(210);
        this.shownCountLabel.Text = StringLookup.fg(51713);
        this.shownCountLabel.TextAlign = (System.Drawing.ContentAlignment)ResourceTables.IntAt(35);
        // 
        // minValueLabel
        // 
        this.minValueLabel.Anchor = (System.Windows.Forms.AnchorStyles)ResourceTables.IntAt(42);
        this.minValueLabel.AutoSize = true;
        this.minValueLabel.Location = new System.Drawing.Point(ResourceTables.IntAt(322), ResourceTables.IntAt(60));
        this.minValueLabel.Name = StringLookup.fg(51723);
        this.minValueLabel.Size = new System.Drawing.Size(ResourceTables.IntAt(39), ResourceTables.IntAt(21));
        this.minValueLabel.TabIndex = ResourceTables.IntAt(314);
        this.minValueLabel.Text = StringLookup.fg(51836);
        // 
        // maxValueLabel
        // 
        this.maxValueLabel.Anchor = (System.Windows.Forms.AnchorStyles)ResourceTables.IntAt(42);
        this.maxValueLabel.AutoSize = true;
        this.maxValueLabel.Location = new System.Drawing.Point(ResourceTables.IntAt(322), ResourceTables.IntAt(93));
        this.maxValueLabel.Name = StringLookup.fg(51815);
        this.maxValueLabel.Size = new System.Drawing.Size(ResourceTables.IntAt(424), ResourceTables.IntAt(21));
        this.maxValueLabel.TabIndex = ResourceTables.IntAt(29);
        this.maxValueLabel.Text = StringLookup.fg(51800);
        // 
        // usagePanel
        // 
        this.usagePanel.Anchor = (System.Windows.Forms.AnchorStyles)ResourceTables.IntAt(21);
        this.usagePanel.BackColor = System.Drawing.SystemColors.Control;
        this.usagePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.usagePanel.Controls.Add(this.usageBar);
        this.usagePanel.Controls.Add(this.usageLabel);
        this.usagePanel.Controls.Add(this.availableLabel);
        this.usagePanel.Controls.Add(this.capacityLabel);
        this.usagePanel.Location = new System.Drawing.Point(8, ResourceTables.IntAt(93));
        this.usagePanel.Name = StringLookup.fg(51779);
        this.usagePanel.Size = new System.Drawing.Size(ResourceTables.IntAt(305), ResourceTables.IntAt(100));
        this.usagePanel.TabIndex = ResourceTables.IntAt(440);
        // 
        // titleCheckBox
        // 
        this.titleCheckBox.Anchor = (System.Windows.Forms.AnchorStyles)ResourceTables.IntAt(21);
        this.titleCheckBox.AutoEllipsis = true;
        this.titleCheckBox.BackColor = System.Drawing.Color.Gainsboro;
        this.titleCheckBox.Font = new System.Drawing.Font(StringLookup.fg(51789), ResourceTables.FloatAt(11), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.titleCheckBox.ForeColor = System.Drawing.Color.Black;
        this.titleCheckBox.Location = new System.Drawing.Point(5, 0);
        this.titleCheckBox.Name = StringLookup.fg(51872);
        this.titleCheckBox.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
        this.titleCheckBox.Size = new System.Drawing.Size(ResourceTables.IntAt(374), 22);
        this.titleCheckBox.TabIndex = 0;
        this.titleCheckBox.Text = StringLookup.fg(51885);
        this.titleCheckBox.UseVisualStyleBackColor = false;
        this.titleCheckBox.CheckedChanged += new System.EventHandler(this.titleCheckBox_CheckedChanged);
        // 
        // colorPanel
        // 
        this.colorPanel.BackColor = System.Drawing.Color.White;
        this.colorPanel.Location = new System.Drawing.Point(0, 0);
        this.colorPanel.Name = StringLookup.fg(51870);
        this.colorPanel.Size = new System.Drawing.Size(4, ResourceTables.IntAt(46));
        this.colorPanel.TabIndex = ResourceTables.IntAt(103);
        // 
        // copyButton
        // 
        this.copyButton.BackgroundImage = SSMSToolsPackFeatures.Properties.Resources.GetBitmapE();
        this.copyButton.FlatAppearance.BorderSize = 0;
        this.copyButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.copyButton.Location = new System.Drawing.Point(ResourceTables.IntAt(155), 4);
        this.copyButton.Name = StringLookup.fg(51852);
        this.copyButton.Size = new System.Drawing.Size(ResourceTables.IntAt(16), ResourceTables.IntAt(16));
        this.copyButton.TabIndex = ResourceTables.IntAt(426);
        this.copyButton.UseVisualStyleBackColor = true;
        this.copyButton.Click += new System.EventHandler(this.copyButton_Click);
        // 
        // ChartPanel
        // 
        this.BackColor = System.Drawing.Color.Gainsboro;
        this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.Controls.Add(this.copyButton);
        this.Controls.Add(this.colorPanel);
        this.Controls.Add(this.usagePanel);
        this.Controls.Add(this.titleCheckBox);
        this.Controls.Add(this.chartContainer);
        this.Controls.Add(this.detailsPanel);
        this.Margin = new System.Windows.Forms.Padding(ResourceTables.IntAt(34), ResourceTables.IntAt(34), 0, ResourceTables.IntAt(34));
        this.Name = StringLookup.fg(51956);
        this.Size = new System.Drawing.Size(ResourceTables.IntAt(75), ResourceTables.IntAt(402));
        this.usageBar.ResumeLayout(false);
        this.chartContainer.ResumeLayout(false);
        this.chartContainer.PerformLayout();
        this.usagePanel.ResumeLayout(false);
        this.usagePanel.PerformLayout();
        this.ResumeLayout(false);
    }
}
