// Stand-in: a query window's text view (IVsTextView): the command filters added to it, in a chain that ends at
// the editor, which takes the commands that pass (typed characters go into the document's text).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.TextManager.Interop;

namespace Ssms.StandIn
{
    [StandsFor(typeof(IVsTextView))]
    public class HostTextView
    {
        private IOleCommandTarget first;

        public HostTextView(HostTextDocument document)
        {
            Document = document;
            first = ComProxy.As<IOleCommandTarget>(new Editor(this));
        }

        public HostTextDocument Document { get; }

        public List<IOleCommandTarget> Filters { get; } = new List<IOleCommandTarget>();

        public int AddCommandFilter(IOleCommandTarget pNewCmdTarg, out IOleCommandTarget ppNextCmdTarg)
        {
            ppNextCmdTarg = first;
            first = pNewCmdTarg;
            Filters.Add(pNewCmdTarg);
            return 0;
        }

        public int RemoveCommandFilter(IOleCommandTarget pCmdTarg)
        {
            Filters.Remove(pCmdTarg);
            return 0;
        }

        /// <summary>The caret: line and column (0-based) of the end of the selection.</summary>
        public int GetCaretPos(out int piLine, out int piColumn)
        {
            int offset = Document.SelectionHost.Start + Document.SelectionHost.Length;
            string before = Document.Text.Substring(0, offset);
            piLine = before.Split('\n').Length - 1;
            piColumn = offset - (before.LastIndexOf('\n') + 1);
            return 0;
        }

        public int GetBuffer(out IVsTextLines ppBuffer)
        {
            ppBuffer = ComProxy.As<IVsTextLines>(new HostTextLines(Document));
            return 0;
        }

        /// <summary>An editor key (TAB, RETURN, ...) pressed in the view: it goes down the filter chain.</summary>
        public void SendKey(VSConstants.VSStd2KCmdID command)
        {
            Guid group = VSConstants.VSStd2K;
            first.Exec(ref group, (uint)command, 0, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>A key typed in the view: it goes down the filter chain as the editor's TYPECHAR command.</summary>
        public void TypeChar(char c)
        {
            Guid group = VSConstants.VSStd2K;
            IntPtr input = Marshal.AllocCoTaskMem(16);
            try
            {
                Marshal.GetNativeVariantForObject((ushort)c, input);
                first.Exec(ref group, (uint)VSConstants.VSStd2KCmdID.TYPECHAR, 0, input, IntPtr.Zero);
            }
            finally
            {
                Marshal.FreeCoTaskMem(input);
            }
        }

        /// <summary>An editor key with no character (TAB, RETURN, ...): its command goes down the filter chain.</summary>
        public void Key(VSConstants.VSStd2KCmdID command)
        {
            Guid group = VSConstants.VSStd2K;
            first.Exec(ref group, (uint)command, 0, IntPtr.Zero, IntPtr.Zero);
        }

        private sealed class Editor
        {
            private readonly HostTextView view;

            public Editor(HostTextView view)
            {
                this.view = view;
            }

            public int Exec(ref Guid group, uint id, uint options, IntPtr input, IntPtr output)
            {
                if (group == VSConstants.VSStd2K && id == (uint)VSConstants.VSStd2KCmdID.TYPECHAR)
                {
                    view.Document.Text += (char)Convert.ToUInt16(Marshal.GetObjectForNativeVariant(input));
                }
                else if (group == VSConstants.VSStd2K && id == (uint)VSConstants.VSStd2KCmdID.TAB)
                {
                    view.Document.Text += "\t";
                }
                return 0;
            }

            public int QueryStatus(ref Guid group, uint count, OLECMD[] commands, IntPtr text)
            {
                return 0;
            }
        }
    }
}
