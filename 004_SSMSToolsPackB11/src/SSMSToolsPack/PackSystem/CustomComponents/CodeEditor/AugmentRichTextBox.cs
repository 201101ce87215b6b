/*
 * Converts between the RichTextBox's character indices and line and column caret positions,
 * offsetting both by fh(1).
 */
using System.Windows.Forms;

public class CaretTextBox : RichTextBox
{
	public CaretTextBox()
	{
	}

	public void MoveCaretToLineColumn(int line, int column)
	{
		// A line or column out of range leaves the current selection untouched.
		if (line < ValueDecoder.fh(1) || column < ValueDecoder.fh(1) || base.Lines.Length < line)
		{
			return;
		}
		base.SelectionStart = this.GetFirstCharIndexFromLine(line - ValueDecoder.fh(1)) + column - ValueDecoder.fh(1);
		base.SelectionLength = ValueDecoder.fh(0);
	}

	public int CaretColumn
	{
		get
		{
			// The caret is taken as the end of the selection, not its start.
			return this.SelectionStart + base.SelectionLength - this.GetFirstCharIndexOfCurrentLine() + ValueDecoder.fh(1);
		}
	}

	public int CaretLine
	{
		get
		{
			return this.GetLineFromCharIndex(this.SelectionStart + base.SelectionLength) + ValueDecoder.fh(1);
		}
	}
}
