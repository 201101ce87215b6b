using Microsoft.SqlServer.Management.UI.VSIntegration;
using PostSharp.Aspects;
using System;
using System.Windows.Forms;

partial class SnippetExportForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.layoutPanel = new System.Windows.Forms.Panel();
        this.snippetsGrid = new System.Windows.Forms.DataGridView();
        this.pageContainer = new System.Windows.Forms.SplitContainer();
        this.snippetTextView = new System.Windows.Forms.RichTextBox();
        this.okButton = new System.Windows.Forms.Button();
        this.cancelButton = new System.Windows.Forms.Button();
        this.openButton = new System.Windows.Forms.Button();
        this.snippetLocationLabel = new System.Windows.Forms.Label();
        this.snippetPathBox = new System.Windows.Forms.TextBox();
        this.selectAllCheckbox = new System.Windows.Forms.CheckBox();
        this.foundItemsLabel = new System.Windows.Forms.Label();
        this.foundItemsCountLabel = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)(this.snippetsGrid)).BeginInit();
        this.pageContainer.Panel1.SuspendLayout();
        this.pageContainer.Panel2.SuspendLayout();
        this.pageContainer.SuspendLayout();
        this.SuspendLayout();
        // 
        // layoutPanel
        // 
        this.layoutPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(103)))));
        this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.layoutPanel.Location = new System.Drawing.Point(0, 388);
        this.layoutPanel.Margin = new System.Windows.Forms.Padding(2);
        this.layoutPanel.Name = "layoutPanel";
        this.layoutPanel.Size = new System.Drawing.Size(652, 5);
        this.layoutPanel.TabIndex = 105;
        // 
        // snippetsGrid
        // 
        this.snippetsGrid.AllowUserToAddRows = false;
        this.snippetsGrid.AllowUserToDeleteRows = false;
        this.snippetsGrid.AllowUserToResizeColumns = false;
        this.snippetsGrid.AllowUserToResizeRows = false;
        this.snippetsGrid.BackgroundColor = System.Drawing.Color.White;
        this.snippetsGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.snippetsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.snippetsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        this.snippetsGrid.Location = new System.Drawing.Point(0, 0);
        this.snippetsGrid.Name = "snippetsGrid";
        this.snippetsGrid.ReadOnly = true;
        this.snippetsGrid.RowHeadersVisible = false;
        this.snippetsGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.snippetsGrid.Size = new System.Drawing.Size(322, 310);
        this.snippetsGrid.TabIndex = 108;
        this.snippetsGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.SnippetsGridCellClicked);
        this.snippetsGrid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SnippetsGridKeyUp);
        // 
        // pageContainer
        // 
        this.pageContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.pageContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.pageContainer.Location = new System.Drawing.Point(12, 47);
        this.pageContainer.Name = "pageContainer";
        // 
        // pageContainer.Panel1
        // 
        this.pageContainer.Panel1.Controls.Add(this.snippetsGrid);
        // 
        // pageContainer.Panel2
        // 
        this.pageContainer.Panel2.Controls.Add(this.snippetTextView);
        this.pageContainer.Size = new System.Drawing.Size(590, 312);
        this.pageContainer.SplitterDistance = 324;
        this.pageContainer.TabIndex = 111;
        // 
        // snippetTextView
        // 
        this.snippetTextView.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.snippetTextView.Dock = System.Windows.Forms.DockStyle.Fill;
        this.snippetTextView.Location = new System.Drawing.Point(0, 0);
        this.snippetTextView.Name = "snippetTextView";
        this.snippetTextView.ReadOnly = true;
        this.snippetTextView.Size = new System.Drawing.Size(258, 310);
        this.snippetTextView.TabIndex = 0;
        this.snippetTextView.Text = "";
        // 
        // okButton
        // 
        this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.okButton.BackColor = System.Drawing.SystemColors.Control;
        this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.okButton.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        this.okButton.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.okButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.okButton.Location = new System.Drawing.Point(505, 365);
        this.okButton.Margin = new System.Windows.Forms.Padding(2);
        this.okButton.Name = "okButton";
        this.okButton.Size = new System.Drawing.Size(68, 42);
        this.okButton.TabIndex = 115;
        this.okButton.Text = "OK";
        this.okButton.UseVisualStyleBackColor = false;
        // 
        // cancelButton
        // 
        this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.cancelButton.BackColor = System.Drawing.SystemColors.Control;
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelButton.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        this.cancelButton.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.cancelButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.cancelButton.Location = new System.Drawing.Point(571, 365);
        this.cancelButton.Margin = new System.Windows.Forms.Padding(2);
        this.cancelButton.Name = "cancelButton";
        this.cancelButton.Size = new System.Drawing.Size(68, 42);
        this.cancelButton.TabIndex = 117;
        this.cancelButton.Text = "Cancel";
        this.cancelButton.UseVisualStyleBackColor = false;
        // 
        // openButton
        // 
        this.openButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.openButton.BackColor = System.Drawing.SystemColors.Control;
        this.openButton.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        this.openButton.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.openButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.openButton.Location = new System.Drawing.Point(36, 11);
        this.openButton.Margin = new System.Windows.Forms.Padding(2);
        this.openButton.Name = "openButton";
        this.openButton.Size = new System.Drawing.Size(85, 42);
        this.openButton.TabIndex = 120;
        this.openButton.Text = "Open Folder";
        this.openButton.UseVisualStyleBackColor = false;
        this.openButton.Click += new System.EventHandler(this.OpenButtonClicked);
        // 
        // snippetLocationLabel
        // 
        this.snippetLocationLabel.AutoSize = true;
        this.snippetLocationLabel.Location = new System.Drawing.Point(9, 15);
        this.snippetLocationLabel.Name = "snippetLocationLabel";
        this.snippetLocationLabel.Size = new System.Drawing.Size(60, 13);
        this.snippetLocationLabel.TabIndex = 122;
        this.snippetLocationLabel.Text = "Snippet Location";
        // 
        // snippetPathBox
        // 
        this.snippetPathBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.snippetPathBox.Location = new System.Drawing.Point(36, 12);
        this.snippetPathBox.Name = "snippetPathBox";
        this.snippetPathBox.ReadOnly = true;
        this.snippetPathBox.Size = new System.Drawing.Size(587, 30);
        this.snippetPathBox.TabIndex = 124;
        this.snippetPathBox.Text = "C:\\ProgramData\\Microsoft\\SQL Server Management Studio\\Code Snippets\\...";
        // 
        // selectAllCheckbox
        // 
        this.selectAllCheckbox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.selectAllCheckbox.AutoSize = true;
        this.selectAllCheckbox.Location = new System.Drawing.Point(32, 412);
        this.selectAllCheckbox.Name = "selectAllCheckbox";
        this.selectAllCheckbox.Size = new System.Drawing.Size(161, 29);
        this.selectAllCheckbox.TabIndex = 30;
        this.selectAllCheckbox.Text = "Select All/None";
        this.selectAllCheckbox.UseVisualStyleBackColor = true;
        this.selectAllCheckbox.CheckedChanged += new System.EventHandler(this.SelectAllCheckChanged);
        // 
        // foundItemsLabel
        // 
        this.foundItemsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.foundItemsLabel.AutoSize = true;
        this.foundItemsLabel.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.foundItemsLabel.Location = new System.Drawing.Point(203, 413);
        this.foundItemsLabel.Name = "foundItemsLabel";
        this.foundItemsLabel.Size = new System.Drawing.Size(118, 16);
        this.foundItemsLabel.TabIndex = 126;
        this.foundItemsLabel.Text = "Found Items:";
        // 
        // foundItemsCountLabel
        // 
        this.foundItemsCountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.foundItemsCountLabel.AutoSize = true;
        this.foundItemsCountLabel.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.foundItemsCountLabel.Location = new System.Drawing.Point(328, 413);
        this.foundItemsCountLabel.Name = "foundItemsCountLabel";
        this.foundItemsCountLabel.Size = new System.Drawing.Size(68, 16);
        this.foundItemsCountLabel.TabIndex = 128;
        this.foundItemsCountLabel.Text = "0";
        // 
        // SnippetExportForm
        // 
        this.AcceptButton = this.okButton;
        this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 26F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(652, 402);
        this.Controls.Add(this.foundItemsCountLabel);
        this.Controls.Add(this.foundItemsLabel);
        this.Controls.Add(this.selectAllCheckbox);
        this.Controls.Add(this.snippetPathBox);
        this.Controls.Add(this.snippetLocationLabel);
        this.Controls.Add(this.openButton);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.cancelButton);
        this.Controls.Add(this.pageContainer);
        this.Controls.Add(this.layoutPanel);
        this.MinimumSize = new System.Drawing.Size(566, 40);
        this.Name = "SqlSnippetSettingsUI";
        this.ShowIcon = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "SQL Snippet Loader";
        this.Shown += new System.EventHandler(this.SqlSnippetSettingsFormShown);
        ((System.ComponentModel.ISupportInitialize)(this.snippetsGrid)).EndInit();
        this.pageContainer.Panel1.ResumeLayout(false);
        this.pageContainer.Panel2.ResumeLayout(false);
        this.pageContainer.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Panel layoutPanel;
    private System.Windows.Forms.DataGridView snippetsGrid;
    private System.Windows.Forms.SplitContainer pageContainer;
    private System.Windows.Forms.RichTextBox snippetTextView;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.Button openButton;
    private System.Windows.Forms.Label snippetLocationLabel;
    private System.Windows.Forms.TextBox snippetPathBox;
    private System.Windows.Forms.CheckBox selectAllCheckbox;
    private System.Windows.Forms.Label foundItemsLabel;
    private System.Windows.Forms.Label foundItemsCountLabel;
}
