/*
 * Builds a context menu that reads text from the control it was opened on and sends it either to
 * the clipboard or into the editor's active document. Every handler gets its text through
 * GetCellText: the whole text of a TextBox or RichTextBox, or one cell from a selected
 * DataGridView row. The handlers then copy it, insert it at the start, end or cursor, or pass it
 * to InsertTextIntoDocument to replace a document's full content. Each method body sits inside the
 * same wrapper: arguments are packed into MethodExecutionArgs, then its own MethodAspectSlot gets
 * OnEntry, OnException on failure and OnExit in a finally block.
 */
using System;
using System.Windows.Forms;
using EnvDTE;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

/// <summary>Context menu for DataGridView and text box controls</summary>
/// <seealso cref="System.Windows.Forms.ContextMenuStrip" />
internal sealed partial class EditorContextMenu : ContextMenuStrip
{
    #region ⁅private states⁆ᴺ
    private ToolStripMenuItem menuCopy;
    private ToolStripMenuItem menuInsertLeft;
    private ToolStripMenuItem menuInsertRight;
    private ToolStripMenuItem menuSelectAll;
    private ToolStripMenuItem menuReplaceSelectedQueryText;
    private ToolStripMenuItem menuReplaceSelectedQueryTextAddGO;
    /// <summary>
    /// Holds the container created in InitializeComponent, which Dispose releases when disposing is
    /// true.
    /// </summary>
    private System.ComponentModel.IContainer components;
    #endregion

    #region ⁅static constructor⁆
    static EditorContextMenu()
    {
        // Runs once before any instance is used, so every MethodAspectSlot read by the handlers
        // below has been set up first.
        TrailingAspectSet.Initialize();
    }
    #endregion

    #region ❄ᵃClickEventHandler
    /// <summary>Copies the fetched text to the clipboard.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="ea">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void ClickEventHandler(object sender, EventArgs ea)
    {
        #region ᵃ✂︎
        // The instance argument is null and sender and ea are boxed into Arguments, so the slot
        // sees the call's inputs but not the menu instance.
        MethodExecutionArgs __eaArgs0 = new MethodExecutionArgs(null, new Arguments<object, EventArgs> { Arg0 = sender, Arg1 = ea });
        TrailingAspectSet.MethodAspectSlot1.OnEntry(__eaArgs0);
        try {
        #endregion
            string text = GetCellText();
            // Clipboard.SetText rejects a null or empty string, so an empty text box or an empty
            // result leaves the clipboard unchanged.
            if (!string.IsNullOrEmpty(text)) Clipboard.SetText(text);
        #region ᵃ✂︎
        } catch(Exception __ex) {
            __eaArgs0.Exception = __ex;
            TrailingAspectSet.MethodAspectSlot1.OnException(__eaArgs0);
            // With Default or RethrowException the original exception is rethrown with its stack
            // trace, and finally still runs OnExit.
            if(__eaArgs0.FlowBehavior == FlowBehavior.Default || __eaArgs0.FlowBehavior == FlowBehavior.RethrowException)
                throw;
            // With Continue or Return the exception is cleared and the handler returns normally,
            // so the click is treated as handled with no error shown.
            if(__eaArgs0.FlowBehavior == FlowBehavior.Continue || __eaArgs0.FlowBehavior == FlowBehavior.Return)
                __eaArgs0.Exception = null;
            // ThrowException throws whatever the slot left in Exception, which may be a different
            // exception from the one caught.
            if(__eaArgs0.FlowBehavior == FlowBehavior.ThrowException)
                throw __eaArgs0.Exception;
        } finally {
            // Runs on success, on swallowed failure and on rethrow alike, so OnExit always pairs
            // with the OnEntry above.
            TrailingAspectSet.MethodAspectSlot1.OnExit(__eaArgs0);
        }
        #endregion
    }
    #endregion

