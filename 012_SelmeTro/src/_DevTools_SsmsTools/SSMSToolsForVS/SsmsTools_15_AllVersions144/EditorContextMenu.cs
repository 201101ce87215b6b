/*
 * Turns the contents of the control the menu was opened on into a string and either puts it on the
 * clipboard or writes it into an editor document through the automation model. Every click handler
 * gets its text from GetSelectedText, which reads a text box's whole contents or one cell value
 * from a grid. The document handlers differ only in where the text lands: before the start, after
 * the end, at the caret, or over the whole document through ReplaceDocumentText.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EnvDTE;

/// <summary>
/// Context menu that copies the text of the source control, or the selected
/// grid value, to the clipboard or into the active editor document.
/// </summary>
internal sealed partial class HistoryCopyMenu : ContextMenuStrip
{
	#region Construction, Destruction, and Designer Generated Code

	private IContainer components;

	/// <summary>
	/// Releases the designer container only on explicit disposal, then lets the base strip dispose
	/// its items.
	/// </summary>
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
		this.components = new Container();
	}
	#endregion

	#region Event Handlers

	#region Menu Item Handlers

	private ToolStripMenuItem toolStripItemCopy;

	private ToolStripMenuItem toolStripItemCopyNewWindow;

	private ToolStripMenuItem toolStripItemAppendSelection;

	private ToolStripMenuItem toolStripItemAppendResults;

	private ToolStripMenuItem toolStripItemInsertSelection;

	private ToolStripMenuItem toolStripItemCopyAll;

	private void ToolStripItemCopy_Click(object sender, EventArgs e)
	{
		string text = this.GetSelectedText();
		// Empty text is skipped because Clipboard.SetText throws on a null or empty string.
		if (!string.IsNullOrEmpty(text))
		{
			Clipboard.SetText(text);
		}
	}

	private void ToolStripItemCopyToActiveWindow_Click(object sender, EventArgs e)
	{
		string text = this.GetSelectedText();
		Window window = DteContext.ActiveWindowHost.n();
		if (window == null)
		{
			return;
		}
		this.ReplaceDocumentText(text, window.Document);
	}

	private void ToolStripItemAppendResults_Click(object sender, EventArgs e)
	{
		TextDocument textDocument = Doublet.Second(DteContext.ActiveDocumentHost.ActiveDocument);
		if (textDocument == null)
		{
			return;
		}
		string text = this.GetSelectedText();
		// The trailing newline keeps the inserted text on its own line above the existing first
		// line.
		textDocument.StartPoint.CreateEditPoint().Insert(text + Environment.NewLine);
	}

	private void ToolStripItemAppendSelection_Click(object sender, EventArgs e)
	{
		TextDocument textDocument = Doublet.Second(DteContext.ActiveDocumentHost.ActiveDocument);
		if (textDocument == null)
		{
			return;
		}
		string text = this.GetSelectedText();
		// The leading newline starts the text on a fresh line after the existing last line.
		textDocument.EndPoint.CreateEditPoint().Insert(Environment.NewLine + text);
	}

	private void ToolStripItemInsertSelection_Click(object sender, EventArgs e)
	{
		TextDocument textDocument = Doublet.Second(DteContext.ActiveDocumentHost.ActiveDocument);
		if (textDocument == null)
		{
			return;
		}
		string text = this.GetSelectedText();
		EditPoint editPoint = textDocument.CreateEditPoint(null);
		// The caret's line and column are used, so the text goes in at the caret and any
		// highlighted text is kept.
		editPoint.MoveToLineAndOffset(textDocument.Selection.CurrentLine, textDocument.Selection.CurrentColumn);
		editPoint.Insert(text);
	}

	private void ToolStripItemReplaceDocument_Click(object sender, EventArgs e)
	{
		string text = this.GetSelectedText();
		this.ReplaceDocumentText(text, DteContext.ActiveDocumentHost.ActiveDocument);
	}

	private void ReplaceDocumentText(string text, Document document)
	{
		if (document == null)
		{
			return;
		}
		TextDocument textDocument = Doublet.Second(document);
		if (textDocument == null)
		{
			return;
		}
		// Replacing from the start point through the end point swaps the whole content for the
		// text; the third argument passes the replace options.
		textDocument.StartPoint.CreateEditPoint().ReplaceText(textDocument.EndPoint, text, EmbeddedDataReader.GetInt(33));
	}

	private string GetSelectedText()
	{
		// Text boxes yield their full Text, not just the highlighted part.
		if (SourceControl is RichTextBox || SourceControl is TextBox)
		{
			return SourceControl.Text;
		}
		DataGridView grid = SourceControl as DataGridView;
		if (grid.SelectedCells.Count == 0)
		{
			return StringLookup.fh(8023);
		}
		DataGridViewCell cell = grid.SelectedCells[EmbeddedDataReader.GetInt(0)];
		// Only the row index of the chosen selected cell is used; the column comes from the
		// separate index argument.
		return grid[EmbeddedDataReader.GetInt(0), cell.RowIndex].Value.ToString();
	}
	#endregion
	#endregion Event Handlers
}
