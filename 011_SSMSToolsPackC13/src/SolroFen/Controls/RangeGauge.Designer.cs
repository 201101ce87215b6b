using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// Designer partial class for <see cref="RangeGauge"/> UserControl
/// </summary>
public partial class RangeGauge
{
    /// <summary>
    /// Dispose method for UserControl
    /// </summary>
    /// <param name="disposing">True for do dispose objects</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        View = new System.Windows.Forms.Panel();
        Dot = new System.Windows.Forms.Panel();
        BaseRoof = new System.Windows.Forms.Panel();
        Line = new System.Windows.Forms.Panel();
        Label1 = new System.Windows.Forms.Label();
        Label2 = new System.Windows.Forms.Label();
        Label3 = new System.Windows.Forms.Label();
        Label4 = new System.Windows.Forms.Label();
        Label5 = new System.Windows.Forms.Label();
        Label6 = new System.Windows.Forms.Label();
        View.SuspendLayout();
        this.SuspendLayout();
        View.BackColor = System.Drawing.SystemColors.Control;
        View.BorderStyle = BorderStyle.FixedSingle;
        View.Controls.Add(Dot);
        View.Controls.Add(BaseRoof);
        View.Controls.Add(Line);
        View.Controls.Add(Label1);
        View.Controls.Add(Label2);
        View.Controls.Add(Label3);
        View.Controls.Add(Label4);
        View.Controls.Add(Label5);
        View.Controls.Add(Label6);
        View.Dock = DockStyle.Fill;
        View.Location = new System.Drawing.Point(0, 0);
        View.Name = "View";
        View.Size = new System.Drawing.Size(439, 282);
        View.TabIndex = 125;
        Dot.BackColor = System.Drawing.Color.Green;
        Dot.Location = new System.Drawing.Point(372, 258);
        Dot.Name = "Dot";
        Dot.Size = new System.Drawing.Size(4, 24);
        Dot.TabIndex = 501;
        BaseRoof.BackColor = System.Drawing.Color.FromArgb(0, 124, 125);
        BaseRoof.ForeColor = System.Drawing.SystemColors.ControlText;
        BaseRoof.Location = new System.Drawing.Point(372, 262);
        BaseRoof.Name = "BaseRoof";
        BaseRoof.Size = new System.Drawing.Size(4, 24);
        BaseRoof.TabIndex = 115;
        Line.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
        Line.BackColor = System.Drawing.SystemColors.Control;
        Line.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        Line.Location = new System.Drawing.Point(42, 192);
        Line.Name = "Line";
        Line.Size = new System.Drawing.Size(517, 7);
        Line.TabIndex = 1;
        Label1.AutoSize = true;
        Label1.Location = new System.Drawing.Point(8, 42);
        Label1.Name = "Label1";
        Label1.Size = new System.Drawing.Size(104, 28);
        Label1.TabIndex = 4;
        Label1.Text = "Label1";
        Label2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
        Label2.AutoEllipsis = true;
        Label2.Location = new System.Drawing.Point(8, 95);
        Label2.Name = "Label2";
        Label2.Size = new System.Drawing.Size(518, 28);
        Label2.TabIndex = 167;
        Label2.Text = "Label2";
        Label3.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
        Label3.AutoEllipsis = true;
        Label3.Location = new System.Drawing.Point(8, 106);
        Label3.Name = "Label3";
        Label3.Size = new System.Drawing.Size(518, 28);
        Label3.TabIndex = 163;
        Label3.Text = "Label3";
        Label4.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
        Label4.AutoSize = true;
        Label4.Location = new System.Drawing.Point(521, 42);
        Label4.Name = "Label4";
        Label4.Size = new System.Drawing.Size(226, 28);
        Label4.TabIndex = 7;
        Label4.Text = "Label4";
        Label5.AutoSize = true;
        Label5.BackColor = System.Drawing.SystemColors.Control;
        Label5.ForeColor = System.Drawing.Color.Green;
        Label5.Location = new System.Drawing.Point(8, 236);
        Label5.Name = "Label5";
        Label5.Size = new System.Drawing.Size(239, 28);
        Label5.TabIndex = 41;
        Label5.Text = "Label5";
        Label6.AutoSize = true;
        Label6.ForeColor = System.Drawing.Color.FromArgb(0, 124, 125);
        Label6.Location = new System.Drawing.Point(8, 262);
        Label6.Name = "Label6";
        Label6.Size = new System.Drawing.Size(290, 28);
        Label6.TabIndex = 30;
        Label6.Text = "Label6";
        this.AutoScaleDimensions = new System.Drawing.SizeF(7, 8);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(View);
        this.Name = "RangeGauge";
        this.Size = new System.Drawing.Size(439, 282);
        View.ResumeLayout(false);
        View.PerformLayout();
        this.ResumeLayout(false);
    }

    private IContainer components;
    private System.Windows.Forms.Panel View;
    private System.Windows.Forms.Panel Dot;
    private System.Windows.Forms.Panel BaseRoof;
    private System.Windows.Forms.Panel Line;
    private System.Windows.Forms.Label Label1;
    private System.Windows.Forms.Label Label2;
    private System.Windows.Forms.Label Label3;
    private System.Windows.Forms.Label Label4;
    private System.Windows.Forms.Label Label5;
    private System.Windows.Forms.Label Label6;
}
