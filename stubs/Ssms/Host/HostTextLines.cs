// Stand-in: the text buffer of a query window (IVsTextLines): its lines, text ranges and edit points.
using System;
using EnvDTE;
using Microsoft.VisualStudio.TextManager.Interop;

namespace Ssms.StandIn
{
    [StandsFor(typeof(IVsTextLines), typeof(IVsTextBuffer))]
    public class HostTextLines
    {
        private readonly HostTextDocument document;

        public HostTextLines(HostTextDocument document)
        {
            this.document = document;
        }

        private string[] Lines => document.Text.Split('\n');

        /// <summary>The offset of a line and column (0-based); a column before the line start is the line start.</summary>
        private int Offset(int line, int column)
        {
            int offset = 0;
            for (int i = 0; i < line; i++)
            {
                offset += Lines[i].Length + 1;
            }
            return offset + Math.Max(0, Math.Min(column, Lines[line].Length));
        }

        public int GetLineCount(out int piLineCount)
        {
            piLineCount = Lines.Length;
            return 0;
        }

        public int GetLengthOfLine(int iLine, out int piLength)
        {
            piLength = Lines[iLine].Length;
            return 0;
        }

        public int GetLineText(int iStartLine, int iStartIndex, int iEndLine, int iEndIndex, out string pbstrBuf)
        {
            int start = Offset(iStartLine, iStartIndex);
            pbstrBuf = document.Text.Substring(start, Math.Max(0, Offset(iEndLine, iEndIndex) - start));
            return 0;
        }

        public int CreateEditPoint(int iLine, int iIndex, out object ppEditPoint)
        {
            ppEditPoint = ComProxy.Wrap(typeof(EditPoint), new HostEditPoint(document, Offset(iLine, iIndex)));
            return 0;
        }

        /// <summary>Replaces the text between two positions by <paramref name="iNewLen"/> characters of <paramref name="pszText"/>.</summary>
        public int ReplaceLines(int iStartLine, int iStartIndex, int iEndLine, int iEndIndex, IntPtr pszText, int iNewLen, TextSpan[] pChangedSpan)
        {
            int start = Offset(iStartLine, iStartIndex);
            int end = Offset(iEndLine, iEndIndex);
            document.Text = document.Text.Substring(0, start) + System.Runtime.InteropServices.Marshal.PtrToStringUni(pszText, iNewLen) + document.Text.Substring(end);
            return 0;
        }
    }
}
