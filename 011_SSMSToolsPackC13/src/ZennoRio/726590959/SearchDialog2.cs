/*
 * Shows a borderless dialog for picking one string from a list, narrowing a one-column grid to
 * rows that contain the text typed in a filter box. The constructor stores the list and the
 * current item, builds the controls, sizes the width to the longest string and fills the grid.
 * FillGrid runs again on every filter change and resizes the height each time. AcceptSelection
 * copies the single selected row into selectedText, which GetFilterText reads back, and for one
 * key it sets DialogResult and closes. Every method but Dispose and the static constructor wraps
 * its body in entry, exception and exit calls on a FormAspectBindings trace object, whose
 * FlowBehavior decides whether an exception is swallowed or rethrown.
 */
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

internal sealed class SearchDialog2 : Form
{
	/// <summary>
	/// The full, unfiltered list; every filter pass runs against this, never against the rows
	/// currently shown.
	/// </summary>
	private IList<string> items;

	/// <summary>
	/// Rows whose text equals this string get a highlighted back color in FillGrid.
	/// </summary>
	private string currentItem;

	/// <summary>
	/// Holds the last accepted row text; stays null until AcceptSelection finds exactly one
	/// selected row.
	/// </summary>
	private string selectedText;

	/// <summary>
	/// Disposed in Dispose when non-null; nothing in this class assigns it.
	/// </summary>
	private IContainer components;

	private Panel outerPanel;

	private Panel dragPanel;

	private TextBox filterTextBox;

	private DataGridView itemsGrid;

	private DataGridViewTextBoxColumn itemColumn;

	private Panel topPanel;

	private Button okButton;

	/// <summary>
	/// Runs once before the class is first used, touching FormAspectBindings before any instance is
	/// built.
	/// </summary>
	[DebuggerAspectGeneratedCode]
	static SearchDialog2()
	{
		FormAspectBindings.Noop();
	}

	/// <summary>
	/// InitializeComponent must run before the sizing and FillGrid steps, since both read
	/// itemsGrid.
	/// </summary>
	public SearchDialog2(IList<string> items, string currentItem)
	{
		Arguments<IList<string>, string> arguments = new Arguments<IList<string>, string>();
		arguments.Arg0 = items;
		arguments.Arg1 = currentItem;
		MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
		FormAspectBindings.ListNameConstructorTrace.OnEntry(args);
		try
		{
			this.items = items;
			this.currentItem = currentItem;
			this.InitializeComponent();
			using (Graphics graphics = base.CreateGraphics())
			{
				// Keeps the later item on ties because of the <= test: ["ab","cd","e"] gives "cd".
				// An empty list gives "", and a null item throws.
				string longest = this.items.Aggregate("", (result, item) => result.Length <= item.Length ? item : result);
				SizeF size = graphics.MeasureString(longest, this.itemsGrid.DefaultCellStyle.Font);
				// The measured pixel width, rounded by Convert.ToInt32, plus a table padding, is
				// capped by a second table value so very long items cannot make the form
				// arbitrarily wide.
				base.Width = Math.Min(Convert.ToInt32(size.Width) + TableAccessor.IntAt(32), TableAccessor.IntAt(29));
			}
			this.FillGrid(this.items);
		}
		catch (Exception exception)
		{
			args.Exception = exception;
			FormAspectBindings.ListNameConstructorTrace.OnException(args);
			// Continue or Return swallow the exception and leave a partly built form.
			// ThrowException throws whatever exception the handler left in args. Any other value
			// rethrows the original with its stack trace intact.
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
			FormAspectBindings.ListNameConstructorTrace.OnExit(args);
		}
	}

	/// <summary>
	/// Returns the text stored by SetSelectedText, not the filter box contents; null if nothing was
	/// accepted yet.
	/// </summary>
	public string GetFilterText()
	{
		string text = null;
		MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
		FormAspectBindings.ParameterlessMethodTrace.OnEntry(args);
		try
		{
			text = this.selectedText;
		}
		catch (Exception exception)
		{
			args.Exception = exception;
			FormAspectBindings.ParameterlessMethodTrace.OnException(args);
			switch (args.FlowBehavior)
			{
			case FlowBehavior.Continue:
				args.Exception = null;
				break;
			// Here the trace handler may supply the value to return in place of the field.
			case FlowBehavior.Return:
				args.Exception = null;
				text = (string)args.ReturnValue;
				break;
			case FlowBehavior.ThrowException:
				throw args.Exception;
			default:
				throw;
			}
		}
		finally
		{
			FormAspectBindings.ParameterlessMethodTrace.OnExit(args);
		}
		return text;
	}

