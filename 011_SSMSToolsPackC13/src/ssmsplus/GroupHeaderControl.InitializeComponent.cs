using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Component that contains the designer layout of the header.
/// </summary>
internal sealed partial class GroupHeaderControl : UserControl
{
    /// <summary>
    /// Generic dispose design method for all components in the control.
    /// </summary>
    private IContainer components;

    /// <summary>
    /// Label for the header title.
    /// </summary>
    private Label _controlLabel;

    /// <summary>
    /// Design method that loads all the components of the control.
    /// </summary>
    private void InitializeComponent()
    {
        _controlLabel = new Label();
        SuspendLayout();
        // 
        // _controlLabel
        // 
        _controlLabel.Location = new Point(4, -1);
        _controlLabel.Margin = new Padding(0);
        _controlLabel.Name = "_controlLabel";
        _controlLabel.FlatStyle = FlatStyle.Flat;
        _controlLabel.Size = new Size(171, 21);
        _controlLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        _controlLabel.TabIndex = 0;
        // 
        // GroupHeaderControl
        // 
        Controls.Add(_controlLabel);
        DoubleBuffered = true;
        Name = "IDEaa_StatusControl";
        Size = new Size(179, 23);
        SizeChanged += new EventHandler(IDEaaStatusControl_SizeChanged);
        ResumeLayout(false);
    }
}