    #region ⁅private methods⁆
    #region ❄ReplaceInWindowEventHandler
    /// <summary>Replaces the content of the active window's document with the fetched text.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="ea">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void ReplaceInWindowEventHandler(object sender, EventArgs ea)
    {
        #region ᵃ✂︎
        MethodExecutionArgs __eaArgs1 = new MethodExecutionArgs(null, new Arguments<object, EventArgs> { Arg0 = sender, Arg1 = ea });
        TrailingAspectSet.MethodAspectSlot2.OnEntry(__eaArgs1);
        try {
        #endregion
            string text = GetCellText();
            // A null active window skips the write, while a window without a document is passed on
            // and stopped by the null check in InsertTextIntoDocument.
            Window window = HostServices.WindowService.GetActiveWindow();
            if (window != null)
            {
                InsertTextIntoDocument(text, window.Document);
            }
        #region ᵃ✂︎
        } catch(Exception __ex) {
            __eaArgs1.Exception = __ex;
            TrailingAspectSet.MethodAspectSlot2.OnException(__eaArgs1);
            if(__eaArgs1.FlowBehavior == FlowBehavior.Default || __eaArgs1.FlowBehavior == FlowBehavior.RethrowException)
                throw;
            if(__eaArgs1.FlowBehavior == FlowBehavior.Continue || __eaArgs1.FlowBehavior == FlowBehavior.Return)
                __eaArgs1.Exception = null;
            if(__eaArgs1.FlowBehavior == FlowBehavior.ThrowException)
                throw __eaArgs1.Exception;
        } finally {
            TrailingAspectSet.MethodAspectSlot2.OnExit(__eaArgs1);
        }
        #endregion
    }
    #endregion

    #region ❄InsertLeftEventHandler
    /// <summary>Inserts the fetched text at the start of the active document.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="ea">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void InsertLeftEventHandler(object sender, EventArgs ea)
    {
        #region ᵃ✂︎
        MethodExecutionArgs __eaArgs2 = new MethodExecutionArgs(null, new Arguments<object, EventArgs> { Arg0 = sender, Arg1 = ea });
        TrailingAspectSet.MethodAspectSlot3.OnEntry(__eaArgs2);
        try {
        #endregion
            // The document is resolved before the text is fetched, so GetCellText is not called at
            // all when there is no text document.
            TextDocument textDocument = Tie.GetTextDocument(HostServices.Dte.ActiveDocument);
            if (textDocument != null)
            {
                string text = GetCellText();
                // Appending a new line keeps the inserted text on its own line: for text "a" and a
                // document "b", the result is "a", a line break, then "b".
                textDocument.StartPoint.CreateEditPoint().Insert(text + Environment.NewLine);
            }
        #region ᵃ✂︎
        } catch(Exception __ex) {
            __eaArgs2.Exception = __ex;
            TrailingAspectSet.MethodAspectSlot3.OnException(__eaArgs2);
            if(__eaArgs2.FlowBehavior == FlowBehavior.Default || __eaArgs2.FlowBehavior == FlowBehavior.RethrowException)
                throw;
            if(__eaArgs2.FlowBehavior == FlowBehavior.Continue || __eaArgs2.FlowBehavior == FlowBehavior.Return)
                __eaArgs2.Exception = null;
            if(__eaArgs2.FlowBehavior == FlowBehavior.ThrowException)
                throw __eaArgs2.Exception;
        } finally {
            TrailingAspectSet.MethodAspectSlot3.OnExit(__eaArgs2);
        }
        #endregion
    }
    #endregion

