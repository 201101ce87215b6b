using System.Windows.Forms;

namespace Microsoft.SqlServer.Management.SqlStudio.SqlPackage.B16
{
    /// <summary>
    /// RichTextBox that can place the caret at a given line and column.
    /// </summary>
    public class SelectionBox : RichTextBox
    {
        public SelectionBox()
        {
        }

        /// <summary>
        /// line and column start at 1. A line past the end, or a value below 1, leaves the
        /// selection unchanged. column is not checked against the line length.
        /// </summary>
        public void SelectLine(int line, int column)
        {
            if (line >= 1 && column >= 1)
            {
                if (line <= this.Lines.Length)
                {
                    this.SelectionStart = this.GetFirstCharIndexFromLine(line - 1) + column - 1;
                    this.SelectionLength = 0;
                }
            }
        }

        /// <summary>
        /// Column of the caret in the current line, starting at 1.
        /// </summary>
        public int ColumnNumber
        {
            get
            {
                // Measured at the end of the selection. Example: start 10, length 3, line starting
                // at 8 gives (10 + 3 - 8) + 1 = 6.
                return (this.SelectionStart + this.SelectionLength -
                        this.GetFirstCharIndexOfCurrentLine()) + 1;
            }
        }

        /// <summary>
        /// Line of the caret, starting at 1.
        /// </summary>
        public int LineNumber
        {
            get { return this.GetLineFromCharIndex(this.SelectionStart + this.SelectionLength) + 1; }
        }
    }
}
