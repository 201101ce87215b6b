using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// Designer partial class for <see cref="ValueDisplay"/> UserControl
/// </summary>
public partial class ValueDisplay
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
        Label3 = new System.Windows.Forms.Label();
        Line = new System.Windows.Forms.Panel();
        Label1 = new System.Windows.Forms.Label();
        Label2 = new System.Windows.Forms.Label();
        View.SuspendLayout();
        this.SuspendLayout();
        View.BackColor = System.Drawing.SystemColors.Control;
        View.BorderStyle = BorderStyle.FixedSingle;
        View.Controls.Add(Label3);
        View.Controls.Add(Line);
        View.Controls.Add(Label1);
        View.Controls.Add(Label2);
        View.Dock = DockStyle.Fill;
        View.Location = new System.Drawing.Point(0, 0);
        View.Name = "View";
        View.Size = new System.Drawing.Size(439, 145);
        View.TabIndex = 166;
        Label3.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
        Label3.AutoSize = true;
        Label3.Location = new System.Drawing.Point(139, 130);
        Label3.Name = "Label3";
        Label3.Size = new System.Drawing.Size(108, 28);
        Label3.TabIndex = 375;
        Label3.Text = "Label3";
        Label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        Line.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
        Line.BackColor = System.Drawing.SystemColors.Control;
        Line.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        Line.Location = new System.Drawing.Point(42, 110);
        Line.Name = "Line";
        Line.Size = new System.Drawing.Size(517, 7);
        Line.TabIndex = 1;
        Label1.AutoSize = true;
        Label1.Location = new System.Drawing.Point(8, 42);
        Label1.Name = "Label1";
        Label1.Size = new System.Drawing.Size(104, 28);
        Label1.TabIndex = 4;
        Label1.Text = "Label1";
        Label2.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
        Label2.AutoSize = true;
        Label2.Location = new System.Drawing.Point(522, 42);
        Label2.Name = "Label2";
        Label2.Size = new System.Drawing.Size(226, 28);
        Label2.TabIndex = 7;
        Label2.Text = "Label2";
        this.AutoScaleDimensions = new System.Drawing.SizeF(7, 8);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(View);
        this.Name = "ValueDisplay";
        this.Size = new System.Drawing.Size(439, 145);
        View.ResumeLayout(false);
        View.PerformLayout();
        this.ResumeLayout(false);
    }

    private IContainer components;
    private System.Windows.Forms.Panel View;
    private System.Windows.Forms.Panel Line;
    private System.Windows.Forms.Label Label1;
    private System.Windows.Forms.Label Label2;
    private System.Windows.Forms.Label Label3;
}