    #region ❄InsertRightEventHandler
    /// <summary>Inserts the fetched text at the end of the active document.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="ea">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void InsertRightEventHandler(object sender, EventArgs ea)
    {
        #region ᵃ✂︎
        MethodExecutionArgs __eaArgs3 = new MethodExecutionArgs(null, new Arguments<object, EventArgs> { Arg0 = sender, Arg1 = ea });
        TrailingAspectSet.MethodAspectSlot4.OnEntry(__eaArgs3);
        try {
        #endregion
            TextDocument textDocument = Tie.GetTextDocument(HostServices.Dte.ActiveDocument);
            if (textDocument != null)
            {
                string text = GetCellText();
                // The line break goes in front, so text "a" added to a document "b" gives "b", a
                // line break, then "a".
                textDocument.EndPoint.CreateEditPoint().Insert(Environment.NewLine + text);
            }
        #region ᵃ✂︎
        } catch(Exception __ex) {
            __eaArgs3.Exception = __ex;
            TrailingAspectSet.MethodAspectSlot4.OnException(__eaArgs3);
            if(__eaArgs3.FlowBehavior == FlowBehavior.Default || __eaArgs3.FlowBehavior == FlowBehavior.RethrowException)
                throw;
            if(__eaArgs3.FlowBehavior == FlowBehavior.Continue || __eaArgs3.FlowBehavior == FlowBehavior.Return)
                __eaArgs3.Exception = null;
            if(__eaArgs3.FlowBehavior == FlowBehavior.ThrowException)
                throw __eaArgs3.Exception;
        } finally {
            TrailingAspectSet.MethodAspectSlot4.OnExit(__eaArgs3);
        }
        #endregion
    }
    #endregion

    #region ❄InsertAtCursorEventHandler
    /// <summary>Inserts the fetched text at the cursor position of the active document.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="ea">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void InsertAtCursorEventHandler(object sender, EventArgs ea)
    {
        #region ᵃ✂︎
        MethodExecutionArgs __eaArgs4 = new MethodExecutionArgs(null, new Arguments<object, EventArgs> { Arg0 = sender, Arg1 = ea });
        TrailingAspectSet.MethodAspectSlot5.OnEntry(__eaArgs4);
        try {
        #endregion
            TextDocument textDocument = Tie.GetTextDocument(HostServices.Dte.ActiveDocument);
            if (textDocument != null)
            {
                string text = GetCellText();
                // The edit point starts at a default position and is moved to the caret on the
                // next line before anything is inserted.
                EditPoint editPoint = textDocument.CreateEditPoint(null);
                // Uses the selection's current line and column, so the text goes in at the caret,
                // and no line break is added here.
                editPoint.MoveToLineAndOffset(textDocument.Selection.CurrentLine, textDocument.Selection.CurrentColumn);
                editPoint.Insert(text);
            }
        #region ᵃ✂︎
        } catch(Exception __ex) {
            __eaArgs4.Exception = __ex;
            TrailingAspectSet.MethodAspectSlot5.OnException(__eaArgs4);
            if(__eaArgs4.FlowBehavior == FlowBehavior.Default || __eaArgs4.FlowBehavior == FlowBehavior.RethrowException)
                throw;
            if(__eaArgs4.FlowBehavior == FlowBehavior.Continue || __eaArgs4.FlowBehavior == FlowBehavior.Return)
                __eaArgs4.Exception = null;
            if(__eaArgs4.FlowBehavior == FlowBehavior.ThrowException)
                throw __eaArgs4.Exception;
        } finally {
            TrailingAspectSet.MethodAspectSlot5.OnExit(__eaArgs4);
        }
        #endregion
    }
    #endregion