	private void SetSelectedText(string text)
	{
		Arguments<string> arguments = new Arguments<string>();
		arguments.Arg0 = text;
		MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
		FormAspectBindings.StringMethodTrace.OnEntry(args);
		try
		{
			this.selectedText = text;
		}
		catch (Exception exception)
		{
			args.Exception = exception;
			FormAspectBindings.StringMethodTrace.OnException(args);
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
			FormAspectBindings.StringMethodTrace.OnExit(args);
		}
	}

	/// <summary>
	/// Clearing first means each call shows exactly the given list. The height is recomputed even
	/// when the list is empty, so the form shrinks to its minimum.
	/// </summary>
	private void FillGrid(IList<string> list)
	{
		Arguments<IList<string>> arguments = new Arguments<IList<string>>();
		arguments.Arg0 = list;
		MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
		FormAspectBindings.ListMethodTrace.OnEntry(args);
		try
		{
			this.itemsGrid.Rows.Clear();
			if (list.Count > TableAccessor.IntAt(0))
			{
				foreach (string text in list)
				{
					// Rows.Add() returns the new row's index, so this takes the first cell of the
					// row just appended.
					DataGridViewCell cell = this.itemsGrid.Rows[this.itemsGrid.Rows.Add()].Cells[TableAccessor.IntAt(0)];
					cell.Value = text;
					// Plain string equality, so a case difference means no highlight.
					if (text == this.currentItem)
					{
						cell.Style.BackColor = Color.FromArgb(TableAccessor.IntAt(410), TableAccessor.IntAt(410), TableAccessor.IntAt(410));
					}
				}
				// Clearing the current cell leaves no row active, which the KeyDown handler later
				// checks before sending keys.
				this.itemsGrid.CurrentCell = null;
				// A lone match is preselected so the accepting key takes it without navigating to
				// it first.
				if (list.Count == TableAccessor.IntAt(1))
				{
					this.itemsGrid.Rows[TableAccessor.IntAt(0)].Selected = (TableAccessor.IntAt(1) != 0);
				}
			}
			// Height is rows times the template row height plus a table offset, capped by the same
			// limit as the width; for 3 rows that is 3 × RowTemplate.Height plus the offset.
			base.Height = Math.Min(this.itemsGrid.RowTemplate.Height * this.itemsGrid.Rows.Count + TableAccessor.IntAt(184), TableAccessor.IntAt(29));
		}
		catch (Exception exception)
		{
			args.Exception = exception;
			FormAspectBindings.ListMethodTrace.OnException(args);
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
			FormAspectBindings.ListMethodTrace.OnExit(args);
		}
	}

	/// <summary>
	/// Attached to the form, the filter box and the drag panel. For one mouse button it calls
	/// OperatorPair.e, then OperatorPair.c with the form's window handle and table values.
	/// </summary>
	private void Form_MouseDown(object sender, MouseEventArgs e)
	{
		Arguments<object, MouseEventArgs> arguments = new Arguments<object, MouseEventArgs>();
		arguments.Arg0 = sender;
		arguments.Arg1 = e;
		MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
		FormAspectBindings.MouseEventMethodTrace.OnEntry(args);
		try
		{
			if (e.Button == (MouseButtons)TableAccessor.IntAt(211))
			{
				OperatorPair.e();
				OperatorPair.c(base.Handle, TableAccessor.IntAt(141), TableAccessor.IntAt(4), TableAccessor.IntAt(0));
			}
		}
		catch (Exception exception)
		{
			args.Exception = exception;
			FormAspectBindings.MouseEventMethodTrace.OnException(args);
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
			FormAspectBindings.MouseEventMethodTrace.OnExit(args);
		}
	}

