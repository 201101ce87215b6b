using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public partial class ServerEntryControl
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    private Panel pnlMarking;
    private Panel pnlControlBox;
    private Button btnSwitch;
    private Button btnQuery;
    private ToolTip toolTip;
    private ContextMenuStrip cmsUser;
    private Panel pnlInfo;
    private TextBox txtServer;
    private TextBox txtUser;
    private TextBox txtDatabase;
    private Button btnCopyFrom;
    private Button btnClose;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        cmsUser = new ContextMenuStrip(components);
        pnlMarking = new Panel();
        pnlControlBox = new Panel();
        btnClose = new Button();
        btnCopyFrom = new Button();
        btnSwitch = new Button();
        btnQuery = new Button();
        toolTip = new ToolTip(components);
        pnlInfo = new Panel();
        txtServer = new TextBox();
        txtUser = new TextBox();
        txtDatabase = new TextBox();
        pnlControlBox.SuspendLayout();
        pnlInfo.SuspendLayout();
        this.SuspendLayout();
        cmsUser.Name = "cmsUser";
        cmsUser.Size = new Size(260, 7);
        pnlMarking.BackColor = Color.FromArgb(0, 127, 128);
        pnlMarking.ContextMenuStrip = cmsUser;
        pnlMarking.Dock = DockStyle.Left;
        pnlMarking.Location = new Point(0, 0);
        pnlMarking.Name = "pnlMarking";
        pnlMarking.Size = new Size(45, 78);
        pnlMarking.TabIndex = 25;
        pnlMarking.MouseDown += new MouseEventHandler(OnMarkingMouseDown);
        pnlControlBox.BackColor = SystemColors.Control;
        pnlControlBox.ContextMenuStrip = cmsUser;
        pnlControlBox.Controls.Add(btnClose);
        pnlControlBox.Controls.Add(btnCopyFrom);
        pnlControlBox.Controls.Add(btnSwitch);
        pnlControlBox.Controls.Add(btnQuery);
        pnlControlBox.Dock = DockStyle.Right;
        pnlControlBox.Location = new Point(256, 0);
        pnlControlBox.Name = "pnlControlBox";
        pnlControlBox.Size = new Size(78, 78);
        pnlControlBox.TabIndex = 50;
        btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnClose.BackColor = Color.FromArgb(153, 153, 153);
        btnClose.BackgroundImage = SSMSToolsPackFeatures.Properties.SelmeTroResources.GetBitmap03();
        btnClose.BackgroundImageLayout = ImageLayout.Stretch;
        btnClose.FlatStyle = FlatStyle.Flat;
        btnClose.Location = new Point(254, 254);
        btnClose.Name = "btnClose";
        btnClose.Size = new Size(22, 22);
        btnClose.TabIndex = 44;
        btnClose.UseVisualStyleBackColor = false;
        btnClose.Click += new System.EventHandler(btnClose_Click);
        btnCopyFrom.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnCopyFrom.BackColor = Color.FromArgb(153, 153, 153);
        btnCopyFrom.BackgroundImage = SSMSToolsPackFeatures.Properties.SelmeTroResources.GetBitmap05();
        btnCopyFrom.BackgroundImageLayout = ImageLayout.Stretch;
        btnCopyFrom.FlatStyle = FlatStyle.Flat;
        btnCopyFrom.Location = new Point(254, 25);
        btnCopyFrom.Name = "btnCopyFrom";
        btnCopyFrom.Size = new Size(22, 22);
        btnCopyFrom.TabIndex = 25;
        btnCopyFrom.UseVisualStyleBackColor = false;
        btnCopyFrom.Click += new System.EventHandler(btnCopyFrom_Click);
        btnSwitch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnSwitch.BackColor = Color.FromArgb(153, 153, 153);
        btnSwitch.BackgroundImage = SSMSToolsPackFeatures.Properties.SelmeTroResources.GetBitmap06();
        btnSwitch.BackgroundImageLayout = ImageLayout.Stretch;
        btnSwitch.FlatStyle = FlatStyle.Flat;
        btnSwitch.Location = new Point(25, 254);
        btnSwitch.Name = "btnSwitch";
        btnSwitch.Size = new Size(22, 22);
        btnSwitch.TabIndex = 7;
        btnSwitch.UseVisualStyleBackColor = false;
        btnSwitch.Click += new System.EventHandler(btnSwitch_Click);
        btnQuery.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        btnQuery.BackColor = Color.FromArgb(153, 153, 153);
        btnQuery.BackgroundImage = SSMSToolsPackFeatures.Properties.SelmeTroResources.GetBitmap07();
        btnQuery.BackgroundImageLayout = ImageLayout.Stretch;
        btnQuery.FlatStyle = FlatStyle.Flat;
        btnQuery.Location = new Point(25, 25);
        btnQuery.Name = "btnQuery";
        btnQuery.Size = new Size(22, 22);
        btnQuery.TabIndex = 8;
        btnQuery.UseVisualStyleBackColor = false;
        btnQuery.Click += new System.EventHandler(btnQuery_Click);
        pnlInfo.BackColor = Color.White;
        pnlInfo.ContextMenuStrip = cmsUser;
        pnlInfo.Controls.Add(txtServer);
        pnlInfo.Controls.Add(txtUser);
        pnlInfo.Controls.Add(txtDatabase);
        pnlInfo.Dock = DockStyle.Fill;
        pnlInfo.Location = new Point(45, 0);
        pnlInfo.Name = "pnlInfo";
        pnlInfo.Size = new Size(431, 78);
        pnlInfo.TabIndex = 27;
        txtServer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        txtServer.BackColor = Color.White;
        txtServer.BorderStyle = BorderStyle.None;
        txtServer.ContextMenuStrip = cmsUser;
        txtServer.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        txtServer.Location = new Point(35, 8);
        txtServer.Name = "txtServer";
        txtServer.ReadOnly = true;
        txtServer.Size = new Size(385, 31);
        txtServer.TabIndex = 56;
        txtServer.Text = "TARBOSAURUS\\PROGMASTER";
        txtUser.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        txtUser.BackColor = Color.White;
        txtUser.BorderStyle = BorderStyle.None;
        txtUser.ContextMenuStrip = cmsUser;
        txtUser.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        txtUser.Location = new Point(22, 179);
        txtUser.Name = "txtUser";
        txtUser.ReadOnly = true;
        txtUser.Size = new Size(551, 31);
        txtUser.TabIndex = 22;
        txtUser.Text = "OLD_RUSSIAN_USER";
        txtDatabase.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        txtDatabase.BackColor = Color.White;
        txtDatabase.BorderStyle = BorderStyle.None;
        txtDatabase.ContextMenuStrip = cmsUser;
        txtDatabase.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        txtDatabase.Location = new Point(22, 22);
        txtDatabase.Name = "txtDatabase";
        txtDatabase.ReadOnly = true;
        txtDatabase.Size = new Size(551, 31);
        txtDatabase.TabIndex = 92;
        txtDatabase.Text = "AWESOME_DB_NAME";
        this.AutoScaleMode = AutoScaleMode.None;
        this.BackColor = Color.White;
        this.BorderStyle = BorderStyle.FixedSingle;
        this.ContextMenuStrip = cmsUser;
        this.Controls.Add(pnlInfo);
        this.Controls.Add(pnlMarking);
        this.Controls.Add(pnlControlBox);
        this.Margin = new Padding(25);
        this.Name = "ucConnectedTo";
        this.Size = new Size(110, 78);
        pnlControlBox.ResumeLayout(false);
        pnlInfo.ResumeLayout(false);
        pnlInfo.PerformLayout();
        this.ResumeLayout(false);
    }
}
