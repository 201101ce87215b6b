/*
 * Shows a dialog for an exception. The constructor builds a status text from the exception and the
 * loaded assemblies, fills a grid from the shared server table, and shows an update notice when a
 * downloaded version string is newer than the running assembly. When the contact button is
 * pressed, the text boxes, status text and grid rows are written into one XML string and passed to
 * the update checker's SendReport; the dialog closes only if that succeeds. Two labels act as tabs
 * that switch between the grid and the status panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Linq;
using System.Diagnostics;
using System.Data;
using System.Xml;
using System.Text;
using System.ComponentModel;
using System.IO;

public class ErrorReportForm : Form
{
	public ErrorReportForm(Exception pE)
		: this(pE, false)
	{
	}


	public ErrorReportForm(Exception pE, bool pHideReporting)
	{
		// Captured once so the title bar and the BugTimeInUtc element of the report carry the same
		// moment.
		this.mActualUtcNow = DateTime.UtcNow;
		this.mIsPresetVisibleState = false;

		this.InitializeComponent();
		// The focus handlers and buttonTryToSend compare the box text against this prompt, so the
		// prompt is never reported as the user's description.
		this.mBuiltInUsername = "Describe what you were doing" + Environment.NewLine +
			"when the error occurred." + Environment.NewLine +
			"Add contact details" + Environment.NewLine +
			"if you would like a reply.";
		this.descriptionTextBox.Text = this.mBuiltInUsername;
		this.keyTextBox.Text = AppUtilities.StatusText;
		this.Text += " " + this.mActualUtcNow.ToString("yyyy-MM-dd HH:mm:ss UTC");
		this.fillConnectionInformation();
		this.fillStatusInformation(pE);

		// Runs after the fields are filled, so the status text and grid still hold data; only the
		// input controls and the send button are hidden.
		if (pHideReporting)
		{
			this.semiLabelHavePreset.Visible = false;
			this.descriptionTextBox.Visible = false;
			this.semiLabelUserProvidedHost.Visible = false;
			this.labelHaveUpdates.Visible = false;
			this.keyTextBox.Visible = false;
			this.contactSupprortButton.Visible = false;
		}

		// A failed download returns early, and an exception from the download or from parsing a
		// malformed version string lands in the catch; either way the notice stays hidden.
		try
		{
			string tVersionText = "";
			if (UpdateChecker.Instance.DownloadVersionInfo(out tVersionText) != UpdateChecker.SendResult.Success)
			{
				return;
			}

			Version tCurrentVersionOnFile = new Version(tVersionText);
			Version tExecutingVersion = typeof(ErrorReportForm).Assembly.GetName().Version;
			// Version compares component by component, so 1.2.10 counts as newer than 1.2.9.
			if (tExecutingVersion < tCurrentVersionOnFile)
			{
				this.labelHaveUpdates.Text = "Note that you are allowed to use the tools, and the tools you are using may not be up to date" + Environment.NewLine + Environment.NewLine +
					"Executing: " + (tExecutingVersion == null ? null : tExecutingVersion.ToString()) + Environment.NewLine +
					"Latest: " + (tCurrentVersionOnFile == null ? null : tCurrentVersionOnFile.ToString()) + Environment.NewLine + Environment.NewLine +
					"To view most recent public release available in Visual Studio Marketplace, please press the above button";
				this.labelHaveUpdates.Visible = true;
				// Lets the focus handlers hide the notice while the description box is edited and
				// show it again afterwards.
				this.mIsPresetVisibleState = true;
			}
		}
		catch
		{
			this.labelHaveUpdates.Visible = false;
			this.mIsPresetVisibleState = false;
		}
	}

	private void fillConnectionInformation()
	{
		// Each row fills the grid's three columns in order; writeConnectionInformationData later
		// reads them back by index.
		foreach (DataRow tRow in AppUtilities.ServerTable.Rows)
		{
			this.resultsGrid.Rows.Add(new object[]
			{
				tRow[ "Name"                ].ToString(),
				tRow[ "DataSource.Name"     ].ToString(),
				tRow[ "ConnectionString"    ].ToString()
			});
		}
	}


	private void fillStatusInformation( Exception pE )
	{
		FileVersionInfo versionInfo = null;
		StringBuilder tSB = new StringBuilder( 10000 );

		tSB.Append( AppUtilities.FormatExceptionDetails( pE ) );
		tSB.AppendLine("-----------------" );

		// Sorting by full name keeps the assembly list in the report in a stable alphabetical
		// order.
		var tAssemblies = AppDomain.CurrentDomain.GetAssemblies().OrderBy(p1 => p1.FullName);

		foreach ( var tAssembly in tAssemblies)
		{
			try
			{
				// An assembly with an empty Location, or whose Location throws, is skipped because
				// FileVersionInfo below needs a file path.
				if ( tAssembly.Location == "" )
				{
					continue;
				}
			}
			catch ( Exception pAssemblyLocationFailure)
			{
				continue;
			}

			try
			{
				// Skips assemblies whose company contains "LIMITED" in any casing; if reading the
				// attribute fails, the assembly is still considered.
				AssemblyCompanyAttribute a = Attribute.GetCustomAttribute( tAssembly, typeof( AssemblyCompanyAttribute ), false ) as AssemblyCompanyAttribute;
				if (a != null)
				{
					if (a.Company != null)
					{
						if (a.Company.ToUpper().Contains("LIMITED"))
						{
							continue;
						}
					}
				}
			}
			catch
			{
			}

			var tName = tAssembly.GetName();

			// An assembly is listed only if its upper-cased full name contains none of these four
			// substrings; for example "System.Xml" is dropped because of "SYS".
			if ( !tName.FullName.ToUpper().Contains( "DATA" ) )
				if ( !tName.FullName.ToUpper().Contains( "SQL" ) )
					if ( !tName.FullName.ToUpper().Contains( "MICRO" ) )
						if ( !tName.FullName.ToUpper().Contains( "SYS" ) )
							if ( tName.Name.ToUpper() != "EnvDTE80" )
							{
								tSB.AppendLine( tName.Name ).Append( " => " ).AppendLine( tName.FullName );

								versionInfo = FileVersionInfo.GetVersionInfo( tAssembly.Location );

								tSB.Append   ( "File Version:\t" ).Append( versionInfo.FileName    ).AppendLine().
									Append( "Version:\t\t" ).Append( versionInfo.FileVersion ).AppendLine().
									AppendLine();
							}
		}

		// Assigned once; buttonTryToSend later sends this same text as the Status element.
		this.textBoxStatus.Text = tSB.ToString();
	}


	/// <summary>
	/// Returns true only for Success. Failure, any other result, or a thrown exception shows a
	/// message box and returns false, which keeps the dialog open.
	/// </summary>
	private bool buttonContactSupport( string eMailDataEnding )
	{
		try
		{
			UpdateChecker.SendResult tWebFormResult = UpdateChecker.Instance.SendReport( eMailDataEnding );

			switch (tWebFormResult)
			{
				case UpdateChecker.SendResult.Success:
					{
						MessageBox.Show("Your bug report was sent successfully. Thank you for helping us!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return true;
					}

				case UpdateChecker.SendResult.Failure:
					{
						MessageBox.Show( "Please complete everything in bug report", "More information is needed", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}

				default:
					{
						MessageBox.Show( "Response was not expected, please contact the support through the product download page", ".Response was not expected", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
			}
		}
		catch ( Exception tError )
		{
			MessageBox.Show( "Unexpected error" + Environment.NewLine + "MSG: " + tError.Message, "HTTP request was not successful", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		return false;
	}

	private string buttonTryToSend()
	{
		System.Xml.XmlWriterSettings tSettings = null;
		StringBuilder tStrBuilder = new StringBuilder();

		tSettings = new XmlWriterSettings();
		tSettings.OmitXmlDeclaration = true;

    // The output is read from the builder only after the using block, because disposing the writer
    // flushes pending output.
    using (var xmlWriter = XmlWriter.Create(tStrBuilder, tSettings))
    {
      xmlWriter.WriteStartElement( "BugReportForm" );

      xmlWriter.WriteElementString(        "BugTimeInUtc", this.mActualUtcNow.ToString( "yyyy-MM-dd HH:mm:ss.fffffff" ) );
      xmlWriter.WriteElementString(        "Host", keyTextBox.Text );
      xmlWriter.WriteElementString(        "ProductVerInfo", AppUtilities.AppVersion.ToString() );
      xmlWriter.WriteElementString(        "VerInfo",( Assembly.GetExecutingAssembly().FullName ) );
      // An untouched description box still holds the prompt, so it is sent as an empty string.
      xmlWriter.WriteElementString( "Username", ( this.descriptionTextBox.Text == this.mBuiltInUsername ? "" : this.descriptionTextBox.Text ) );

      xmlWriter.WriteElementString(       "Status", textBoxStatus.Text );
      this.writeConnectionInformationData( xmlWriter );
      xmlWriter.WriteEndElement();
    }

    return tStrBuilder.ToString();
	}

	private void writeConnectionInformationData(System.Xml.XmlWriter pXmlWriter)
	{
		pXmlWriter.WriteStartElement("ConInfo");

		foreach ( DataGridViewRow tRow in resultsGrid.Rows)
		{
			string tRowElementName, tRowElementValue = "";
			// Column 1 becomes the element name after asterisks are stripped and invalid name
			// characters are encoded; an empty result becomes "_" because an element needs a name.
			tRowElementName = XmlConvert.EncodeLocalName(tRow.Cells[1].Value.ToString().Replace("*", ""));
			if (tRowElementName.Length == 0)
			{
				tRowElementName = "_";
			}

			// A value is written only for rows whose column 0 is exactly "Password"; every other
			// row produces an empty element.
			if (tRow.Cells[0].Value.ToString() == "Password" )
			{
				tRowElementValue = tRow.Cells[2].Value.ToString();
			}

			pXmlWriter.WriteElementString( tRowElementName, tRowElementValue );
		}

		pXmlWriter.WriteEndElement();
	}

	/// <summary>
	/// Clears the prompt on entry and hides the update notice, whose bounds overlap the description
	/// box.
	/// </summary>
	private void textBox1_Enter(object sender, EventArgs e)
	{
		if ( this.descriptionTextBox.Text == this.mBuiltInUsername )
		{
			this.descriptionTextBox.Text = "";
		}

		if ( this.mIsPresetVisibleState )
		{
			this.labelHaveUpdates.Visible = false;
		}
	}

	/// <summary>
	/// Puts the prompt back if the box is left empty and shows the notice again only if the
	/// constructor found an update.
	/// </summary>
	private void textBox1_Leave(object sender, EventArgs e)
	{
		if ( this.descriptionTextBox.Text == "" )
		{
			this.descriptionTextBox.Text = this.mBuiltInUsername;
		}

		if ( this.mIsPresetVisibleState )
		{
			this.labelHaveUpdates.Visible = true;
		}
	}

	/// <summary>
	/// Serializes the current text before sending; a failed send leaves the form open for another
	/// attempt.
	/// </summary>
	private void contactSupportButton_Click(object sender, EventArgs e)
	{
		var tDataToBug = this.buttonTryToSend();

		if ( this.buttonContactSupport( tDataToBug ) )
		{
			this.Close();
		}
	}

	/// <summary>
	/// Wired to buttonStatus's Click. Shows the grid over the status panel and swaps the two
	/// labels' colors.
	/// </summary>
	private void viewConnectionInformationButton_Click(object sender, EventArgs e)
	{
		this.resultsGrid.Visible = true;

		this.panelForeground.Visible = false;
		this.buttonVewConnInfo.ForeColor = AppUtilities.AccentColor;
		this.buttonStatus.BackColor = AppUtilities.AccentColor;
		this.buttonStatus.ForeColor = Color.White;
		this.buttonVewConnInfo.BackColor = Color.White;
	}

	/// <summary>
	/// Wired to buttonVewConnInfo's Click. Does the reverse of the handler above and shows the
	/// status panel again.
	/// </summary>
	private void viewStatusButton_Click(object sender, EventArgs e)
	{
		resultsGrid.Visible = false;

		this.panelForeground.Visible = true;
		this.buttonVewConnInfo.ForeColor = Color.White;
		this.buttonVewConnInfo.BackColor = AppUtilities.AccentColor;
		this.buttonStatus.ForeColor = AppUtilities.AccentColor;
		this.buttonStatus.BackColor = Color.White;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The grid and panelForeground share one location and size, so the two click handlers decide
	/// which one is seen; button1 is the CancelButton with DialogResult.Cancel, so Esc closes the
	/// form.
	/// </summary>
	private void InitializeComponent()
	{
		DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
		this.contactSupprortButton = new Button();
		this.buttonVewConnInfo = new Label();
		this.labelHaveUpdates = new Label();
		this.resultsGrid = new DataGridView();
		this.SelectServer = new DataGridViewCheckBoxColumn();
		this.Column5 = new DataGridViewTextBoxColumn();
		this.Column6 = new DataGridViewTextBoxColumn();
		this.keyTextBox = new TextBox();
		this.descriptionTextBox = new TextBox();
		this.buttonStatus = new Label();
		this.textBoxStatus = new RichTextBox();
		this.panelForeground = new Panel();
		this.semiLabelHavePreset = new Label();
		this.semiLabelUserProvidedHost = new Label();
		this.textboxPanel = new Panel();
		this.button1 = new Button();
		((ISupportInitialize)this.resultsGrid).BeginInit();
		this.panelForeground.SuspendLayout();
		this.SuspendLayout();
		// 
		// contactSupprortButton
		// 
		this.contactSupprortButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
		this.contactSupprortButton.BackColor = SystemColors.Control;
		this.contactSupprortButton.FlatAppearance.BorderColor = Color.Black;
		this.contactSupprortButton.Font = new Font( "Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		this.contactSupprortButton.ForeColor = SystemColors.ControlText;
		this.contactSupprortButton.Location = new Point(182, 183);
		this.contactSupprortButton.Margin = new Padding(2);
		this.contactSupprortButton.Name = "buttonContactSupport";
		this.contactSupprortButton.Size = new Size(82, 87);
		this.contactSupprortButton.TabIndex = 0;
		this.contactSupprortButton.Text = "Contact  Support";
		this.contactSupprortButton.UseVisualStyleBackColor = false;
		this.contactSupprortButton.Click += contactSupportButton_Click;
		// 
		// buttonPresetLabel
		// 
		this.buttonVewConnInfo.AutoSize = true;
		this.buttonVewConnInfo.BackColor = Color.FromArgb(0, 19, 20);
		this.buttonVewConnInfo.BorderStyle = BorderStyle.FixedSingle;
		this.buttonVewConnInfo.ForeColor = Color.White;
		this.buttonVewConnInfo.Location = new Point(78, 78);
		this.buttonVewConnInfo.Margin = new Padding(2, 0, 2, 0);
		this.buttonVewConnInfo.Name = "buttonPresetLabel";
		this.buttonVewConnInfo.Padding = new Padding(6, 3, 6, 3);
		this.buttonVewConnInfo.Size = new Size(89, 13);
		this.buttonVewConnInfo.TabIndex = 2;
		this.buttonVewConnInfo.Text = "Connection Info.";
		this.buttonVewConnInfo.Click += viewStatusButton_Click;
		// 
		// labelHaveUpdates
		// 
		this.labelHaveUpdates.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right)));
		this.labelHaveUpdates.BackColor = Color.DarkRed;
		this.labelHaveUpdates.BorderStyle = BorderStyle.FixedSingle;
		this.labelHaveUpdates.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		this.labelHaveUpdates.ForeColor = Color.White;
		this.labelHaveUpdates.Location = new Point(184, 138);
		this.labelHaveUpdates.Name = "labelHaveUpdates";
		this.labelHaveUpdates.Size = new Size(185, 186);
		this.labelHaveUpdates.TabIndex = 7;
		this.labelHaveUpdates.Text = "Press to open page for the most recent version";
		this.labelHaveUpdates.TextAlign = ContentAlignment.BottomCenter;
		this.labelHaveUpdates.Visible = false;
		// 
		// dataGridView
		// 
		this.resultsGrid.AllowUserToAddRows = false;
		this.resultsGrid.AllowUserToDeleteRows = false;
		this.resultsGrid.AllowUserToResizeRows = false;
		this.resultsGrid.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
				| AnchorStyles.Left)
				| AnchorStyles.Right)));
		this.resultsGrid.BackgroundColor = Color.White;
		this.resultsGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
		dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle1.BackColor = SystemColors.Control;
		dataGridViewCellStyle1.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
		dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
		dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
		this.resultsGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
		this.resultsGrid.ColumnHeadersHeight = 23;
		this.resultsGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
		this.resultsGrid.Columns.AddRange(new DataGridViewColumn[] {
            this.SelectServer,
            this.Column5,
            this.Column6});
		this.resultsGrid.EnableHeadersVisualStyles = false;
		this.resultsGrid.GridColor = Color.White;
		this.resultsGrid.Location = new Point(78, 40);
		this.resultsGrid.Name = "dataGridView";
		this.resultsGrid.RowHeadersVisible = false;
		this.resultsGrid.RowTemplate.Height = 23;
		this.resultsGrid.Size = new Size(188, 189);
		this.resultsGrid.TabIndex = 3;
		// 
		// SelectServer
		// 
		this.SelectServer.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
		this.SelectServer.FalseValue = "";
		this.SelectServer.HeaderText = "SelectServer";
		this.SelectServer.Name = "SelectServer";
		this.SelectServer.Resizable = DataGridViewTriState.True;
		this.SelectServer.TrueValue = "";
		this.SelectServer.Width = 39;
		// 
		// Column5
		// 
		this.Column5.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
		this.Column5.HeaderText = "Source";
		this.Column5.Name = "Column5";
		this.Column5.ReadOnly = true;
		this.Column5.Width = 82;
		// 
		// Column6
		// 
		this.Column6.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		this.Column6.HeaderText = "Provided Value";
		this.Column6.Name = "Column6";
		this.Column6.ReadOnly = true;
		// 
		// textBoxHost
		// 
		this.keyTextBox.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
		this.keyTextBox.BorderStyle = BorderStyle.FixedSingle;
		this.keyTextBox.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		this.keyTextBox.Location = new Point(184, 191);
		this.keyTextBox.Name = "textBoxHost";
		this.keyTextBox.Size = new Size(182, 172);
		this.keyTextBox.TabIndex = 4;
		// 
		// textBoxUsername
		// 
		this.descriptionTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right)));
		this.descriptionTextBox.BorderStyle = BorderStyle.FixedSingle;
		this.descriptionTextBox.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		this.descriptionTextBox.Location = new Point(184, 40);
		this.descriptionTextBox.Margin = new Padding(2);
		this.descriptionTextBox.Multiline = true;
		this.descriptionTextBox.Name = "textBoxUsername";
		this.descriptionTextBox.Size = new Size(185, 193);
		this.descriptionTextBox.TabIndex = 2;
		this.descriptionTextBox.Text = "Anonymous";
		this.descriptionTextBox.Enter += textBox1_Enter;
		this.descriptionTextBox.Leave += textBox1_Leave;
		// 
		// lblStatus
		// 
		this.buttonStatus.AutoSize = true;
		this.buttonStatus.BackColor = Color.White;
		this.buttonStatus.BorderStyle = BorderStyle.FixedSingle;
		this.buttonStatus.ForeColor = Color.FromArgb(0, 19, 20);
		this.buttonStatus.Location = new Point(111, 78);
		this.buttonStatus.Margin = new Padding(2, 0, 2, 0);
		this.buttonStatus.Name = "lblStatus";
		this.buttonStatus.Padding = new Padding(6, 3, 6, 3);
		this.buttonStatus.Size = new Size(114, 13);
		this.buttonStatus.TabIndex = 78;
		this.buttonStatus.Text = "Screen Information";
		this.buttonStatus.Click += this.viewConnectionInformationButton_Click;
		// 
		// textBoxStatus
		// 
		this.textBoxStatus.BackColor = SystemColors.Window;
		this.textBoxStatus.BorderStyle = BorderStyle.None;
		this.textBoxStatus.DetectUrls = false;
		this.textBoxStatus.Dock = DockStyle.Fill;
		this.textBoxStatus.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		this.textBoxStatus.Location = new Point(0, 0);
		this.textBoxStatus.Margin = new Padding(2);
		this.textBoxStatus.Name = "textBoxStatus";
		this.textBoxStatus.ReadOnly = true;
		this.textBoxStatus.Size = new Size(186, 187);
		this.textBoxStatus.TabIndex = 9;
		this.textBoxStatus.Text = "";
		this.textBoxStatus.WordWrap = false;
		// 
		// panelForeground
		// 
		this.panelForeground.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
				| AnchorStyles.Left)
				| AnchorStyles.Right)));
		this.panelForeground.BackColor = Color.White;
		this.panelForeground.BorderStyle = BorderStyle.FixedSingle;
		this.panelForeground.Controls.Add(this.textBoxStatus);
		this.panelForeground.Controls.Add(this.button1);
		this.panelForeground.Location = new Point(78, 40);
		this.panelForeground.Margin = new Padding(2);
		this.panelForeground.Name = "panelForeground";
		this.panelForeground.Size = new Size(188, 189);
		this.panelForeground.TabIndex = 14;

		// 
		// lblPresetName
		// 
		this.semiLabelHavePreset.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
		this.semiLabelHavePreset.AutoSize = true;
		this.semiLabelHavePreset.BackColor = Color.FromArgb(0, 19, 20);
		this.semiLabelHavePreset.BorderStyle = BorderStyle.FixedSingle;
		this.semiLabelHavePreset.ForeColor = Color.White;
		this.semiLabelHavePreset.Location = new Point(184, 78);
		this.semiLabelHavePreset.Margin = new Padding(2, 0, 2, 0);
		this.semiLabelHavePreset.Name = "lblPresetName";
		this.semiLabelHavePreset.Padding = new Padding(6, 3, 6, 3);
		this.semiLabelHavePreset.Size = new Size(196, 13);
		this.semiLabelHavePreset.TabIndex = 15;
		this.semiLabelHavePreset.Text = "Preset Name:                                     ";

		// 
		// labelHost
		// 
		this.semiLabelUserProvidedHost.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
		this.semiLabelUserProvidedHost.AutoSize = true;
		this.semiLabelUserProvidedHost.BackColor = Color.FromArgb(0, 19, 20);
		this.semiLabelUserProvidedHost.BorderStyle = BorderStyle.FixedSingle;
		this.semiLabelUserProvidedHost.ForeColor = Color.White;
		this.semiLabelUserProvidedHost.Location = new Point(184, 197);
		this.semiLabelUserProvidedHost.Margin = new Padding(2, 0, 2, 0);
		this.semiLabelUserProvidedHost.Name = "labelHost";
		this.semiLabelUserProvidedHost.Padding = new Padding(6, 3, 6, 3);
		this.semiLabelUserProvidedHost.Size = new Size(198, 13);
		this.semiLabelUserProvidedHost.TabIndex = 16;
		this.semiLabelUserProvidedHost.Text = "Host description (will be reported):    ";
		// 
		// panel3
		// 
		this.textboxPanel.BackColor = Color.FromArgb(0, 19, 20);
		this.textboxPanel.Dock = DockStyle.Bottom;
		this.textboxPanel.Location = new Point(0, 199);
		this.textboxPanel.Margin = new Padding(2);
		this.textboxPanel.Name = "panel3";
		this.textboxPanel.Size = new Size(584, 5);
		this.textboxPanel.TabIndex = 201;
		// 
		// btnDismiss
		// 
		this.button1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
		this.button1.BackColor = SystemColors.Control;
		this.button1.DialogResult = DialogResult.Cancel;
		this.button1.FlatAppearance.BorderColor = Color.Black;
		this.button1.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		this.button1.ForeColor = SystemColors.ControlText;
		this.button1.Location = new Point(202, 203);
		this.button1.Margin = new Padding(2);
		this.button1.Name = "btnDismiss";
		this.button1.Size = new Size(204, 14);
		this.button1.TabIndex = 14;
		this.button1.TabStop = false;
		this.button1.Text = "Dismiss - will revert failure";
		this.button1.UseVisualStyleBackColor = false;
		// 
		// BugReportForm
		// 
		this.AutoScaleDimensions = new SizeF(7F, 14F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.CancelButton = this.button1;
		this.ClientSize = new Size(584, 563);
		this.Controls.Add(this.textboxPanel);
		this.Controls.Add(this.semiLabelUserProvidedHost);
		this.Controls.Add(this.semiLabelHavePreset);
		this.Controls.Add(this.buttonStatus);
		this.Controls.Add( this.buttonVewConnInfo );
		this.Controls.Add( this.keyTextBox );
		this.Controls.Add( this.labelHaveUpdates );
		this.Controls.Add( this.contactSupprortButton );
		this.Controls.Add( this.descriptionTextBox );
		this.Controls.Add( this.panelForeground );
		this.Controls.Add( this.resultsGrid );
		this.Margin = new Padding(2);
		this.MinimumSize = new Size(600, 500);
		this.Name = "BugReportForm";
		this.ShowIcon = false;
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = "Exception caught";
		this.TopMost = true;
		((ISupportInitialize)this.resultsGrid).EndInit();
		this.panelForeground.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();

	}
	private System.ComponentModel.IContainer components = null;
	private Button contactSupprortButton;
	private Label labelHaveUpdates;
	private Label buttonVewConnInfo;
	protected DataGridView resultsGrid;
	private DataGridViewCheckBoxColumn SelectServer;
	private DataGridViewTextBoxColumn Column5;
	private DataGridViewTextBoxColumn Column6;
	protected TextBox keyTextBox;
	protected TextBox descriptionTextBox;
	private Label buttonStatus;
	private RichTextBox textBoxStatus;
	private Panel panelForeground;
	private Label semiLabelUserProvidedHost;
	private Label semiLabelHavePreset;

	private Panel textboxPanel;
	private Button button1;
	private DateTime mActualUtcNow;
	private string mBuiltInUsername;
	/// <summary>
	/// True only when an update notice was filled in; the focus handlers read it to decide whether
	/// to toggle the notice.
	/// </summary>
	private bool mIsPresetVisibleState;
}
