using System;
using System.Drawing;
using System.Windows.Forms;

internal sealed class StatusPanel : UserControl
{
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel colorBox;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.RichTextBox textRecom;
        private System.Windows.Forms.Panel topColorBar;
        private System.Windows.Forms.Panel headerDivider;
        private System.Windows.Forms.Panel mainPanel;

        public StatusPanel() : this(0, "", "")
        {
        }

        public StatusPanel(double currentQueryPercentInRelationWithOtherQueries, string heading, string text)
        {
            InitializeComponent();
            this.textRecom.Text = (heading + Environment.NewLine + Environment.NewLine + text);
            Color color = Color.DarkRed;
            if (currentQueryPercentInRelationWithOtherQueries < 15)
                color = Color.DarkGreen;
            else if (currentQueryPercentInRelationWithOtherQueries >= 15 && currentQueryPercentInRelationWithOtherQueries < 45)
                color = Color.DarkOrange;
            this.toolTip.SetToolTip(this.colorBox, currentQueryPercentInRelationWithOtherQueries.ToString() + "% of total calculations cost");
            colorBox.BackColor = color;
            this.topColorBar.BackColor = color;
        }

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
            this.components = new System.ComponentModel.Container();
            this.colorBox = new System.Windows.Forms.Panel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.textRecom = new System.Windows.Forms.RichTextBox();
            this.topColorBar = new System.Windows.Forms.Panel();
            this.headerDivider = new System.Windows.Forms.Panel();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            this.colorBox.BackColor = System.Drawing.Color.Black;
            this.colorBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.colorBox.Location = new System.Drawing.Point(351, 1);
            this.colorBox.Name = "mainGreenBox";
            this.colorBox.Size = new System.Drawing.Size(45, 206);
            this.colorBox.TabIndex = 44;
            this.toolTip.AutoPopDelay = 340;
            this.toolTip.InitialDelay = 68;
            this.toolTip.ReshowDelay = 66;
            this.textRecom.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textRecom.BackColor = System.Drawing.Color.White;
            this.textRecom.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textRecom.DetectUrls = false;
            this.textRecom.Location = new System.Drawing.Point(0, 4);
            this.textRecom.Name = "textRecom";
            this.textRecom.ReadOnly = true;
            this.textRecom.Size = new System.Drawing.Size(351, 138);
            this.textRecom.TabIndex = 45;
            this.textRecom.Text = "Agn_SearchEmailAddressSpLogAddress";
            this.topColorBar.BackColor = System.Drawing.Color.Black;
            this.topColorBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.topColorBar.Location = new System.Drawing.Point(0, 0);
            this.topColorBar.Name = "p";
            this.topColorBar.Size = new System.Drawing.Size(351, 4);
            this.topColorBar.TabIndex = 45;
            this.headerDivider.BackColor = Color.White;
            this.headerDivider.Dock = DockStyle.Top;
            this.headerDivider.Location = new System.Drawing.Point(0, 0);
            this.headerDivider.Name = "headerDivider";
            this.headerDivider.Size = new System.Drawing.Size(352, 1);
            this.headerDivider.TabIndex = 33;
            this.mainPanel.BackColor = System.Drawing.SystemColors.Control;
            this.mainPanel.Controls.Add(this.textRecom);
            this.mainPanel.Controls.Add(this.topColorBar);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 1);
            this.mainPanel.Name = "mainRedBox";
            this.mainPanel.Size = new System.Drawing.Size(351, 206);
            this.mainPanel.TabIndex = 52;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 8F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.colorBox);
            this.Controls.Add(this.headerDivider);
            this.Name = "EstimatePlanFeedback";
            this.Size = new System.Drawing.Size(352, 195);
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
}