	/// <summary>
	/// Both sides are lower-cased, so matching ignores case: filter "ab" keeps "Tab" and "ABC". An
	/// empty filter keeps every item, because Contains("") is true.
	/// </summary>
	private void FilterTextBox_TextChanged(object sender, EventArgs e)
	{
		Arguments<object, EventArgs> arguments = new Arguments<object, EventArgs>();
		arguments.Arg0 = sender;
		arguments.Arg1 = e;
		MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
		FormAspectBindings.EventArgsMethodTrace.OnEntry(args);
		try
		{
			string filter = (sender as TextBox).Text.ToLower();
			List<string> filtered = this.items.Where(item => item.ToLower().Contains(filter)).ToList();
			this.FillGrid(filtered);
		}
		catch (Exception exception)
		{
			args.Exception = exception;
			FormAspectBindings.EventArgsMethodTrace.OnException(args);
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
			FormAspectBindings.EventArgsMethodTrace.OnExit(args);
		}
	}

	/// <summary>
	/// Four keys are passed on to the grid as SendKeys text while focus returns to the filter box,
	/// so the user can move in the grid without leaving the text box. Every other key goes to
	/// AcceptSelection.
	/// </summary>
	private void FilterTextBox_KeyDown(object sender, KeyEventArgs e)
	{
		Arguments<object, KeyEventArgs> arguments = new Arguments<object, KeyEventArgs>();
		arguments.Arg0 = sender;
		arguments.Arg1 = e;
		MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
		FormAspectBindings.KeyEventMethodTrace.OnEntry(args);
		try
		{
			if (e.KeyCode == (Keys)TableAccessor.IntAt(130) || e.KeyCode == (Keys)TableAccessor.IntAt(68) || e.KeyCode == (Keys)TableAccessor.IntAt(45) || e.KeyCode == (Keys)TableAccessor.IntAt(279))
			{
				string text = "";
				if (e.KeyCode == (Keys)TableAccessor.IntAt(45))
				{
					text = StringTable.fh(89826);
				}
				else
				{
					if (e.KeyCode == (Keys)TableAccessor.IntAt(279))
					{
						text = StringTable.fh(89833);
					}
					else
					{
						if (e.KeyCode == (Keys)TableAccessor.IntAt(130))
						{
							text = StringTable.fh(89836);
						}
						else
						{
							if (e.KeyCode == (Keys)TableAccessor.IntAt(68))
							{
								text = StringTable.fh(89841);
							}
						}
					}
				}
				// Checked before Focus, so the decision reflects the grid's state as the filter
				// left it.
				bool flag = this.itemsGrid.CurrentCell == null;
				this.itemsGrid.Focus();
				// With no current cell nothing is sent; focus only moves to the grid and back.
				if (!flag)
				{
					SendKeys.SendWait(StringTable.fh(89844) + text + StringTable.fh(89846));
				}
				(sender as TextBox).Focus();
				// Marking the key handled stops the text box from processing it as well.
				e.Handled = (TableAccessor.IntAt(1) != 0);
			}
			else
			{
				// Any other key, letters included, refreshes selectedText from the selected row;
				// only the accepting key also closes.
				this.AcceptSelection(e);
			}
		}
		catch (Exception exception)
		{
			args.Exception = exception;
			FormAspectBindings.KeyEventMethodTrace.OnException(args);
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
			FormAspectBindings.KeyEventMethodTrace.OnExit(args);
		}
	}

	/// <summary>
	/// Shared by the filter box, the grid, the OK button and double-click. Selection is copied only
	/// when exactly one row is selected, so an earlier value survives when none is.
	/// </summary>
	private void AcceptSelection(KeyEventArgs e)
	{
		Arguments<KeyEventArgs> arguments = new Arguments<KeyEventArgs>();
		arguments.Arg0 = e;
		MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
		FormAspectBindings.KeyArgsMethodTrace.OnEntry(args);
		try
		{
			if (this.itemsGrid.SelectedRows.Count == TableAccessor.IntAt(1))
			{
				this.SetSelectedText(this.itemsGrid.SelectedRows[TableAccessor.IntAt(0)].Cells[TableAccessor.IntAt(0)].Value.ToString());
			}
			if (e.KeyCode == (Keys)TableAccessor.IntAt(28) || e.KeyCode == (Keys)TableAccessor.IntAt(28))
			{
				// Setting DialogResult before Close makes ShowDialog return that value to the
				// caller.
				base.DialogResult = (DialogResult)TableAccessor.IntAt(1);
				base.Close();
			}
		}
		catch (Exception exception)
		{
			args.Exception = exception;
			FormAspectBindings.KeyArgsMethodTrace.OnException(args);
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
			FormAspectBindings.KeyArgsMethodTrace.OnExit(args);
		}
	}

