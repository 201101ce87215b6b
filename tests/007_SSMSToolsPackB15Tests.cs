using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.TextManager.Interop;
using Ssms.StandIn;
using Xunit;

public class PartTests007
{
    private sealed class View
    {
        public IOleCommandTarget Filter;
        public IOleCommandTarget Next;

        public int AddCommandFilter(IOleCommandTarget filter, out IOleCommandTarget next)
        {
            Filter = filter;
            next = Next;
            return 0;
        }
    }

    private sealed class Editor
    {
        public int Keys;

        public int Exec(ref Guid group, uint id, uint options, IntPtr input, IntPtr output)
        {
            Keys++;
            return 0;
        }
    }

    [Fact]
    public void Keystroke_filter_on_a_query_view_lets_handlers_swallow_keys()
    {
        var host = new HostDte();
        a addIn = PartTests006.Start(host);
        var editor = new Editor();
        var view = new View { Next = ComProxy.As<IOleCommandTarget>(editor) };
        IVsTextView textView = ComProxy.As<IVsTextView>(view);
        Assert.True(addIn.LogWriter.RegisterView(textView));
        Assert.False(addIn.LogWriter.RegisterView(textView));

        Guid group = VSConstants.VSStd2K;
        view.Filter.Exec(ref group, (uint)VSConstants.VSStd2KCmdID.TYPECHAR, 0, IntPtr.Zero, IntPtr.Zero);
        Assert.Equal(1, editor.Keys);
        CommandHandlerRegistry.CommandHandler swallow = (id, v, p) => false;
        CommandHandlerRegistry.Register(VSConstants.VSStd2KCmdID.TYPECHAR, swallow);
        try
        {
            view.Filter.Exec(ref group, (uint)VSConstants.VSStd2KCmdID.TYPECHAR, 0, IntPtr.Zero, IntPtr.Zero);
            Assert.Equal(1, editor.Keys);
        }
        finally
        {
            CommandHandlerRegistry.Unregister(VSConstants.VSStd2KCmdID.TYPECHAR, swallow);
        }
    }

    [Fact]
    public void Grid_selection_is_read_as_typed_cells()
    {
        var grid = new GridControl(new[] { "Id", "Name", "At" }, new List<object[]> { new object[] { 1, "Alice", DateTime.Today }, new object[] { 2, "Bob", DateTime.Today } });
        grid.SelectedCells = new BlockOfCellsCollection { new BlockOfCells(1, 1) };
        var cell = grid.EnumerateCells().Single();
        StorageViewBase storage = grid.GetStorageView();
        Assert.Equal(2, storage.GetCellValue(cell.Bytes, cell.Count));
        Assert.Equal(ColumnKind.Number, storage.GetColumnTypeInfo(1).Descriptor);
        Assert.Equal(ColumnKind.String, storage.GetColumnTypeInfo(2).Descriptor);
        Assert.Equal(ColumnKind.Temporal, storage.GetColumnTypeInfo(3).Descriptor);
    }
}
