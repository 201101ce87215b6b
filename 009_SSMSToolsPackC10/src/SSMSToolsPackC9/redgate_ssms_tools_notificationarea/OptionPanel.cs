/*
 * A popup panel that shows one radio button per SettingCatalog entry, stacked 23 pixels apart,
 * with each entry's value as its tooltip. The button at the default operator index from
 * EPACustomSettings starts checked and supplies the initial selected text. Checking another button
 * while a handler is registered stores its text, hides the panel and raises the selection event
 * with that text and a count of 1. The toggle button expands or collapses the panel and flips its
 * image. Clicking the close image or the panel background hides the panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

internal sealed class OptionPanel : UserControl
{
    /// <summary>
    /// Starts true, so the first toggle click expands the panel.
    /// </summary>
    private bool collapsed;

    /// <summary>
    /// After CreateOptionButtons runs, Y sits one row below the last option, and OnToggleClick uses
    /// it to size the expanded panel.
    /// </summary>
    private Point nextOptionLocation;

    /// <summary>
    /// Taken after InitializeComponent has set the size, so the collapsed height is 248.
    /// </summary>
    private int collapsedHeight;

    private EventHandler<NameCountEventArgs> selectionChanged;

    private string selectedText;

    private System.ComponentModel.IContainer components;

    private Button toggleButton;

    private ToolTip toolTip;

    private PictureBox closeImage;

    internal OptionPanel()
    {
        this.InitializeComponent();
        this.collapsed = true;
        this.nextOptionLocation = new Point(3, 3);
        this.collapsedHeight = this.Height;
        this.closeImage.Image = SSMSToolsPackFeatures.Properties.Resources.GetBitmapD();
        this.CreateOptionButtons();
    }

    internal void AddSelectionChanged(EventHandler<NameCountEventArgs> handler)
    {
        // Lock-free add: the combined delegate is stored only if the field still holds the value
        // it was built from, otherwise the loop retries with the newer value.
        EventHandler<NameCountEventArgs> eventHandler = this.selectionChanged;
        while (true)
        {
            EventHandler<NameCountEventArgs> eventHandler2 = eventHandler;
            EventHandler<NameCountEventArgs> value = (EventHandler<NameCountEventArgs>)Delegate.Combine(eventHandler2, handler);
            eventHandler = Interlocked.CompareExchange<EventHandler<NameCountEventArgs>>(ref this.selectionChanged, value, eventHandler2);
            if (eventHandler == eventHandler2)
            {
                break;
            }
        }
    }

    internal void RemoveSelectionChanged(EventHandler<NameCountEventArgs> handler)
    {
        EventHandler<NameCountEventArgs> eventHandler = this.selectionChanged;
        while (true)
        {
            EventHandler<NameCountEventArgs> eventHandler2 = eventHandler;
            EventHandler<NameCountEventArgs> value = (EventHandler<NameCountEventArgs>)Delegate.Remove(eventHandler2, handler);
            eventHandler = Interlocked.CompareExchange<EventHandler<NameCountEventArgs>>(ref this.selectionChanged, value, eventHandler2);
            if (eventHandler == eventHandler2)
            {
                break;
            }
        }
    }

    internal string GetSelectedText()
    {
        return this.selectedText;
    }

    private void SetSelectedText(string text)
    {
        this.selectedText = text;
    }

    private void OnToggleClick(object sender, EventArgs e)
    {
        int num;
        if (!this.collapsed)
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        if (num != 0)
        {
            // Starting from 248 with 10 options, Y is 3 + 10 × 23 = 233, so Height becomes 248 +
            // 233 + 40 − 248 = 273, which is the list plus the 40-pixel toggle button.
            this.Height = this.Height + this.nextOptionLocation.Y + 40 - this.collapsedHeight;
        }
        else
        {
            this.Height = this.collapsedHeight;
        }
        this.collapsed = !this.collapsed;
        // Rotating on every click makes the image alternate between its two orientations.
        this.toggleButton.Image = this.RotateHalfTurn(this.toggleButton.Image as Bitmap);
    }

    /// <summary>
    /// Moves the centre to the origin, turns 180 degrees and moves back, so the image flips in
    /// place on a new bitmap of the same size.
    /// </summary>
    private Bitmap RotateHalfTurn(Bitmap image)
    {
        var bitmap = new Bitmap(image.Width, image.Height);
        var graphics = Graphics.FromImage(bitmap);
        graphics.TranslateTransform(image.Width / 2f, image.Height / 2f);
        graphics.RotateTransform(180f);
        graphics.TranslateTransform(-image.Width / 2f, -image.Height / 2f);
        graphics.DrawImage(image, new Point(0, 0));
        return bitmap;
    }

    private void OnCloseMouseEnter(object sender, EventArgs e)
    {
        this.closeImage.Image = SSMSToolsPackFeatures.Properties.Resources.GetBitmapC();
    }

    private void OnCloseMouseLeave(object sender, EventArgs e)
    {
        this.closeImage.Image = SSMSToolsPackFeatures.Properties.Resources.GetBitmapD();
    }

    private void OnCloseClick(object sender, EventArgs e)
    {
        this.Hide();
    }

    private void OnOptionCheckedChanged(object sender, EventArgs e)
    {
        RadioButton radioButton = sender as RadioButton;
        // CheckedChanged fires for both the button being cleared and the one being set, and only
        // the newly checked one gets past this test. With no subscriber, the selected text is not
        // updated.
        if (this.selectionChanged == null || !radioButton.Checked)
        {
            return;
        }
        this.SetSelectedText(radioButton.Text);
        this.Hide();
        this.selectionChanged(this, new NameCountEventArgs(this.GetSelectedText(), 1));
    }

    private void CreateOptionButtons()
    {
        for (var i = 0; i < SettingCatalog.Items.Count; i++)
        {
            var currentOperator = SettingCatalog.Items[i];
            var operatorButton = new RadioButton
            {
                Name = "OperatorRadioButton" + i,
                Text = currentOperator.GetDisplayText()
            };
            this.toolTip.SetToolTip(operatorButton, currentOperator.GetValue());
            Controls.Add(operatorButton);
            // Checked is set before the CheckedChanged handler is attached, so the default choice
            // raises no event.
            if (i == SSMSToolsPackFeatures.SqlEPA.EPACustomSettings.Instance().DefaultOperatorComparisonPropertyIndex)
            {
                operatorButton.Checked = true;
                SetSelectedText(operatorButton.Text);
            }
            operatorButton.Location = nextOptionLocation;
            operatorButton.AutoSize = true;
            operatorButton.MouseLeave += OnOptionMouseLeave;
            operatorButton.MouseEnter += OnOptionMouseEnter;
            operatorButton.CheckedChanged += OnOptionCheckedChanged;
            nextOptionLocation.Y += 23;
            // Keeps the toggle button and close image drawn above the options.
            operatorButton.SendToBack();
        }
    }

    private void OnOptionMouseLeave(object sender, EventArgs e)
    {
        (sender as RadioButton).BackColor = Color.White;
    }

    private void OnOptionMouseEnter(object sender, EventArgs e)
    {
        (sender as RadioButton).BackColor = Color.Wheat;
    }

    private void OnPanelMouseClick(object sender, MouseEventArgs e)
    {
        this.Hide();
    }

    protected override void Dispose(bool disposing)
    {
        // The container owns the tooltip created in InitializeComponent.
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The toggle button is anchored to the bottom, so it follows the lower edge when OnToggleClick
    /// changes Height.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.toolTip = new ToolTip(this.components);
        this.closeImage = new PictureBox();
        this.toggleButton = new Button();
        ((System.ComponentModel.ISupportInitialize)this.closeImage).BeginInit();
        this.SuspendLayout();
        this.closeImage.Location = new Point(314, 1);
        this.closeImage.Name = "imgClose";
        this.closeImage.Size = new Size(23, 23);
        this.closeImage.TabIndex = 1;
        this.closeImage.TabStop = false;
        this.closeImage.Click += this.OnCloseClick;
        this.closeImage.MouseEnter += this.OnCloseMouseEnter;
        this.closeImage.MouseLeave += this.OnCloseMouseLeave;
        this.toggleButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.toggleButton.BackColor = Color.White;
        this.toggleButton.FlatAppearance.BorderSize = 0;
        this.toggleButton.FlatStyle = FlatStyle.Flat;
        this.toggleButton.Image = SSMSToolsPackFeatures.Properties.Resources.GetBitmapW();
        this.toggleButton.Location = new Point(-1, 315);
        this.toggleButton.Name = "btnOperatorFilters";
        this.toggleButton.Size = new Size(316, 40);
        this.toggleButton.TabIndex = 0;
        this.toggleButton.TabStop = false;
        this.toggleButton.TextAlign = ContentAlignment.MiddleLeft;
        this.toggleButton.UseVisualStyleBackColor = false;
        this.toggleButton.Click += this.OnToggleClick;
        this.AutoScaleMode = AutoScaleMode.None;
        this.BackColor = Color.White;
        this.BorderStyle = BorderStyle.FixedSingle;
        this.Controls.Add(this.toggleButton);
        this.Controls.Add(this.closeImage);
        this.DoubleBuffered = true;
        this.Font = new System.Drawing.Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.Name = "OperatorFilterPopup";
        this.Size = new Size(301, 248);
        this.MouseClick += this.OnPanelMouseClick;
        this.toolTip.AutoPopDelay = 0x138;
        this.toolTip.InitialDelay = 0x139;
        this.toolTip.ReshowDelay = 0x39;
        ((System.ComponentModel.ISupportInitialize)this.closeImage).EndInit();
        this.ResumeLayout(false);
    }
}
