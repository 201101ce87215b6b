using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

internal sealed partial class SelectionForm : Form
{
	/// <summary>
	/// Chooses the checked-list layout (true) or the text-and-preview layout (false);
	/// InitializeState, Accept and GetPathText all branch on it, so it must hold its final value
	/// before InitializeState runs.
	/// </summary>
	private bool listMode;

	/// <summary>
	/// Filled by Accept with the checked rows and handed out as the same instance by
	/// GetSelectedItems; it stays null until InitializeState creates it, so Accept adding rows
	/// before then would throw NullReferenceException.
	/// </summary>
	private List<SettingsSnapshot> selectedItems;

	private IContainer components;

	/// <summary>
	/// textPanel and listPanel get identical location and size values in InitializeComponent, so
	/// they occupy the same area and InitializeState sets their visibility from listMode.
	/// </summary>
	private Panel textPanel;

	private TextBox inputTextBox;

	private TextBox previewTextBox;

	private Label textLabel;

	private Panel folderPanel;

	private Button browseButton;

	private TextBox folderTextBox;

	private Panel listPanel;

	private Button okButton;

	private RadioButton folderModeRadioButton;

	private RadioButton defaultModeRadioButton;

	private Label limitLabel;

	/// <summary>
	/// Its text is checked as a ulong only when focus leaves (OnLimitLeave), so GetLimit can still
	/// meet text that has not been corrected yet.
	/// </summary>
	private TextBox limitTextBox;

	private Panel headerPanel;

	private CheckBox selectAllCheckBox;

	private Label listHeaderLabel;

	private Label listLabel;

	/// <summary>
	/// Holds SettingsSnapshot objects added by LoadItems; Accept casts each checked item back with
	/// as.
	/// </summary>
	private CheckedListBox itemsCheckedListBox;

	private Button infoButton;

	private RadioButton alternateModeRadioButton;

	private RadioButton folderAltModeRadioButton;

	private CheckBox includeCheckBox;

	/// <summary>
	/// The runtime runs this once, before the first instance is created or any static member is
	/// used, so GridTraceBindings.Placeholder executes ahead of every aspect call below.
	/// </summary>
	static SelectionForm()
	{
		GridTraceBindings.Placeholder();
	}

	/// <summary>
	/// Applies listMode to the layout and loads data for the chosen layout; it dereferences control
	/// fields, so InitializeComponent must already have run.
	/// </summary>
	private void InitializeState()
	{
		// OnEntry runs first, OnException only if the body throws, and OnExit always from the
		// finally block. Afterwards the handler's FlowBehavior decides: Continue or Return clears
		// the exception and leaves the method, ThrowException throws whatever args.Exception now
		// holds (possibly a substitute, with a fresh stack trace), and any other value rethrows
		// the original with its stack intact. The other wrapped methods follow the same pattern.
		MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
		GridTraceBindings.TargetMethod1Attribute.OnEntry(args);
		try
		{
			// A fresh list on each call, so rows kept by an earlier call are dropped.
			this.selectedItems = new List<SettingsSnapshot>();
			// Assigning Checked raises CheckedChanged only when the value changes, which runs
			// OnFolderModeChanged; checking a radio button this way also unchecks its siblings on
			// the form.
			this.folderModeRadioButton.Checked = this.listMode;
			this.listPanel.Visible = this.listMode;
			this.textPanel.Visible = ((this.listMode ? 1 : 0) == ResourceTables.IntAt(0));
			if (this.listMode)
			{
				this.LoadItems();
				// Set after LoadItems so that, when this changes the check state,
				// OnSelectAllChanged finds the loaded rows to update.
				this.selectAllCheckBox.Checked = (ResourceTables.IntAt(1) != 0);
			}
			else
			{
				this.UpdatePreview();
				// Runs after the assignment to folderModeRadioButton above, so this value
				// overrides whatever OnFolderModeChanged set on folderPanel.
				this.folderPanel.Enabled = (ResourceTables.IntAt(0) != 0);
			}
			this.SetFocus(this.listMode);
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			GridTraceBindings.TargetMethod1Attribute.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				args.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			GridTraceBindings.TargetMethod1Attribute.OnExit(args);
		}
	}

	/// <summary>
	/// Runs the command text from StringLookup.fg(60951) and appends one SettingsSnapshot per row;
	/// the list is not cleared first, so a second call adds the same rows again.
	/// </summary>
	private void LoadItems()
	{
		MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
		GridTraceBindings.TargetMethod2Attribute.OnEntry(args);
		try
		{
			// The nested using blocks dispose the command and the connection returned by
			// this.aoq.r.o(), even when Read or the SettingsSnapshot constructor throws.
			using (SqlConnection connection = this.aoq.r.o())
			{
				using (SqlCommand command = new SqlCommand(StringLookup.fg(60951), connection))
				{
					connection.Open();
					SqlDataReader reader = command.ExecuteReader((CommandBehavior)ResourceTables.IntAt(32));
					while (reader.Read())
					{
						// Column names come from StringLookup; Convert.ToInt32 throws
						// InvalidCastException on a database NULL in the first column, while
						// ToString on a NULL in the other two gives an empty string.
						this.itemsCheckedListBox.Items.Add(new SettingsSnapshot(Convert.ToInt32(reader[StringLookup.fg(61167)]), reader[StringLookup.fg(61145)].ToString(), reader[StringLookup.fg(61124)].ToString()));
					}
				}
			}
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			GridTraceBindings.TargetMethod2Attribute.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				args.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			GridTraceBindings.TargetMethod2Attribute.OnExit(args);
		}
	}

