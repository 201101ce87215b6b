/// <summary>
/// Holds a label with a SQL Server connection info and a shell view element, and defines a
/// borderless modal form that lists logged entries. The form's constructor fills a read-only grid
/// with one row per entry, shows the given description and, when an owner is passed, colors the
/// description panel from it. Enter or the OK button returns OK, while Escape, the Cancel button or
/// any other way of closing returns Cancel. The Follow button opens a connection dialog whose
/// result is not used.
/// </summary>
internal sealed class ConnectionInfoHolder {
    public string Label;
    public global::Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo ConnectionInfo;
    public global::Microsoft.VisualStudio.PlatformUI.Shell.ViewElement ViewElement;
}
internal sealed class SettingsInitializer {
}
internal sealed class ResourceInitializer {
}
internal sealed partial class RowFilters {
}
internal sealed class StatementCheckDialog : global::System.Windows.Forms.Form {
    private global::System.ComponentModel.IContainer components;
    private global::System.Windows.Forms.Panel pnlContainer;
    private global::System.Windows.Forms.DataGridView dgvFolders;
    private global::System.Windows.Forms.Panel pnlBottomSection;
    private global::System.Windows.Forms.Button btnCancel;
    private global::System.Windows.Forms.Button btnOk;
    private global::System.Windows.Forms.Label lblTitle;
    private global::System.Windows.Forms.Button btnFollow;
    private global::System.Windows.Forms.Label lblInfo;
    private global::System.Windows.Forms.Panel pnlDescription;
    private global::System.Windows.Forms.Label lblDescription;
    private global::System.Windows.Forms.DataGridViewTextBoxColumn column1;
    private global::System.Windows.Forms.DataGridViewTextBoxColumn column2;
    private global::System.Windows.Forms.DataGridViewTextBoxColumn column3;
    /// <summary>
    /// The entries list must hold at least one item, because cell (0,0) is read after the loop to
    /// clear the default selection, and an empty list throws there.
    /// </summary>
    public StatementCheckDialog(global::System.Collections.Generic.IList<LoggedEntry> entries, global::System.Windows.Forms.Control owner, string description) {
        this.InitializeComponent();
        // Preset so that closing the form by any route other than OK reports Cancel.
        DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
        foreach (LoggedEntry entry in entries) {
            global::System.Windows.Forms.DataGridViewRowCollection rows = this.dgvFolders.Rows;
            // The values follow the column order column1, column2, column3, so column2 shows Label
            // with wrapping in a smaller font.
            object[] values = new object[] { entry.Name, entry.Label, entry.Tag };
            rows.Add(values);
        }
        this.dgvFolders[0, 0].Selected = false;
        this.dgvFolders.CurrentCell = null;
        this.lblDescription.Text = description;
        if (owner != null) {
            this.pnlDescription.BackColor = global::WindowColorizer.FindVisibleControlColor(owner);
            // The panel takes the color derived from the owner, while the label keeps a white
            // background on top of it.
            this.lblDescription.BackColor = global::System.Drawing.Color.White;
        }
    }
    private void OnFollowClick(object sender, System.EventArgs e) {
        // The dialog is shown modally and disposed as soon as it closes, and its result is
        // ignored.
        using (ConnectionDialog dialog = new ConnectionDialog()) {
            dialog.ShowDialog();
        }
    }
    /// <summary>
    /// Acts only on the left button, releasing mouse capture and then sending a message to this
    /// form's own handle through the Duplex helpers.
    /// </summary>
    private void OnTitleMouseDown(object sender, global::System.Windows.Forms.MouseEventArgs p) {
        if (p.Button == global::System.Windows.Forms.MouseButtons.Left) {
            global::Duplex.ReleaseCapture();
            global::Duplex.SendMessage(this.Handle, 161, 2, 0);
        }
    }
    private void OnFormKeyDown(object sender, global::System.Windows.Forms.KeyEventArgs p) {
        // Return, with or without Shift, or the Control key pressed while Control is held, closes
        // with OK. Escape closes with Cancel, and other keys are ignored here. KeyPreview is set,
        // so this runs whichever control has focus.
        if (p.KeyCode == global::System.Windows.Forms.Keys.Return
            || (p.Shift && p.KeyCode == global::System.Windows.Forms.Keys.Return)
            || (p.Control && p.KeyCode == global::System.Windows.Forms.Keys.Control)) {
            DialogResult = global::System.Windows.Forms.DialogResult.OK;
            this.Close();
        } else if (p.KeyCode == global::System.Windows.Forms.Keys.Escape) {
            DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
    }
    protected override void Dispose(bool disposing) {
        if (disposing && this.components != null) {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Layout is suspended and the grid is held in BeginInit while properties are set, then
    /// resumed, so the form lays out once. Because btnOk and btnCancel carry DialogResult values,
    /// clicking either one closes the modal form with that result.
    /// </summary>
    private void InitializeComponent() {
        global::System.Windows.Forms.DataGridViewCellStyle alternatingStyle = new global::System.Windows.Forms.DataGridViewCellStyle();
        global::System.Windows.Forms.DataGridViewCellStyle wrapStyle = new global::System.Windows.Forms.DataGridViewCellStyle();
        this.pnlContainer = new global::System.Windows.Forms.Panel();
        this.dgvFolders = new global::System.Windows.Forms.DataGridView();
        this.pnlDescription = new global::System.Windows.Forms.Panel();
        this.lblDescription = new global::System.Windows.Forms.Label();
        this.pnlBottomSection = new global::System.Windows.Forms.Panel();
        this.lblInfo = new global::System.Windows.Forms.Label();
        this.btnFollow = new global::System.Windows.Forms.Button();
        this.btnOk = new global::System.Windows.Forms.Button();
        this.btnCancel = new global::System.Windows.Forms.Button();
        this.lblTitle = new global::System.Windows.Forms.Label();
        this.column1 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
        this.column2 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
        this.column3 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
        this.pnlContainer.SuspendLayout();
        ((global::System.ComponentModel.ISupportInitialize)this.dgvFolders).BeginInit();
        this.pnlDescription.SuspendLayout();
        this.pnlBottomSection.SuspendLayout();
        this.SuspendLayout();
        this.pnlContainer.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
        this.pnlContainer.Controls.Add(this.dgvFolders);
        this.pnlContainer.Controls.Add(this.pnlDescription);
        this.pnlContainer.Controls.Add(this.pnlBottomSection);
        this.pnlContainer.Controls.Add(this.lblTitle);
        this.pnlContainer.Dock = global::System.Windows.Forms.DockStyle.Fill;
        this.pnlContainer.Location = new global::System.Drawing.Point(0, 0);
        this.pnlContainer.Name = "pnlContainer";
        this.pnlContainer.Size = new global::System.Drawing.Size(360, 244);
        this.pnlContainer.TabIndex = 0;
        this.dgvFolders.AllowUserToAddRows = false;
        this.dgvFolders.AllowUserToDeleteRows = false;
        alternatingStyle.BackColor = global::System.Drawing.Color.WhiteSmoke;
        this.dgvFolders.AlternatingRowsDefaultCellStyle = alternatingStyle;
        this.dgvFolders.BackgroundColor = global::System.Drawing.Color.White;
        this.dgvFolders.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
        this.dgvFolders.CellBorderStyle = global::System.Windows.Forms.DataGridViewCellBorderStyle.None;
        this.dgvFolders.ColumnHeadersBorderStyle = global::System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
        this.dgvFolders.ColumnHeadersHeight = 113;
        this.dgvFolders.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        System.Windows.Forms.DataGridViewColumn[] columns = new global::System.Windows.Forms.DataGridViewColumn[] { this.column1, this.column2, this.column3 };
        this.dgvFolders.Columns.AddRange(columns);
        this.dgvFolders.Dock = global::System.Windows.Forms.DockStyle.Fill;
        this.dgvFolders.EditMode = global::System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
        this.dgvFolders.Location = new global::System.Drawing.Point(0, 372);
        this.dgvFolders.MultiSelect = false;
        this.dgvFolders.Name = "dgvFolders";
        this.dgvFolders.ReadOnly = true;
        this.dgvFolders.RowHeadersVisible = false;
        this.dgvFolders.RowTemplate.Height = 146;
        this.dgvFolders.RowTemplate.ReadOnly = true;
        this.dgvFolders.Size = new global::System.Drawing.Size(332, 374);
        this.dgvFolders.TabIndex = 0;
        this.dgvFolders.TabStop = false;
        this.pnlDescription.BackColor = global::System.Drawing.Color.White;
        this.pnlDescription.Controls.Add(this.lblDescription);
        this.pnlDescription.Dock = global::System.Windows.Forms.DockStyle.Top;
        this.pnlDescription.Location = new global::System.Drawing.Point(0, 261);
        this.pnlDescription.Name = "pnlDescription";
        this.pnlDescription.Size = new global::System.Drawing.Size(332, 113);
        this.pnlDescription.TabIndex = 3;
        this.lblDescription.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom;
        this.lblDescription.Location = new global::System.Drawing.Point(0, 25);
        this.lblDescription.Name = "lblDescription";
        this.lblDescription.Size = new global::System.Drawing.Size(584, 27);
        this.lblDescription.TabIndex = 0;
        this.lblDescription.Text = "Initial Catalog :  ";
        this.lblDescription.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
        this.pnlBottomSection.Controls.Add(this.lblInfo);
        this.pnlBottomSection.Controls.Add(this.btnFollow);
        this.pnlBottomSection.Controls.Add(this.btnOk);
        this.pnlBottomSection.Controls.Add(this.btnCancel);
        this.pnlBottomSection.Dock = global::System.Windows.Forms.DockStyle.Bottom;
        this.pnlBottomSection.Location = new global::System.Drawing.Point(0, 376);
        this.pnlBottomSection.Name = "pnlBottomSection";
        this.pnlBottomSection.Size = new global::System.Drawing.Size(332, 71);
        this.pnlBottomSection.TabIndex = 1;
        this.lblInfo.AutoSize = true;
        this.lblInfo.Location = new global::System.Drawing.Point(178, 45);
        this.lblInfo.Name = "lblInfo";
        this.lblInfo.Size = new global::System.Drawing.Size(403, 264);
        this.lblInfo.TabIndex = 195;
        this.lblInfo.Text = "You can click follow button to choose other folder.";
        this.btnFollow.Anchor = global::System.Windows.Forms.AnchorStyles.Top;
        this.btnFollow.Location = new global::System.Drawing.Point(25, 25);
        this.btnFollow.Name = "btnFollow";
        this.btnFollow.Size = new global::System.Drawing.Size(252, 61);
        this.btnFollow.TabIndex = 1;
        this.btnFollow.Text = "Follow";
        this.btnFollow.UseVisualStyleBackColor = true;
        this.btnFollow.Click += new System.EventHandler(this.OnFollowClick);
        this.btnOk.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom;
        this.btnOk.DialogResult = global::System.Windows.Forms.DialogResult.OK;
        this.btnOk.Location = new global::System.Drawing.Point(218, 25);
        this.btnOk.Name = "btnOk";
        this.btnOk.Size = new global::System.Drawing.Size(66, 61);
        this.btnOk.TabIndex = 2;
        this.btnOk.Text = "&OK";
        this.btnOk.UseVisualStyleBackColor = true;
        this.btnCancel.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom;
        this.btnCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new global::System.Drawing.Point(411, 25);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new global::System.Drawing.Size(66, 61);
        this.btnCancel.TabIndex = 0;
        this.btnCancel.Text = "&Cancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        this.lblTitle.BackColor = global::System.Drawing.Color.FromArgb(0, 127, 128);
        this.lblTitle.Dock = global::System.Windows.Forms.DockStyle.Top;
        this.lblTitle.Font = new global::System.Drawing.Font("Segoe UI", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblTitle.ForeColor = global::System.Drawing.Color.White;
        this.lblTitle.Location = new global::System.Drawing.Point(0, 0);
        this.lblTitle.Name = "lblTitle";
        this.lblTitle.Size = new global::System.Drawing.Size(332, 261);
        this.lblTitle.TabIndex = 2;
        this.lblTitle.Text = "Type the name of a Microsoft SQL server folder whose contents you wish to display. or click follow button to choose one folder.";
        this.lblTitle.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
        this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnTitleMouseDown);
        this.column1.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        this.column1.HeaderText = "Column1";
        this.column1.Name = "Column1";
        this.column1.ReadOnly = true;
        this.column1.Width = 462;
        this.column2.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        wrapStyle.Font = new global::System.Drawing.Font("Segoe UI", 6F);
        wrapStyle.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
        this.column2.DefaultCellStyle = wrapStyle;
        this.column2.HeaderText = "Column2";
        this.column2.Name = "Column2";
        this.column2.ReadOnly = true;
        this.column2.Width = 585;
        this.column3.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        this.column3.HeaderText = "Column3";
        this.column3.Name = "Column3";
        this.column3.ReadOnly = true;
        this.column3.Width = 153;
        this.AutoScaleDimensions = new global::System.Drawing.SizeF(7F, 8F);
        this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new global::System.Drawing.Size(360, 244);
        this.Controls.Add(this.pnlContainer);
        this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
        this.KeyPreview = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "StatementCheckDialog";
        this.ShowIcon = false;
        this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "StatementCheckDialog";
        this.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.OnFormKeyDown);
        this.pnlContainer.ResumeLayout(false);
        ((global::System.ComponentModel.ISupportInitialize)this.dgvFolders).EndInit();
        this.pnlDescription.ResumeLayout(false);
        this.pnlBottomSection.ResumeLayout(false);
        this.pnlBottomSection.PerformLayout();
        this.ResumeLayout(false);
    }
}
