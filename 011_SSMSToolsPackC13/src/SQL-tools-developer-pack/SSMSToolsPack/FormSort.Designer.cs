using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

internal sealed class ComparisonOperatorPanel : UserControl
{
    private bool isCollapsed;
    private Point nextItemLocation;
    private int collapsedHeight;
    private EventHandler<PageRequestArgs> selectionChanged;
    private string selectedOperator;
    private IContainer components;
    private Button collapseButton;
    private ToolTip toolTip;
    private PictureBox closePictureBox;

    internal ComparisonOperatorPanel()
    {
        this.InitializeComponent();
        this.nextItemLocation = new Point(4, 3);
        this.isCollapsed = true;
        this.CreateRadioButtons();
        this.closePictureBox.Image = SSMSToolsPackFeatures.Properties.Resources.GetBitmapD();
        this.collapsedHeight = this.Height;
    }

    internal void AddSelectionChanged(EventHandler<PageRequestArgs> a)
    {
        EventHandler<PageRequestArgs> handler2;
        EventHandler<PageRequestArgs> selectionChanged = this.selectionChanged;
        do
        {
            handler2 = selectionChanged;
            EventHandler<PageRequestArgs> handler3 = (EventHandler<PageRequestArgs>)Delegate.Combine(handler2, a);
            selectionChanged = Interlocked.CompareExchange<EventHandler<PageRequestArgs>>(ref this.selectionChanged, handler3, handler2);
        }
        while (selectionChanged != handler2);
    }

    internal void RemoveSelectionChanged(EventHandler<PageRequestArgs> a)
    {
        EventHandler<PageRequestArgs> handler2;
        EventHandler<PageRequestArgs> selectionChanged = this.selectionChanged;
        do
        {
            handler2 = selectionChanged;
            EventHandler<PageRequestArgs> handler3 = (EventHandler<PageRequestArgs>)Delegate.Remove(handler2, a);
            selectionChanged = Interlocked.CompareExchange<EventHandler<PageRequestArgs>>(ref this.selectionChanged, handler3, handler2);
        }
        while (selectionChanged != handler2);
    }

    internal string GetSelectedOperator()
    {
        return this.selectedOperator;
    }

    private void SetSelectedOperator(string a)
    {
        this.selectedOperator = a;
    }

    private void CollapseButton_Click(object a, EventArgs e)
    {
        if (this.isCollapsed)
        {
            this.Height += (this.nextItemLocation.Y + 14) - this.collapsedHeight;
        }
        else
        {
            this.Height = this.collapsedHeight;
        }
        this.isCollapsed = !this.isCollapsed;
        this.collapseButton.Image = this.RotateBitmap(this.collapseButton.Image as Bitmap);
    }

    private Bitmap RotateBitmap(Bitmap a)
    {
        Bitmap bitmap = new Bitmap(a.Width, a.Height);
        Graphics graphics = Graphics.FromImage(bitmap);
        graphics.TranslateTransform((float)(((float)a.Width) / 2f), (float)(((float)a.Height) / 2f));
        graphics.RotateTransform(180f);
        graphics.TranslateTransform((float)(-((float)a.Width) / 2f), (float)(-((float)a.Height) / 2f));
        graphics.DrawImage(a, new Point(0, 0));
        return bitmap;
    }

    private void ClosePictureBox_MouseEnter(object a, EventArgs e)
    {
        this.closePictureBox.Image = SSMSToolsPackFeatures.Properties.Resources.GetBitmapC();
    }

    private void ClosePictureBox_MouseLeave(object a, EventArgs e)
    {
        this.closePictureBox.Image = SSMSToolsPackFeatures.Properties.Resources.GetBitmapD();
    }

    private void ClosePictureBox_Click(object a, EventArgs e)
    {
        this.Hide();
    }

    private void RadioButton_CheckedChanged(object a, EventArgs e)
    {
        RadioButton button = a as RadioButton;
        if ((this.selectionChanged != null) && button.Checked)
        {
            this.SetSelectedOperator(button.Text);
            this.selectionChanged(this, new PageRequestArgs(this.GetSelectedOperator(), 1));
            this.Hide();
        }
    }

