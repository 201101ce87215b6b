// Stand-in: a query window's text buffer as the editor's IVsTextLines (lines and columns 0-based), over the
// document's text.
using System;
using Microsoft.VisualStudio.TextManager.Interop;

namespace Ssms.StandIn
{
    [StandsFor(typeof(IVsTextLines))]
    public class HostTextLines
    {
        private readonly HostTextDocument document;

        public HostTextLines(HostTextDocument document)
        {
            this.document = document;
        }

        /// <summary>The offset in the text of a line and column.</summary>
        public int Offset(int line, int column)
        {
            int offset = 0;
            for (int i = 0; i < line; i++)
            {
                offset = document.Text.IndexOf('\n', offset) + 1;
            }
            return Math.Min(document.Text.Length, offset + column);
        }

        public int GetLineText(int iStartLine, int iStartIndex, int iEndLine, int iEndIndex, out string pbstrBuf)
        {
            int start = Offset(iStartLine, iStartIndex);
            pbstrBuf = document.Text.Substring(start, Math.Max(0, Offset(iEndLine, iEndIndex) - start));
            return 0;
        }
    }
}
