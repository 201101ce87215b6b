using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

internal sealed partial class PageExportForm : Form
{
	private bool isObjectMode;

	private List<StatementState> selectedEntries;

	private IContainer components;

	private Panel objectsPanel;

	private TextBox contentTextBox;

	private TextBox prologueTextBox;

	private Label tableOptionsLabel;

	private Panel exportFolderPanel;

	private Button browseFolderButton;

	private TextBox exportFolderTextBox;

	private Panel generateScriptPanel;

	private Button nextButton;

	private RadioButton smoRadioButton;

	private RadioButton bcpRadioButton;

	private Label multiplierLabel;

	private TextBox limitTextBox;

	private Panel dividerPanel;

	private CheckBox selectAllCheckBox;

	private Label selectAllLabel;

	private Label selectObjectsLabel;

	private CheckedListBox objectsListBox;

	private Button backButton;

	private RadioButton scriptingRadioButton;

	private RadioButton gitRadioButton;

	private CheckBox generateDataCheckBox;

	private void ApplyMode()
	{
		MethodExecutionArgs obj = new MethodExecutionArgs(null, Arguments.Empty);
		AspectMethodSet01.Aspect01.OnEntry(obj);
		try
		{
			selectedEntries = new List<StatementState>();
			generateScriptPanel.Visible = isObjectMode;
			objectsPanel.Visible = isObjectMode == false;
			smoRadioButton.Checked = isObjectMode;
			if (isObjectMode)
			{
				PopulateObjects();
				selectAllCheckBox.Checked = true;
			}
			else
			{
				UpdatePrologue();
				exportFolderPanel.Enabled = false;
			}
			FocusInput(isObjectMode);
		}
		catch (Exception ex)
		{
			obj.Exception = ex;
			AspectMethodSet01.Aspect01.OnException(obj);
			FlowBehavior flowBehavior = obj.FlowBehavior;
			if (flowBehavior == FlowBehavior.Default || flowBehavior == FlowBehavior.RethrowException)
			{
				throw;
			}
			if (flowBehavior != FlowBehavior.Continue && flowBehavior != FlowBehavior.Return)
			{
				if (flowBehavior != FlowBehavior.ThrowException)
				{
					throw;
				}
				throw obj.Exception;
			}
			obj.Exception = null;
		}
		finally
		{
			AspectMethodSet01.Aspect01.OnExit(obj);
		}
	}

	private void OnLimitLeave(object sender, EventArgs e)
	{
		MethodExecutionArgs obj = new MethodExecutionArgs(null, new Arguments<object, EventArgs>
		{
			Arg0 = sender,
			Arg1 = e
		});
		AspectMethodSet01.Aspect03.OnEntry(obj);
		try
		{
			TextBox textBox = sender as TextBox;
			if (ulong.TryParse(textBox.Text, out var result) == false)
			{
				textBox.Text = "0";
			}
		}
		catch (Exception ex)
		{
			obj.Exception = ex;
			AspectMethodSet01.Aspect03.OnException(obj);
			FlowBehavior flowBehavior = obj.FlowBehavior;
			if (flowBehavior == FlowBehavior.Default || flowBehavior == FlowBehavior.RethrowException)
			{
				throw;
			}
			if (flowBehavior != FlowBehavior.Continue && flowBehavior != FlowBehavior.Return)
			{
				if (flowBehavior != FlowBehavior.ThrowException)
				{
					throw;
				}
				throw obj.Exception;
			}
			obj.Exception = null;
		}
		finally
		{
			AspectMethodSet01.Aspect03.OnExit(obj);
		}
	}

