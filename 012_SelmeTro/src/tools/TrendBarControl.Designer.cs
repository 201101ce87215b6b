using System;
using System.Windows.Forms;
using System.ComponentModel;
using PostSharp.Aspects;

public class TrendBarControl : UserControl
{
	IContainer components = null;

	Panel pnlMain;
	Panel pnlTopMeter;

	Label lblPrimary;
	Label lblSecondary;
	Label lblTopMin;
	Label lblBottomMin;
	Label lblBottomMax;
	Label lblTopMax;
	Label lblGamma;
	Label lblAlpha;

	Panel pnlBottomMeter;
	Panel pnlAlphaMarker;
	Panel pnlGammaMarker;
	Panel pnlBetaMarker;

	Label lblBeta;
	Panel pnlDeltaMarker;
	Label lblDelta;
	Label lblNote;

	public TrendBarControl()
	{
		InitializeComponent();
	}

	public void UpdateSnapshot(Statistics snapshot)
	{
		pnlTopMeter.BackColor = System.Drawing.Color.FromArgb(75, 75, 75);
		lblNote.ForeColor = pnlTopMeter.BackColor;
		pnlBottomMeter.BackColor = pnlTopMeter.BackColor;

		lblPrimary.Text = StringLookup.fh(55561) + snapshot.Primary + StringLookup.fh(55568);
		lblSecondary.Text = StringLookup.fh(55570) + snapshot.Secondary + StringLookup.fh(55568);

		lblTopMin.Text = string.Format(StringLookup.fh(55577), snapshot.FourthRange.Value, snapshot.FourthRange.Key);
		lblTopMax.Text = string.Format(StringLookup.fh(55544), snapshot.ThirdRange.Value, snapshot.ThirdRange.Key);
		lblAlpha.Text = StringLookup.fh(55511) + snapshot.Alpha.ToString(StringLookup.fh(55465));
		lblBeta.Text = StringLookup.fh(55470) + snapshot.Beta.ToString(StringLookup.fh(55465));

		lblTopMax.Left = pnlMain.Width - lblTopMax.Width - 7;

		double tl = (snapshot.Alpha - snapshot.FourthRange.Value) / ((snapshot.ThirdRange.Value - snapshot.FourthRange.Value) * 1.0);
		if (double.IsNaN(tl) || double.IsInfinity(tl))
			tl = 0.0;

		pnlAlphaMarker.Left = pnlTopMeter.Left + Convert.ToInt32((tl * pnlTopMeter.Width));
		if (tl > 0.15)
			pnlAlphaMarker.Left -= pnlTopMeter.Left;

		if (pnlAlphaMarker.Left > (pnlMain.Width - lblAlpha.Width))
			lblAlpha.Left = pnlAlphaMarker.Left - lblAlpha.Width;
		else
			lblAlpha.Left = pnlAlphaMarker.Right;

		double tr = (snapshot.Beta - snapshot.FourthRange.Value) / ((snapshot.ThirdRange.Value - snapshot.FourthRange.Value) * 1.0);
		if (double.IsNaN(tr) || double.IsInfinity(tr))
			tr = 0.0;

		pnlBetaMarker.Left = pnlTopMeter.Left + Convert.ToInt32((tr * pnlTopMeter.Width));
		if (tr > 0.15)
			pnlBetaMarker.Left -= pnlTopMeter.Left;

		if (pnlBetaMarker.Left > (pnlMain.Width - lblBeta.Width))
			lblBeta.Left = pnlBetaMarker.Left - lblBeta.Width;
		else
			lblBeta.Left = pnlBetaMarker.Right;


		lblBottomMin.Text = string.Format(StringLookup.fh(55427), snapshot.SecondRange.Value, snapshot.SecondRange.Key);
		lblBottomMax.Text = string.Format(StringLookup.fh(55452), snapshot.FirstRange.Value, snapshot.FirstRange.Key);
		lblGamma.Text = StringLookup.fh(55413) + snapshot.Gamma.ToString(StringLookup.fh(55465));
		lblDelta.Text = StringLookup.fh(55361) + snapshot.Delta.ToString(StringLookup.fh(55465));

		lblBottomMax.Left = pnlMain.Width - lblBottomMax.Width - 7;

		double bl = (snapshot.Gamma - snapshot.SecondRange.Value) / ((snapshot.FirstRange.Value - snapshot.SecondRange.Value) * 1.0);

		if (double.IsNaN(bl) || double.IsInfinity(bl))
			bl = 0.0;

		pnlGammaMarker.Left = pnlBottomMeter.Left + Convert.ToInt32((bl * pnlBottomMeter.Width));
		if (bl > 2)
			pnlGammaMarker.Left -= pnlBottomMeter.Left;

		if (pnlGammaMarker.Left > pnlMain.Width - lblGamma.Width)
			lblGamma.Left = pnlGammaMarker.Left - lblGamma.Width;
		else
			lblGamma.Left = pnlGammaMarker.Right;

		double br = (snapshot.Delta - snapshot.SecondRange.Value) / ((snapshot.FirstRange.Value - snapshot.SecondRange.Value) * 1.0);

		if (double.IsNaN(br) || double.IsInfinity(br))
			br = 0.0;

		pnlDeltaMarker.Left = pnlBottomMeter.Left + Convert.ToInt32((br * pnlBottomMeter.Width));
		if (br > 2)
			pnlDeltaMarker.Left -= pnlBottomMeter.Left;

		if (pnlDeltaMarker.Left > pnlMain.Width - lblDelta.Width)
		{
			lblDelta.Left = pnlDeltaMarker.Left - lblDelta.Width;
		}
		else
		{
			lblDelta.Left = pnlDeltaMarker.Right;
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
				components.Dispose();
		}

		base.Dispose(disposing);
	}

