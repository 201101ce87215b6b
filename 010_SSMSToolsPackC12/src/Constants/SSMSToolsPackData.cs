/// <summary>
/// Command names, captions and messages of the Excel export. A command's Name is its id; its Description is
/// the button text and its Text the tooltip (the order the command maker takes them in).
/// </summary>
internal static class SSMSToolsPackData
{
    public const string ExcelDisabledInOptsMsg = "Export to Excel is disabled. Enable it in the SSMS Tools Pack options.";
    public const string ExcelDisabledInOptsMsgCaption = "SSMS Tools Pack - Export to Excel";
    public const string ExcelExportCommandName = "Export to Excel";
    public const string ExcelExportInfoCommandName = "ExcelExportInfo";
    public const string ExcelExportInfoCommandDescription = "Export to Excel...";
    public const string ExcelExportInfoCommandText = "How the results grids are exported to Excel files";
    public const string ResultsWindowContextMenuCommandAllCellsGridPerFileName = "ExcelExportAllCellsGridPerFile";
    public const string ResultsWindowContextMenuCommandExcelExportInTopOutDescription = "All cells, one file per grid";
    public const string ResultsWindowContextMenuCommandExcelExportInTopOutText1 = "Exports every grid of the results to its own Excel file";
    public const string ResultsWindowContextMenuCommandAllCellsGridPerSheetName = "ExcelExportAllCellsGridPerSheet";
    public const string ResultsWindowContextMenuCommandExcelExportInTopGossipDescription = "All cells, one sheet per grid";
    public const string ResultsWindowContextMenuCommandExcelExportInTopGossipText1 = "Exports every grid of the results to one Excel file, one sheet a grid";
    public const string ResultsWindowContextMenuCommandSelectedCellsGridPerFileName = "ExcelExportSelectedCellsGridPerFile";
    public const string ResultsWindowContextMenuCommandExcelExportSelectedCellsDescription = "Selected cells, one file per grid";
    public const string ResultsWindowContextMenuCommandExcelExportSelectedCellsText1 = "Exports the selected cells of every grid to its own Excel file";
    public const string ResultsWindowContextMenuCommandSelectedCellsGridPerSheetName = "ExcelExportSelectedCellsGridPerSheet";
    public const string ResultsWindowContextMenuCommandExcelExportSelectedCellsGridPerSheetDescription = "Selected cells, one sheet per grid";
    public const string ResultsWindowContextMenuCommandExcelExportSelectedCellsGridPerSheetText1 = "Exports the selected cells of every grid to one Excel file, one sheet a grid";
}
