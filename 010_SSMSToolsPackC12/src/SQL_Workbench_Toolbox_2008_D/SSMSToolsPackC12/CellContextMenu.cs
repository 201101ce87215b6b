/*
 * Takes text from the control the menu was opened on and sends it either to the clipboard or into
 * an EnvDTE text document. Each click handler first calls GetSelectedText, then writes the result
 * through an edit point, or through ReplaceDocumentText for whole-document replacement.
 */
using EnvDTE;
using System;
using System.Windows.Forms;

internal sealed partial class CellContextMenu : ContextMenuStrip
{
    private ToolStripMenuItem copyMenuItem;
    private ToolStripMenuItem newWindowMenuItem;
    private ToolStripMenuItem insertAtTopMenuItem;
    private ToolStripMenuItem appendAtBottomMenuItem;
    private ToolStripMenuItem insertAtCursorMenuItem;
    private ToolStripMenuItem replaceMenuItem;

    private void OnCopyClick(object sender, EventArgs e)
    {
        Clipboard.SetText(this.GetSelectedText());
    }

    private void OnNewWindowClick(object sender, EventArgs e)
    {
        string str = this.GetSelectedText();
        // If no window is returned, the text is dropped without any message.
        Window window = ApplicationHost.y.m();
        if (window != null)
        {
            this.ReplaceDocumentText(str, window.Document);
        }
    }

    private void OnInsertAtTopClick(object sender, EventArgs e)
    {
        TextDocument document = C12Link.Second(ApplicationHost.p.ActiveDocument);
        if (document != null)
        {
            string str = this.GetSelectedText();
            // The newline goes after the text so the document's old first line is pushed down
            // instead of being joined onto the inserted text.
            document.StartPoint.CreateEditPoint().Insert(str + Environment.NewLine);
        }
    }

    private void OnAppendAtBottomClick(object sender, EventArgs e)
    {
        TextDocument document = C12Link.Second(ApplicationHost.p.ActiveDocument);
        if (document != null)
        {
            string str = this.GetSelectedText();
            // The newline goes before the text so it starts on its own line rather than continuing
            // the document's last line.
            document.EndPoint.CreateEditPoint().Insert(Environment.NewLine + str);
        }
    }

    private void OnInsertAtCursorClick(object sender, EventArgs e)
    {
        TextDocument document = C12Link.Second(ApplicationHost.p.ActiveDocument);
        if (document != null)
        {
            string str = this.GetSelectedText();
            EditPoint point = document.CreateEditPoint(null);
            // The edit point is moved to the caret's line and column, so the text is inserted
            // there and any highlighted text is left in place.
            point.MoveToLineAndOffset(document.Selection.CurrentLine, document.Selection.CurrentColumn);
            point.Insert(str);
        }
    }

    private void OnReplaceClick(object sender, EventArgs e)
    {
        string str = this.GetSelectedText();
        this.ReplaceDocumentText(str, ApplicationHost.p.ActiveDocument);
    }

    private void ReplaceDocumentText(string text, Document target)
    {
        if (target != null)
        {
            TextDocument document = C12Link.Second(target);
            if (document != null)
            {
                // Editing from the start point to the end point replaces the whole document, and
                // the 0 passes no replace options.
                document.StartPoint.CreateEditPoint().ReplaceText(document.EndPoint, text, 0);
            }
        }
    }

    private string GetSelectedText()
    {
        string text;
        // For text boxes the whole Text is returned, not only the highlighted part.
        if ((base.SourceControl is RichTextBox) || (base.SourceControl is TextBox))
        {
            text = base.SourceControl.Text;
        }
        else
        {
            DataGridView control = base.SourceControl as DataGridView;
            if (control.SelectedCells.Count == 0)
            {
                return StringTable.fi(0x2bbe);
            }
            DataGridViewCell cell = control.SelectedCells[0];
            // Only the row of the first selected cell is used, and the value comes from column 0:
            // selecting column 3 of row 5 returns the column-0 value of row 5.
            text = control[0, cell.RowIndex].Value.ToString();
        }
        return text;
    }
}
