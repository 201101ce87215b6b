// Stands in for Microsoft.SqlServer.Management.UI.Grid.SelectionChangedEventArgs and its handler
// (SSMS's Microsoft.SqlServer.GridControl.dll).
using System;

namespace Microsoft.SqlServer.Management.UI.Grid
{
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs args);

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(BlockOfCellsCollection selectedBlocks)
        {
            SelectedBlocks = selectedBlocks;
        }

        public BlockOfCellsCollection SelectedBlocks { get; private set; }
    }
}