	void InitializeComponent()
	{
		pnlMain = new Panel();
		lblNote = new Label();
		pnlDeltaMarker = new Panel();
		lblDelta = new Label();
		pnlBetaMarker = new Panel();
		lblBeta = new Label();
		pnlGammaMarker = new Panel();
		pnlAlphaMarker = new Panel();
		pnlBottomMeter = new Panel();
		lblGamma = new Label();
		lblAlpha = new Label();
		lblTopMax = new Label();
		lblTopMin = new Label();
		lblBottomMin = new Label();
		lblBottomMax = new Label();
		pnlTopMeter = new Panel();
		lblPrimary = new Label();
		lblSecondary = new Label();
		pnlMain.SuspendLayout();
		SuspendLayout();
		// 
		// pnlMain
		// 
		pnlMain.BackColor = System.Drawing.SystemColors.Control;
		pnlMain.BorderStyle = BorderStyle.FixedSingle;
		pnlMain.Controls.Add(lblNote);
		pnlMain.Controls.Add(pnlDeltaMarker);
		pnlMain.Controls.Add(lblDelta);
		pnlMain.Controls.Add(pnlBetaMarker);
		pnlMain.Controls.Add(lblBeta);
		pnlMain.Controls.Add(pnlGammaMarker);
		pnlMain.Controls.Add(pnlAlphaMarker);
		pnlMain.Controls.Add(pnlBottomMeter);
		pnlMain.Controls.Add(lblGamma);
		pnlMain.Controls.Add(lblAlpha);
		pnlMain.Controls.Add(lblTopMax);
		pnlMain.Controls.Add(lblTopMin);
		pnlMain.Controls.Add(lblBottomMin);
		pnlMain.Controls.Add(lblBottomMax);
		pnlMain.Controls.Add(pnlTopMeter);
		pnlMain.Controls.Add(lblPrimary);
		pnlMain.Controls.Add(lblSecondary);
		pnlMain.Dock = DockStyle.Fill;
		pnlMain.Location = new System.Drawing.Point(0, 0);
		pnlMain.Name = StringLookup.fh(55376);
		pnlMain.Size = new System.Drawing.Size(449, 333);
		pnlMain.TabIndex = 499;
		// 
		// lblNote
		// 
		lblNote.Anchor = AnchorStyles.Left;
		lblNote.AutoSize = true;
		lblNote.ForeColor = System.Drawing.Color.Red;
		lblNote.Location = new System.Drawing.Point(391, 109);
		lblNote.Name = StringLookup.fh(55385);
		lblNote.Size = new System.Drawing.Size(272, 31);
		lblNote.TabIndex = 526;
		lblNote.Text = StringLookup.fh(55334);
		// 
		// pnlDeltaMarker
		// 
		pnlDeltaMarker.BackColor = System.Drawing.Color.FromArgb(0, 127, 128);
		pnlDeltaMarker.ForeColor = System.Drawing.SystemColors.ControlText;
		pnlDeltaMarker.Location = new System.Drawing.Point(403, 96);
		pnlDeltaMarker.Name = StringLookup.fh(55296);
		pnlDeltaMarker.Size = new System.Drawing.Size(4, 27);
		pnlDeltaMarker.TabIndex = 498;
		// 
		// lblDelta
		// 
		lblDelta.AutoSize = true;
		lblDelta.ForeColor = System.Drawing.Color.FromArgb(0, 127, 128);
		lblDelta.Location = new System.Drawing.Point(8, 96);
		lblDelta.Name = StringLookup.fh(55317);
		lblDelta.Size = new System.Drawing.Size(79, 31);
		lblDelta.TabIndex = 329;
		lblDelta.Text = StringLookup.fh(56297);
		// 
		// pnlBetaMarker
		// 
		pnlBetaMarker.BackColor = System.Drawing.Color.FromArgb(0, 127, 128);
		pnlBetaMarker.ForeColor = System.Drawing.SystemColors.ControlText;
		pnlBetaMarker.Location = new System.Drawing.Point(403, 264);
		pnlBetaMarker.Name = StringLookup.fh(56313);
		pnlBetaMarker.Size = new System.Drawing.Size(4, 27);
		pnlBetaMarker.TabIndex = 277;
		// 
		// lblBeta
		// 
		lblBeta.AutoSize = true;
		lblBeta.ForeColor = System.Drawing.Color.FromArgb(0, 127, 128);
		lblBeta.Location = new System.Drawing.Point(8, 264);
		lblBeta.Name = StringLookup.fh(56270);
		lblBeta.Size = new System.Drawing.Size(111, 31);
		lblBeta.TabIndex = 197;
		lblBeta.Text = StringLookup.fh(56226);
		// 
		// pnlGammaMarker
		// 
		pnlGammaMarker.BackColor = System.Drawing.Color.Green;
		pnlGammaMarker.Location = new System.Drawing.Point(403, 106);
		pnlGammaMarker.Name = StringLookup.fh(56248);
		pnlGammaMarker.Size = new System.Drawing.Size(4, 27);
		pnlGammaMarker.TabIndex = 242;
		// 
		// pnlAlphaMarker
		// 
		pnlAlphaMarker.BackColor = System.Drawing.Color.Green;
		pnlAlphaMarker.Location = new System.Drawing.Point(403, 261);
		pnlAlphaMarker.Name = StringLookup.fh(56206);
		pnlAlphaMarker.Size = new System.Drawing.Size(4, 27);
		pnlAlphaMarker.TabIndex = 120;
		// 
		// pnlBottomMeter
		// 
		pnlBottomMeter.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		pnlBottomMeter.BackColor = System.Drawing.SystemColors.Control;
		pnlBottomMeter.BorderStyle = BorderStyle.FixedSingle;
		pnlBottomMeter.Location = new System.Drawing.Point(45, 127);
		pnlBottomMeter.Name = StringLookup.fh(56164);
		pnlBottomMeter.Size = new System.Drawing.Size(522, 7);
		pnlBottomMeter.TabIndex = 8;
		// 
		// lblGamma
		// 
		lblGamma.AutoSize = true;
		lblGamma.ForeColor = System.Drawing.Color.Green;
		lblGamma.Location = new System.Drawing.Point(7, 527);
		lblGamma.Name = StringLookup.fh(56177);
		lblGamma.Size = new System.Drawing.Size(89, 31);
		lblGamma.TabIndex = 40;
		lblGamma.Text = StringLookup.fh(56131);
		// 
		// lblAlpha
		// 
		lblAlpha.AutoSize = true;
		lblAlpha.ForeColor = System.Drawing.Color.Green;
		lblAlpha.Location = new System.Drawing.Point(8, 240);
		lblAlpha.Name = StringLookup.fh(56147);
		lblAlpha.Size = new System.Drawing.Size(106, 31);
		lblAlpha.TabIndex = 342;
		lblAlpha.Text = StringLookup.fh(56100);
		// 
		// lblTopMax
		// 
		lblTopMax.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		lblTopMax.ForeColor = System.Drawing.Color.Black;
		lblTopMax.Location = new System.Drawing.Point(528, 45);
		lblTopMax.Name = StringLookup.fh(56123);
		lblTopMax.Size = new System.Drawing.Size(116, 27);
		lblTopMax.TabIndex = 376;
		lblTopMax.Text = StringLookup.fh(56076);
		lblTopMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// lblTopMin
		// 
		lblTopMin.AutoSize = true;
		lblTopMin.ForeColor = System.Drawing.Color.Black;
		lblTopMin.Location = new System.Drawing.Point(8, 45);
		lblTopMin.Name = StringLookup.fh(56039);
		lblTopMin.Size = new System.Drawing.Size(255, 31);
		lblTopMin.TabIndex = 221;
		lblTopMin.Text = StringLookup.fh(56056);
		// 
		// lblBottomMin
		// 
		lblBottomMin.AutoSize = true;
		lblBottomMin.ForeColor = System.Drawing.Color.Black;
		lblBottomMin.Location = new System.Drawing.Point(8, 109);
		lblBottomMin.Name = StringLookup.fh(56019);
		lblBottomMin.Size = new System.Drawing.Size(483, 31);
		lblBottomMin.TabIndex = 375;
		lblBottomMin.Text = StringLookup.fh(55972);
		// 
		// lblBottomMax
		// 
		lblBottomMax.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		lblBottomMax.ForeColor = System.Drawing.Color.Black;
		lblBottomMax.Location = new System.Drawing.Point(492, 109);
		lblBottomMax.Name = StringLookup.fh(55994);
		lblBottomMax.Size = new System.Drawing.Size(274, 31);
		lblBottomMax.TabIndex = 168;
		lblBottomMax.Text = StringLookup.fh(55947);
		lblBottomMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// pnlTopMeter
		// 
		pnlTopMeter.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		pnlTopMeter.BackColor = System.Drawing.SystemColors.Control;
		pnlTopMeter.BorderStyle = BorderStyle.FixedSingle;
		pnlTopMeter.Location = new System.Drawing.Point(45, 199);
		pnlTopMeter.Name = StringLookup.fh(55905);
		pnlTopMeter.Size = new System.Drawing.Size(522, 7);
		pnlTopMeter.TabIndex = 1;
		// 
		// lblPrimary
		// 
		lblPrimary.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		lblPrimary.AutoEllipsis = true;
		lblPrimary.ForeColor = System.Drawing.Color.Black;
		lblPrimary.Location = new System.Drawing.Point(8, 41);
		lblPrimary.Name = StringLookup.fh(55918);
		lblPrimary.Size = new System.Drawing.Size(523, 31);
		lblPrimary.TabIndex = 4;
		lblPrimary.Text = StringLookup.fh(55925);
		// 
		// lblSecondary
		// 
		lblSecondary.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		lblSecondary.AutoEllipsis = true;
		lblSecondary.ForeColor = System.Drawing.Color.Black;
		lblSecondary.Location = new System.Drawing.Point(8, 283);
		lblSecondary.Name = StringLookup.fh(55932);
		lblSecondary.Size = new System.Drawing.Size(523, 31);
		lblSecondary.TabIndex = 7;
		lblSecondary.Text = StringLookup.fh(55875);
		// 
		// TrendBarControl
		// 
		AutoScaleDimensions = new System.Drawing.SizeF(7f, 8f);
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(pnlMain);
		Name = StringLookup.fh(55882);
		Size = new System.Drawing.Size(449, 333);
		pnlMain.ResumeLayout(false);
		pnlMain.PerformLayout();
		ResumeLayout(false);
	}
}