    #region ❄ReplaceEventHandler
    /// <summary>Replaces the content of the active document with the fetched text.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="ea">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void ReplaceEventHandler(object sender, EventArgs ea)
    {
        #region ᵃ✂︎
        MethodExecutionArgs __eaArgs5 = new MethodExecutionArgs(null, new Arguments<object, EventArgs> { Arg0 = sender, Arg1 = ea });
        TrailingAspectSet.MethodAspectSlot6.OnEntry(__eaArgs5);
        try {
        #endregion
            string text = GetCellText();
            // Unlike ReplaceInWindowEventHandler, this targets the DTE's ActiveDocument rather
            // than the document of the active window.
            InsertTextIntoDocument(text, HostServices.Dte.ActiveDocument);
        #region ᵃ✂︎
        } catch(Exception __ex) {
            __eaArgs5.Exception = __ex;
            TrailingAspectSet.MethodAspectSlot6.OnException(__eaArgs5);
            if(__eaArgs5.FlowBehavior == FlowBehavior.Default || __eaArgs5.FlowBehavior == FlowBehavior.RethrowException)
                throw;
            if(__eaArgs5.FlowBehavior == FlowBehavior.Continue || __eaArgs5.FlowBehavior == FlowBehavior.Return)
                __eaArgs5.Exception = null;
            if(__eaArgs5.FlowBehavior == FlowBehavior.ThrowException)
                throw __eaArgs5.Exception;
        } finally {
            TrailingAspectSet.MethodAspectSlot6.OnExit(__eaArgs5);
        }
        #endregion
    }
    #endregion

    #region ❄InsertIntoDocument
    /// <summary>Replaces the whole content of the document with the text.</summary>
    /// <param name="text">The given text.</param>
    /// <param name="document">The document to put the text in.</param>
    private void InsertTextIntoDocument(string text, Document document)
    {
        #region ᵃ✂︎
        // Packs text and document as typed arguments for slot 7, which runs nested inside the
        // calling handler's own slot.
        MethodExecutionArgs __eaArgs6 = new MethodExecutionArgs(null, new Arguments<string, Document> { Arg0 = text, Arg1 = document });
        TrailingAspectSet.MethodAspectSlot7.OnEntry(__eaArgs6);
        try {
        #endregion
            // A null document or a document with no text form is skipped quietly, so callers need
            // no checks of their own.
            if (document != null)
            {
                TextDocument textDocument = Tie.GetTextDocument(document);
                if (textDocument != null)
                {
                    // The edit range runs from StartPoint to EndPoint and so covers the whole
                    // document, and text replaces all of it. The third argument is the option
                    // flags, read from the table.
                    textDocument.StartPoint.CreateEditPoint().ReplaceText((object)textDocument.EndPoint, text, ResourceTables.IntAt(23));
                }
            }
        #region ᵃ✂︎
        } catch(Exception __ex) {
            __eaArgs6.Exception = __ex;
            TrailingAspectSet.MethodAspectSlot7.OnException(__eaArgs6);
            if(__eaArgs6.FlowBehavior == FlowBehavior.Default || __eaArgs6.FlowBehavior == FlowBehavior.RethrowException)
                throw;
            if(__eaArgs6.FlowBehavior == FlowBehavior.Continue || __eaArgs6.FlowBehavior == FlowBehavior.Return)
                __eaArgs6.Exception = null;
            if(__eaArgs6.FlowBehavior == FlowBehavior.ThrowException)
                throw __eaArgs6.Exception;
        } finally {
            TrailingAspectSet.MethodAspectSlot7.OnExit(__eaArgs6);
        }
        #endregion
    }
    #endregion

