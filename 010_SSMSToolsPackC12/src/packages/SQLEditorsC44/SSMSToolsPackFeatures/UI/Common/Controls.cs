/*
 * A white panel offering one radio button per entry in SettingRegistry.Entries, where checking a
 * button records its text, hides the panel and raises the selection event. The constructor builds
 * the buttons and checks the one at EPACustomSettings' default index, recording its text as the
 * current selection without raising the event. The expand button switches between the designer
 * height and a height fitted to the stacked buttons, flipping its arrow image each time. Clicking
 * the panel background or the picture box hides the panel. Subscribers attach and detach through
 * AddSelectionChanged and RemoveSelectionChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SSMSToolsPackB12;
using SSMSToolsPackFeatures.Properties;
using SSMSToolsPackFeatures.SqlEPA;

[Intercept(typeof(PublicMethodLogAspect))]
[PublicMethodLogAspectCfg(ErrorActionForException = Enums.AspectOptionEnum.Throw,
    ErrorActionForActionOnOuterCode = Enums.AspectOptionEnum.Throw)]
internal sealed class RadioOptionPanel : UserControl
{
    bool isCollapsed; // true while the panel shows its collapsed height
    private Point nextButtonLocation;
    int previousFormHeight;   // form's height when it's collapsed
    private EventHandler<NamedValueEventArgs> MenuItemSelected;
    private string mem;
    private IContainer components;

    internal RadioOptionPanel()
    {
        InitializeComponent();
        isCollapsed = true;
        nextButtonLocation = new Point(7, 3);
        CreateButtons();
        pictureBox1.Image = Resources.GetBitmap03();
        // Read after InitializeComponent and CreateButtons, so this is the designer height of 266,
        // since AutoScaleMode is None.
        previousFormHeight = Height;
    }

    internal void AddSelectionChanged(EventHandler<NamedValueEventArgs> handler)
    {
        // Lock-free add: if another thread swapped the delegate between the read and
        // CompareExchange, the loop retries with the newer value, so no subscription is lost.
        EventHandler<NamedValueEventArgs> eventHandler = MenuItemSelected;
        EventHandler<NamedValueEventArgs> eventHandler2;
        do
        {
            eventHandler2 = eventHandler;
            eventHandler = Interlocked.CompareExchange(ref MenuItemSelected, (EventHandler<NamedValueEventArgs>)Delegate.Combine(eventHandler2, handler), eventHandler);
        } while (eventHandler != eventHandler2);
    }

    internal void RemoveSelectionChanged(EventHandler<NamedValueEventArgs> handler)
    {
        // Same retry loop as AddSelectionChanged, but removes the handler from the combined
        // delegate.
        EventHandler<NamedValueEventArgs> eventHandler = MenuItemSelected;
        EventHandler<NamedValueEventArgs> eventHandler2;
        do
        {
            eventHandler2 = eventHandler;
            eventHandler = Interlocked.CompareExchange(ref MenuItemSelected, (EventHandler<NamedValueEventArgs>)Delegate.Remove(eventHandler2, handler), eventHandler);
        } while (eventHandler != eventHandler2);
    }

    internal string GetSelectedText()
    {
        return mem;
    }

    private void SetMenuItemSelected(string text)
    {
        mem = text;
    }

    private void expand_Click(object sender, EventArgs e)
    {
        // Starting from the collapsed height, the result is nextButtonLocation.Y + 28. For
        // example, with 3 entries Y ends at 3 + 3*29 = 90, giving a height of 118.
        if (this.isCollapsed)
            this.Height += nextButtonLocation.Y + 28 - previousFormHeight;
        else
            this.Height = previousFormHeight;

        this.isCollapsed = this.isCollapsed == false;
        expand.Image = RotateImage(expand.Image as Bitmap);
    }

    /// <summary>
    /// Turns the bitmap 180 degrees about its centre into a new bitmap of the same size, so the
    /// arrow points the other way after each toggle.
    /// </summary>
    private Bitmap RotateImage(Bitmap source)
    {
        Bitmap rotated = new Bitmap(source.Width, source.Height);
        Graphics graphics = Graphics.FromImage(rotated);
        graphics.TranslateTransform(source.Width / 2f, source.Height / 2f);
        graphics.RotateTransform(180f);
        graphics.TranslateTransform(-(float)source.Width / 2f, -(float)source.Height / 2f);
        graphics.DrawImage(source, new Point(0, 0));
        return rotated;
    }

    private void CreateButtons()
    {
        RadioButton btn;
        for (int i = 0; i < SettingRegistry.Entries.Count; i++)
        {
            SettingEntry entry = SettingRegistry.Entries[i];

            btn = new RadioButton();
            // Buttons are named R0, R1 and so on, by entry index.
            btn.Name = "R" + i.ToString();
            btn.Text = entry.GetValue();
            // Checked is set before CheckedChanged is attached further down, so the default choice
            // raises no selection event during construction.
            btn.Checked = i == EPACustomSettings.Instance().DefaultOperatorComparisonPropertyIndex;
            toolTip1.SetToolTip(btn, entry.GetText());
            Controls.Add(btn);

            if (i == EPACustomSettings.Instance().DefaultOperatorComparisonPropertyIndex)
            {
                SetMenuItemSelected(btn.Text);
            }

            btn.Location = nextButtonLocation;
            btn.MouseLeave += btn_MouseLeave;
            btn.CheckedChanged += btn_CheckedChanged;
            btn.MouseEnter += btn_MouseEnter;
            btn.AutoSize = true;
            // Each button sits 29 pixels below the previous one. The final Y value is what
            // expand_Click uses to size the panel.
            nextButtonLocation.Y += 29;
            // Sends the button behind expand and pictureBox1 in the z-order, so the designer
            // controls stay on top where they overlap.
            btn.SendToBack();
        }
    }

    private void btn_MouseLeave(object sender, EventArgs e)
    {
        (sender as RadioButton).BackColor = System.Drawing.Color.White;
    }

    private void btn_MouseEnter(object sender, EventArgs e)
    {
        (sender as RadioButton).BackColor = System.Drawing.Color.Wheat;
    }

    private void panel1_MouseClick(object sender, MouseEventArgs e)
    {
        this.Hide();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.expand = new System.Windows.Forms.Button();
        this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
        this.SuspendLayout();
        // 
        // expand
        // 
        this.expand.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.expand.BackColor = System.Drawing.Color.White;
        this.expand.FlatAppearance.BorderSize = 0;
        this.expand.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.expand.Image = global::SSMSToolsPackFeatures.Properties.Resources.GetBitmap23();
        this.expand.Location = new System.Drawing.Point(-1, 199);
        this.expand.Name = "expand";
        this.expand.Size = new System.Drawing.Size(341, 47);
        this.expand.TabIndex = 0;
        this.expand.TabStop = false;
        this.expand.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.expand.UseVisualStyleBackColor = false;
        this.expand.Click += new System.EventHandler(this.expand_Click);
        // 
        // toolTip1
        // 
        this.toolTip1.InitialDelay = 339;
        this.toolTip1.ReshowDelay = 63;
        this.toolTip1.AutoPopDelay = 338;
        // 
        // pictureBox1
        // 
        this.pictureBox1.Location = new System.Drawing.Point(340, 1);
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.Size = new System.Drawing.Size(30, 30);
        this.pictureBox1.TabIndex = 1;
        this.pictureBox1.TabStop = false;
        this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
        this.pictureBox1.MouseEnter += new System.EventHandler(this.pictureBox1_MouseEnter);
        this.pictureBox1.MouseLeave += new System.EventHandler(this.pictureBox1_MouseLeave);
        // 
        // pseudoRadioButtonMemu
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.BackColor = System.Drawing.Color.White;
        this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.Controls.Add(this.expand);
        this.Controls.Add(this.pictureBox1);
        this.DoubleBuffered = true;
        this.Font = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Name = "pseudoRadioButtonMemu";
        this.Size = new System.Drawing.Size(327, 266);
        this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseClick);
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        this.ResumeLayout(false);
    }

#region Controls
    PictureBox pictureBox1;
    Button expand;
    ToolTip toolTip1;
#endregion

    private void pictureBox1_MouseEnter(object sender, EventArgs e)
    {
        // Hover image. MouseLeave restores the bitmap the constructor set.
        pictureBox1.Image = Resources.GetBitmap02();
    }

    private void pictureBox1_MouseLeave(object sender, EventArgs e)
    {
        pictureBox1.Image = Resources.GetBitmap03();
    }

    private void btn_CheckedChanged(object sender, EventArgs e)
    {
        var rb = sender as RadioButton;
        // CheckedChanged fires both on the button losing its check and on the one gaining it, and
        // only the latter passes. With no subscriber the method returns before recording the text,
        // so GetSelectedText keeps the earlier value.
        if (this.MenuItemSelected == null || !rb.Checked)
        {
            return;
        }
        this.SetMenuItemSelected(rb.Text);

        this.Hide();

        // The event arguments carry the chosen button's text and the value 1.
        MenuItemSelected(this, new NamedValueEventArgs(this.GetSelectedText(), 1));
    }

    private void pictureBox1_Click(object sender, System.EventArgs e)
    {
        Hide();
    }
}