    private void CreateRadioButtons()
    {
        int i;
        for (i = 0; i < C13SettingCatalog.Items.Count; i++)
        {
            SettingItem setting = C13SettingCatalog.Items[i];
            RadioButton item = new RadioButton();
            this.Controls.Add(item);
            item.Name = "radioButton" + i.ToString();
            item.Text = setting.GetValue();
            this.toolTip.SetToolTip(item, setting.GetDescription());
            if (i == SSMSToolsPackFeatures.SqlEPA.EPACustomSettings.Instance().DefaultOperatorComparisonPropertyIndex)
            {
                item.Checked = true;
                this.SetSelectedOperator(item.Text);
            }
            item.Location = this.nextItemLocation;
            item.AutoSize = true;
            this.nextItemLocation.Y += 20;
            item.SendToBack();
            item.CheckedChanged += new EventHandler(this.RadioButton_CheckedChanged);
            item.MouseEnter += new EventHandler(this.RadioButton_MouseEnter);
            item.MouseLeave += new EventHandler(this.RadioButton_MouseLeave);
        }
    }

    private void RadioButton_MouseLeave(object a, EventArgs e)
    {
        (a as RadioButton).BackColor = Color.White;
    }

    private void RadioButton_MouseEnter(object a, EventArgs e)
    {
        (a as RadioButton).BackColor = Color.Wheat;
    }

    private void Panel_MouseClick(object a, MouseEventArgs e)
    {
        this.Hide();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        this.toolTip = new ToolTip(this.components);
        this.closePictureBox = new PictureBox();
        this.collapseButton = new Button();
        ((ISupportInitialize)this.closePictureBox).BeginInit();
        this.SuspendLayout();
        this.toolTip.AutoPopDelay = 0x152;
        this.toolTip.InitialDelay = 0x14f;
        this.toolTip.ReshowDelay = 100;
        this.closePictureBox.Location = new Point(0x154, 1);
        this.closePictureBox.Name = "closePictureBox";
        this.closePictureBox.Size = new Size(30, 30);
        this.closePictureBox.TabIndex = 1;
        this.closePictureBox.TabStop = false;
        this.closePictureBox.Click += new EventHandler(this.ClosePictureBox_Click);
        this.closePictureBox.MouseEnter += new EventHandler(this.ClosePictureBox_MouseEnter);
        this.closePictureBox.MouseLeave += new EventHandler(this.ClosePictureBox_MouseLeave);
        this.collapseButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.collapseButton.BackColor = Color.White;
        this.collapseButton.FlatAppearance.BorderSize = 0;
        this.collapseButton.FlatStyle = FlatStyle.Flat;
        this.collapseButton.Image = SSMSToolsPackFeatures.Properties.Resources.GetBitmapX();
        this.collapseButton.Location = new Point(-1, 0x17);
        this.collapseButton.Name = "collapseBtn";
        this.collapseButton.Size = new Size(0x156, 14);
        this.collapseButton.TabIndex = 0;
        this.collapseButton.TabStop = false;
        this.collapseButton.TextAlign = ContentAlignment.MiddleLeft;
        this.collapseButton.UseVisualStyleBackColor = false;
        this.collapseButton.Click += new EventHandler(this.CollapseButton_Click);
        this.AutoScaleMode = AutoScaleMode.None;
        this.BackColor = Color.White;
        base.BorderStyle = BorderStyle.FixedSingle;
        this.Controls.Add(this.collapseButton);
        this.Controls.Add(this.closePictureBox);
        this.DoubleBuffered = true;
        this.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.Name = "SqlSortMenuExtender";
        this.Size = new Size(0x147, 112);
        this.MouseClick += new MouseEventHandler(this.Panel_MouseClick);
        ((ISupportInitialize)this.closePictureBox).EndInit();
        this.ResumeLayout(false);
    }
}