	/// <summary>
	/// Opens with no active cell and the cursor in the filter box, so typing filters at once.
	/// </summary>
	private void SearchDialog_Shown(object sender, EventArgs e)
	{
		Arguments<object, EventArgs> arguments = new Arguments<object, EventArgs>();
		arguments.Arg0 = sender;
		arguments.Arg1 = e;
		MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
		FormAspectBindings.SecondEventArgsMethodTrace.OnEntry(args);
		try
		{
			this.itemsGrid.CurrentCell = null;
			this.filterTextBox.Focus();
		}
		catch (Exception exception)
		{
			args.Exception = exception;
			FormAspectBindings.SecondEventArgsMethodTrace.OnException(args);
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
			FormAspectBindings.SecondEventArgsMethodTrace.OnExit(args);
		}
	}

	/// <summary>
	/// KeyPreview is on, so the form sees key releases from its child controls too. This key closes
	/// with a different DialogResult and leaves selectedText unchanged.
	/// </summary>
	private void SearchDialog_KeyUp(object sender, KeyEventArgs e)
	{
		Arguments<object, KeyEventArgs> arguments = new Arguments<object, KeyEventArgs>();
		arguments.Arg0 = sender;
		arguments.Arg1 = e;
		MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
		FormAspectBindings.SecondKeyEventMethodTrace.OnEntry(args);
		try
		{
			if (e.KeyCode == (Keys)TableAccessor.IntAt(143))
			{
				base.DialogResult = (DialogResult)TableAccessor.IntAt(4);
				base.Close();
			}
		}
		catch (Exception exception)
		{
			args.Exception = exception;
			FormAspectBindings.SecondKeyEventMethodTrace.OnException(args);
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
			FormAspectBindings.SecondKeyEventMethodTrace.OnExit(args);
		}
	}

	/// <summary>
	/// Sends a synthetic event for the accepting key, so a click follows the same path as the
	/// keyboard.
	/// </summary>
	private void OkButton_Click(object sender, EventArgs e)
	{
		Arguments<object, EventArgs> arguments = new Arguments<object, EventArgs>();
		arguments.Arg0 = sender;
		arguments.Arg1 = e;
		MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
		FormAspectBindings.ThirdEventArgsMethodTrace.OnEntry(args);
		try
		{
			this.AcceptSelection(new KeyEventArgs((Keys)TableAccessor.IntAt(28)));
		}
		catch (Exception exception)
		{
			args.Exception = exception;
			FormAspectBindings.ThirdEventArgsMethodTrace.OnException(args);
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
			FormAspectBindings.ThirdEventArgsMethodTrace.OnExit(args);
		}
	}

	/// <summary>
	/// A double-click accepts like the OK button; the clicked row is already the selected one.
	/// </summary>
	private void ItemsGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
	{
		Arguments<object, DataGridViewCellEventArgs> arguments = new Arguments<object, DataGridViewCellEventArgs>();
		arguments.Arg0 = sender;
		arguments.Arg1 = e;
		MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
		FormAspectBindings.CellEventMethodTrace.OnEntry(args);
		try
		{
			this.AcceptSelection(new KeyEventArgs((Keys)TableAccessor.IntAt(28)));
		}
		catch (Exception exception)
		{
			args.Exception = exception;
			FormAspectBindings.CellEventMethodTrace.OnException(args);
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
			FormAspectBindings.CellEventMethodTrace.OnExit(args);
		}
	}

	/// <summary>
	/// Passes the real key, so each key release in the grid updates selectedText; only the
	/// accepting key closes.
	/// </summary>
	private void ItemsGrid_KeyUp(object sender, KeyEventArgs e)
	{
		Arguments<object, KeyEventArgs> arguments = new Arguments<object, KeyEventArgs>();
		arguments.Arg0 = sender;
		arguments.Arg1 = e;
		MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
		FormAspectBindings.FourthKeyEventMethodTrace.OnEntry(args);
		try
		{
			this.AcceptSelection(e);
		}
		catch (Exception exception)
		{
			args.Exception = exception;
			FormAspectBindings.FourthKeyEventMethodTrace.OnException(args);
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
			FormAspectBindings.FourthKeyEventMethodTrace.OnExit(args);
		}
	}