    #region ❄GetCellForDataGrid
    /// <summary>Gets the text fetched from the text box or the selected row's first cell.</summary>
    private string GetCellText()
    {
        #region ᵃ✂︎
        // Takes no arguments, so Arguments.Empty is passed to the slot.
        MethodExecutionArgs __eaArgs7 = new MethodExecutionArgs(null, Arguments.Empty);
        // Stays null unless the slot handles an exception. Continue returns null, and Return
        // returns the slot's ReturnValue.
        string result = default(string);
        TrailingAspectSet.MethodAspectSlot8.OnEntry(__eaArgs7);
        try {
        #endregion
            // Either text control returns its entire Text, not only the selection.
            if (SourceControl is RichTextBox || SourceControl is TextBox)
            {
                return SourceControl.Text;
            }
            else
            {
                // For any control that is neither a text box nor a DataGridView, the cast gives
                // null and the next line throws a NullReferenceException, which reaches the
                // OnException handling.
                DataGridView gridView = SourceControl as DataGridView;
                // An empty selection returns a string from the lookup, not null, so callers always
                // get text on this path.
                if (gridView.SelectedCells.Count == 0) return StringLookup.GetString(23390);
                // Only the row of the chosen selected cell matters, because the value is read from
                // a fixed column index in that row.
                DataGridViewCell selectedCell = gridView.SelectedCells[ResourceTables.IntAt(0)];
                // Reads the cell at the table's column index in the selected row. For example, if
                // cell (3, 5) is selected and the index is 0, this returns the value of cell (0,
                // 5).
                return gridView[ResourceTables.IntAt(0), selectedCell.RowIndex].Value.ToString();
            }
        #region ᵃ✂︎
        } catch(Exception __ex) {
            __eaArgs7.Exception = __ex;
            TrailingAspectSet.MethodAspectSlot8.OnException(__eaArgs7);
            if(__eaArgs7.FlowBehavior == FlowBehavior.Default || __eaArgs7.FlowBehavior == FlowBehavior.RethrowException)
                throw;
            // Continue clears the exception and leaves result at null, and that null is returned
            // after finally.
            if(__eaArgs7.FlowBehavior == FlowBehavior.Continue)
                __eaArgs7.Exception = null;
            if(__eaArgs7.FlowBehavior == FlowBehavior.Return)
            {
                __eaArgs7.Exception = null;
                // The cast succeeds only if the slot stored a string or null in ReturnValue. Any
                // other type throws an InvalidCastException from inside the catch.
                result = (string)__eaArgs7.ReturnValue;
            }
            // ThrowException throws whatever the slot stored in Exception, which may differ from
            // the original failure.
            if(__eaArgs7.FlowBehavior == FlowBehavior.ThrowException)
                throw __eaArgs7.Exception;
        } finally {
            // Runs after a return inside try as well, so OnExit always fires before the caller
            // receives the text.
            TrailingAspectSet.MethodAspectSlot8.OnExit(__eaArgs7);
        }
        #endregion
        // Reached only after an exception that the slot chose to swallow, because normal paths
        // return from inside try.
        return result;
    }
    #endregion
    #endregion

    #region ⁅Dispose method⁆
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Managed components are released only on an explicit Dispose. When a finalizer calls this
        // with false, only base cleanup runs.
        if (disposing)
        {
            if (components != null)
                components.Dispose();
        }
        // Called on both paths so that the ContextMenuStrip's own resources are always released.
        base.Dispose(disposing);
    }
    #endregion

    #region ⁅InitializeComponent method⁆
    /// <summary>
    /// Required method for Designer support 
    /// </summary>
    private void InitializeComponent()
    {
        #region ᵃ✂︎
        MethodExecutionArgs __eaArgs8 = new MethodExecutionArgs(null, Arguments.Empty);
        TrailingAspectSet.MethodAspectSlot9.OnEntry(__eaArgs8);
        try {
        #endregion
            components = new System.ComponentModel.Container();
        #region ᵃ✂︎
        } catch(Exception __ex) {
            __eaArgs8.Exception = __ex;
            TrailingAspectSet.MethodAspectSlot9.OnException(__eaArgs8);
            if(__eaArgs8.FlowBehavior == FlowBehavior.Default || __eaArgs8.FlowBehavior == FlowBehavior.RethrowException)
                throw;
            if(__eaArgs8.FlowBehavior == FlowBehavior.Continue || __eaArgs8.FlowBehavior == FlowBehavior.Return)
                __eaArgs8.Exception = null;
            if(__eaArgs8.FlowBehavior == FlowBehavior.ThrowException)
                throw __eaArgs8.Exception;
        } finally {
            TrailingAspectSet.MethodAspectSlot9.OnExit(__eaArgs8);
        }
        #endregion
    }
    #endregion
}