	private void OnFormKeyDown(object sender, KeyEventArgs e)
	{
		MethodExecutionArgs obj = new MethodExecutionArgs(null, new Arguments<object, KeyEventArgs>
		{
			Arg0 = sender,
			Arg1 = e
		});
		AspectMethodSet01.Aspect04.OnEntry(obj);
		try
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter)
			{
				this.Accept();
			}
		}
		catch (Exception ex)
		{
			obj.Exception = ex;
			AspectMethodSet01.Aspect04.OnException(obj);
			FlowBehavior flowBehavior = obj.FlowBehavior;
			if (flowBehavior == FlowBehavior.Default || flowBehavior == FlowBehavior.RethrowException)
			{
				throw;
			}
			if (flowBehavior != FlowBehavior.Continue && flowBehavior != FlowBehavior.Return)
			{
				if (flowBehavior != FlowBehavior.ThrowException)
				{
					throw;
				}
				throw obj.Exception;
			}
			obj.Exception = null;
		}
		finally
		{
			AspectMethodSet01.Aspect04.OnExit(obj);
		}
	}

	private void Accept()
	{
		MethodExecutionArgs obj = new MethodExecutionArgs(null, Arguments.Empty);
		AspectMethodSet01.Aspect05.OnEntry(obj);
		try
		{
			if (smoRadioButton.Checked || this.gitRadioButton.Checked)
			{
				if (!Directory.Exists(this.GetFolderPath()))
				{
					MessageBox.Show(this, "Directory specified does not exist. Please specify a valid directory.", "Export Directory Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
			}
			if (isObjectMode && objectsListBox.CheckedItems.Count == 0)
			{
				MessageBox.Show("You must select at least one object to export in the Select Objects tab.");
				return;
			}
			foreach (object current in objectsListBox.CheckedItems)
			{
				selectedEntries.Add(current as StatementState);
			}
			DialogResult = DialogResult.OK;
			Close();
		}
		catch (Exception ex)
		{
			obj.Exception = ex;
			AspectMethodSet01.Aspect05.OnException(obj);
			FlowBehavior flowBehavior = obj.FlowBehavior;
			if (flowBehavior == FlowBehavior.Default || flowBehavior == FlowBehavior.RethrowException)
			{
				throw;
			}
			if (flowBehavior != FlowBehavior.Continue && flowBehavior != FlowBehavior.Return)
			{
				if (flowBehavior != FlowBehavior.ThrowException)
				{
					throw;
				}
				throw obj.Exception;
			}
			obj.Exception = null;
		}
		finally
		{
			AspectMethodSet01.Aspect05.OnExit(obj);
		}
	}

	public bool ShouldIncludeHeaders()
	{
		bool result = default(bool);
		MethodExecutionArgs obj = new MethodExecutionArgs(null, Arguments.Empty);
		AspectMethodSet01.Aspect06.OnEntry(obj);
		try
		{
			result = generateDataCheckBox.Checked;
		}
		catch (Exception ex)
		{
			obj.Exception = ex;
			AspectMethodSet01.Aspect06.OnException(obj);
			FlowBehavior flowBehavior = obj.FlowBehavior;
			if (flowBehavior == FlowBehavior.Default || flowBehavior == FlowBehavior.RethrowException)
			{
				throw;
			}
			if (flowBehavior != FlowBehavior.Continue && flowBehavior != FlowBehavior.Return)
			{
				if (flowBehavior != FlowBehavior.ThrowException)
				{
					throw;
				}
				throw obj.Exception;
			}
			obj.Exception = null;
		}
		finally
		{
			AspectMethodSet01.Aspect06.OnExit(obj);
		}
		return result;
	}

	public string GetContentText()
	{
		string text = default(string);
		MethodExecutionArgs obj = new MethodExecutionArgs(null, Arguments.Empty);
		AspectMethodSet01.Aspect07.OnEntry(obj);
		try
		{
			if (isObjectMode)
			{
				text = "";
			}
			else
			{
				text = contentTextBox.Text;
			}
		}
		catch (Exception ex)
		{
			obj.Exception = ex;
			AspectMethodSet01.Aspect07.OnException(obj);
			FlowBehavior flowBehavior = obj.FlowBehavior;
			if (flowBehavior == FlowBehavior.Default || flowBehavior == FlowBehavior.RethrowException)
			{
				throw;
			}
			if (flowBehavior != FlowBehavior.Continue && flowBehavior != FlowBehavior.Return)
			{
				if (flowBehavior != FlowBehavior.ThrowException)
				{
					throw;
				}
				throw obj.Exception;
			}
			obj.Exception = null;
		}
		finally
		{
			AspectMethodSet01.Aspect07.OnExit(obj);
		}
		return text;
	}

	public ulong GetNumber()
	{
		ulong result = default(ulong);
		MethodExecutionArgs obj = new MethodExecutionArgs(null, Arguments.Empty);
		AspectMethodSet01.Aspect08.OnEntry(obj);
		try
		{
			result = Convert.ToUInt64(limitTextBox.Text);
		}
		catch (Exception ex)
		{
			obj.Exception = ex;
			AspectMethodSet01.Aspect08.OnException(obj);
			FlowBehavior flowBehavior = obj.FlowBehavior;
			if (flowBehavior == FlowBehavior.Default || flowBehavior == FlowBehavior.RethrowException)
			{
				throw;
			}
			if (flowBehavior != FlowBehavior.Continue && flowBehavior != FlowBehavior.Return)
			{
				if (flowBehavior != FlowBehavior.ThrowException)
				{
					throw;
				}
				throw obj.Exception;
			}
			obj.Exception = null;
		}
		finally
		{
			AspectMethodSet01.Aspect08.OnExit(obj);
		}
		return result;
	}

	public string GetFolderPath()
	{
		string result = default(string);
		MethodExecutionArgs obj = new MethodExecutionArgs(null, Arguments.Empty);
		AspectMethodSet01.Aspect09.OnEntry(obj);
		try
		{
			result = exportFolderTextBox.Text;
		}
		catch (Exception ex)
		{
			obj.Exception = ex;
			AspectMethodSet01.Aspect09.OnException(obj);
			FlowBehavior flowBehavior = obj.FlowBehavior;
			if (flowBehavior == FlowBehavior.Default || flowBehavior == FlowBehavior.RethrowException)
			{
				throw;
			}
			if (flowBehavior != FlowBehavior.Continue && flowBehavior != FlowBehavior.Return)
			{
				if (flowBehavior != FlowBehavior.ThrowException)
				{
					throw;
				}
				throw obj.Exception;
			}
			obj.Exception = null;
		}
		finally
		{
			AspectMethodSet01.Aspect09.OnExit(obj);
		}
		return result;
	}

	public int GetSelectionMode()
	{
		int result = default(int);
		MethodExecutionArgs obj = new MethodExecutionArgs(null, Arguments.Empty);
		AspectMethodSet01.Aspect10.OnEntry(obj);
		try
		{
			if (bcpRadioButton.Checked)
			{
				result = 3;
			}
			else if (this.scriptingRadioButton.Checked)
			{
				result = 4;
			}
			else if (smoRadioButton.Checked)
			{
				result = 1;
			}
			else if (this.gitRadioButton.Checked)
			{
				result = 2;
			}
			else
			{
				result = 0;
			}
		}
		catch (Exception ex)
		{
			obj.Exception = ex;
			AspectMethodSet01.Aspect10.OnException(obj);
			FlowBehavior flowBehavior = obj.FlowBehavior;
			if (flowBehavior == FlowBehavior.Default || flowBehavior == FlowBehavior.RethrowException)
			{
				throw;
			}
			if (flowBehavior != FlowBehavior.Continue && flowBehavior != FlowBehavior.Return)
			{
				if (flowBehavior != FlowBehavior.ThrowException)
				{
					throw;
				}
				throw obj.Exception;
			}
			obj.Exception = null;
		}
		finally
		{
			AspectMethodSet01.Aspect10.OnExit(obj);
		}
		return result;
	}

	public List<StatementState> GetSelectedEntries()
	{
		List<StatementState> result = default(List<StatementState>);
		MethodExecutionArgs obj = new MethodExecutionArgs(null, Arguments.Empty);
		AspectMethodSet01.Aspect11.OnEntry(obj);
		try
		{
			result = selectedEntries;
		}
		catch (Exception ex)
		{
			obj.Exception = ex;
			AspectMethodSet01.Aspect11.OnException(obj);
			FlowBehavior flowBehavior = obj.FlowBehavior;
			if (flowBehavior == FlowBehavior.Default || flowBehavior == FlowBehavior.RethrowException)
			{
				throw;
			}
			if (flowBehavior != FlowBehavior.Continue && flowBehavior != FlowBehavior.Return)
			{
				if (flowBehavior != FlowBehavior.ThrowException)
				{
					throw;
				}
				throw obj.Exception;
			}
			obj.Exception = null;
		}
		finally
		{
			AspectMethodSet01.Aspect11.OnExit(obj);
		}
		return result;
	}

	private void OnBrowseFolderClick(object sender, EventArgs e)
	{
		MethodExecutionArgs obj = new MethodExecutionArgs(null, new Arguments<object, EventArgs>
		{
			Arg0 = sender,
			Arg1 = e
		});
		AspectMethodSet01.Aspect12.OnEntry(obj);
		try
		{
			using FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			folderBrowserDialog.ShowNewFolderButton = true;
			folderBrowserDialog.Description = "Select the folder for SSMS Tools Pack objects.";
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				exportFolderTextBox.Text = folderBrowserDialog.SelectedPath;
				nextButton.Enabled = true;
			}
		}
		catch (Exception ex)
		{
			obj.Exception = ex;
			AspectMethodSet01.Aspect12.OnException(obj);
			FlowBehavior flowBehavior = obj.FlowBehavior;
			if (flowBehavior == FlowBehavior.Default || flowBehavior == FlowBehavior.RethrowException)
			{
				throw;
			}
			if (flowBehavior != FlowBehavior.Continue && flowBehavior != FlowBehavior.Return)
			{
				if (flowBehavior != FlowBehavior.ThrowException)
				{
					throw;
				}
				throw obj.Exception;
			}
			obj.Exception = null;
		}
		finally
		{
			AspectMethodSet01.Aspect12.OnExit(obj);
		}
	}

	private void OnSmoCheckedChanged(object sender, EventArgs e)
	{
		MethodExecutionArgs obj = new MethodExecutionArgs(null, new Arguments<object, EventArgs>
		{
			Arg0 = sender,
			Arg1 = e
		});
		AspectMethodSet01.Aspect13.OnEntry(obj);
		try
		{
			bool isChecked = (sender as RadioButton).Checked;
			exportFolderPanel.Enabled = isChecked;
			FocusInput(isChecked);
		}
		catch (Exception ex)
		{
			obj.Exception = ex;
			AspectMethodSet01.Aspect13.OnException(obj);
			FlowBehavior flowBehavior = obj.FlowBehavior;
			if (flowBehavior == FlowBehavior.Default || flowBehavior == FlowBehavior.RethrowException)
			{
				throw;
			}
			if (flowBehavior != FlowBehavior.Continue && flowBehavior != FlowBehavior.Return)
			{
				if (flowBehavior != FlowBehavior.ThrowException)
				{
					throw;
				}
				throw obj.Exception;
			}
			obj.Exception = null;
		}
		finally
		{
			AspectMethodSet01.Aspect13.OnExit(obj);
		}
	}

	private void OnGitCheckedChanged(object sender, EventArgs e)
	{
		MethodExecutionArgs obj = new MethodExecutionArgs(null, new Arguments<object, EventArgs>
		{
			Arg0 = sender,
			Arg1 = e
		});
		AspectMethodSet01.Aspect14.OnEntry(obj);
		try
		{
			bool isChecked = (sender as RadioButton).Checked;
			exportFolderPanel.Enabled = isChecked;
			FocusInput(isChecked);
		}
		catch (Exception ex)
		{
			obj.Exception = ex;
			AspectMethodSet01.Aspect14.OnException(obj);
			FlowBehavior flowBehavior = obj.FlowBehavior;
			if (flowBehavior == FlowBehavior.Default || flowBehavior == FlowBehavior.RethrowException)
			{
				throw;
			}
			if (flowBehavior != FlowBehavior.Continue && flowBehavior != FlowBehavior.Return)
			{
				if (flowBehavior != FlowBehavior.ThrowException)
				{
					throw;
				}
				throw obj.Exception;
			}
			obj.Exception = null;
		}
		finally
		{
			AspectMethodSet01.Aspect14.OnExit(obj);
		}
	}

	private void FocusInput(bool folderMode)
	{
		MethodExecutionArgs obj = new MethodExecutionArgs(null, new Arguments<bool>
		{
			Arg0 = folderMode
		});
		AspectMethodSet01.Aspect15.OnEntry(obj);
		try
		{
			if (folderMode)
			{
				browseFolderButton.Focus();
			}
			else
			{
				contentTextBox.Focus();
			}
		}
		catch (Exception ex)
		{
			obj.Exception = ex;
			AspectMethodSet01.Aspect15.OnException(obj);
			FlowBehavior flowBehavior = obj.FlowBehavior;
			if (flowBehavior == FlowBehavior.Default || flowBehavior == FlowBehavior.RethrowException)
			{
				throw;
			}
			if (flowBehavior != FlowBehavior.Continue && flowBehavior != FlowBehavior.Return)
			{
				if (flowBehavior != FlowBehavior.ThrowException)
				{
					throw;
				}
				throw obj.Exception;
			}
			obj.Exception = null;
		}
		finally
		{
			AspectMethodSet01.Aspect15.OnExit(obj);
		}
	}

	private void OnSelectAllCheckedChanged(object sender, EventArgs e)
	{
		MethodExecutionArgs obj = new MethodExecutionArgs(null, new Arguments<object, EventArgs>
		{
			Arg0 = sender,
			Arg1 = e
		});
		AspectMethodSet01.Aspect16.OnEntry(obj);
		try
		{
			bool flag = (sender as CheckBox).Checked;
			for (int i = 0; i < objectsListBox.Items.Count; i++)
			{
				objectsListBox.SetItemChecked(i, flag);
			}
		}
		catch (Exception ex)
		{
			obj.Exception = ex;
			AspectMethodSet01.Aspect16.OnException(obj);
			FlowBehavior flowBehavior = obj.FlowBehavior;
			if (flowBehavior == FlowBehavior.Default || flowBehavior == FlowBehavior.RethrowException)
			{
				throw;
			}
			if (flowBehavior != FlowBehavior.Continue && flowBehavior != FlowBehavior.Return)
			{
				if (flowBehavior != FlowBehavior.ThrowException)
				{
					throw;
				}
				throw obj.Exception;
			}
			obj.Exception = null;
		}
		finally
		{
			AspectMethodSet01.Aspect16.OnExit(obj);
		}
	}

	private void OnNextClick(object sender, EventArgs e)
	{
		MethodExecutionArgs obj = new MethodExecutionArgs(null, new Arguments<object, EventArgs>
		{
			Arg0 = sender,
			Arg1 = e
		});
		AspectMethodSet01.Aspect17.OnEntry(obj);
		try
		{
			this.Accept();
		}
		catch (Exception ex)
		{
			obj.Exception = ex;
			AspectMethodSet01.Aspect17.OnException(obj);
			FlowBehavior flowBehavior = obj.FlowBehavior;
			if (flowBehavior == FlowBehavior.Default || flowBehavior == FlowBehavior.RethrowException)
			{
				throw;
			}
			if (flowBehavior != FlowBehavior.Continue && flowBehavior != FlowBehavior.Return)
			{
				if (flowBehavior != FlowBehavior.ThrowException)
				{
					throw;
				}
				throw obj.Exception;
			}
			obj.Exception = null;
		}
		finally
		{
			AspectMethodSet01.Aspect17.OnExit(obj);
		}
	}

	private void OnContentTextChanged(object sender, EventArgs e)
	{
		MethodExecutionArgs obj = new MethodExecutionArgs(null, new Arguments<object, EventArgs>
		{
			Arg0 = sender,
			Arg1 = e
		});
		AspectMethodSet01.Aspect18.OnEntry(obj);
		try
		{
			this.UpdatePrologue();
		}
		catch (Exception ex)
		{
			obj.Exception = ex;
			AspectMethodSet01.Aspect18.OnException(obj);
			FlowBehavior flowBehavior = obj.FlowBehavior;
			if (flowBehavior == FlowBehavior.Default || flowBehavior == FlowBehavior.RethrowException)
			{
				throw;
			}
			if (flowBehavior != FlowBehavior.Continue && flowBehavior != FlowBehavior.Return)
			{
				if (flowBehavior != FlowBehavior.ThrowException)
				{
					throw;
				}
				throw obj.Exception;
			}
			obj.Exception = null;
		}
		finally
		{
			AspectMethodSet01.Aspect18.OnExit(obj);
		}
	}

	private void UpdatePrologue()
	{
		MethodExecutionArgs obj = new MethodExecutionArgs(null, Arguments.Empty);
		AspectMethodSet01.Aspect19.OnEntry(obj);
		try
		{
			prologueTextBox.Text = "--" + limitTextBox.Text + "   " + contentTextBox.Text;
		}
		catch (Exception ex)
		{
			obj.Exception = ex;
			AspectMethodSet01.Aspect19.OnException(obj);
			FlowBehavior flowBehavior = obj.FlowBehavior;
			if (flowBehavior == FlowBehavior.Default || flowBehavior == FlowBehavior.RethrowException)
			{
				throw;
			}
			if (flowBehavior != FlowBehavior.Continue && flowBehavior != FlowBehavior.Return)
			{
				if (flowBehavior != FlowBehavior.ThrowException)
				{
					throw;
				}
				throw obj.Exception;
			}
			obj.Exception = null;
		}
		finally
		{
			AspectMethodSet01.Aspect19.OnExit(obj);
		}
	}

	private void OnLimitTextChanged(object sender, EventArgs e)
	{
		MethodExecutionArgs obj = new MethodExecutionArgs(null, new Arguments<object, EventArgs>
		{
			Arg0 = sender,
			Arg1 = e
		});
		AspectMethodSet01.Aspect20.OnEntry(obj);
		try
		{
			this.UpdatePrologue();
		}
		catch (Exception ex)
		{
			obj.Exception = ex;
			AspectMethodSet01.Aspect20.OnException(obj);
			FlowBehavior flowBehavior = obj.FlowBehavior;
			if (flowBehavior == FlowBehavior.Default || flowBehavior == FlowBehavior.RethrowException)
			{
				throw;
			}
			if (flowBehavior != FlowBehavior.Continue && flowBehavior != FlowBehavior.Return)
			{
				if (flowBehavior != FlowBehavior.ThrowException)
				{
					throw;
				}
				throw obj.Exception;
			}
			obj.Exception = null;
		}
		finally
		{
			AspectMethodSet01.Aspect20.OnExit(obj);
		}
	}

	private void OnBackClick(object sender, EventArgs e)
	{
		MethodExecutionArgs obj = new MethodExecutionArgs(null, new Arguments<object, EventArgs>
		{
			Arg0 = sender,
			Arg1 = e
		});
		AspectMethodSet01.Aspect21.OnEntry(obj);
		try
		{
			using SelmeTroSettingsDialog2 settingsDialog = new SelmeTroSettingsDialog2();
			settingsDialog.ShowDialog();
		}
		catch (Exception ex)
		{
			obj.Exception = ex;
			AspectMethodSet01.Aspect21.OnException(obj);
			FlowBehavior flowBehavior = obj.FlowBehavior;
			if (flowBehavior == FlowBehavior.Default || flowBehavior == FlowBehavior.RethrowException)
			{
				throw;
			}
			if (flowBehavior != FlowBehavior.Continue && flowBehavior != FlowBehavior.Return)
			{
				if (flowBehavior != FlowBehavior.ThrowException)
				{
					throw;
				}
				throw obj.Exception;
			}
			obj.Exception = null;
		}
		finally
		{
			AspectMethodSet01.Aspect21.OnExit(obj);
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

	private void InitializeComponent()
	{
		MethodExecutionArgs obj = new MethodExecutionArgs(null, Arguments.Empty);
		AspectMethodSet01.Aspect22.OnEntry(obj);
		try
		{
			objectsPanel = new Panel();
			contentTextBox = new TextBox();
			prologueTextBox = new TextBox();
			tableOptionsLabel = new Label();
			generateDataCheckBox = new CheckBox();
			exportFolderPanel = new Panel();
			browseFolderButton = new Button();
			exportFolderTextBox = new TextBox();
			generateScriptPanel = new Panel();
			selectAllCheckBox = new CheckBox();
			selectAllLabel = new Label();
			selectObjectsLabel = new Label();
			objectsListBox = new CheckedListBox();
			nextButton = new Button();
			smoRadioButton = new RadioButton();
			bcpRadioButton = new RadioButton();
			multiplierLabel = new Label();
			limitTextBox = new TextBox();
			dividerPanel = new Panel();
			backButton = new Button();
			scriptingRadioButton = new RadioButton();
			gitRadioButton = new RadioButton();
			objectsPanel.SuspendLayout();
			exportFolderPanel.SuspendLayout();
			generateScriptPanel.SuspendLayout();
			SuspendLayout();
			objectsPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			objectsPanel.Controls.Add(contentTextBox);
			objectsPanel.Controls.Add(prologueTextBox);
			objectsPanel.Controls.Add(tableOptionsLabel);
			objectsPanel.Controls.Add(generateDataCheckBox);
			objectsPanel.Location = new Point(12, 133);
			objectsPanel.Margin = new Padding(2);
			objectsPanel.Name = "pnlObjects";
			objectsPanel.Size = new Size(416, 477);
			objectsPanel.TabIndex = 87;
			contentTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			contentTextBox.BorderStyle = BorderStyle.FixedSingle;
			contentTextBox.Font = new Font("Microsoft Sans Serif", 9f);
			contentTextBox.Location = new Point(0, 76);
			contentTextBox.Margin = new Padding(3, 2, 3, 2);
			contentTextBox.Multiline = true;
			contentTextBox.Name = "txtFuncSp";
			contentTextBox.Size = new Size(416, 135);
			contentTextBox.TabIndex = 1;
			contentTextBox.TextChanged += OnContentTextChanged;
			prologueTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			prologueTextBox.BackColor = Color.Gainsboro;
			prologueTextBox.BorderStyle = BorderStyle.FixedSingle;
			prologueTextBox.Font = new Font("Microsoft Sans Serif", 9f);
			prologueTextBox.Location = new Point(0, 447);
			prologueTextBox.Margin = new Padding(3, 2, 3, 2);
			prologueTextBox.Multiline = true;
			prologueTextBox.Name = "txtPrologue";
			prologueTextBox.ReadOnly = true;
			prologueTextBox.Size = new Size(416, 93);
			prologueTextBox.TabIndex = 2;
			tableOptionsLabel.AutoSize = true;
			tableOptionsLabel.BackColor = SystemColors.Control;
			tableOptionsLabel.ForeColor = SystemColors.ControlText;
			tableOptionsLabel.Location = new Point(414, 0);
			tableOptionsLabel.Name = "label7";
			tableOptionsLabel.Size = new Size(214, 13);
			tableOptionsLabel.TabIndex = 1;
			tableOptionsLabel.Text = "Table Export Options";
			generateDataCheckBox.AutoSize = true;
			generateDataCheckBox.Location = new Point(478, 1);
			generateDataCheckBox.Name = "chkGenerateData";
			generateDataCheckBox.Size = new Size(272, 76);
			generateDataCheckBox.TabIndex = 3;
			generateDataCheckBox.Text = "Generate INSERT statements for table data";
			generateDataCheckBox.UseVisualStyleBackColor = true;
			exportFolderPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			exportFolderPanel.Controls.Add(browseFolderButton);
			exportFolderPanel.Controls.Add(exportFolderTextBox);
			exportFolderPanel.Location = new Point(199, 479);
			exportFolderPanel.Margin = new Padding(2);
			exportFolderPanel.Name = "pnl_export_folder";
			exportFolderPanel.Size = new Size(480, 63);
			exportFolderPanel.TabIndex = 63;
			browseFolderButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			browseFolderButton.BackgroundImageLayout = ImageLayout.None;
			browseFolderButton.FlatAppearance.BorderSize = 0;
			browseFolderButton.FlatAppearance.MouseDownBackColor = Color.White;
			browseFolderButton.FlatAppearance.MouseOverBackColor = Color.White;
			browseFolderButton.Font = new Font("Microsoft Sans Serif", 6f);
			browseFolderButton.Location = new Point(481, 1);
			browseFolderButton.Margin = new Padding(2);
			browseFolderButton.Name = "btn_export_folder";
			browseFolderButton.Size = new Size(146, 42);
			browseFolderButton.TabIndex = 8;
			browseFolderButton.Text = "Browse...";
			browseFolderButton.UseVisualStyleBackColor = true;
			browseFolderButton.Click += OnBrowseFolderClick;
			exportFolderTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			exportFolderTextBox.BackColor = SystemColors.Window;
			exportFolderTextBox.Location = new Point(2, 2);
			exportFolderTextBox.Margin = new Padding(3, 2, 3, 2);
			exportFolderTextBox.Name = "tbx_export_folder";
			exportFolderTextBox.Size = new Size(350, 22);
			exportFolderTextBox.TabIndex = 7;
			generateScriptPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			generateScriptPanel.Controls.Add(selectAllCheckBox);
			generateScriptPanel.Controls.Add(selectAllLabel);
			generateScriptPanel.Controls.Add(selectObjectsLabel);
			generateScriptPanel.Controls.Add(objectsListBox);
			generateScriptPanel.Location = new Point(12, 133);
			generateScriptPanel.Margin = new Padding(2);
			generateScriptPanel.Name = "pnl_GenScript";
			generateScriptPanel.Size = new Size(416, 477);
			generateScriptPanel.TabIndex = 42;
			selectAllCheckBox.AutoSize = true;
			selectAllCheckBox.BackColor = Color.White;
			selectAllCheckBox.FlatAppearance.BorderColor = Color.Black;
			selectAllCheckBox.Location = new Point(2, 92);
			selectAllCheckBox.Margin = new Padding(3, 2, 3, 2);
			selectAllCheckBox.Name = "checkBox1";
			selectAllCheckBox.Size = new Size(15, 14);
			selectAllCheckBox.TabIndex = 2;
			selectAllCheckBox.UseVisualStyleBackColor = false;
			selectAllCheckBox.CheckedChanged += OnSelectAllCheckedChanged;
			selectAllLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			selectAllLabel.BackColor = Color.White;
			selectAllLabel.BorderStyle = BorderStyle.FixedSingle;
			selectAllLabel.Location = new Point(0, 76);
			selectAllLabel.Margin = new Padding(2, 0, 2, 0);
			selectAllLabel.Name = "label8";
			selectAllLabel.Padding = new Padding(15, 0, 0, 0);
			selectAllLabel.Size = new Size(416, 76);
			selectAllLabel.TabIndex = 1;
			selectAllLabel.Text = "USE SSMS Tools Pack GENERATION?";
			selectAllLabel.TextAlign = ContentAlignment.MiddleLeft;
			selectObjectsLabel.AutoSize = true;
			selectObjectsLabel.BackColor = SystemColors.Control;
			selectObjectsLabel.ForeColor = SystemColors.ControlText;
			selectObjectsLabel.Location = new Point(414, 0);
			selectObjectsLabel.Name = "label11";
			selectObjectsLabel.Size = new Size(144, 13);
			selectObjectsLabel.TabIndex = 12;
			selectObjectsLabel.Text = "Select Objects";
			objectsListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			objectsListBox.BorderStyle = BorderStyle.FixedSingle;
			objectsListBox.CheckOnClick = true;
			objectsListBox.FormattingEnabled = true;
			objectsListBox.IntegralHeight = false;
			objectsListBox.Location = new Point(0, 48);
			objectsListBox.Margin = new Padding(3, 2, 3, 2);
			objectsListBox.Name = "CheckedListBox";
			objectsListBox.Size = new Size(416, 482);
			objectsListBox.TabIndex = 2;
			objectsListBox.ThreeDCheckBoxes = true;
			nextButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			nextButton.BackColor = SystemColors.Control;
			nextButton.Font = new Font("Microsoft Sans Serif", 6f);
			nextButton.ForeColor = SystemColors.ControlText;
			nextButton.ImageAlign = ContentAlignment.MiddleLeft;
			nextButton.Location = new Point(482, 141);
			nextButton.Margin = new Padding(2);
			nextButton.Name = "button1";
			nextButton.Size = new Size(483, 63);
			nextButton.TabIndex = 9;
			nextButton.Text = "Next >>";
			nextButton.UseVisualStyleBackColor = false;
			nextButton.Click += OnNextClick;
			smoRadioButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			smoRadioButton.AutoSize = true;
			smoRadioButton.Location = new Point(12, 484);
			smoRadioButton.Margin = new Padding(3, 2, 3, 2);
			smoRadioButton.Name = "radioButton1";
			smoRadioButton.Size = new Size(462, 76);
			smoRadioButton.TabIndex = 5;
			smoRadioButton.Text = "Export using SMO (ONLY generates tables w/ StopWatch Refresh Property set to 0)";
			smoRadioButton.UseVisualStyleBackColor = true;
			smoRadioButton.CheckedChanged += OnSmoCheckedChanged;
			bcpRadioButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			bcpRadioButton.AutoSize = true;
			bcpRadioButton.Checked = true;
			bcpRadioButton.Location = new Point(12, 485);
			bcpRadioButton.Margin = new Padding(3, 2, 3, 2);
			bcpRadioButton.Name = "radioButton1";
			bcpRadioButton.Size = new Size(486, 76);
			bcpRadioButton.TabIndex = 4;
			bcpRadioButton.TabStop = true;
			bcpRadioButton.Text = "Export using BCP utility (Bulk Copy Program => Creates TXT file)";
			bcpRadioButton.UseVisualStyleBackColor = true;
			multiplierLabel.AutoSize = true;
			multiplierLabel.BackColor = SystemColors.Control;
			multiplierLabel.ForeColor = SystemColors.ControlText;
			multiplierLabel.Location = new Point(106, 15);
			multiplierLabel.Name = "label10";
			multiplierLabel.Size = new Size(41, 13);
			multiplierLabel.TabIndex = 122;
			multiplierLabel.Text = "x10";
			limitTextBox.Location = new Point(12, 12);
			limitTextBox.Margin = new Padding(3, 2, 3, 2);
			limitTextBox.Name = "txtLimit";
			limitTextBox.Size = new Size(93, 22);
			limitTextBox.TabIndex = 0;
			limitTextBox.Text = "1500";
			limitTextBox.TextChanged += OnLimitTextChanged;
			limitTextBox.Leave += OnLimitLeave;
			dividerPanel.BackColor = Color.FromArgb(0, 107, 128);
			dividerPanel.Dock = DockStyle.Bottom;
			dividerPanel.Location = new Point(0, 129);
			dividerPanel.Margin = new Padding(2);
			dividerPanel.Name = "divider2";
			dividerPanel.Size = new Size(487, 5);
			dividerPanel.TabIndex = 217;
			backButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			backButton.BackColor = SystemColors.Control;
			backButton.Font = new Font("Microsoft Sans Serif", 6f);
			backButton.ForeColor = SystemColors.ControlText;
			backButton.ImageAlign = ContentAlignment.MiddleLeft;
			backButton.Location = new Point(488, 12);
			backButton.Margin = new Padding(2);
			backButton.Name = "button2";
			backButton.Size = new Size(344, 63);
			backButton.TabIndex = 10;
			backButton.Text = "Back";
			backButton.UseVisualStyleBackColor = false;
			backButton.Click += OnBackClick;
			scriptingRadioButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			scriptingRadioButton.AutoSize = true;
			scriptingRadioButton.Location = new Point(12, 158);
			scriptingRadioButton.Margin = new Padding(3, 2, 3, 2);
			scriptingRadioButton.Name = "radioButton2";
			scriptingRadioButton.Size = new Size(489, 76);
			scriptingRadioButton.TabIndex = 3;
			scriptingRadioButton.Text = "Export using SSMS Scripting (Object will have @Refresh=0 on server)";
			scriptingRadioButton.UseVisualStyleBackColor = true;
			gitRadioButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			gitRadioButton.AutoSize = true;
			gitRadioButton.Location = new Point(97, 484);
			gitRadioButton.Margin = new Padding(3, 2, 3, 2);
			gitRadioButton.Name = "radioButton3";
			gitRadioButton.Size = new Size(336, 76);
			gitRadioButton.TabIndex = 44;
			gitRadioButton.Text = "Connect to Git repository";
			gitRadioButton.UseVisualStyleBackColor = true;
			gitRadioButton.CheckedChanged += OnGitCheckedChanged;
			base.AutoScaleDimensions = new SizeF(7f, 15f);
			base.AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(487, 103);
			base.Controls.Add(gitRadioButton);
			base.Controls.Add(scriptingRadioButton);
			base.Controls.Add(backButton);
			base.Controls.Add(dividerPanel);
			base.Controls.Add(exportFolderPanel);
			base.Controls.Add(nextButton);
			base.Controls.Add(smoRadioButton);
			base.Controls.Add(bcpRadioButton);
			base.Controls.Add(multiplierLabel);
			base.Controls.Add(limitTextBox);
			base.Controls.Add(objectsPanel);
			base.Controls.Add(generateScriptPanel);
			Margin = new Padding(2);
			MinimumSize = new Size(490, 490);
			base.Name = "formScript";
			ShowIcon = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Export Data";
			objectsPanel.ResumeLayout(performLayout: false);
			objectsPanel.PerformLayout();
			exportFolderPanel.ResumeLayout(performLayout: false);
			exportFolderPanel.PerformLayout();
			generateScriptPanel.ResumeLayout(performLayout: false);
			generateScriptPanel.PerformLayout();
			ResumeLayout(performLayout: false);
			PerformLayout();
		}
		catch (Exception ex)
		{
			obj.Exception = ex;
			AspectMethodSet01.Aspect22.OnException(obj);
			switch (obj.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				obj.Exception = null;
				break;
			case FlowBehavior.ThrowException:
				throw obj.Exception;
			default:
				throw;
			}
		}
		finally
		{
			AspectMethodSet01.Aspect22.OnExit(obj);
		}
	}

	static PageExportForm()
	{
		AspectMethodSet01.Initialize();
	}
}