	/// <summary>
	/// base.Dispose also disposes the child controls added to Controls.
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
	/// Builds the outer panel holding the grid, the top panel with filter box and OK button, and
	/// the drag panel, with layout suspended until every property and handler is set. The grid is
	/// read-only, single-select and headerless.
	/// </summary>
	private void InitializeComponent()
	{
		MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
		FormAspectBindings.LastMethodTrace.OnEntry(args);
		try
		{
			this.outerPanel = new Panel();
			this.itemsGrid = new DataGridView();
			this.itemColumn = new DataGridViewTextBoxColumn();
			this.topPanel = new Panel();
			this.filterTextBox = new TextBox();
			this.okButton = new Button();
			this.dragPanel = new Panel();
			this.outerPanel.SuspendLayout();
			((ISupportInitialize)this.itemsGrid).BeginInit();
			this.topPanel.SuspendLayout();
			base.SuspendLayout();
			this.outerPanel.BorderStyle = (BorderStyle)TableAccessor.IntAt(1);
			this.outerPanel.Controls.Add(this.itemsGrid);
			this.outerPanel.Controls.Add(this.topPanel);
			this.outerPanel.Controls.Add(this.dragPanel);
			this.outerPanel.Dock = (DockStyle)TableAccessor.IntAt(22);
			this.outerPanel.Location = new Point(TableAccessor.IntAt(0), TableAccessor.IntAt(0));
			this.outerPanel.Name = StringTable.fh(89848);
			this.outerPanel.Size = new Size(TableAccessor.IntAt(582), TableAccessor.IntAt(87));
			this.outerPanel.TabIndex = TableAccessor.IntAt(119);
			this.itemsGrid.AllowUserToAddRows = (TableAccessor.IntAt(0) != 0);
			this.itemsGrid.AllowUserToDeleteRows = (TableAccessor.IntAt(0) != 0);
			this.itemsGrid.AllowUserToResizeColumns = (TableAccessor.IntAt(0) != 0);
			this.itemsGrid.AllowUserToResizeRows = (TableAccessor.IntAt(0) != 0);
			this.itemsGrid.BackgroundColor = Color.White;
			this.itemsGrid.BorderStyle = (BorderStyle)TableAccessor.IntAt(0);
			this.itemsGrid.CellBorderStyle = (DataGridViewCellBorderStyle)TableAccessor.IntAt(30);
			this.itemsGrid.ColumnHeadersHeightSizeMode = (DataGridViewColumnHeadersHeightSizeMode)TableAccessor.IntAt(4);
			this.itemsGrid.ColumnHeadersVisible = (TableAccessor.IntAt(0) != 0);
			this.itemsGrid.Columns.AddRange(new DataGridViewColumn[]
			{
				this.itemColumn
			});
			this.itemsGrid.Dock = (DockStyle)TableAccessor.IntAt(22);
			this.itemsGrid.GridColor = Color.White;
			this.itemsGrid.Location = new Point(TableAccessor.IntAt(0), TableAccessor.IntAt(53));
			this.itemsGrid.MultiSelect = (TableAccessor.IntAt(0) != 0);
			this.itemsGrid.Name = StringTable.fh(89601);
			this.itemsGrid.ReadOnly = (TableAccessor.IntAt(1) != 0);
			this.itemsGrid.RowHeadersVisible = (TableAccessor.IntAt(0) != 0);
			this.itemsGrid.RowTemplate.Height = TableAccessor.IntAt(19);
			this.itemsGrid.SelectionMode = (DataGridViewSelectionMode)TableAccessor.IntAt(1);
			this.itemsGrid.Size = new Size(TableAccessor.IntAt(467), TableAccessor.IntAt(280));
			this.itemsGrid.TabIndex = TableAccessor.IntAt(1);
			this.itemsGrid.CellDoubleClick += new DataGridViewCellEventHandler(this.ItemsGrid_CellDoubleClick);
			this.itemsGrid.KeyUp += new KeyEventHandler(this.ItemsGrid_KeyUp);
			this.itemColumn.AutoSizeMode = (DataGridViewAutoSizeColumnMode)TableAccessor.IntAt(27);
			this.itemColumn.HeaderText = StringTable.fh(89610);
			this.itemColumn.Name = StringTable.fh(89610);
			this.itemColumn.ReadOnly = (TableAccessor.IntAt(1) != 0);
			this.topPanel.Controls.Add(this.filterTextBox);
			this.topPanel.Controls.Add(this.okButton);
			this.topPanel.Dock = (DockStyle)TableAccessor.IntAt(1);
			this.topPanel.Location = new Point(TableAccessor.IntAt(0), TableAccessor.IntAt(0));
			this.topPanel.Name = StringTable.fh(89618);
			this.topPanel.Size = new Size(TableAccessor.IntAt(467), TableAccessor.IntAt(53));
			this.topPanel.TabIndex = TableAccessor.IntAt(89);
			this.filterTextBox.BorderStyle = (BorderStyle)TableAccessor.IntAt(1);
			this.filterTextBox.Dock = (DockStyle)TableAccessor.IntAt(22);
			this.filterTextBox.Location = new Point(TableAccessor.IntAt(0), TableAccessor.IntAt(0));
			this.filterTextBox.Name = StringTable.fh(89627);
			this.filterTextBox.Size = new Size(TableAccessor.IntAt(439), TableAccessor.IntAt(19));
			this.filterTextBox.TabIndex = TableAccessor.IntAt(0);
			this.filterTextBox.TextChanged += new EventHandler(this.FilterTextBox_TextChanged);
			this.filterTextBox.KeyDown += new KeyEventHandler(this.FilterTextBox_KeyDown);
			this.filterTextBox.MouseDown += new MouseEventHandler(this.Form_MouseDown);
			this.okButton.Dock = (DockStyle)TableAccessor.IntAt(7);
			this.okButton.Location = new Point(TableAccessor.IntAt(439), TableAccessor.IntAt(0));
			this.okButton.Name = StringTable.fh(89641);
			this.okButton.Size = new Size(TableAccessor.IntAt(184), TableAccessor.IntAt(53));
			this.okButton.TabIndex = TableAccessor.IntAt(4);
			this.okButton.Text = StringTable.fh(89647);
			this.okButton.UseVisualStyleBackColor = (TableAccessor.IntAt(1) != 0);
			this.okButton.Click += new EventHandler(this.OkButton_Click);
			this.dragPanel.BackColor = Color.FromArgb(TableAccessor.IntAt(0), TableAccessor.IntAt(124), TableAccessor.IntAt(125));
			this.dragPanel.Dock = (DockStyle)TableAccessor.IntAt(4);
			this.dragPanel.Location = new Point(TableAccessor.IntAt(0), TableAccessor.IntAt(565));
			this.dragPanel.Margin = new Padding(TableAccessor.IntAt(4));
			this.dragPanel.Name = StringTable.fh(89648);
			this.dragPanel.Size = new Size(TableAccessor.IntAt(467), TableAccessor.IntAt(22));
			this.dragPanel.TabIndex = TableAccessor.IntAt(119);
			this.dragPanel.MouseDown += new MouseEventHandler(this.Form_MouseDown);
			base.AutoScaleDimensions = new SizeF(TableAccessor.SingleAt(7), TableAccessor.SingleAt(8));
			base.AutoScaleMode = (AutoScaleMode)TableAccessor.IntAt(1);
			base.ClientSize = new Size(TableAccessor.IntAt(582), TableAccessor.IntAt(87));
			base.Controls.Add(this.outerPanel);
			base.FormBorderStyle = (FormBorderStyle)TableAccessor.IntAt(0);
			base.KeyPreview = (TableAccessor.IntAt(1) != 0);
			base.Name = StringTable.fh(89657);
			base.StartPosition = (FormStartPosition)TableAccessor.IntAt(0);
			this.Text = StringTable.fh(89676);
			base.Shown += new EventHandler(this.SearchDialog_Shown);
			base.KeyUp += new KeyEventHandler(this.SearchDialog_KeyUp);
			base.MouseDown += new MouseEventHandler(this.Form_MouseDown);
			this.outerPanel.ResumeLayout(TableAccessor.IntAt(0) != 0);
			((ISupportInitialize)this.itemsGrid).EndInit();
			this.topPanel.ResumeLayout(TableAccessor.IntAt(0) != 0);
			this.topPanel.PerformLayout();
			base.ResumeLayout(TableAccessor.IntAt(0) != 0);
		}
		catch (Exception exception)
		{
			args.Exception = exception;
			FormAspectBindings.LastMethodTrace.OnException(args);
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
			FormAspectBindings.LastMethodTrace.OnExit(args);
		}
	}
}
