/*
 * Shows a borderless lookup dialog that lists a set of strings, lets the user narrow them with a
 * case-insensitive filter box, and hands back the picked string through GetSelectedValue. The
 * constructor stores the full list, builds the controls, sizes the width from the longest entry
 * and fills the grid, tinting the entry equal to the preselected value. Typing refilters the grid
 * from the full list, arrow and page keys in the filter box are passed on to the grid, and Enter,
 * the SET button or a double-click record the single selected row and close with OK, while Escape
 * closes with Cancel. Every instance method except Dispose runs between PostSharp OnEntry,
 * OnException and OnExit calls on an aspect from C12FormAspectBindings, whose FlowBehavior decides
 * whether a caught exception is swallowed or rethrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

/// <summary>
/// Form whose state is the full list, the value to tint, and the value picked by the user, with one
/// grid column showing the current filtered subset.
/// </summary>
internal sealed class LookupForm : Form
{
    /// <summary>
    /// Full unfiltered list; each filter pass starts again from it, and the constructor measures it
    /// to pick the form width.
    /// </summary>
    private IList<string> apiList;
    /// <summary>
    /// Value passed in as selectedApi; only PopulateGrid reads it, to tint the row whose text is
    /// exactly equal (case-sensitive).
    /// </summary>
    private string currentApi;
    /// <summary>
    /// Result returned by GetSelectedValue; null until HandleGridKeyEvents finds exactly one
    /// selected row, set back to null when none is selected, and not cleared by Escape.
    /// </summary>
    private string chosenApi;
    private IContainer components;
    private Panel panelMain;
    private Panel footerMain;
    private TextBox apisFilter;
    private DataGridView apisCollection;
    private DataGridViewTextBoxColumn column1;
    private Panel panelApisFilter;
    private Button saveBtn;

    /// <summary>
    /// Runs once before the first instance is built, so the aspect bindings are preloaded before
    /// any wrapped method calls OnEntry.
    /// </summary>
    static LookupForm()
    {
        C12FormAspectBindings.Preload();
    }

    /// <summary>Initializes the <see cref="LookupForm" /> class.</summary>
    /// <param name="apis">The APIs.</param>
    /// <param name="selectedApi">The selected API.</param>
    public LookupForm(IList<string> apis, string selectedApi)
    {
        // Packs both constructor parameters so the aspect can inspect them; the instance slot of
        // MethodExecutionArgs is passed as null.
        Arguments<IList<string>, string> arguments = new Arguments<IList<string>, string> { Arg0 = apis, Arg1 = selectedApi };
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        C12FormAspectBindings.ConstructorAspect.OnEntry(args);
        try
        {
            apiList = apis;
            InitializeComponent();
            // Must be set before PopulateGrid runs, otherwise no row would be tinted on first
            // display.
            currentApi = selectedApi;
            Graphics graphics = CreateGraphics();
            try
            {
                // Aggregate keeps the longer of each pair, and on equal lengths the later string
                // wins; an empty list leaves the seed "", giving a width of 32, and a null entry
                // throws, which goes to the aspect's OnException.
                SizeF sizeF = graphics.MeasureString(apiList.Aggregate("", (a, b) => (a.Length <= b.Length ? b : a)), apisCollection.DefaultCellStyle.Font);
                // Example: a longest entry measuring 250.4 pixels rounds to 250 and gives a width
                // of 282; one measuring 700 gives 732, capped to 600.
                Width = Math.Min(Convert.ToInt32(sizeF.Width) + 32, 600);
            }
            finally
            {
                // The finally block releases the Graphics object even when measuring throws.
                if (graphics != null)
                {
                    graphics.Dispose();
                }
            }
            // Fills the grid with the whole list and sets the initial height.
            PopulateGrid(apiList);
        }
        catch (Exception e)
        {
            // Continue or Return swallow the exception and the constructor returns with only the
            // fields set so far; ThrowException throws args.Exception, which the aspect may have
            // replaced; any other value rethrows the original with its stack trace.
            args.Exception = e;
            C12FormAspectBindings.ConstructorAspect.OnException(args);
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
            // OnExit runs on every path, after normal completion, a swallowed exception or a
            // rethrow.
            C12FormAspectBindings.ConstructorAspect.OnExit(args);
        }
    }

    /// <summary>Gets the selected API.</summary>
    /// <value>The selected API.</value>
    public string GetSelectedValue()
    {
        // Starts as null, so a swallowed exception under Continue returns null.
        string selectedApi = default(string);
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        C12FormAspectBindings.NoArgMethodAspect.OnEntry(args);
        try
        {
            selectedApi = chosenApi;
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            C12FormAspectBindings.NoArgMethodAspect.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    args.Exception = null;
                    break;
                case FlowBehavior.Return:
                    args.Exception = null;
                    // Under Return the value the aspect put in ReturnValue is cast to string,
                    // which throws InvalidCastException if it holds another type.
                    selectedApi = (string)args.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            C12FormAspectBindings.NoArgMethodAspect.OnExit(args);
        }
        return selectedApi;
    }

    /// <summary>Sets the selected API.</summary>
    /// <value>The selected API.</value>
    private void SetSelectedApi(string value)
    {
        Arguments<string> arguments = new Arguments<string> { Arg0 = value };
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        C12FormAspectBindings.StringArgMethodAspect.OnEntry(args);
        try
        {
            // Only writer of chosenApi; HandleGridKeyEvents calls it with the selected row's text
            // or null.
            chosenApi = value;
        }
        catch (Exception exception_2)
        {
            args.Exception = exception_2;
            C12FormAspectBindings.StringArgMethodAspect.OnException(args);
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
            C12FormAspectBindings.StringArgMethodAspect.OnExit(args);
        }
    }

    /// <summary>Populates the grid.</summary>
    /// <param name="apisCollection">The apis collection.</param>
    private void PopulateGrid(IList<string> apisCollection)
    {
        DataGridViewCell item;
        Arguments<IList<string>> arguments = new Arguments<IList<string>> { Arg0 = apisCollection };
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        C12FormAspectBindings.ListArgMethodAspect.OnEntry(args);
        try
        {
            // The parameter shadows the grid field: this.apisCollection is the grid, the bare name
            // is the list to show.
            this.apisCollection.Rows.Clear();
            if (apisCollection.Count > 0)
            {
                foreach (string current in apisCollection)
                {
                    // Rows.Add() returns the index of the new empty row; its single cell receives
                    // the string.
                    item = this.apisCollection.Rows[this.apisCollection.Rows.Add()].Cells[0];
                    item.Value = current;
                    if (current == currentApi)
                    {
                        // Only the row exactly equal to currentApi gets this light background;
                        // every other row keeps the grid default.
                        item.Style.BackColor = Color.FromArgb(250, 250, 250);
                    }
                }
                // Clearing the current cell means ApisFilter_KeyDown sends no navigation keys
                // until the grid gets a current cell again.
                this.apisCollection.CurrentCell = null;
                if (apisCollection.Count == 1)
                {
                    // With exactly one match the row is selected at once, so Enter, SET or a
                    // double-click can pick it without moving through the grid.
                    this.apisCollection.Rows[0].Selected = true;
                }
            }
            // Example: with RowTemplate.Height set to 0x13 (19) in InitializeComponent, 10 rows
            // give 19 * 10 + 184 = 374; 30 rows give 754, capped to 600; an empty list gives 184.
            Height = Math.Min((this.apisCollection.RowTemplate.Height * this.apisCollection.Rows.Count) + 0xb8, 600);
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            C12FormAspectBindings.ListArgMethodAspect.OnException(args);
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
            C12FormAspectBindings.ListArgMethodAspect.OnExit(args);
        }
    }

    /// <summary>Handles the MouseDown event of the SetSuggestion control.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="MouseEventArgs" /> instance containing the event data.</param>
    private void SetSuggestion_MouseDown(object sender, MouseEventArgs e)
    {
        Arguments<object, MouseEventArgs> arguments = new Arguments<object, MouseEventArgs> { Arg0 = sender, Arg1 = e };
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        C12FormAspectBindings.MouseMoveAspect.OnEntry(args);
        try
        {
            // Only the left button acts; other buttons are ignored.
            if (e.Button == MouseButtons.Left)
            {
                OperatorPair.ReleaseCapture();
                // The message always targets the form's own Handle, since the filter box, the
                // footer panel and the form itself all wire this handler.
                OperatorPair.SendMessage(Handle, 0xa1, 2, 0);
            }
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            C12FormAspectBindings.MouseMoveAspect.OnException(args);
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
            C12FormAspectBindings.MouseMoveAspect.OnExit(args);
        }
    }

    /// <summary>Handles the TextChanged event of the apisFilter control.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the
    /// event data.</param>
    private void ApisFilter_TextChanged(object sender, EventArgs e)
    {
        List<string> list;
        Arguments<object, EventArgs> arguments = new Arguments<object, EventArgs> { Arg0 = sender, Arg1 = e };
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        C12FormAspectBindings.GeneralEventAspect.OnEntry(args);
        try
        {
            // The cast assumes the sender is the filter box, the only control wired to this
            // handler; lowercasing both sides makes the match case-insensitive, and empty text
            // matches every entry.
            string filterString = (sender as TextBox).Text.ToLower();
            // Filtering from apiList rather than the last shown list lets deleting characters
            // widen the results again; list order is kept.
            list = apiList.Where(a => a.ToLower().Contains(filterString)).ToList<string>();
            // PopulateGrid also recomputes the height and reapplies the tint for the new subset.
            PopulateGrid(list);
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            C12FormAspectBindings.GeneralEventAspect.OnException(args);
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
            C12FormAspectBindings.GeneralEventAspect.OnExit(args);
        }
    }

    /// <summary>Handles the KeyDown event of the apisFilter control.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="KeyEventArgs" /> instance containing
    /// the event data.</param>
    private void ApisFilter_KeyDown(object sender, KeyEventArgs e)
    {
        Arguments<object, KeyEventArgs> arguments = new Arguments<object, KeyEventArgs> { Arg0 = sender, Arg1 = e };
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        C12FormAspectBindings.KeyPressAspect.OnEntry(args);
        try
        {
            // Only navigation keys are forwarded to the grid; every other key takes the else
            // branch.
            if ((e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Up) || (e.KeyCode == Keys.PageDown) || (e.KeyCode == Keys.PageUp))
            {
                string str = "";
                if (e.KeyCode == Keys.PageUp)
                {
                    str = "{PGUP}";
                }
                else if (e.KeyCode == Keys.PageDown)
                {
                    str = "{PGDN}";
                }
                else if (e.KeyCode == Keys.Down)
                {
                    str = "{DOWN}";
                }
                else if (e.KeyCode == Keys.Up)
                {
                    str = "{UP}";
                }
                // Captured before focusing the grid, so it reflects the state the user left the
                // grid in.
                bool flag = apisCollection.CurrentCell == null;
                apisCollection.Focus();
                if (!flag)
                {
                    // Example: Down sends DOWN, DOWN, UP for a net move of one row down; PageUp
                    // sends DOWN, PGUP, UP; with no current cell nothing is sent and only focus
                    // moves.
                    SendKeys.SendWait("{DOWN}" + str + "{UP}");
                }
                (sender as TextBox).Focus();
                // Marks the key handled so the text box does not also act on it.
                e.Handled = true;
            }
            else
            {
                // Enter pressed in the filter box reaches HandleGridKeyEvents on KeyDown, while
                // Enter in the grid arrives through ApisCollection_KeyUp.
                HandleGridKeyEvents(e);
            }
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            C12FormAspectBindings.KeyPressAspect.OnException(args);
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
            C12FormAspectBindings.KeyPressAspect.OnExit(args);
        }
    }

    /// <summary>Handles the KeyUp event of the Api control.</summary>
    /// <param name="e">The <see cref="KeyEventArgs" /> instance containing
    /// the event data.</param>
    private void HandleGridKeyEvents(KeyEventArgs e)
    {
        Arguments<KeyEventArgs> arguments = new Arguments<KeyEventArgs> { Arg0 = e };
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        C12FormAspectBindings.KeyArgMethodAspect.OnEntry(args);
        try
        {
            // The grid uses full-row selection with MultiSelect off, so at most one row can be
            // selected; any other count records null.
            if (apisCollection.SelectedRows.Count == 1)
            {
                SetSelectedApi(apisCollection.SelectedRows[0].Cells[0].Value.ToString());
            }
            else
            {
                SetSelectedApi(null);
            }
            // chosenApi is checked after the update above, so Enter with no selected row leaves
            // the dialog open.
            if (((e.KeyCode == Keys.Enter) || (e.KeyCode == Keys.Enter)) && (chosenApi != null))
            {
                // Setting DialogResult before Close makes ShowDialog return OK, and the caller can
                // then read GetSelectedValue.
                base.DialogResult = DialogResult.OK;
                Close();
            }
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            C12FormAspectBindings.KeyArgMethodAspect.OnException(args);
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
            C12FormAspectBindings.KeyArgMethodAspect.OnExit(args);
        }
    }

    /// <summary>Handles the Shown event of the PackageSetting control.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the
    /// event data.</param>
    private void PackageSettings_Shown(object sender, EventArgs e)
    {
        Arguments<object, EventArgs> arguments = new Arguments<object, EventArgs> { Arg0 = sender, Arg1 = e };
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        C12FormAspectBindings.LoadEventAspect.OnEntry(args);
        try
        {
            // No current cell on first display, so keyboard navigation starts fresh.
            apisCollection.CurrentCell = null;
            // Focus starts in the filter box so the user can type right away.
            apisFilter.Focus();
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            C12FormAspectBindings.LoadEventAspect.OnException(args);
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
            C12FormAspectBindings.LoadEventAspect.OnExit(args);
        }
    }

    /// <summary>Handles the KeyUp event of the PackageSetting control.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="KeyEventArgs" /> instance containing
    /// the event data.</param>
    private void PackageSettings_KeyUp(object sender, KeyEventArgs e)
    {
        Arguments<object, KeyEventArgs> arguments = new Arguments<object, KeyEventArgs> { Arg0 = sender, Arg1 = e };
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        C12FormAspectBindings.KeyDownAspect.OnEntry(args);
        try
        {
            // KeyPreview is true, so the form sees Escape even while the filter box or grid has
            // focus; the result is Cancel and chosenApi is left as it was.
            if (e.KeyCode == Keys.Escape)
            {
                base.DialogResult = DialogResult.Cancel;
                Close();
            }
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            C12FormAspectBindings.KeyDownAspect.OnException(args);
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
            C12FormAspectBindings.KeyDownAspect.OnExit(args);
        }
    }

    /// <summary>Handles the Click event of the SetSuggestion control.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs" /> instance containing the
    /// event data.</param>
    private void SetSuggestion_Click(object sender, EventArgs e)
    {
        Arguments<object, EventArgs> arguments = new Arguments<object, EventArgs> { Arg0 = sender, Arg1 = e };
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        C12FormAspectBindings.SecondEventAspect.OnEntry(args);
        try
        {
            // Fakes a Return key so the SET button shares the selection-and-close path with Enter.
            HandleGridKeyEvents(new KeyEventArgs(Keys.Return));
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            C12FormAspectBindings.SecondEventAspect.OnException(args);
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
            C12FormAspectBindings.SecondEventAspect.OnExit(args);
        }
    }

    /// <summary>Handles the CellDoubleClick event of the apisCollection
    /// control.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="DataGridViewCellEventArgs" /> instance
    /// containing the event data.</param>
    private void ApisCollection_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
        Arguments<object, DataGridViewCellEventArgs> arguments = new Arguments<object, DataGridViewCellEventArgs> { Arg0 = sender, Arg1 = e };
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        C12FormAspectBindings.CellClickAspect.OnEntry(args);
        try
        {
            // A double-click takes the same path as Enter, selecting the clicked row's value and
            // closing with OK if one row is selected.
            HandleGridKeyEvents(new KeyEventArgs(Keys.Return));
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            C12FormAspectBindings.CellClickAspect.OnException(args);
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
            C12FormAspectBindings.CellClickAspect.OnExit(args);
        }
    }

    /// <summary>Handles the KeyUp event of the apisCollection control.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="KeyEventArgs" /> instance containing
    /// the event data.</param>
    private void ApisCollection_KeyUp(object sender, KeyEventArgs e)
    {
        Arguments<object, KeyEventArgs> arguments = new Arguments<object, KeyEventArgs> { Arg0 = sender, Arg1 = e };
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        C12FormAspectBindings.KeyUpAspect.OnEntry(args);
        try
        {
            // Every key released in the grid updates chosenApi from the current selection, so
            // arrow moves keep it in step; Enter also closes.
            HandleGridKeyEvents(e);
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            C12FormAspectBindings.KeyUpAspect.OnException(args);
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
            C12FormAspectBindings.KeyUpAspect.OnExit(args);
        }
    }

    /// <summary>Clean up any resources being used.</summary>
    /// <param name="disposing">true if managed resources should be disposed;
    /// otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        // components is disposed only when disposing managed state and only if it was created; the
        // base Form disposes its controls afterwards.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>Required method for Designer support - do not modify the
    /// contents of this method with the code editor.</summary>
    private void InitializeComponent()
    {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        C12FormAspectBindings.ParameterlessMethodAspect.OnEntry(args);
        try
        {
            panelMain = new Panel();
            apisCollection = new DataGridView();
            column1 = new DataGridViewTextBoxColumn();
            panelApisFilter = new Panel();
            apisFilter = new TextBox();
            saveBtn = new Button();
            footerMain = new Panel();
            panelMain.SuspendLayout();
            ((ISupportInitialize) apisCollection).BeginInit();
            panelApisFilter.SuspendLayout();
            SuspendLayout();
            panelMain.BorderStyle = BorderStyle.FixedSingle;
            panelMain.Controls.Add(apisCollection);
            panelMain.Controls.Add(panelApisFilter);
            panelMain.Controls.Add(footerMain);
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(0, 0);
            panelMain.Name = "panelMain";
            panelMain.Size = new Size(0x246, 0x57);
            panelMain.TabIndex = 0x77;
            apisCollection.AllowUserToAddRows = false;
            apisCollection.AllowUserToDeleteRows = false;
            apisCollection.AllowUserToResizeColumns = false;
            apisCollection.AllowUserToResizeRows = false;
            apisCollection.BackgroundColor = Color.White;
            apisCollection.BorderStyle = BorderStyle.None;
            apisCollection.CellBorderStyle = DataGridViewCellBorderStyle.None;
            apisCollection.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            apisCollection.ColumnHeadersVisible = false;
            DataGridViewColumnCollection columns = apisCollection.Columns;
            DataGridViewColumn[] dataGridViewColumns = new DataGridViewColumn[1];
            dataGridViewColumns[0] = column1;
            columns.AddRange(dataGridViewColumns);
            apisCollection.Dock = DockStyle.Fill;
            apisCollection.GridColor = Color.White;
            apisCollection.Location = new Point(0, 0x35);
            apisCollection.MultiSelect = false;
            apisCollection.Name = "apisCollection";
            apisCollection.ReadOnly = true;
            apisCollection.RowHeadersVisible = false;
            apisCollection.RowTemplate.Height = 0x13;
            apisCollection.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            apisCollection.Size = new Size(0x1d3, 0x118);
            apisCollection.TabIndex = 1;
            apisCollection.CellDoubleClick += new DataGridViewCellEventHandler(ApisCollection_CellDoubleClick);
            apisCollection.KeyUp += new KeyEventHandler(ApisCollection_KeyUp);
            column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column1.HeaderText = "Column1";
            column1.Name = "Column1";
            column1.ReadOnly = true;
            panelApisFilter.Controls.Add(apisFilter);
            panelApisFilter.Controls.Add(saveBtn);
            panelApisFilter.Dock = DockStyle.Top;
            panelApisFilter.Location = new Point(0, 0);
            panelApisFilter.Name = "panelAPIsFilter";
            panelApisFilter.Size = new Size(0x1d3, 0x35);
            panelApisFilter.TabIndex = 0x59;
            apisFilter.BorderStyle = BorderStyle.FixedSingle;
            apisFilter.Dock = DockStyle.Fill;
            apisFilter.Location = new Point(0, 0);
            apisFilter.Name = "apisFilter";
            apisFilter.Size = new Size(0x1b7, 0x13);
            apisFilter.TabIndex = 0;
            apisFilter.TextChanged += new EventHandler(ApisFilter_TextChanged);
            apisFilter.KeyDown += new KeyEventHandler(ApisFilter_KeyDown);
            apisFilter.MouseDown += new MouseEventHandler(SetSuggestion_MouseDown);
            saveBtn.Dock = DockStyle.Right;
            saveBtn.Location = new Point(0x1b7, 0);
            saveBtn.Name = "saveBtn";
            saveBtn.Size = new Size(0xb8, 0x35);
            saveBtn.TabIndex = 2;
            saveBtn.Text = "SET";
            saveBtn.UseVisualStyleBackColor = true;
            saveBtn.Click += new EventHandler(SetSuggestion_Click);
            footerMain.BackColor = Color.FromArgb(0, 0x7c, 0x7d);
            footerMain.Dock = DockStyle.Bottom;
            footerMain.Location = new Point(0, 0x235);
            footerMain.Margin = new Padding(2);
            footerMain.Name = "footerMain";
            footerMain.Size = new Size(0x1d3, 0x16);
            footerMain.TabIndex = 0x77;
            footerMain.MouseDown += new MouseEventHandler(SetSuggestion_MouseDown);
            AutoScaleDimensions = new SizeF(7f, 8f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(0x246, 0x57);
            Controls.Add(panelMain);
            FormBorderStyle = FormBorderStyle.None;
            KeyPreview = true;
            Name = "PackageSettingsDialog";
            StartPosition = FormStartPosition.Manual;
            Text = "changeSetting";
            Shown += new EventHandler(PackageSettings_Shown);
            KeyUp += new KeyEventHandler(PackageSettings_KeyUp);
            MouseDown += new MouseEventHandler(SetSuggestion_MouseDown);
            panelMain.ResumeLayout(false);
            ((ISupportInitialize) apisCollection).EndInit();
            panelApisFilter.ResumeLayout(false);
            panelApisFilter.PerformLayout();
            ResumeLayout(false);
        }
        catch (Exception exception)
        {
            args.Exception = exception;
            C12FormAspectBindings.ParameterlessMethodAspect.OnException(args);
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
            C12FormAspectBindings.ParameterlessMethodAspect.OnExit(args);
        }
    }
}
