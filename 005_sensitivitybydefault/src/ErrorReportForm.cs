/*
 * Shows an error report dialog with a checkable grid of name/value rows taken from Formatter.lm, a
 * details text built from the exception and the loaded assemblies, and boxes for a comment and
 * contact. The constructor fills the grid and details once, then asks FeedbackClient for a version
 * string and shows label3 only when the running assembly is older. On Send, GetSerializedXML packs
 * the start time, contact, comment, details and grid rows into one XML element, and SendReport
 * submits it. The form closes only when submission returns Ok. tsUsercommentWatermark is shared by
 * the constructor, the comment box focus handlers and the serializer.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;

public class ErrorReportForm : Form
{
	/// <summary>
	/// Captured in UTC at construction and used both in the window title and as the timestamp
	/// written to the report XML.
	/// </summary>
	private DateTime tsStarted;
	/// <summary>
	/// Placeholder for commentBox; the focus handlers and GetSerializedXML compare against it by
	/// value.
	/// </summary>
	private string tsUsercommentWatermark;
	/// <summary>
	/// True only while label3 holds the update notice; the comment box handlers use it to hide the
	/// notice during focus and restore it afterwards.
	/// </summary>
	private bool tsAboutDisplayed_UpdateCheck;
	private IContainer components;
	private Button btnSend;
	private Label lblDetailsTab;
	private Label label3;
	protected DataGridView entriesGrid;
	private DataGridViewCheckBoxColumn colSelected;
	private DataGridViewTextBoxColumn colName;
	private DataGridViewTextBoxColumn colValue;
	protected TextBox contactBox;
	protected TextBox commentBox;
	private Label lblEntriesTab;
	private RichTextBox txtDetails;
	private Panel pnlDetails;
	private Label lblComment;
	private Label lblContact;
	private Panel pnlBottom;
	private Button btnClose;

	public ErrorReportForm(Exception ex)
		: this(ex, false)
	{
	}

	public ErrorReportForm(Exception ex, bool viewOnly)
	{
		this.tsStarted = DateTime.UtcNow;
		tsAboutDisplayed_UpdateCheck = false;
		InitializeComponent();
		// Built after InitializeComponent, so it replaces the text the layout code put into
		// commentBox.
		tsUsercommentWatermark = ResourceDecryptor.LookupString(19335) + System.Environment.NewLine
			+ ResourceDecryptor.LookupString(19413) + System.Environment.NewLine
			+ ResourceDecryptor.LookupString(19396) + System.Environment.NewLine
			+ ResourceDecryptor.LookupString(19445);
		commentBox.Text = tsUsercommentWatermark;
		contactBox.Text = Formatter.lo;
		Text = Text + ResourceDecryptor.LookupString(19218) + tsStarted.ToString(ResourceDecryptor.LookupString(19212));
		FillEntries();
		BuildDetails(ex);
		// View-only mode hides every input and the Send button, leaving only the report to read.
		if (viewOnly)
		{
			lblComment.Visible = false;
			commentBox.Visible = false;
			lblContact.Visible = false;
			label3.Visible = false;
			contactBox.Visible = false;
			btnSend.Visible = false;
		}

		// A non-Ok result returns early, and this is the constructor's last step. Any parse or
		// fetch exception leaves the notice hidden.
		try
		{
			string latestVersion = "";
			if (FeedbackClient.Instance.FetchNotice(out latestVersion) != FeedbackClient.SubmitResult.Ok)
				return;

			Version vWebVer = new Version(latestVersion);
			Version vApp = typeof(ErrorReportForm).Assembly.GetName().Version;

			if (vApp < vWebVer)
			{
				label3.Text = ResourceDecryptor.LookupString(19248) + System.Environment.NewLine
					+ System.Environment.NewLine + ResourceDecryptor.LookupString(19272) + vApp + System.Environment.NewLine
					+ ResourceDecryptor.LookupString(19321) + vWebVer + System.Environment.NewLine
					+ System.Environment.NewLine + ResourceDecryptor.LookupString(19310);
				label3.Visible = true;
				tsAboutDisplayed_UpdateCheck = true;
			}
		}
		catch
		{
			label3.Visible = false;
			tsAboutDisplayed_UpdateCheck = false;
		}
	}

	private void FillEntries()
	{
		// Cells are added in column order: selected flag, name, value. entriesToXML reads them
		// back by those indexes.
		foreach (DataRow row in Formatter.lm.Rows)
		{
			entriesGrid.Rows.Add(
				row[ResourceDecryptor.LookupString(18566)].ToString(),
				row[ResourceDecryptor.LookupString(18622)].ToString(),
				row[ResourceDecryptor.LookupString(18611)].ToString());
		}
	}

	private void BuildDetails(Exception exception)
	{
		FileVersionInfo fileVersionInfo = null;
		var builder = new StringBuilder(181);
		builder.Append(Formatter.l(exception));
		builder.AppendLine(ResourceDecryptor.LookupString(18613));
		// Sorted by full name so the listing order does not depend on load order.
		var assemblies = AppDomain.CurrentDomain.GetAssemblies().OrderBy(x => x.FullName);
		foreach (Assembly assembly in assemblies)
		{
			try
			{
				// Skips assemblies with no file path and any whose Location getter throws, because
				// FileVersionInfo below needs a path.
				if (assembly.Location == "")
					continue;
			}
			catch
			{
				continue;
			}

			try
			{
				// Leaves out assemblies whose company contains a looked-up marker. If reading the
				// attribute fails, the assembly is still considered.
				var companyAttribute = Attribute.GetCustomAttribute(assembly, typeof(AssemblyCompanyAttribute), false) as AssemblyCompanyAttribute;
				if (companyAttribute != null
					&& companyAttribute.Company != null
					&& companyAttribute.Company.ToUpper().Contains(ResourceDecryptor.LookupString(18681)))
				{
					continue;
				}
			}
			catch
			{
			}

			AssemblyName assemblyName = assembly.GetName();
			// Names are upper-cased before comparing, so a looked-up string only matches if it has
			// no lowercase letters.
			if ((!assemblyName.FullName.ToUpper().Contains(ResourceDecryptor.LookupString(18681))) &&
				(!assemblyName.FullName.ToUpper().Contains(ResourceDecryptor.LookupString(18679))) &&
				(!assemblyName.FullName.ToUpper().Contains(ResourceDecryptor.LookupString(18670))) &&
				(!assemblyName.FullName.ToUpper().Contains(ResourceDecryptor.LookupString(18658))) &&
				(assemblyName.Name.ToUpper() != ResourceDecryptor.LookupString(18450)))
			{
				builder.AppendLine(assemblyName.Name).Append(ResourceDecryptor.LookupString(18444)).AppendLine(assemblyName.FullName);
				fileVersionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
				builder.Append(ResourceDecryptor.LookupString(18495)).Append(fileVersionInfo.FileName).AppendLine()
					.Append(ResourceDecryptor.LookupString(18478)).Append(fileVersionInfo.FileVersion).AppendLine().AppendLine();
			}
		}

		txtDetails.Text = builder.ToString();
	}

	/// <summary>
	/// Returns true only for an Ok result. Every other result, and any exception, shows an error
	/// box and returns false.
	/// </summary>
	private bool SendReport(string xml)
	{
		try
		{
			FeedbackClient.SubmitResult result = FeedbackClient.Instance.SubmitFeedback(xml);
			if (result == FeedbackClient.SubmitResult.Ok)
			{
				MessageBox.Show(ResourceDecryptor.LookupString(18524), ResourceDecryptor.LookupString(18558), MessageBoxButtons.OK, (MessageBoxIcon)IntConstants.fi(56));
				return true;
			}

			// Unavailable gets its own message and caption; any other non-Ok result gets a generic
			// one.
			if (result == FeedbackClient.SubmitResult.Unavailable)
				MessageBox.Show(ResourceDecryptor.LookupString(18844), ResourceDecryptor.LookupString(18876), MessageBoxButtons.OK, MessageBoxIcon.Error);
			else
				MessageBox.Show(ResourceDecryptor.LookupString(18848), ResourceDecryptor.LookupString(18558), MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		catch (Exception ex)
		{
			MessageBox.Show(ResourceDecryptor.LookupString(18929) + System.Environment.NewLine + ResourceDecryptor.LookupString(18719) + ex.Message, ResourceDecryptor.LookupString(18558), MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		return false;
	}

	private string GetSerializedXML()
	{
		var builder = new StringBuilder();
		var settings = new XmlWriterSettings();
		// Without the declaration, the result is just the root element.
		settings.OmitXmlDeclaration = true;
		using (XmlWriter writer = XmlWriter.Create(builder, settings))
		{
			writer.WriteStartElement(ResourceDecryptor.LookupString(18703));
			writer.WriteElementString(ResourceDecryptor.LookupString(18747), tsStarted.ToString(ResourceDecryptor.LookupString(18740)));
			writer.WriteElementString(ResourceDecryptor.LookupString(18765), contactBox.Text);
			writer.WriteElementString(ResourceDecryptor.LookupString(18759), Formatter.lp.ToString());
			writer.WriteElementString(ResourceDecryptor.LookupString(18776), Assembly.GetExecutingAssembly().FullName);
			// An untouched box still holds the watermark and is sent as an empty comment.
			writer.WriteElementString(ResourceDecryptor.LookupString(18803), ((commentBox.Text == tsUsercommentWatermark) ? "" : commentBox.Text));
			writer.WriteElementString(ResourceDecryptor.LookupString(18791), txtDetails.Text);
			entriesToXML(writer);
			writer.WriteEndElement();
		}
		return builder.ToString();
	}

	/// <summary>
	/// Writes one child per grid row, named from column 1 with a looked-up substring removed. The
	/// column 2 value is written only when column 0 equals a looked-up string, so other rows keep
	/// their name but get an empty value.
	/// </summary>
	private void entriesToXML(XmlWriter writer)
	{
		writer.WriteStartElement(ResourceDecryptor.LookupString(20121));
		foreach (DataGridViewRow item in entriesGrid.Rows)
		{
			string localName = item.Cells[1].Value.ToString().Replace(ResourceDecryptor.LookupString(20104), "");
			string value = "";
			if (item.Cells[0].Value.ToString() == ResourceDecryptor.LookupString(20110))
			{
				value = item.Cells[2].Value.ToString();
			}
			writer.WriteElementString(localName, value);
		}
		writer.WriteEndElement();
	}

	private void commentBox_Enter(object sender, EventArgs e)
	{
		// Clears only the exact watermark, so text the user typed is kept.
		bool flag = commentBox.Text == tsUsercommentWatermark;
		if (flag == true)
			commentBox.Text = "";
		if (tsAboutDisplayed_UpdateCheck == true)
			label3.Visible = false;
	}

	private void commentBox_Leave(object sender, EventArgs e)
	{
		// Only a fully empty box gets the watermark back; whitespace is kept as typed.
		bool flag = commentBox.Text == "";
		if (flag == true)
			commentBox.Text = tsUsercommentWatermark;
		if (tsAboutDisplayed_UpdateCheck == true)
			label3.Visible = true;
	}

	private void btnSend_Click(object sender, EventArgs e)
	{
		string xml = GetSerializedXML();
		// On failure the form stays open so the user can retry or edit.
		if (SendReport(xml))
			Close();
	}

	/// <summary>
	/// entriesGrid and pnlDetails share location and size, so switching tabs just toggles
	/// visibility and swaps the two labels' colors.
	/// </summary>
	private void lblEntriesTab_Click(object sender, EventArgs e)
	{
		entriesGrid.Visible = true;
		pnlDetails.Visible = false;
		lblEntriesTab.ForeColor = Color.White;
		lblEntriesTab.BackColor = Formatter.ll;
		lblDetailsTab.ForeColor = Formatter.ll;
		lblDetailsTab.BackColor = Color.White;
	}

	private void lblDetailsTab_Click(object sender, EventArgs e)
	{
		entriesGrid.Visible = false;
		pnlDetails.Visible = true;
		lblDetailsTab.ForeColor = Color.White;
		lblDetailsTab.BackColor = Formatter.ll;
		lblEntriesTab.ForeColor = Formatter.ll;
		lblEntriesTab.BackColor = Color.White;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// btnClose sits inside pnlDetails and is the form's CancelButton with DialogResult.Cancel, so
	/// Escape closes the dialog. label3 starts hidden until the constructor's version check shows
	/// it.
	/// </summary>
	private void InitializeComponent()
	{
		DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
		this.btnSend = new Button();
		this.lblDetailsTab = new Label();
		this.label3 = new Label();
		this.entriesGrid = new DataGridView();
		this.colSelected = new DataGridViewCheckBoxColumn();
		this.colName = new DataGridViewTextBoxColumn();
		this.colValue = new DataGridViewTextBoxColumn();
		this.contactBox = new TextBox();
		this.commentBox = new TextBox();
		this.lblEntriesTab = new Label();
		this.txtDetails = new RichTextBox();
		this.pnlDetails = new Panel();
		this.lblComment = new Label();
		this.lblContact = new Label();
		this.pnlBottom = new Panel();
		this.btnClose = new Button();
		((ISupportInitialize)this.entriesGrid).BeginInit();
		this.pnlDetails.SuspendLayout();
		this.SuspendLayout();

		this.btnSend.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.btnSend.BackColor = SystemColors.Control;
		this.btnSend.FlatAppearance.BorderColor = Color.Black;
		this.btnSend.Font = new Font(ResourceDecryptor.LookupString(20108), IntConstants.fk(5), FontStyle.Regular, GraphicsUnit.Point, (byte)IntConstants.fi(42));
		this.btnSend.ForeColor = SystemColors.ControlText;
		this.btnSend.Location = new Point(IntConstants.fi(182), IntConstants.fi(183));
		this.btnSend.Margin = new Padding(2);
		this.btnSend.Name = ResourceDecryptor.LookupString(20145);
		this.btnSend.Size = new Size(IntConstants.fi(82), IntConstants.fi(87));
		this.btnSend.TabIndex = 0;
		this.btnSend.Text = ResourceDecryptor.LookupString(20137);
		this.btnSend.UseVisualStyleBackColor = false;
		this.btnSend.Click += new EventHandler(this.btnSend_Click);

		this.lblDetailsTab.AutoSize = true;
		this.lblDetailsTab.BackColor = Color.FromArgb(0, IntConstants.fi(19), IntConstants.fi(20));
		this.lblDetailsTab.BorderStyle = BorderStyle.FixedSingle;
		this.lblDetailsTab.ForeColor = Color.White;
		this.lblDetailsTab.Location = new Point(12, 12);
		this.lblDetailsTab.Margin = new Padding(2, 0, 2, 0);
		this.lblDetailsTab.Name = ResourceDecryptor.LookupString(20130);
		this.lblDetailsTab.Padding = new Padding(6, 3, 6, 3);
		this.lblDetailsTab.Size = new Size(IntConstants.fi(89), IntConstants.fi(13));
		this.lblDetailsTab.TabIndex = 2;
		this.lblDetailsTab.Text = ResourceDecryptor.LookupString(20133);
		this.lblDetailsTab.Click += new EventHandler(this.lblDetailsTab_Click);

		this.label3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
		this.label3.BackColor = Color.DarkRed;
		this.label3.BorderStyle = BorderStyle.FixedSingle;
		this.label3.Font = new Font(ResourceDecryptor.LookupString(20108), IntConstants.fk(3), FontStyle.Regular, GraphicsUnit.Point, (byte)IntConstants.fi(42));
		this.label3.ForeColor = Color.White;
		this.label3.Location = new Point(IntConstants.fi(184), IntConstants.fi(138));
		this.label3.Name = ResourceDecryptor.LookupString(20183);
		this.label3.Size = new Size(IntConstants.fi(185), IntConstants.fi(186));
		this.label3.TabIndex = 7;
		this.label3.Text = ResourceDecryptor.LookupString(20219);
		this.label3.TextAlign = (ContentAlignment)IntConstants.fi(40);
		this.label3.Visible = false;

		this.entriesGrid.AllowUserToAddRows = false;
		this.entriesGrid.AllowUserToDeleteRows = false;
		this.entriesGrid.AllowUserToResizeRows = false;
		this.entriesGrid.Anchor = (AnchorStyles)IntConstants.fi(125);
		this.entriesGrid.BackgroundColor = Color.White;
		this.entriesGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
		headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
		headerStyle.BackColor = SystemColors.Control;
		headerStyle.Font = new Font(ResourceDecryptor.LookupString(20108), IntConstants.fk(3), FontStyle.Regular, GraphicsUnit.Point, (byte)IntConstants.fi(42));
		headerStyle.ForeColor = SystemColors.WindowText;
		headerStyle.SelectionBackColor = SystemColors.Highlight;
		headerStyle.SelectionForeColor = SystemColors.HighlightText;
		headerStyle.WrapMode = DataGridViewTriState.True;
		this.entriesGrid.ColumnHeadersDefaultCellStyle = headerStyle;
		this.entriesGrid.ColumnHeadersHeight = 30;
		this.entriesGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
		this.entriesGrid.Columns.AddRange(new DataGridViewColumn[] { this.colSelected, this.colName, this.colValue });
		this.entriesGrid.EnableHeadersVisualStyles = false;
		this.entriesGrid.GridColor = Color.White;
		this.entriesGrid.Location = new Point(12, IntConstants.fi(40));
		this.entriesGrid.Name = ResourceDecryptor.LookupString(20081);
		this.entriesGrid.RowHeadersVisible = false;
		this.entriesGrid.RowTemplate.Height = 30;
		this.entriesGrid.Size = new Size(IntConstants.fi(188), IntConstants.fi(189));
		this.entriesGrid.TabIndex = 3;

		this.colSelected.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
		this.colSelected.FalseValue = ResourceDecryptor.LookupString(20071);
		this.colSelected.HeaderText = ResourceDecryptor.LookupString(20069);
		this.colSelected.Name = ResourceDecryptor.LookupString(20069);
		this.colSelected.Resizable = DataGridViewTriState.True;
		this.colSelected.TrueValue = ResourceDecryptor.LookupString(20381);
		this.colSelected.Width = IntConstants.fi(39);

		this.colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
		this.colName.HeaderText = ResourceDecryptor.LookupString(20371);
		this.colName.Name = ResourceDecryptor.LookupString(20372);
		this.colName.ReadOnly = true;
		this.colName.Width = IntConstants.fi(190);

		this.colValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		this.colValue.HeaderText = ResourceDecryptor.LookupString(20414);
		this.colValue.Name = ResourceDecryptor.LookupString(20400);
		this.colValue.ReadOnly = true;

		this.contactBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.contactBox.BorderStyle = BorderStyle.FixedSingle;
		this.contactBox.Font = new Font(ResourceDecryptor.LookupString(20108), IntConstants.fk(6), FontStyle.Regular, GraphicsUnit.Point, (byte)IntConstants.fi(42));
		this.contactBox.Location = new Point(IntConstants.fi(184), IntConstants.fi(191));
		this.contactBox.Name = ResourceDecryptor.LookupString(20443);
		this.contactBox.Size = new Size(IntConstants.fi(192), IntConstants.fi(143));
		this.contactBox.TabIndex = 4;

		this.commentBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
		this.commentBox.BorderStyle = BorderStyle.FixedSingle;
		this.commentBox.Font = new Font(ResourceDecryptor.LookupString(20108), IntConstants.fk(0), FontStyle.Regular, GraphicsUnit.Point, (byte)IntConstants.fi(42));
		this.commentBox.Location = new Point(IntConstants.fi(184), IntConstants.fi(40));
		this.commentBox.Margin = new Padding(2);
		this.commentBox.Multiline = true;
		this.commentBox.Name = ResourceDecryptor.LookupString(20432);
		this.commentBox.Size = new Size(IntConstants.fi(185), IntConstants.fi(193));
		this.commentBox.TabIndex = 2;
		this.commentBox.Text = ResourceDecryptor.LookupString(20418);
		this.commentBox.Enter += new EventHandler(this.commentBox_Enter);
		this.commentBox.Leave += new EventHandler(this.commentBox_Leave);

		this.lblEntriesTab.AutoSize = true;
		this.lblEntriesTab.BackColor = Color.White;
		this.lblEntriesTab.BorderStyle = BorderStyle.FixedSingle;
		this.lblEntriesTab.ForeColor = Color.FromArgb(0, IntConstants.fi(19), IntConstants.fi(20));
		this.lblEntriesTab.Location = new Point(IntConstants.fi(111), 12);
		this.lblEntriesTab.Margin = new Padding(2, 0, 2, 0);
		this.lblEntriesTab.Name = ResourceDecryptor.LookupString(20317);
		this.lblEntriesTab.Padding = new Padding(6, 3, 6, 3);
		this.lblEntriesTab.Size = new Size(IntConstants.fi(114), IntConstants.fi(13));
		this.lblEntriesTab.TabIndex = 12;
		this.lblEntriesTab.Text = ResourceDecryptor.LookupString(20308);
		this.lblEntriesTab.Click += new EventHandler(this.lblEntriesTab_Click);

		this.txtDetails.BackColor = SystemColors.Window;
		this.txtDetails.BorderStyle = BorderStyle.None;
		this.txtDetails.DetectUrls = false;
		this.txtDetails.Dock = DockStyle.Fill;
		this.txtDetails.Font = new Font(ResourceDecryptor.LookupString(20347), IntConstants.fk(4), FontStyle.Regular, GraphicsUnit.Point, (byte)IntConstants.fi(42));
		this.txtDetails.Location = new Point(0, 0);
		this.txtDetails.Margin = new Padding(2);
		this.txtDetails.Name = ResourceDecryptor.LookupString(20343);
		this.txtDetails.ReadOnly = true;
		this.txtDetails.Size = new Size(IntConstants.fi(194), IntConstants.fi(195));
		this.txtDetails.TabIndex = 13;
		this.txtDetails.Text = "";
		this.txtDetails.WordWrap = false;

		this.pnlDetails.Anchor = (AnchorStyles)IntConstants.fi(125);
		this.pnlDetails.BackColor = Color.White;
		this.pnlDetails.BorderStyle = BorderStyle.FixedSingle;
		this.pnlDetails.Controls.Add(this.txtDetails);
		this.pnlDetails.Controls.Add(this.btnClose);
		this.pnlDetails.Location = new Point(12, IntConstants.fi(40));
		this.pnlDetails.Margin = new Padding(2);
		this.pnlDetails.Name = ResourceDecryptor.LookupString(20332);
		this.pnlDetails.Size = new Size(IntConstants.fi(188), IntConstants.fi(189));
		this.pnlDetails.TabIndex = IntConstants.fi(57);

		this.lblComment.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		this.lblComment.AutoSize = true;
		this.lblComment.BackColor = Color.FromArgb(0, IntConstants.fi(19), IntConstants.fi(20));
		this.lblComment.BorderStyle = BorderStyle.FixedSingle;
		this.lblComment.ForeColor = Color.White;
		this.lblComment.Location = new Point(IntConstants.fi(184), 12);
		this.lblComment.Margin = new Padding(2, 0, 2, 0);
		this.lblComment.Name = ResourceDecryptor.LookupString(20327);
		this.lblComment.Padding = new Padding(6, 3, 6, 3);
		this.lblComment.Size = new Size(IntConstants.fi(196), IntConstants.fi(13));
		this.lblComment.TabIndex = IntConstants.fi(125);
		this.lblComment.Text = ResourceDecryptor.LookupString(19614);

		this.lblContact.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.lblContact.AutoSize = true;
		this.lblContact.BackColor = Color.FromArgb(0, IntConstants.fi(19), IntConstants.fi(20));
		this.lblContact.BorderStyle = BorderStyle.FixedSingle;
		this.lblContact.ForeColor = Color.White;
		this.lblContact.Location = new Point(IntConstants.fi(184), IntConstants.fi(197));
		this.lblContact.Margin = new Padding(2, 0, 2, 0);
		this.lblContact.Name = ResourceDecryptor.LookupString(19592);
		this.lblContact.Padding = new Padding(6, 3, 6, 3);
		this.lblContact.Size = new Size(IntConstants.fi(198), IntConstants.fi(13));
		this.lblContact.TabIndex = 16;
		this.lblContact.Text = ResourceDecryptor.LookupString(19587);

		this.pnlBottom.BackColor = Color.FromArgb(0, IntConstants.fi(19), IntConstants.fi(20));
		this.pnlBottom.Dock = DockStyle.Bottom;
		this.pnlBottom.Location = new Point(0, IntConstants.fi(199));
		this.pnlBottom.Margin = new Padding(2);
		this.pnlBottom.Name = ResourceDecryptor.LookupString(19647);
		this.pnlBottom.Size = new Size(IntConstants.fi(200), 5);
		this.pnlBottom.TabIndex = IntConstants.fi(201);

		this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		this.btnClose.BackColor = SystemColors.Control;
		this.btnClose.DialogResult = DialogResult.Cancel;
		this.btnClose.FlatAppearance.BorderColor = Color.Black;
		this.btnClose.Font = new Font(ResourceDecryptor.LookupString(20108), IntConstants.fk(5), FontStyle.Regular, GraphicsUnit.Point, (byte)IntConstants.fi(42));
		this.btnClose.ForeColor = SystemColors.ControlText;
		this.btnClose.Location = new Point(IntConstants.fi(202), IntConstants.fi(203));
		this.btnClose.Margin = new Padding(2);
		this.btnClose.Name = ResourceDecryptor.LookupString(19638);
		this.btnClose.Size = new Size(IntConstants.fi(204), IntConstants.fi(14));
		this.btnClose.TabIndex = IntConstants.fi(14);
		this.btnClose.TabStop = false;
		this.btnClose.Text = ResourceDecryptor.LookupString(19631);
		this.btnClose.UseVisualStyleBackColor = false;

		this.AutoScaleDimensions = new SizeF(IntConstants.fk(1), IntConstants.fk(2));
		this.AutoScaleMode = AutoScaleMode.Font;
		this.CancelButton = this.btnClose;
		this.ClientSize = new Size(IntConstants.fi(200), IntConstants.fi(205));
		this.Controls.Add(this.pnlBottom);
		this.Controls.Add(this.lblContact);
		this.Controls.Add(this.lblComment);
		this.Controls.Add(this.lblEntriesTab);
		this.Controls.Add(this.lblDetailsTab);
		this.Controls.Add(this.contactBox);
		this.Controls.Add(this.label3);
		this.Controls.Add(this.btnSend);
		this.Controls.Add(this.commentBox);
		this.Controls.Add(this.pnlDetails);
		this.Controls.Add(this.entriesGrid);
		this.Margin = new Padding(2);
		this.MinimumSize = new Size(IntConstants.fi(206), IntConstants.fi(170));
		this.Name = ResourceDecryptor.LookupString(19622);
		this.ShowIcon = false;
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = ResourceDecryptor.LookupString(19670);
		this.TopMost = true;
		((ISupportInitialize)this.entriesGrid).EndInit();
		this.pnlDetails.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
