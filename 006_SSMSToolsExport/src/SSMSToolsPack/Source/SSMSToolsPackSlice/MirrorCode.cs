/*
 * A Windows Forms dialog that shows an exception report and lets the user send it. The constructor
 * builds the controls, seeds the email box with a placeholder, fills a details grid from
 * AppHelpers.AvailableServers and a text report from the exception and loaded assemblies, then
 * asks UpdateChecker for the latest version string to show a notice. On Send, BuildReportXml
 * gathers the fields, WriteDetails appends the grid rows, and SendReport posts the XML and closes
 * the form only on success. The emailPlaceholder field is shared by the constructor, the
 * Enter/Leave handlers and the XML builder, which writes an unchanged placeholder as no address.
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
	/// Taken once in UTC at construction, so the title bar and the XML report carry the same
	/// moment.
	/// </summary>
	private DateTime createdAt;
	private string emailPlaceholder;
	/// <summary>
	/// Set only when the version check finds a newer release; the email box handlers use it to hide
	/// the notice while that box has focus and show it again afterwards.
	/// </summary>
	private bool newVersionAvailable;
	private IContainer components;
	private Button SendButton;
	private Label ReportTabLabel;
	private Label NewVersionLabel;
	protected DataGridView DetailsGrid;
	private DataGridViewCheckBoxColumn IncludeColumn;
	private DataGridViewTextBoxColumn NameColumn;
	private DataGridViewTextBoxColumn ValueColumn;
	protected TextBox DescriptionBox;
	protected TextBox EmailBox;
	private Label DetailsTabLabel;
	private RichTextBox ReportTextBox;
	private Panel ReportPanel;
	private Label EmailLabel;
	private Label DescriptionLabel;
	private Panel BottomPanel;
	private Button CloseButton;

	public ErrorReportForm(Exception exception) : this(exception, false)
	{
	}

	/// <summary>
	/// With viewOnly true, the input controls and Send are hidden, so the report can only be read.
	/// </summary>
	public ErrorReportForm(Exception exception, bool viewOnly)
	{
		createdAt = DateTime.UtcNow;
		newVersionAvailable = false;
		// Must run first, because every later step writes to controls it creates.
		InitializeComponent();
		emailPlaceholder = string.Concat(
			StringTable.fd(5243), Environment.NewLine,
			StringTable.fd(5197), Environment.NewLine,
			StringTable.fd(5306), Environment.NewLine,
			StringTable.fd(5293));
		// Assigned after InitializeComponent so it replaces the designer text; later code compares
		// against it by exact string value.
		EmailBox.Text = emailPlaceholder;
		DescriptionBox.Text = AppHelpers.StatusText;
		Text = Text + StringTable.fd(5145) + createdAt.ToString(StringTable.fd(5127));
		FillDetailsGrid();
		FillReportText(exception);

		if (viewOnly)
		{
			EmailLabel.Visible = false;
			EmailBox.Visible = false;
			DescriptionLabel.Visible = false;
			NewVersionLabel.Visible = false;
			DescriptionBox.Visible = false;
			SendButton.Visible = false;
		}

		try
		{
			string latestText = "";
			// Any result other than Success returns early and leaves the notice hidden, as the
			// designer set it.
			if (UpdateChecker.Instance.DownloadVersionInfo(out latestText) != UpdateChecker.SendResult.Success)
			{
				return;
			}

			Version latestVersion = new Version(latestText);
			Version currentVersion = typeof(ErrorReportForm).Assembly.GetName().Version;
			if (currentVersion < latestVersion)
			{
				NewVersionLabel.Text = string.Concat(new string[]
				{
					StringTable.fd(5252),
					Environment.NewLine,
					Environment.NewLine,
					StringTable.fd(5356),
					currentVersion?.ToString(),
					Environment.NewLine,
					StringTable.fd(5343),
					latestVersion?.ToString(),
					Environment.NewLine,
					Environment.NewLine,
					StringTable.fd(5326)
				});
				NewVersionLabel.Visible = true;
				newVersionAvailable = true;
			}
		}
		catch
		{
			// An exception during the download, parsing or comparison clears both flags, so a
			// partly finished check never leaves the notice shown.
			NewVersionLabel.Visible = false;
			newVersionAvailable = false;
		}
	}

	/// <summary>
	/// Adds one grid row per server table row, taking three named columns in the order Include,
	/// Name, Value; the first value lands in the checkbox cell.
	/// </summary>
	private void FillDetailsGrid()
	{
		foreach (DataRow row in AppHelpers.AvailableServers.Rows)
		{
			DetailsGrid.Rows.Add(new object[]
			{
				row[StringTable.fd(5910)].ToString(),
				row[StringTable.fd(5918)].ToString(),
				row[StringTable.fd(5893)].ToString()
			});
		}
	}

	private void FillReportText(Exception exception)
	{
		FileVersionInfo versionInfo;
		StringBuilder report = new StringBuilder(IntTable.fh(181));
		report.Append(AppHelpers.DescribeException(exception));
		report.AppendLine(StringTable.fd(5899));

		// Sorting by full name keeps the listing order stable from run to run.
		foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().OrderBy(asm => asm.FullName))
		{
			try
			{
				// An empty Location has no file for FileVersionInfo to read, and Location throws
				// for dynamic assemblies, so both cases are skipped.
				if (assembly.Location == "")
				{
					continue;
				}
			}
			catch
			{
				continue;
			}

			try
			{
				// A failure reading the attribute falls through, so the assembly still goes on to
				// the name checks below.
				AssemblyCompanyAttribute company = Attribute.GetCustomAttribute(assembly, typeof(AssemblyCompanyAttribute), false) as AssemblyCompanyAttribute;
				if (company != null && company.Company != null && company.Company.ToUpper().Contains(StringTable.fd(5983)))
				{
					continue;
				}
			}
			catch
			{
			}

			AssemblyName name = assembly.GetName();
			// The names are upper-cased before comparing, so the table strings must be upper case
			// to exclude anything.
			if (name.FullName.ToUpper().Contains(StringTable.fd(5983))
				|| name.FullName.ToUpper().Contains(StringTable.fd(5961))
				|| name.FullName.ToUpper().Contains(StringTable.fd(5966))
				|| name.FullName.ToUpper().Contains(StringTable.fd(6066))
				|| name.Name.ToUpper() == StringTable.fd(6050))
			{
				continue;
			}

			// Each entry is the short name, the full name, the file path and the file version,
			// followed by a blank line.
			report.AppendLine(name.Name).Append(StringTable.fd(6032)).AppendLine(name.FullName);
			versionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
			report.Append(StringTable.fd(6017)).Append(versionInfo.FileName).AppendLine()
				.Append(StringTable.fd(6030)).Append(versionInfo.FileVersion).AppendLine().AppendLine();
		}

		ReportTextBox.Text = report.ToString();
	}

	/// <summary>
	/// Returns true only on Success; other results and thrown exceptions show an error box and
	/// return false, so the form stays open for another try.
	/// </summary>
	private bool SendReport(string report)
	{
		try
		{
			UpdateChecker.SendResult status = UpdateChecker.Instance.SendReport(report);
			if (status == UpdateChecker.SendResult.Success)
			{
				MessageBox.Show(StringTable.fd(6112), StringTable.fd(6110), MessageBoxButtons.OK, (MessageBoxIcon)IntTable.fh(56));
				return true;
			}

			if (status == UpdateChecker.SendResult.Failure)
			{
				MessageBox.Show(StringTable.fd(5664), StringTable.fd(5632), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				MessageBox.Show(StringTable.fd(5748), StringTable.fd(6110), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(string.Concat(StringTable.fd(5703), Environment.NewLine, StringTable.fd(5793), ex.Message), StringTable.fd(6110), MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		return false;
	}

	private string BuildReportXml()
	{
		StringBuilder xml = new StringBuilder();
		XmlWriterSettings settings = new XmlWriterSettings();
		// Without the declaration the string starts directly with the root element.
		settings.OmitXmlDeclaration = true;

		using (XmlWriter writer = XmlWriter.Create(xml, settings))
		{
			writer.WriteStartElement(StringTable.fd(5777));
			writer.WriteElementString(StringTable.fd(5789), createdAt.ToString(StringTable.fd(5768)));
			writer.WriteElementString(StringTable.fd(5843), DescriptionBox.Text);
			writer.WriteElementString(StringTable.fd(5849), AppHelpers.ProductVersion.ToString());
			writer.WriteElementString(StringTable.fd(5884), Assembly.GetExecutingAssembly().FullName);
			// An untouched placeholder is written as an empty element, not as an address.
			writer.WriteElementString(StringTable.fd(5829), EmailBox.Text == emailPlaceholder ? "" : EmailBox.Text);
			writer.WriteElementString(StringTable.fd(4409), ReportTextBox.Text);
			WriteDetails(writer);
			writer.WriteEndElement();
		}

		return xml.ToString();
	}

	/// <summary>
	/// Every grid row yields an element, but its value is written only when the include cell equals
	/// the checked value; unchecked rows give empty elements.
	/// </summary>
	private void WriteDetails(XmlWriter writer)
	{
		writer.WriteStartElement(StringTable.fd(4415));
		foreach (DataGridViewRow row in DetailsGrid.Rows)
		{
			string elementName = row.Cells[1].Value.ToString().Replace(StringTable.fd(4396), "");
			string elementValue = "";
			if (row.Cells[0].Value.ToString() == StringTable.fd(4398))
			{
				elementValue = row.Cells[2].Value.ToString();
			}
			writer.WriteElementString(XmlConvert.EncodeLocalName(elementName), elementValue); // ".NET" is no XML name
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// Clears the placeholder on focus; Leave restores it when the box is left empty, so typing
	/// text equal to the placeholder counts as no address.
	/// </summary>
	private void EmailBox_Enter(object sender, EventArgs e)
	{
		if (EmailBox.Text == emailPlaceholder)
		{
			EmailBox.Text = "";
		}
		if (newVersionAvailable)
		{
			NewVersionLabel.Visible = false;
		}
	}

	private void EmailBox_Leave(object sender, EventArgs e)
	{
		if (EmailBox.Text == "")
		{
			EmailBox.Text = emailPlaceholder;
		}
		if (newVersionAvailable)
		{
			NewVersionLabel.Visible = true;
		}
	}

	private void SendButton_Click(object sender, EventArgs e)
	{
		string report = BuildReportXml();
		if (SendReport(report))
		{
			Close();
		}
	}

	/// <summary>
	/// DetailsGrid and ReportPanel share one location and size, so toggling Visible swaps them; the
	/// label colours invert to mark the active tab.
	/// </summary>
	private void DetailsTabLabel_Click(object sender, EventArgs e)
	{
		DetailsGrid.Visible = true;
		ReportPanel.Visible = false;
		DetailsTabLabel.ForeColor = Color.White;
		DetailsTabLabel.BackColor = AppHelpers.HighlightColor;
		ReportTabLabel.ForeColor = AppHelpers.HighlightColor;
		ReportTabLabel.BackColor = Color.White;
	}

	private void ReportTabLabel_Click(object sender, EventArgs e)
	{
		DetailsGrid.Visible = false;
		ReportPanel.Visible = true;
		ReportTabLabel.ForeColor = Color.White;
		ReportTabLabel.BackColor = AppHelpers.HighlightColor;
		DetailsTabLabel.ForeColor = AppHelpers.HighlightColor;
		DetailsTabLabel.BackColor = Color.White;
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
	/// BeginInit and SuspendLayout are paired with EndInit and ResumeLayout at the end.
	/// CancelButton makes Esc act as CloseButton. The grid and the panel both start visible, with
	/// the panel, added to Controls first, in front.
	/// </summary>
	private void InitializeComponent()
	{
		DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
		SendButton = new Button();
		ReportTabLabel = new Label();
		NewVersionLabel = new Label();
		DetailsGrid = new DataGridView();
		IncludeColumn = new DataGridViewCheckBoxColumn();
		NameColumn = new DataGridViewTextBoxColumn();
		ValueColumn = new DataGridViewTextBoxColumn();
		DescriptionBox = new TextBox();
		EmailBox = new TextBox();
		DetailsTabLabel = new Label();
		ReportTextBox = new RichTextBox();
		ReportPanel = new Panel();
		EmailLabel = new Label();
		DescriptionLabel = new Label();
		BottomPanel = new Panel();
		CloseButton = new Button();
		((ISupportInitialize)DetailsGrid).BeginInit();
		ReportPanel.SuspendLayout();
		SuspendLayout();

		SendButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		SendButton.BackColor = SystemColors.Control;
		SendButton.FlatAppearance.BorderColor = Color.Black;
		SendButton.Font = new Font(StringTable.fd(4368), IntTable.fj(5), FontStyle.Regular, GraphicsUnit.Point, (byte)IntTable.fh(42));
		SendButton.ForeColor = SystemColors.ControlText;
		SendButton.Location = new Point(IntTable.fh(182), IntTable.fh(183));
		SendButton.Margin = new Padding(2);
		SendButton.Name = StringTable.fd(4359);
		SendButton.Size = new Size(IntTable.fh(82), IntTable.fh(87));
		SendButton.TabIndex = 0;
		SendButton.Text = StringTable.fd(4367);
		SendButton.UseVisualStyleBackColor = false;
		SendButton.Click += new EventHandler(SendButton_Click);

		ReportTabLabel.AutoSize = true;
		ReportTabLabel.BackColor = Color.FromArgb(0, IntTable.fh(19), IntTable.fh(20));
		ReportTabLabel.BorderStyle = BorderStyle.FixedSingle;
		ReportTabLabel.ForeColor = Color.White;
		ReportTabLabel.Location = new Point(IntTable.fh(78), IntTable.fh(78));
		ReportTabLabel.Margin = new Padding(2, 0, 2, 0);
		ReportTabLabel.Name = StringTable.fd(4466);
		ReportTabLabel.Padding = new Padding(6, 3, 6, 3);
		ReportTabLabel.Size = new Size(IntTable.fh(89), IntTable.fh(13));
		ReportTabLabel.TabIndex = 2;
		ReportTabLabel.Text = StringTable.fd(4475);
		ReportTabLabel.Click += new EventHandler(ReportTabLabel_Click);

		NewVersionLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
		NewVersionLabel.BackColor = Color.DarkRed;
		NewVersionLabel.BorderStyle = BorderStyle.FixedSingle;
		NewVersionLabel.Font = new Font(StringTable.fd(4368), IntTable.fj(3), FontStyle.Regular, GraphicsUnit.Point, (byte)IntTable.fh(42));
		NewVersionLabel.ForeColor = Color.White;
		NewVersionLabel.Location = new Point(IntTable.fh(184), IntTable.fh(138));
		NewVersionLabel.Name = StringTable.fd(4457);
		NewVersionLabel.Size = new Size(IntTable.fh(185), IntTable.fh(186));
		NewVersionLabel.TabIndex = 7;
		NewVersionLabel.Text = StringTable.fd(4445);
		NewVersionLabel.TextAlign = (ContentAlignment)IntTable.fh(40);
		NewVersionLabel.Visible = false;

		DetailsGrid.AllowUserToAddRows = false;
		DetailsGrid.AllowUserToDeleteRows = false;
		DetailsGrid.AllowUserToResizeRows = false;
		DetailsGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		DetailsGrid.BackgroundColor = Color.White;
		DetailsGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
		headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
		headerStyle.BackColor = SystemColors.Control;
		headerStyle.Font = new Font(StringTable.fd(4368), IntTable.fj(3), FontStyle.Regular, GraphicsUnit.Point, (byte)IntTable.fh(42));
		headerStyle.ForeColor = SystemColors.WindowText;
		headerStyle.SelectionBackColor = SystemColors.Highlight;
		headerStyle.SelectionForeColor = SystemColors.HighlightText;
		headerStyle.WrapMode = DataGridViewTriState.True;
		DetailsGrid.ColumnHeadersDefaultCellStyle = headerStyle;
		DetailsGrid.ColumnHeadersHeight = IntTable.fh(187);
		DetailsGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
		DetailsGrid.Columns.AddRange(new DataGridViewColumn[] { IncludeColumn, NameColumn, ValueColumn });
		DetailsGrid.EnableHeadersVisualStyles = false;
		DetailsGrid.GridColor = Color.White;
		DetailsGrid.Location = new Point(IntTable.fh(78), IntTable.fh(40));
		DetailsGrid.Name = StringTable.fd(4551);
		DetailsGrid.RowHeadersVisible = false;
		DetailsGrid.RowTemplate.Height = IntTable.fh(187);
		DetailsGrid.Size = new Size(IntTable.fh(188), IntTable.fh(189));
		DetailsGrid.TabIndex = 3;

		IncludeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
		IncludeColumn.FalseValue = StringTable.fd(4153);
		IncludeColumn.HeaderText = StringTable.fd(4155);
		IncludeColumn.Name = StringTable.fd(4155);
		IncludeColumn.Resizable = DataGridViewTriState.True;
		IncludeColumn.TrueValue = StringTable.fd(4131);
		IncludeColumn.Width = IntTable.fh(39);

		NameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
		NameColumn.HeaderText = StringTable.fd(4133);
		NameColumn.Name = StringTable.fd(4136);
		NameColumn.ReadOnly = true;
		NameColumn.Width = IntTable.fh(190);

		ValueColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		ValueColumn.HeaderText = StringTable.fd(4126);
		ValueColumn.Name = StringTable.fd(4100);
		ValueColumn.ReadOnly = true;

		DescriptionBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		DescriptionBox.BorderStyle = BorderStyle.FixedSingle;
		DescriptionBox.Font = new Font(StringTable.fd(4368), IntTable.fj(6), FontStyle.Regular, GraphicsUnit.Point, (byte)IntTable.fh(42));
		DescriptionBox.Location = new Point(IntTable.fh(184), IntTable.fh(191));
		DescriptionBox.Name = StringTable.fd(4221);
		DescriptionBox.Size = new Size(IntTable.fh(192), IntTable.fh(143));
		DescriptionBox.TabIndex = 4;

		EmailBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
		EmailBox.BorderStyle = BorderStyle.FixedSingle;
		EmailBox.Font = new Font(StringTable.fd(4368), IntTable.fj(0), FontStyle.Regular, GraphicsUnit.Point, (byte)IntTable.fh(42));
		EmailBox.Location = new Point(IntTable.fh(184), IntTable.fh(40));
		EmailBox.Margin = new Padding(2);
		EmailBox.Multiline = true;
		EmailBox.Name = StringTable.fd(4196);
		EmailBox.Size = new Size(IntTable.fh(185), IntTable.fh(193));
		EmailBox.TabIndex = 2;
		EmailBox.Text = StringTable.fd(4178);
		EmailBox.Enter += new EventHandler(EmailBox_Enter);
		EmailBox.Leave += new EventHandler(EmailBox_Leave);

		DetailsTabLabel.AutoSize = true;
		DetailsTabLabel.BackColor = Color.White;
		DetailsTabLabel.BorderStyle = BorderStyle.FixedSingle;
		DetailsTabLabel.ForeColor = Color.FromArgb(0, IntTable.fh(19), IntTable.fh(20));
		DetailsTabLabel.Location = new Point(IntTable.fh(111), IntTable.fh(78));
		DetailsTabLabel.Margin = new Padding(2, 0, 2, 0);
		DetailsTabLabel.Name = StringTable.fd(4323);
		DetailsTabLabel.Padding = new Padding(6, 3, 6, 3);
		DetailsTabLabel.Size = new Size(IntTable.fh(114), IntTable.fh(13));
		DetailsTabLabel.TabIndex = IntTable.fh(78);
		DetailsTabLabel.Text = StringTable.fd(4328);
		DetailsTabLabel.Click += new EventHandler(DetailsTabLabel_Click);

		ReportTextBox.BackColor = SystemColors.Window;
		ReportTextBox.BorderStyle = BorderStyle.None;
		ReportTextBox.DetectUrls = false;
		ReportTextBox.Dock = DockStyle.Fill;
		ReportTextBox.Font = new Font(StringTable.fd(4317), IntTable.fj(4), FontStyle.Regular, GraphicsUnit.Point, (byte)IntTable.fh(42));
		ReportTextBox.Location = new Point(0, 0);
		ReportTextBox.Margin = new Padding(2);
		ReportTextBox.Name = StringTable.fd(4297);
		ReportTextBox.ReadOnly = true;
		ReportTextBox.Size = new Size(IntTable.fh(194), IntTable.fh(195));
		ReportTextBox.TabIndex = IntTable.fh(9);
		ReportTextBox.Text = "";
		ReportTextBox.WordWrap = false;

		ReportPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		ReportPanel.BackColor = Color.White;
		ReportPanel.BorderStyle = BorderStyle.FixedSingle;
		ReportPanel.Controls.Add(ReportTextBox);
		ReportPanel.Controls.Add(CloseButton);
		ReportPanel.Location = new Point(IntTable.fh(78), IntTable.fh(40));
		ReportPanel.Margin = new Padding(2);
		ReportPanel.Name = StringTable.fd(4912);
		ReportPanel.Size = new Size(IntTable.fh(188), IntTable.fh(189));
		ReportPanel.TabIndex = IntTable.fh(57);

		EmailLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		EmailLabel.AutoSize = true;
		EmailLabel.BackColor = Color.FromArgb(0, IntTable.fh(19), IntTable.fh(20));
		EmailLabel.BorderStyle = BorderStyle.FixedSingle;
		EmailLabel.ForeColor = Color.White;
		EmailLabel.Location = new Point(IntTable.fh(184), IntTable.fh(78));
		EmailLabel.Margin = new Padding(2, 0, 2, 0);
		EmailLabel.Name = StringTable.fd(4921);
		EmailLabel.Padding = new Padding(6, 3, 6, 3);
		EmailLabel.Size = new Size(IntTable.fh(196), IntTable.fh(13));
		EmailLabel.TabIndex = 15;
		EmailLabel.Text = StringTable.fd(4926);

		DescriptionLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		DescriptionLabel.AutoSize = true;
		DescriptionLabel.BackColor = Color.FromArgb(0, IntTable.fh(19), IntTable.fh(20));
		DescriptionLabel.BorderStyle = BorderStyle.FixedSingle;
		DescriptionLabel.ForeColor = Color.White;
		DescriptionLabel.Location = new Point(IntTable.fh(184), IntTable.fh(197));
		DescriptionLabel.Margin = new Padding(2, 0, 2, 0);
		DescriptionLabel.Name = StringTable.fd(4908);
		DescriptionLabel.Padding = new Padding(6, 3, 6, 3);
		DescriptionLabel.Size = new Size(IntTable.fh(198), IntTable.fh(13));
		DescriptionLabel.TabIndex = 16;
		DescriptionLabel.Text = StringTable.fd(4885);

		BottomPanel.BackColor = Color.FromArgb(0, IntTable.fh(19), IntTable.fh(20));
		BottomPanel.Dock = DockStyle.Bottom;
		BottomPanel.Location = new Point(0, IntTable.fh(199));
		BottomPanel.Margin = new Padding(2);
		BottomPanel.Name = StringTable.fd(4865);
		BottomPanel.Size = new Size(IntTable.fh(200), 5);
		BottomPanel.TabIndex = IntTable.fh(201);

		CloseButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		CloseButton.BackColor = SystemColors.Control;
		CloseButton.DialogResult = DialogResult.Cancel;
		CloseButton.FlatAppearance.BorderColor = Color.Black;
		CloseButton.Font = new Font(StringTable.fd(4368), IntTable.fj(5), FontStyle.Regular, GraphicsUnit.Point, (byte)IntTable.fh(42));
		CloseButton.ForeColor = SystemColors.ControlText;
		CloseButton.Location = new Point(IntTable.fh(202), IntTable.fh(203));
		CloseButton.Margin = new Padding(2);
		CloseButton.Name = StringTable.fd(4870);
		CloseButton.Size = new Size(IntTable.fh(204), IntTable.fh(14));
		CloseButton.TabIndex = IntTable.fh(14);
		CloseButton.TabStop = false;
		CloseButton.Text = StringTable.fd(4977);
		CloseButton.UseVisualStyleBackColor = false;

		AutoScaleDimensions = new SizeF(IntTable.fj(1), IntTable.fj(2));
		AutoScaleMode = AutoScaleMode.Font;
		CancelButton = CloseButton;
		ClientSize = new Size(IntTable.fh(200), IntTable.fh(205));
		Controls.Add(BottomPanel);
		Controls.Add(DescriptionLabel);
		Controls.Add(EmailLabel);
		Controls.Add(DetailsTabLabel);
		Controls.Add(ReportTabLabel);
		Controls.Add(DescriptionBox);
		Controls.Add(NewVersionLabel);
		Controls.Add(SendButton);
		Controls.Add(EmailBox);
		Controls.Add(ReportPanel);
		Controls.Add(DetailsGrid);
		Margin = new Padding(2);
		MinimumSize = new Size(IntTable.fh(206), IntTable.fh(170));
		Name = StringTable.fd(4982);
		ShowIcon = false;
		StartPosition = FormStartPosition.CenterScreen;
		Text = StringTable.fd(4966);
		TopMost = true;
		((ISupportInitialize)DetailsGrid).EndInit();
		ReportPanel.ResumeLayout(false);
		ResumeLayout(false);
		PerformLayout();
	}
}