	/// <summary>
	/// Attached to limitTextBox.Leave, so sender is that text box. Text such as "12a", "" or a
	/// value above 18446744073709551615 fails TryParse and is replaced; valid text such as "500" is
	/// left as it is.
	/// </summary>
	private void OnLimitLeave(object sender, EventArgs e)
	{
		MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<object, EventArgs>
		{
			Arg0 = sender,
			Arg1 = e
		});
		GridTraceBindings.TargetMethod3Attribute.OnEntry(args);
		try
		{
			TextBox textBox = sender as TextBox;
			ulong value;
			if (!ulong.TryParse(textBox.Text, out value))
			{
				// Changing Text raises TextChanged, so OnLimitTextChanged rebuilds the preview
				// with the replacement.
				textBox.Text = StringLookup.fg(61233);
			}
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			GridTraceBindings.TargetMethod3Attribute.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				args.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			GridTraceBindings.TargetMethod3Attribute.OnExit(args);
		}
	}

	/// <summary>
	/// Calls Accept only when the key code equals ResourceTables.IntAt(21); other keys are not
	/// marked handled and keep their normal processing.
	/// </summary>
	private void OnKeyDown(object sender, KeyEventArgs e)
	{
		MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<object, KeyEventArgs>
		{
			Arg0 = sender,
			Arg1 = e
		});
		GridTraceBindings.TargetMethod4Attribute.OnEntry(args);
		try
		{
			if ((int)e.KeyCode == ResourceTables.IntAt(21) || (int)e.KeyCode == ResourceTables.IntAt(21))
			{
				this.Accept();
			}
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			GridTraceBindings.TargetMethod4Attribute.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				args.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			GridTraceBindings.TargetMethod4Attribute.OnExit(args);
		}
	}

	/// <summary>
	/// Checks in order and returns at the first failure, leaving the dialog open and selectedItems
	/// unchanged: the two folder modes need an existing directory, list mode needs at least one
	/// checked row.
	/// </summary>
	private void Accept()
	{
		MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
		GridTraceBindings.TargetMethod5Attribute.OnEntry(args);
		try
		{
			if (this.folderModeRadioButton.Checked || this.folderAltModeRadioButton.Checked)
			{
				// Directory.Exists returns false rather than throwing for an empty or malformed
				// path, so a blank folderTextBox also ends at the message box.
				if (!Directory.Exists(this.GetSelectedFolder()))
				{
					// Returning here keeps the form open so the user can browse for another
					// folder.
					MessageBox.Show(this, StringLookup.fg(61235), StringLookup.fg(61202), (MessageBoxButtons)ResourceTables.IntAt(0), (MessageBoxIcon)ResourceTables.IntAt(16));
					return;
				}
			}
			// In text mode InitializeState does not call LoadItems, so this check is skipped and
			// the copy loop normally finds nothing.
			if (this.listMode && this.itemsCheckedListBox.CheckedItems.Count == 0)
			{
				MessageBox.Show(StringLookup.fg(61208));
				return;
			}
			// Appends in the list's index order rather than replacing, so selectedItems matches
			// the checked rows only when Accept succeeds once after InitializeState.
			foreach (object current in this.itemsCheckedListBox.CheckedItems)
			{
				this.selectedItems.Add(current as SettingsSnapshot);
			}
			// On a form shown with ShowDialog, setting DialogResult ends the modal loop; Close
			// also closes a form shown modelessly.
			this.DialogResult = (DialogResult)ResourceTables.IntAt(1);
			this.Close();
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			GridTraceBindings.TargetMethod5Attribute.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				args.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			GridTraceBindings.TargetMethod5Attribute.OnExit(args);
		}
	}

	/// <summary>
	/// Returns includeCheckBox's state at the moment of the call.
	/// </summary>
	public bool GetIncludeFlag()
	{
		bool result = false;
		MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
		GridTraceBindings.TargetMethod6Attribute.OnEntry(args);
		try
		{
			result = this.includeCheckBox.Checked;
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			GridTraceBindings.TargetMethod6Attribute.OnException(args);
			// Unlike the void methods, Continue returns whatever result held when the exception
			// hit (here still false), and Return hands back args.ReturnValue, which the handler
			// must set to a boxed bool because unboxing null throws NullReferenceException. The
			// getters below follow the same rule with their own types.
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
				args.Exception = null;
				break;
			case FlowBehavior.Return:
				args.Exception = null;
				result = (bool)args.ReturnValue;
				break;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			GridTraceBindings.TargetMethod6Attribute.OnExit(args);
		}
		return result;
	}

	public string GetPathText()
	{
		string result = null;
		MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
		GridTraceBindings.TargetMethod7Attribute.OnEntry(args);
		try
		{
			// In list mode the result is the empty string, whatever inputTextBox holds.
			if (this.listMode)
			{
				result = "";
			}
			else
			{
				result = this.inputTextBox.Text;
			}
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			GridTraceBindings.TargetMethod7Attribute.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
				args.Exception = null;
				break;
			case FlowBehavior.Return:
				args.Exception = null;
				result = (string)args.ReturnValue;
				break;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			GridTraceBindings.TargetMethod7Attribute.OnExit(args);
		}
		return result;
	}

	public ulong GetLimit()
	{
		ulong result = 0;
		MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
		GridTraceBindings.TargetMethod8Attribute.OnEntry(args);
		try
		{
			// Convert.ToUInt64 turns "500" into 500 but throws FormatException for "" or "abc" and
			// OverflowException above ulong.MaxValue; if the aspect then chooses Continue, the
			// method returns the initial 0.
			result = Convert.ToUInt64(this.limitTextBox.Text);
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			GridTraceBindings.TargetMethod8Attribute.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
				args.Exception = null;
				break;
			case FlowBehavior.Return:
				args.Exception = null;
				result = (ulong)args.ReturnValue;
				break;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			GridTraceBindings.TargetMethod8Attribute.OnExit(args);
		}
		return result;
	}

	/// <summary>
	/// Returns the folder text as browsed, without checking it; only Accept checks existence, and
	/// only in the two folder modes.
	/// </summary>
	public string GetSelectedFolder()
	{
		string result = null;
		MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
		GridTraceBindings.TargetMethod9Attribute.OnEntry(args);
		try
		{
			result = this.folderTextBox.Text;
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			GridTraceBindings.TargetMethod9Attribute.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
				args.Exception = null;
				break;
			case FlowBehavior.Return:
				args.Exception = null;
				result = (string)args.ReturnValue;
				break;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			GridTraceBindings.TargetMethod9Attribute.OnExit(args);
		}
		return result;
	}

	public int GetMode()
	{
		int result = 0;
		MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
		GridTraceBindings.TargetMethod10Attribute.OnEntry(args);
		try
		{
			// Buttons are tested in this fixed order and the first checked one wins; each maps to
			// a ResourceTables value, and when none is checked the result is
			// ResourceTables.IntAt(0).
			if (this.defaultModeRadioButton.Checked)
			{
				result = ResourceTables.IntAt(18);
			}
			else if (this.alternateModeRadioButton.Checked)
			{
				result = ResourceTables.IntAt(19);
			}
			else if (this.folderModeRadioButton.Checked)
			{
				result = ResourceTables.IntAt(1);
			}
			else if (this.folderAltModeRadioButton.Checked)
			{
				result = ResourceTables.IntAt(4);
			}
			else
			{
				result = ResourceTables.IntAt(0);
			}
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			GridTraceBindings.TargetMethod10Attribute.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
				args.Exception = null;
				break;
			case FlowBehavior.Return:
				args.Exception = null;
				result = (int)args.ReturnValue;
				break;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			GridTraceBindings.TargetMethod10Attribute.OnExit(args);
		}
		return result;
	}

	public List<SettingsSnapshot> GetSelectedItems()
	{
		List<SettingsSnapshot> result = null;
		MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
		GridTraceBindings.TargetMethod11Attribute.OnEntry(args);
		try
		{
			// Returns the field itself, not a copy, so later changes made by either the caller or
			// Accept are seen by both.
			result = this.selectedItems;
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			GridTraceBindings.TargetMethod11Attribute.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
				args.Exception = null;
				break;
			case FlowBehavior.Return:
				args.Exception = null;
				result = (List<SettingsSnapshot>)args.ReturnValue;
				break;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			GridTraceBindings.TargetMethod11Attribute.OnExit(args);
		}
		return result;
	}

	private void OnBrowseClick(object sender, EventArgs e)
	{
		MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<object, EventArgs>
		{
			Arg0 = sender,
			Arg1 = e
		});
		GridTraceBindings.TargetMethod12Attribute.OnEntry(args);
		try
		{
			using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
			{
				folderBrowserDialog.ShowNewFolderButton = (ResourceTables.IntAt(1) != 0);
				folderBrowserDialog.Description = StringLookup.fg(61301);
				// Only a dialog result equal to ResourceTables.IntAt(1) copies the chosen path and
				// enables okButton; any other result leaves both as they were, and the using block
				// disposes the dialog either way.
				if ((int)folderBrowserDialog.ShowDialog() == ResourceTables.IntAt(1))
				{
					this.folderTextBox.Text = folderBrowserDialog.SelectedPath;
					this.okButton.Enabled = (ResourceTables.IntAt(1) != 0);
				}
			}
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			GridTraceBindings.TargetMethod12Attribute.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				args.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			GridTraceBindings.TargetMethod12Attribute.OnExit(args);
		}
	}

	/// <summary>
	/// CheckedChanged fires on both check and uncheck, so leaving this mode disables folderPanel
	/// and focuses inputTextBox, while entering it enables the panel and focuses browseButton.
	/// </summary>
	private void OnFolderModeChanged(object sender, EventArgs e)
	{
		MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<object, EventArgs>
		{
			Arg0 = sender,
			Arg1 = e
		});
		GridTraceBindings.TargetMethod13Attribute.OnEntry(args);
		try
		{
			// The as cast yields null for a sender that is not a RadioButton, and reading Checked
			// then throws NullReferenceException.
			bool isChecked = (sender as RadioButton).Checked;
			this.folderPanel.Enabled = isChecked;
			this.SetFocus(isChecked);
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			GridTraceBindings.TargetMethod13Attribute.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				args.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			GridTraceBindings.TargetMethod13Attribute.OnExit(args);
		}
	}

	/// <summary>
	/// Same logic as OnFolderModeChanged, attached to folderAltModeRadioButton; when switching
	/// between the two folder modes both handlers run, and the last one to fire decides
	/// folderPanel.Enabled and the focus.
	/// </summary>
	private void OnModeChanged(object sender, EventArgs e)
	{
		MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<object, EventArgs>
		{
			Arg0 = sender,
			Arg1 = e
		});
		GridTraceBindings.TargetMethod14Attribute.OnEntry(args);
		try
		{
			bool isChecked = (sender as RadioButton).Checked;
			this.folderPanel.Enabled = isChecked;
			this.SetFocus(isChecked);
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			GridTraceBindings.TargetMethod14Attribute.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				args.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			GridTraceBindings.TargetMethod14Attribute.OnExit(args);
		}
	}

	/// <summary>
	/// Control.Focus does nothing and returns false when the target cannot take focus, for example
	/// while it is hidden or disabled; the return value is ignored here.
	/// </summary>
	private void SetFocus(bool focusBrowse)
	{
		MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<bool>
		{
			Arg0 = focusBrowse
		});
		GridTraceBindings.TargetMethod15Attribute.OnEntry(args);
		try
		{
			if (focusBrowse)
			{
				this.browseButton.Focus();
			}
			else
			{
				this.inputTextBox.Focus();
			}
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			GridTraceBindings.TargetMethod15Attribute.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				args.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			GridTraceBindings.TargetMethod15Attribute.OnExit(args);
		}
	}

	private void OnSelectAllChanged(object sender, EventArgs e)
	{
		MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<object, EventArgs>
		{
			Arg0 = sender,
			Arg1 = e
		});
		GridTraceBindings.TargetMethod16Attribute.OnEntry(args);
		try
		{
			// Visits rows by index from ResourceTables.IntAt(0), stepping by
			// ResourceTables.IntAt(1), and gives each visited row the select-all state; rows added
			// later keep their own state.
			bool @checked = (sender as CheckBox).Checked;
			for (int i = ResourceTables.IntAt(0); i < this.itemsCheckedListBox.Items.Count; i += ResourceTables.IntAt(1))
			{
				this.itemsCheckedListBox.SetItemChecked(i, @checked);
			}
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			GridTraceBindings.TargetMethod16Attribute.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				args.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			GridTraceBindings.TargetMethod16Attribute.OnExit(args);
		}
	}

	private void OnOkClick(object sender, EventArgs e)
	{
		MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<object, EventArgs>
		{
			Arg0 = sender,
			Arg1 = e
		});
		GridTraceBindings.TargetMethod17Attribute.OnEntry(args);
		try
		{
			// OnKeyDown reaches the same method, so the button and the key share one set of
			// checks.
			this.Accept();
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			GridTraceBindings.TargetMethod17Attribute.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				args.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			GridTraceBindings.TargetMethod17Attribute.OnExit(args);
		}
	}

	private void OnInputTextChanged(object sender, EventArgs e)
	{
		MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<object, EventArgs>
		{
			Arg0 = sender,
			Arg1 = e
		});
		GridTraceBindings.TargetMethod18Attribute.OnEntry(args);
		try
		{
			// Rebuilds the preview on every change to inputTextBox.
			this.UpdatePreview();
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			GridTraceBindings.TargetMethod18Attribute.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				args.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			GridTraceBindings.TargetMethod18Attribute.OnExit(args);
		}
	}

	/// <summary>
	/// Rebuilds the whole preview from the current texts: the StringLookup.fg(61269) string, the
	/// limit text, the StringLookup.fg(61363) string, then the input text. With limit "500" and
	/// input "abc", the preview is the first string, "500", the second string and "abc" joined. The
	/// limit text is used as typed, before OnLimitLeave has checked it.
	/// </summary>
	private void UpdatePreview()
	{
		MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
		GridTraceBindings.TargetMethod19Attribute.OnEntry(args);
		try
		{
			this.previewTextBox.Text = StringLookup.fg(61269) + this.limitTextBox.Text + StringLookup.fg(61363) + this.inputTextBox.Text;
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			GridTraceBindings.TargetMethod19Attribute.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				args.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			GridTraceBindings.TargetMethod19Attribute.OnExit(args);
		}
	}

	private void OnLimitTextChanged(object sender, EventArgs e)
	{
		MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<object, EventArgs>
		{
			Arg0 = sender,
			Arg1 = e
		});
		GridTraceBindings.TargetMethod20Attribute.OnEntry(args);
		try
		{
			// Rebuilds the preview on every change to limitTextBox, including the replacement made
			// by OnLimitLeave.
			this.UpdatePreview();
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			GridTraceBindings.TargetMethod20Attribute.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				args.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			GridTraceBindings.TargetMethod20Attribute.OnExit(args);
		}
	}

	private void OnInfoClick(object sender, EventArgs e)
	{
		MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<object, EventArgs>
		{
			Arg0 = sender,
			Arg1 = e
		});
		GridTraceBindings.TargetMethod21Attribute.OnEntry(args);
		try
		{
			// Shows InfoDialog modally, blocking this form until it closes, then disposes it.
			using (InfoDialog infoDialog = new InfoDialog())
			{
				infoDialog.ShowDialog();
			}
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			GridTraceBindings.TargetMethod21Attribute.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				args.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			GridTraceBindings.TargetMethod21Attribute.OnExit(args);
		}
	}

	/// <summary>
	/// Follows the Dispose(bool) pattern: components is released only on an explicit Dispose, when
	/// disposing is true, and base.Dispose then releases the form and its child controls.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Creates every control, suspends layout on the three panels and the form while properties
	/// taken from ResourceTables and StringLookup are applied, attaches the event handlers, adds
	/// the controls to their containers and then resumes layout. limitTextBox.Text is assigned
	/// before its TextChanged handler is attached, so no preview is built during construction. The
	/// other methods dereference the fields set here, so this must run before any of them.
	/// </summary>
	private void InitializeComponent()
	{
		MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
		GridTraceBindings.TargetMethod22Attribute.OnEntry(args);
		try
		{
			this.textPanel = new Panel();
			this.inputTextBox = new TextBox();
			this.previewTextBox = new TextBox();
			this.textLabel = new Label();
			this.folderPanel = new Panel();
			this.browseButton = new Button();
			this.folderTextBox = new TextBox();
			this.listPanel = new Panel();
			this.selectAllCheckBox = new CheckBox();
			this.listHeaderLabel = new Label();
			this.listLabel = new Label();
			this.itemsCheckedListBox = new CheckedListBox();
			this.okButton = new Button();
			this.folderModeRadioButton = new RadioButton();
			this.defaultModeRadioButton = new RadioButton();
			this.limitLabel = new Label();
			this.limitTextBox = new TextBox();
			this.headerPanel = new Panel();
			this.infoButton = new Button();
			this.alternateModeRadioButton = new RadioButton();
			this.folderAltModeRadioButton = new RadioButton();
			this.includeCheckBox = new CheckBox();
			this.textPanel.SuspendLayout();
			this.folderPanel.SuspendLayout();
			this.listPanel.SuspendLayout();
			this.SuspendLayout();
			this.textPanel.Anchor = (AnchorStyles)ResourceTables.IntAt(20);
			this.textPanel.Controls.Add(this.inputTextBox);
			this.textPanel.Controls.Add(this.previewTextBox);
			this.textPanel.Controls.Add(this.textLabel);
			this.textPanel.Controls.Add(this.includeCheckBox);
			this.textPanel.Location = new Point(ResourceTables.IntAt(36), ResourceTables.IntAt(47));
			this.textPanel.Margin = new Padding(ResourceTables.IntAt(4));
			this.textPanel.Name = StringLookup.fg(61338);
			this.textPanel.Size = new Size(ResourceTables.IntAt(393), ResourceTables.IntAt(401));
			this.textPanel.TabIndex = ResourceTables.IntAt(211);
			this.inputTextBox.Anchor = (AnchorStyles)ResourceTables.IntAt(20);
			this.inputTextBox.BorderStyle = (BorderStyle)ResourceTables.IntAt(1);
			this.inputTextBox.Font = new Font(StringLookup.fg(61323), ResourceTables.FloatAt(5), (FontStyle)ResourceTables.IntAt(0), (GraphicsUnit)ResourceTables.IntAt(18), (byte)ResourceTables.IntAt(50));
			this.inputTextBox.Location = new Point(ResourceTables.IntAt(0), ResourceTables.IntAt(67));
			this.inputTextBox.Margin = new Padding(ResourceTables.IntAt(18), ResourceTables.IntAt(4), ResourceTables.IntAt(18), ResourceTables.IntAt(4));
			this.inputTextBox.Multiline = (ResourceTables.IntAt(1) != 0);
			this.inputTextBox.Name = StringLookup.fg(61431);
			this.inputTextBox.Size = new Size(ResourceTables.IntAt(393), ResourceTables.IntAt(110));
			this.inputTextBox.TabIndex = ResourceTables.IntAt(1);
			this.inputTextBox.TextChanged += new EventHandler(this.OnInputTextChanged);
			this.previewTextBox.Anchor = (AnchorStyles)ResourceTables.IntAt(40);
			this.previewTextBox.BackColor = Color.Gainsboro;
			this.previewTextBox.BorderStyle = (BorderStyle)ResourceTables.IntAt(1);
			this.previewTextBox.Font = new Font(StringLookup.fg(61323), ResourceTables.FloatAt(5), (FontStyle)ResourceTables.IntAt(0), (GraphicsUnit)ResourceTables.IntAt(18), (byte)ResourceTables.IntAt(50));
			this.previewTextBox.Location = new Point(ResourceTables.IntAt(0), ResourceTables.IntAt(402));
			this.previewTextBox.Margin = new Padding(ResourceTables.IntAt(18), ResourceTables.IntAt(4), ResourceTables.IntAt(18), ResourceTables.IntAt(4));
			this.previewTextBox.Multiline = (ResourceTables.IntAt(1) != 0);
			this.previewTextBox.Name = StringLookup.fg(61438);
			this.previewTextBox.ReadOnly = (ResourceTables.IntAt(1) != 0);
			this.previewTextBox.Size = new Size(ResourceTables.IntAt(393), ResourceTables.IntAt(80));
			this.previewTextBox.TabIndex = ResourceTables.IntAt(4);
			this.textLabel.AutoSize = (ResourceTables.IntAt(1) != 0);
			this.textLabel.BackColor = SystemColors.Control;
			this.textLabel.ForeColor = SystemColors.ControlText;
			this.textLabel.Location = new Point(ResourceTables.IntAt(391), ResourceTables.IntAt(0));
			this.textLabel.Name = StringLookup.fg(61415);
			this.textLabel.Size = new Size(ResourceTables.IntAt(185), ResourceTables.IntAt(21));
			this.textLabel.TabIndex = ResourceTables.IntAt(1);
			this.textLabel.Text = StringLookup.fg(61423);
			this.folderPanel.Anchor = (AnchorStyles)ResourceTables.IntAt(40);
			this.folderPanel.Controls.Add(this.browseButton);
			this.folderPanel.Controls.Add(this.folderTextBox);
			this.folderPanel.Location = new Point(ResourceTables.IntAt(168), ResourceTables.IntAt(403));
			this.folderPanel.Margin = new Padding(ResourceTables.IntAt(4));
			this.folderPanel.Name = StringLookup.fg(61385);
			this.folderPanel.Size = new Size(ResourceTables.IntAt(404), ResourceTables.IntAt(53));
			this.folderPanel.TabIndex = ResourceTables.IntAt(53);
			this.browseButton.Anchor = (AnchorStyles)ResourceTables.IntAt(42);
			this.browseButton.BackgroundImageLayout = (ImageLayout)ResourceTables.IntAt(0);
			this.browseButton.FlatAppearance.BorderSize = ResourceTables.IntAt(0);
			this.browseButton.FlatAppearance.MouseDownBackColor = Color.White;
			this.browseButton.FlatAppearance.MouseOverBackColor = Color.White;
			this.browseButton.Font = new Font(StringLookup.fg(53303), ResourceTables.FloatAt(4), (FontStyle)ResourceTables.IntAt(0), (GraphicsUnit)ResourceTables.IntAt(18), (byte)ResourceTables.IntAt(50));
			this.browseButton.Location = new Point(ResourceTables.IntAt(405), ResourceTables.IntAt(1));
			this.browseButton.Margin = new Padding(ResourceTables.IntAt(4));
			this.browseButton.Name = StringLookup.fg(53290);
			this.browseButton.Size = new Size(ResourceTables.IntAt(119), ResourceTables.IntAt(31));
			this.browseButton.TabIndex = ResourceTables.IntAt(34);
			this.browseButton.Text = StringLookup.fg(53268);
			this.browseButton.UseVisualStyleBackColor = (ResourceTables.IntAt(1) != 0);
			this.browseButton.Click += new EventHandler(this.OnBrowseClick);
			this.folderTextBox.Anchor = (AnchorStyles)ResourceTables.IntAt(21);
			this.folderTextBox.BackColor = SystemColors.Window;
			this.folderTextBox.Location = new Point(ResourceTables.IntAt(4), ResourceTables.IntAt(4));
			this.folderTextBox.Margin = new Padding(ResourceTables.IntAt(18), ResourceTables.IntAt(4), ResourceTables.IntAt(18), ResourceTables.IntAt(4));
			this.folderTextBox.Name = StringLookup.fg(53272);
			this.folderTextBox.ReadOnly = (ResourceTables.IntAt(1) != 0);
			this.folderTextBox.Size = new Size(ResourceTables.IntAt(324), ResourceTables.IntAt(38));
			this.folderTextBox.TabIndex = ResourceTables.IntAt(33);
			this.listPanel.Anchor = (AnchorStyles)ResourceTables.IntAt(20);
			this.listPanel.Controls.Add(this.selectAllCheckBox);
			this.listPanel.Controls.Add(this.listHeaderLabel);
			this.listPanel.Controls.Add(this.listLabel);
			this.listPanel.Controls.Add(this.itemsCheckedListBox);
			this.listPanel.Location = new Point(ResourceTables.IntAt(36), ResourceTables.IntAt(47));
			this.listPanel.Margin = new Padding(ResourceTables.IntAt(4));
			this.listPanel.Name = StringLookup.fg(53260);
			this.listPanel.Size = new Size(ResourceTables.IntAt(393), ResourceTables.IntAt(401));
			this.listPanel.TabIndex = ResourceTables.IntAt(31);
			this.selectAllCheckBox.AutoSize = (ResourceTables.IntAt(1) != 0);
			this.selectAllCheckBox.BackColor = Color.White;
			this.selectAllCheckBox.FlatAppearance.BorderColor = Color.Black;
			this.selectAllCheckBox.Location = new Point(ResourceTables.IntAt(4), ResourceTables.IntAt(87));
			this.selectAllCheckBox.Margin = new Padding(ResourceTables.IntAt(18), ResourceTables.IntAt(4), ResourceTables.IntAt(18), ResourceTables.IntAt(4));
			this.selectAllCheckBox.Name = StringLookup.fg(53368);
			this.selectAllCheckBox.Size = new Size(ResourceTables.IntAt(20), ResourceTables.IntAt(40));
			this.selectAllCheckBox.TabIndex = ResourceTables.IntAt(71);
			this.selectAllCheckBox.UseVisualStyleBackColor = (ResourceTables.IntAt(0) != 0);
			this.selectAllCheckBox.CheckedChanged += new EventHandler(this.OnSelectAllChanged);
			this.listHeaderLabel.Anchor = (AnchorStyles)ResourceTables.IntAt(21);
			this.listHeaderLabel.BackColor = Color.White;
			this.listHeaderLabel.BorderStyle = (BorderStyle)ResourceTables.IntAt(1);
			this.listHeaderLabel.Location = new Point(ResourceTables.IntAt(0), ResourceTables.IntAt(67));
			this.listHeaderLabel.Margin = new Padding(ResourceTables.IntAt(4), ResourceTables.IntAt(0), ResourceTables.IntAt(4), ResourceTables.IntAt(0));
			this.listHeaderLabel.Name = StringLookup.fg(53351);
			this.listHeaderLabel.Padding = new Padding(ResourceTables.IntAt(20), ResourceTables.IntAt(0), ResourceTables.IntAt(0), ResourceTables.IntAt(0));
			this.listHeaderLabel.Size = new Size(ResourceTables.IntAt(393), ResourceTables.IntAt(67));
			this.listHeaderLabel.TabIndex = ResourceTables.IntAt(16);
			this.listHeaderLabel.Text = StringLookup.fg(53356);
			this.listHeaderLabel.TextAlign = (ContentAlignment)ResourceTables.IntAt(16);
			this.listLabel.AutoSize = (ResourceTables.IntAt(1) != 0);
			this.listLabel.BackColor = SystemColors.Control;
			this.listLabel.ForeColor = SystemColors.ControlText;
			this.listLabel.Location = new Point(ResourceTables.IntAt(391), ResourceTables.IntAt(0));
			this.listLabel.Name = StringLookup.fg(53337);
			this.listLabel.Size = new Size(ResourceTables.IntAt(117), ResourceTables.IntAt(21));
			this.listLabel.TabIndex = ResourceTables.IntAt(36);
			this.listLabel.Text = StringLookup.fg(53342);
			this.itemsCheckedListBox.Anchor = (AnchorStyles)ResourceTables.IntAt(20);
			this.itemsCheckedListBox.BorderStyle = (BorderStyle)ResourceTables.IntAt(1);
			this.itemsCheckedListBox.CheckOnClick = (ResourceTables.IntAt(1) != 0);
			this.itemsCheckedListBox.FormattingEnabled = (ResourceTables.IntAt(1) != 0);
			this.itemsCheckedListBox.IntegralHeight = (ResourceTables.IntAt(0) != 0);
			this.itemsCheckedListBox.Location = new Point(ResourceTables.IntAt(0), ResourceTables.IntAt(37));
			this.itemsCheckedListBox.Margin = new Padding(ResourceTables.IntAt(18), ResourceTables.IntAt(4), ResourceTables.IntAt(18), ResourceTables.IntAt(4));
			this.itemsCheckedListBox.Name = StringLookup.fg(53408);
			this.itemsCheckedListBox.Size = new Size(ResourceTables.IntAt(393), ResourceTables.IntAt(406));
			this.itemsCheckedListBox.TabIndex = ResourceTables.IntAt(25);
			this.itemsCheckedListBox.ThreeDCheckBoxes = (ResourceTables.IntAt(1) != 0);
			this.okButton.Anchor = (AnchorStyles)ResourceTables.IntAt(25);
			this.okButton.BackColor = SystemColors.Control;
			this.okButton.Font = new Font(StringLookup.fg(53303), ResourceTables.FloatAt(4), (FontStyle)ResourceTables.IntAt(0), (GraphicsUnit)ResourceTables.IntAt(18), (byte)ResourceTables.IntAt(50));
			this.okButton.ForeColor = SystemColors.ControlText;
			this.okButton.ImageAlign = (ContentAlignment)ResourceTables.IntAt(16);
			this.okButton.Location = new Point(ResourceTables.IntAt(406), ResourceTables.IntAt(114));
			this.okButton.Margin = new Padding(ResourceTables.IntAt(4));
			this.okButton.Name = StringLookup.fg(53418);
			this.okButton.Size = new Size(ResourceTables.IntAt(407), ResourceTables.IntAt(53));
			this.okButton.TabIndex = ResourceTables.IntAt(23);
			this.okButton.Text = StringLookup.fg(53392);
			this.okButton.UseVisualStyleBackColor = (ResourceTables.IntAt(0) != 0);
			this.okButton.Click += new EventHandler(this.OnOkClick);
			this.folderModeRadioButton.Anchor = (AnchorStyles)ResourceTables.IntAt(33);
			this.folderModeRadioButton.AutoSize = (ResourceTables.IntAt(1) != 0);
			this.folderModeRadioButton.Location = new Point(ResourceTables.IntAt(36), ResourceTables.IntAt(408));
			this.folderModeRadioButton.Margin = new Padding(ResourceTables.IntAt(18), ResourceTables.IntAt(4), ResourceTables.IntAt(18), ResourceTables.IntAt(4));
			this.folderModeRadioButton.Name = StringLookup.fg(53379);
			this.folderModeRadioButton.Size = new Size(ResourceTables.IntAt(409), ResourceTables.IntAt(67));
			this.folderModeRadioButton.TabIndex = ResourceTables.IntAt(19);
			this.folderModeRadioButton.Text = StringLookup.fg(53488);
			this.folderModeRadioButton.UseVisualStyleBackColor = (ResourceTables.IntAt(1) != 0);
			this.folderModeRadioButton.CheckedChanged += new EventHandler(this.OnFolderModeChanged);
			this.defaultModeRadioButton.Anchor = (AnchorStyles)ResourceTables.IntAt(33);
			this.defaultModeRadioButton.AutoSize = (ResourceTables.IntAt(1) != 0);
			this.defaultModeRadioButton.Checked = (ResourceTables.IntAt(1) != 0);
			this.defaultModeRadioButton.Location = new Point(ResourceTables.IntAt(36), ResourceTables.IntAt(410));
			this.defaultModeRadioButton.Margin = new Padding(ResourceTables.IntAt(18), ResourceTables.IntAt(4), ResourceTables.IntAt(18), ResourceTables.IntAt(4));
			this.defaultModeRadioButton.Name = StringLookup.fg(53485);
			this.defaultModeRadioButton.Size = new Size(ResourceTables.IntAt(411), ResourceTables.IntAt(67));
			this.defaultModeRadioButton.TabIndex = ResourceTables.IntAt(18);
			this.defaultModeRadioButton.TabStop = (ResourceTables.IntAt(1) != 0);
			this.defaultModeRadioButton.Text = StringLookup.fg(53468);
			this.defaultModeRadioButton.UseVisualStyleBackColor = (ResourceTables.IntAt(1) != 0);
			this.limitLabel.AutoSize = (ResourceTables.IntAt(1) != 0);
			this.limitLabel.BackColor = SystemColors.Control;
			this.limitLabel.ForeColor = SystemColors.ControlText;
			this.limitLabel.Location = new Point(ResourceTables.IntAt(88), ResourceTables.IntAt(20));
			this.limitLabel.Name = StringLookup.fg(53515);
			this.limitLabel.Size = new Size(ResourceTables.IntAt(30), ResourceTables.IntAt(21));
			this.limitLabel.TabIndex = ResourceTables.IntAt(97);
			this.limitLabel.Text = StringLookup.fg(53616);
			this.limitTextBox.Location = new Point(ResourceTables.IntAt(36), ResourceTables.IntAt(36));
			this.limitTextBox.Margin = new Padding(ResourceTables.IntAt(18), ResourceTables.IntAt(4), ResourceTables.IntAt(18), ResourceTables.IntAt(4));
			this.limitTextBox.Name = StringLookup.fg(53589);
			this.limitTextBox.Size = new Size(ResourceTables.IntAt(80), ResourceTables.IntAt(38));
			this.limitTextBox.TabIndex = ResourceTables.IntAt(0);
			this.limitTextBox.Text = StringLookup.fg(53569);
			this.limitTextBox.TextChanged += new EventHandler(this.OnLimitTextChanged);
			this.limitTextBox.Leave += new EventHandler(this.OnLimitLeave);
			this.headerPanel.BackColor = Color.FromArgb(ResourceTables.IntAt(0), ResourceTables.IntAt(102), ResourceTables.IntAt(103));
			this.headerPanel.Dock = (DockStyle)ResourceTables.IntAt(4);
			this.headerPanel.Location = new Point(ResourceTables.IntAt(0), ResourceTables.IntAt(104));
			this.headerPanel.Margin = new Padding(ResourceTables.IntAt(4));
			this.headerPanel.Name = StringLookup.fg(53571);
			this.headerPanel.Size = new Size(ResourceTables.IntAt(368), ResourceTables.IntAt(17));
			this.headerPanel.TabIndex = ResourceTables.IntAt(188);
			this.infoButton.Anchor = (AnchorStyles)ResourceTables.IntAt(42);
			this.infoButton.BackColor = SystemColors.Control;
			this.infoButton.Font = new Font(StringLookup.fg(53303), ResourceTables.FloatAt(4), (FontStyle)ResourceTables.IntAt(0), (GraphicsUnit)ResourceTables.IntAt(18), (byte)ResourceTables.IntAt(50));
			this.infoButton.ForeColor = SystemColors.ControlText;
			this.infoButton.ImageAlign = (ContentAlignment)ResourceTables.IntAt(16);
			this.infoButton.Location = new Point(ResourceTables.IntAt(412), ResourceTables.IntAt(36));
			this.infoButton.Margin = new Padding(ResourceTables.IntAt(4));
			this.infoButton.Name = StringLookup.fg(53576);
			this.infoButton.Size = new Size(ResourceTables.IntAt(317), ResourceTables.IntAt(53));
			this.infoButton.TabIndex = ResourceTables.IntAt(42);
			this.infoButton.Text = StringLookup.fg(53685);
			this.infoButton.UseVisualStyleBackColor = (ResourceTables.IntAt(0) != 0);
			this.infoButton.Click += new EventHandler(this.OnInfoClick);
			this.alternateModeRadioButton.Anchor = (AnchorStyles)ResourceTables.IntAt(33);
			this.alternateModeRadioButton.AutoSize = (ResourceTables.IntAt(1) != 0);
			this.alternateModeRadioButton.Location = new Point(ResourceTables.IntAt(36), ResourceTables.IntAt(131));
			this.alternateModeRadioButton.Margin = new Padding(ResourceTables.IntAt(18), ResourceTables.IntAt(4), ResourceTables.IntAt(18), ResourceTables.IntAt(4));
			this.alternateModeRadioButton.Name = StringLookup.fg(53693);
			this.alternateModeRadioButton.Size = new Size(ResourceTables.IntAt(344), ResourceTables.IntAt(67));
			this.alternateModeRadioButton.TabIndex = ResourceTables.IntAt(4);
			this.alternateModeRadioButton.Text = StringLookup.fg(53649);
			this.alternateModeRadioButton.UseVisualStyleBackColor = (ResourceTables.IntAt(1) != 0);
			this.folderAltModeRadioButton.Anchor = (AnchorStyles)ResourceTables.IntAt(33);
			this.folderAltModeRadioButton.AutoSize = (ResourceTables.IntAt(1) != 0);
			this.folderAltModeRadioButton.Location = new Point(ResourceTables.IntAt(219), ResourceTables.IntAt(408));
			this.folderAltModeRadioButton.Margin = new Padding(ResourceTables.IntAt(18), ResourceTables.IntAt(4), ResourceTables.IntAt(18), ResourceTables.IntAt(4));
			this.folderAltModeRadioButton.Name = StringLookup.fg(53725);
			this.folderAltModeRadioButton.Size = new Size(ResourceTables.IntAt(309), ResourceTables.IntAt(67));
			this.folderAltModeRadioButton.TabIndex = ResourceTables.IntAt(17);
			this.folderAltModeRadioButton.Text = StringLookup.fg(53706);
			this.folderAltModeRadioButton.UseVisualStyleBackColor = (ResourceTables.IntAt(1) != 0);
			this.folderAltModeRadioButton.CheckedChanged += new EventHandler(this.OnModeChanged);
			this.includeCheckBox.AutoSize = (ResourceTables.IntAt(1) != 0);
			this.includeCheckBox.Location = new Point(ResourceTables.IntAt(413), ResourceTables.IntAt(1));
			this.includeCheckBox.Name = StringLookup.fg(53797);
			this.includeCheckBox.Size = new Size(ResourceTables.IntAt(250), ResourceTables.IntAt(67));
			this.includeCheckBox.TabIndex = ResourceTables.IntAt(19);
			this.includeCheckBox.Text = StringLookup.fg(53789);
			this.includeCheckBox.UseVisualStyleBackColor = (ResourceTables.IntAt(1) != 0);
			base.AutoScaleDimensions = new SizeF(ResourceTables.FloatAt(2), ResourceTables.FloatAt(3));
			base.AutoScaleMode = (AutoScaleMode)ResourceTables.IntAt(1);
			base.ClientSize = new Size(ResourceTables.IntAt(368), ResourceTables.IntAt(78));
			base.Controls.Add(this.folderAltModeRadioButton);
			base.Controls.Add(this.textPanel);
			base.Controls.Add(this.alternateModeRadioButton);
			base.Controls.Add(this.infoButton);
			base.Controls.Add(this.headerPanel);
			base.Controls.Add(this.folderPanel);
			base.Controls.Add(this.okButton);
			base.Controls.Add(this.folderModeRadioButton);
			base.Controls.Add(this.defaultModeRadioButton);
			base.Controls.Add(this.limitLabel);
			base.Controls.Add(this.limitTextBox);
			base.Controls.Add(this.listPanel);
			base.Margin = new Padding(ResourceTables.IntAt(4));
			base.MinimumSize = new Size(ResourceTables.IntAt(414), ResourceTables.IntAt(414));
			base.Name = StringLookup.fg(53875);
			base.ShowIcon = (ResourceTables.IntAt(0) != 0);
			base.StartPosition = (FormStartPosition)ResourceTables.IntAt(1);
			this.Text = StringLookup.fg(53862);
			this.textPanel.ResumeLayout(ResourceTables.IntAt(0) != 0);
			this.textPanel.PerformLayout();
			this.folderPanel.ResumeLayout(ResourceTables.IntAt(0) != 0);
			this.folderPanel.PerformLayout();
			this.listPanel.ResumeLayout(ResourceTables.IntAt(0) != 0);
			this.listPanel.PerformLayout();
			this.ResumeLayout(ResourceTables.IntAt(0) != 0);
			this.PerformLayout();
		}
		catch (Exception ex)
		{
			args.Exception = ex;
			GridTraceBindings.TargetMethod22Attribute.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				args.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			GridTraceBindings.TargetMethod22Attribute.OnExit(args);
		}
	}
}
