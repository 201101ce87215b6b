/*
 * Lets the user enter a description and a title and turns them, with the rows of a three-column
 * grid, into an XML string that the export button passes to d, closing the form when d returns
 * true. ValidateDescription runs first and puts a message on a dark red background in place of an
 * empty description. DescriptionTextBox_Enter clears that state on focus, so the two methods use
 * the background colour as a shared flag. BuildXml writes the header elements and calls WriteItems
 * for the grid rows. Every method except Dispose and the static constructor wraps its body in the
 * same PostSharp aspect pattern: OnEntry, then OnException with a FlowBehavior switch on failure,
 * and OnExit in finally.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

internal sealed partial class ExportForm : System.Windows.Forms.Form
{
	/// <summary>
	/// Disposed in Dispose only when it is not null.
	/// </summary>
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Button exportButton;
	private System.Windows.Forms.Label secondaryTabLabel;
	protected System.Windows.Forms.TextBox TitleTextBox;
	private System.Windows.Forms.Label titleLabel;
	private System.Windows.Forms.Label primaryTabLabel;
	/// <summary>
	/// WriteItems reads its cells by index, so the column order set in InitializeComponent decides
	/// which cells it reads.
	/// </summary>
	protected System.Windows.Forms.DataGridView ItemsGrid;
	private System.Windows.Forms.DataGridViewCheckBoxColumn includeColumn;
	private System.Windows.Forms.DataGridViewTextBoxColumn nameColumn;
	private System.Windows.Forms.DataGridViewTextBoxColumn valueColumn;
	/// <summary>
	/// Its BackColor doubles as the validation state: DarkRed means it holds the error message, not
	/// user text.
	/// </summary>
	private System.Windows.Forms.RichTextBox descriptionTextBox;
	private System.Windows.Forms.Panel descriptionPanel;
	private System.Windows.Forms.Panel bottomPanel;

	static ExportForm()
	{
		EditorEventAspects.Placeholder();
	}

	private string BuildXml()
	{
		string result = default(string);
		// The shared MethodExecutionArgs carries the exception and FlowBehavior from OnException
		// back into this method, and it reaches OnExit on every path.
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, Arguments.Empty);
		EditorEventAspects.StartAspect.OnEntry(methodExecutionArgs);
		try
		{
			StringBuilder stringBuilder = new StringBuilder();
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.OmitXmlDeclaration = ConstantLookup.GetInt(1) != 0;
			// XmlWriter buffers its output, and disposing it at the end of the using block flushes
			// it into stringBuilder. ToString is therefore called only after the block.
			using (XmlWriter xmlWriter = XmlWriter.Create(stringBuilder, settings))
			{
				xmlWriter.WriteStartElement(StringTable.fi(57389));
				DateTime utcNow = DateTime.UtcNow;
				// The timestamp is UTC, so the exported time does not depend on the machine's time
				// zone.
				xmlWriter.WriteElementString(StringTable.fi(57403), utcNow.ToString(StringTable.fi(57807)));
				xmlWriter.WriteElementString(StringTable.fi(57819), Assembly.GetExecutingAssembly().FullName);
				xmlWriter.WriteElementString(StringTable.fi(57396), descriptionTextBox.Text);
				xmlWriter.WriteElementString(StringTable.fi(57846), TitleTextBox.Text);
				// Item elements must be written before WriteEndElement so that they nest inside
				// the root element.
				WriteItems(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			result = stringBuilder.ToString();
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			EditorEventAspects.StartAspect.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			// Continue swallows the exception, and the method returns the default null result.
			case FlowBehavior.Continue:
				methodExecutionArgs.Exception = null;
				break;
			// Return lets the aspect supply the result through ReturnValue, which must be a string
			// or the cast throws.
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				result = (string)methodExecutionArgs.ReturnValue;
				break;
			case FlowBehavior.ThrowException:
				// Rethrows the exception held in the args, which OnException may have replaced;
				// the bare throw in default keeps the original stack trace.
				throw methodExecutionArgs.Exception;
			default:
				throw;
			}
		}
		finally
		{
			EditorEventAspects.StartAspect.OnExit(methodExecutionArgs);
		}
		return result;
	}

	private void WriteItems(XmlWriter writer)
	{
		Arguments<XmlWriter> arguments = new Arguments<XmlWriter>();
		arguments.Arg0 = writer;
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, arguments);
		EditorEventAspects.StopAspect.OnEntry(methodExecutionArgs);
		try
		{
			writer.WriteStartElement(StringTable.fi(57852));
			// Every row yields one element, whether it matches or not. Rows that fail the cell
			// test get an empty element, not an omitted one.
			foreach (DataGridViewRow dataGridViewRow in ItemsGrid.Rows)
			{
				// A null cell Value makes ToString throw, and WriteElementString throws on a name
				// that is not a valid XML name. Either error goes to OnException.
				string text = dataGridViewRow.Cells[ConstantLookup.GetInt(1)].Value.ToString().Replace(StringTable.fi(57741), "");
				string text2 = "";
				if (dataGridViewRow.Cells[ConstantLookup.GetInt(0)].Value.ToString() == StringTable.fi(57743))
				{
					text2 = dataGridViewRow.Cells[ConstantLookup.GetInt(4)].Value.ToString();
				}
				writer.WriteElementString(text, text2);
			}
			writer.WriteEndElement();
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			EditorEventAspects.StopAspect.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			// In a void method, Continue and Return both just leave after clearing the exception.
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			default:
				throw;
			}
		}
		finally
		{
			EditorEventAspects.StopAspect.OnExit(methodExecutionArgs);
		}
	}

	private bool ValidateDescription()
	{
		bool result = default(bool);
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, Arguments.Empty);
		EditorEventAspects.ResumeAspect.OnEntry(methodExecutionArgs);
		try
		{
			// The DarkRed test makes the check fail again when the box still shows the earlier
			// message, even though that text is not blank.
			if (descriptionTextBox.Text.Trim().Length == 0 || descriptionTextBox.BackColor == Color.DarkRed)
			{
				descriptionTextBox.ForeColor = Color.White;
				descriptionTextBox.BackColor = Color.DarkRed;
				descriptionTextBox.Text = StringTable.fi(58100);
				// Both branches take their flag from ConstantLookup, not from a literal.
				result = ConstantLookup.GetInt(0) != 0;
			}
			else
			{
				result = ConstantLookup.GetInt(1) != 0;
			}
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			EditorEventAspects.ResumeAspect.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Continue:
				methodExecutionArgs.Exception = null;
				break;
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				result = (bool)methodExecutionArgs.ReturnValue;
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			default:
				throw;
			}
		}
		finally
		{
			EditorEventAspects.ResumeAspect.OnExit(methodExecutionArgs);
		}
		return result;
	}

	private void ExportButton_Click(object sender, EventArgs e)
	{
		Arguments<object, EventArgs> arguments = new Arguments<object, EventArgs>();
		arguments.Arg0 = sender;
		arguments.Arg1 = e;
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, arguments);
		EditorEventAspects.ConnectAspect.OnEntry(methodExecutionArgs);
		try
		{
			// Builds the XML only after validation passes. The form stays open when validation
			// fails or d returns false.
			if (ValidateDescription())
			{
				string text = BuildXml();
				if (d(text))
				{
					Close();
				}
			}
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			EditorEventAspects.ConnectAspect.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			default:
				throw;
			}
		}
		finally
		{
			EditorEventAspects.ConnectAspect.OnExit(methodExecutionArgs);
		}
	}

	private void DescriptionTextBox_Enter(object sender, EventArgs e)
	{
		Arguments<object, EventArgs> arguments = new Arguments<object, EventArgs>();
		arguments.Arg0 = sender;
		arguments.Arg1 = e;
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, arguments);
		EditorEventAspects.DisconnectAspect.OnEntry(methodExecutionArgs);
		try
		{
			// The as cast gives null for a sender that is not a RichTextBox, and the next line
			// then throws. InitializeComponent wires this handler only to descriptionTextBox.
			RichTextBox richTextBox = sender as RichTextBox;
			// Clears the error message only in the DarkRed state, so text the user has typed is
			// kept.
			if (richTextBox.BackColor == Color.DarkRed)
			{
				richTextBox.BackColor = Color.White;
				richTextBox.ForeColor = Color.Black;
				richTextBox.Text = "";
			}
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			EditorEventAspects.DisconnectAspect.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			default:
				throw;
			}
		}
		finally
		{
			EditorEventAspects.DisconnectAspect.OnExit(methodExecutionArgs);
		}
	}

	private void ExportForm_Shown(object sender, EventArgs e)
	{
		Arguments<object, EventArgs> arguments = new Arguments<object, EventArgs>();
		arguments.Arg0 = sender;
		arguments.Arg1 = e;
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, arguments);
		EditorEventAspects.SendAspect.OnEntry(methodExecutionArgs);
		try
		{
			// Puts focus on the description box so the user can type it first.
			descriptionTextBox.Focus();
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			EditorEventAspects.SendAspect.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			default:
				throw;
			}
		}
		finally
		{
			EditorEventAspects.SendAspect.OnExit(methodExecutionArgs);
		}
	}

	private void ExportForm_KeyUp(object sender, KeyEventArgs e)
	{
		Arguments<object, KeyEventArgs> arguments = new Arguments<object, KeyEventArgs>();
		arguments.Arg0 = sender;
		arguments.Arg1 = e;
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, arguments);
		EditorEventAspects.ReceiveAspect.OnEntry(methodExecutionArgs);
		try
		{
			// This handler gets keys typed into child controls because InitializeComponent sets
			// KeyPreview on the form.
			if ((int)e.KeyCode == ConstantLookup.GetInt(143))
			{
				// The dialog result is set before Close so that the caller of ShowDialog can read
				// it.
				base.DialogResult = (DialogResult)ConstantLookup.GetInt(4);
				Close();
			}
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			EditorEventAspects.ReceiveAspect.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			default:
				throw;
			}
		}
		finally
		{
			EditorEventAspects.ReceiveAspect.OnExit(methodExecutionArgs);
		}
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
	/// Builds and wires the controls between BeginInit/SuspendLayout and EndInit/ResumeLayout, so
	/// layout is computed once at the end. ItemsGrid and descriptionPanel get their location and
	/// size from the same lookups, so they occupy the same area. The checkbox column's TrueValue
	/// and FalseValue are strings, so the cell values that WriteItems compares are strings.
	/// </summary>
	private void InitializeComponent()
	{
		DataGridViewCellStyle dataGridViewCellStyle;
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, Arguments.Empty);
		EditorEventAspects.ReadAspect.OnEntry(methodExecutionArgs);
		try
		{
			dataGridViewCellStyle = new DataGridViewCellStyle();
			exportButton = new Button();
			secondaryTabLabel = new Label();
			TitleTextBox = new TextBox();
			titleLabel = new Label();
			primaryTabLabel = new Label();
			ItemsGrid = new DataGridView();
			includeColumn = new DataGridViewCheckBoxColumn();
			nameColumn = new DataGridViewTextBoxColumn();
			valueColumn = new DataGridViewTextBoxColumn();
			descriptionTextBox = new RichTextBox();
			descriptionPanel = new Panel();
			bottomPanel = new Panel();
			((ISupportInitialize)ItemsGrid).BeginInit();
			descriptionPanel.SuspendLayout();
			SuspendLayout();
			exportButton.Anchor = (AnchorStyles)ConstantLookup.GetInt(32);
			exportButton.BackColor = SystemColors.Control;
			exportButton.FlatAppearance.BorderColor = Color.Black;
			exportButton.Font = new Font(StringTable.fi(57986), ConstantLookup.GetFloat(13), FontStyle.Regular, GraphicsUnit.Point, (byte)ConstantLookup.GetInt(57));
			exportButton.ForeColor = SystemColors.ControlText;
			exportButton.Location = new Point(ConstantLookup.GetInt(534), ConstantLookup.GetInt(535));
			exportButton.Margin = new Padding(ConstantLookup.GetInt(4));
			exportButton.Name = StringTable.fi(58009);
			exportButton.Size = new Size(ConstantLookup.GetInt(55), ConstantLookup.GetInt(97));
			exportButton.TabIndex = ConstantLookup.GetInt(4);
			exportButton.Text = StringTable.fi(58017);
			exportButton.UseVisualStyleBackColor = (ConstantLookup.GetInt(0) != 0);
			exportButton.Click += ExportButton_Click;
			secondaryTabLabel.AutoSize = (ConstantLookup.GetInt(1) != 0);
			secondaryTabLabel.BackColor = Color.White;
			secondaryTabLabel.BorderStyle = BorderStyle.FixedSingle;
			secondaryTabLabel.ForeColor = Color.FromArgb(ConstantLookup.GetInt(0), ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
			secondaryTabLabel.Location = new Point(ConstantLookup.GetInt(74), ConstantLookup.GetInt(44));
			secondaryTabLabel.Margin = new Padding(ConstantLookup.GetInt(4), ConstantLookup.GetInt(0), ConstantLookup.GetInt(4), ConstantLookup.GetInt(0));
			secondaryTabLabel.Name = StringTable.fi(58028);
			secondaryTabLabel.Padding = new Padding(ConstantLookup.GetInt(41), ConstantLookup.GetInt(8), ConstantLookup.GetInt(41), ConstantLookup.GetInt(8));
			secondaryTabLabel.Size = new Size(ConstantLookup.GetInt(475), ConstantLookup.GetInt(53));
			secondaryTabLabel.TabIndex = ConstantLookup.GetInt(84);
			secondaryTabLabel.Text = StringTable.fi(58037);
			secondaryTabLabel.Click += g;
			TitleTextBox.Anchor = (AnchorStyles)ConstantLookup.GetInt(47);
			TitleTextBox.BorderStyle = BorderStyle.FixedSingle;
			TitleTextBox.Font = new Font(StringTable.fi(57986), ConstantLookup.GetFloat(9), FontStyle.Regular, GraphicsUnit.Point, (byte)ConstantLookup.GetInt(57));
			TitleTextBox.Location = new Point(ConstantLookup.GetInt(44), ConstantLookup.GetInt(536));
			TitleTextBox.Name = StringTable.fi(57926);
			TitleTextBox.Size = new Size(ConstantLookup.GetInt(537), ConstantLookup.GetInt(39));
			TitleTextBox.TabIndex = ConstantLookup.GetInt(1);
			titleLabel.Anchor = (AnchorStyles)ConstantLookup.GetInt(41);
			titleLabel.AutoSize = (ConstantLookup.GetInt(1) != 0);
			titleLabel.BackColor = Color.FromArgb(ConstantLookup.GetInt(0), ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
			titleLabel.BorderStyle = BorderStyle.FixedSingle;
			titleLabel.ForeColor = Color.White;
			titleLabel.Location = new Point(ConstantLookup.GetInt(44), ConstantLookup.GetInt(538));
			titleLabel.Margin = new Padding(ConstantLookup.GetInt(4), ConstantLookup.GetInt(0), ConstantLookup.GetInt(4), ConstantLookup.GetInt(0));
			titleLabel.Name = StringTable.fi(57929);
			titleLabel.Padding = new Padding(ConstantLookup.GetInt(41), ConstantLookup.GetInt(8), ConstantLookup.GetInt(41), ConstantLookup.GetInt(8));
			titleLabel.Size = new Size(ConstantLookup.GetInt(336), ConstantLookup.GetInt(53));
			titleLabel.TabIndex = ConstantLookup.GetInt(262);
			titleLabel.Text = StringTable.fi(57942);
			primaryTabLabel.AutoSize = (ConstantLookup.GetInt(1) != 0);
			primaryTabLabel.BackColor = Color.FromArgb(ConstantLookup.GetInt(0), ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
			primaryTabLabel.BorderStyle = BorderStyle.FixedSingle;
			primaryTabLabel.ForeColor = Color.White;
			primaryTabLabel.Location = new Point(ConstantLookup.GetInt(44), ConstantLookup.GetInt(44));
			primaryTabLabel.Margin = new Padding(ConstantLookup.GetInt(4), ConstantLookup.GetInt(0), ConstantLookup.GetInt(4), ConstantLookup.GetInt(0));
			primaryTabLabel.Name = StringTable.fi(57946);
			primaryTabLabel.Padding = new Padding(ConstantLookup.GetInt(41), ConstantLookup.GetInt(8), ConstantLookup.GetInt(41), ConstantLookup.GetInt(8));
			primaryTabLabel.Size = new Size(ConstantLookup.GetInt(150), ConstantLookup.GetInt(53));
			primaryTabLabel.TabIndex = ConstantLookup.GetInt(110);
			primaryTabLabel.Text = StringTable.fi(57955);
			primaryTabLabel.Click += f;
			ItemsGrid.AllowUserToAddRows = (ConstantLookup.GetInt(0) != 0);
			ItemsGrid.AllowUserToDeleteRows = (ConstantLookup.GetInt(0) != 0);
			ItemsGrid.AllowUserToResizeRows = (ConstantLookup.GetInt(0) != 0);
			ItemsGrid.Anchor = (AnchorStyles)ConstantLookup.GetInt(24);
			ItemsGrid.BackgroundColor = Color.White;
			ItemsGrid.ColumnHeadersBorderStyle = (DataGridViewHeaderBorderStyle)ConstantLookup.GetInt(7);
			dataGridViewCellStyle.Alignment = (DataGridViewContentAlignment)ConstantLookup.GetInt(27);
			dataGridViewCellStyle.BackColor = SystemColors.Control;
			dataGridViewCellStyle.Font = new Font(StringTable.fi(57986), ConstantLookup.GetFloat(0), FontStyle.Regular, GraphicsUnit.Point, (byte)ConstantLookup.GetInt(57));
			dataGridViewCellStyle.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
			ItemsGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
			ItemsGrid.ColumnHeadersHeight = ConstantLookup.GetInt(58);
			ItemsGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			ItemsGrid.Columns.AddRange(includeColumn, nameColumn, valueColumn);
			ItemsGrid.EnableHeadersVisualStyles = (ConstantLookup.GetInt(0) != 0);
			ItemsGrid.GridColor = Color.White;
			ItemsGrid.Location = new Point(ConstantLookup.GetInt(44), ConstantLookup.GetInt(40));
			ItemsGrid.Name = StringTable.fi(57962);
			ItemsGrid.RowHeadersVisible = (ConstantLookup.GetInt(0) != 0);
			ItemsGrid.RowTemplate.Height = ConstantLookup.GetInt(58);
			ItemsGrid.Size = new Size(ConstantLookup.GetInt(539), ConstantLookup.GetInt(288));
			ItemsGrid.TabIndex = ConstantLookup.GetInt(143);
			includeColumn.AutoSizeMode = (DataGridViewAutoSizeColumnMode)ConstantLookup.GetInt(4);
			includeColumn.FalseValue = StringTable.fi(57860);
			includeColumn.HeaderText = StringTable.fi(57862);
			includeColumn.Name = StringTable.fi(57862);
			includeColumn.Resizable = DataGridViewTriState.True;
			includeColumn.TrueValue = StringTable.fi(57870);
			includeColumn.Width = ConstantLookup.GetInt(215);
			nameColumn.AutoSizeMode = (DataGridViewAutoSizeColumnMode)ConstantLookup.GetInt(41);
			nameColumn.HeaderText = StringTable.fi(57864);
			nameColumn.Name = StringTable.fi(57879);
			nameColumn.ReadOnly = (ConstantLookup.GetInt(1) != 0);
			nameColumn.Width = ConstantLookup.GetInt(352);
			valueColumn.AutoSizeMode = (DataGridViewAutoSizeColumnMode)ConstantLookup.GetInt(27);
			valueColumn.HeaderText = StringTable.fi(57901);
			valueColumn.Name = StringTable.fi(57899);
			valueColumn.ReadOnly = (ConstantLookup.GetInt(1) != 0);
			descriptionTextBox.BackColor = Color.White;
			descriptionTextBox.BorderStyle = BorderStyle.None;
			descriptionTextBox.Dock = (DockStyle)ConstantLookup.GetInt(22);
			descriptionTextBox.Font = new Font(StringTable.fi(57986), ConstantLookup.GetFloat(13), FontStyle.Regular, GraphicsUnit.Point, (byte)ConstantLookup.GetInt(57));
			descriptionTextBox.Location = new Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(0));
			descriptionTextBox.Name = StringTable.fi(58304);
			descriptionTextBox.Size = new Size(ConstantLookup.GetInt(540), ConstantLookup.GetInt(541));
			descriptionTextBox.TabIndex = ConstantLookup.GetInt(0);
			descriptionTextBox.Text = "";
			descriptionTextBox.Enter += DescriptionTextBox_Enter;
			descriptionPanel.Anchor = (AnchorStyles)ConstantLookup.GetInt(24);
			descriptionPanel.BorderStyle = BorderStyle.FixedSingle;
			descriptionPanel.Controls.Add(descriptionTextBox);
			descriptionPanel.Location = new Point(ConstantLookup.GetInt(44), ConstantLookup.GetInt(40));
			descriptionPanel.Name = StringTable.fi(58324);
			descriptionPanel.Size = new Size(ConstantLookup.GetInt(539), ConstantLookup.GetInt(288));
			descriptionPanel.TabIndex = ConstantLookup.GetInt(79);
			bottomPanel.BackColor = Color.FromArgb(ConstantLookup.GetInt(0), ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
			bottomPanel.Dock = DockStyle.Bottom;
			bottomPanel.Location = new Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(542));
			bottomPanel.Margin = new Padding(ConstantLookup.GetInt(4));
			bottomPanel.Name = StringTable.fi(58328);
			bottomPanel.Size = new Size(ConstantLookup.GetInt(543), ConstantLookup.GetInt(22));
			bottomPanel.TabIndex = ConstantLookup.GetInt(58);
			AutoScaleDimensions = new SizeF(ConstantLookup.GetFloat(7), ConstantLookup.GetFloat(8));
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(ConstantLookup.GetInt(543), ConstantLookup.GetInt(544));
			Controls.Add(bottomPanel);
			Controls.Add(exportButton);
			Controls.Add(secondaryTabLabel);
			Controls.Add(TitleTextBox);
			Controls.Add(titleLabel);
			Controls.Add(primaryTabLabel);
			Controls.Add(descriptionPanel);
			Controls.Add(ItemsGrid);
			KeyPreview = (ConstantLookup.GetInt(1) != 0);
			Name = StringTable.fi(58337);
			ShowIcon = (ConstantLookup.GetInt(0) != 0);
			StartPosition = FormStartPosition.CenterScreen;
			Text = StringTable.fi(58352);
			Shown += ExportForm_Shown;
			KeyUp += ExportForm_KeyUp;
			((ISupportInitialize)ItemsGrid).EndInit();
			descriptionPanel.ResumeLayout(ConstantLookup.GetInt(0) != 0);
			ResumeLayout(ConstantLookup.GetInt(0) != 0);
			PerformLayout();
		}
		catch (Exception exception)
		{
			methodExecutionArgs.Exception = exception;
			EditorEventAspects.ReadAspect.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			default:
				throw;
			}
		}
		finally
		{
			EditorEventAspects.ReadAspect.OnExit(methodExecutionArgs);
		}
	}
}
