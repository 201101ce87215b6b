/*
 * Adds caret positioning and reporting by 1-based line and column to a RichTextBox.
 */
using System.Windows.Forms;

public class LineAwareTextBox : RichTextBox
{
	public void MoveCaretToLine(int line, int column)
	{
		if (line < 1)
		{
		}
		else if (this.Lines.Length < line)
		{
		}
		else if (column < 1)
		{
		}
		else
		{
			this.SelectionStart = this.GetFirstCharIndexFromLine(line - 1) + column - 1;
			this.SelectionLength = 0;
		}
	}

	/// <summary>
	/// Both properties measure from the end of the selection and are 1-based.
	/// </summary>
	public int CurrentColumn => this.SelectionStart + this.SelectionLength - this.GetFirstCharIndexOfCurrentLine() + 1;

	public int CurrentLine => this.GetLineFromCharIndex(this.SelectionStart + this.SelectionLength) + 1;
}
