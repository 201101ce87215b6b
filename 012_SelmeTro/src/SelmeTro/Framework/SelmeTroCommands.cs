using System;
using System.Collections.Generic;

/// <summary>
/// The features SelmeTro creates and the commands each binds: which method a command runs, its caption and the
/// command bar it goes on (<see cref="Menu"/> is the add-in's own popup under Tools).
/// </summary>
internal static class SelmeTroCommands
{
    public const string Menu = "SSMS Tools Pack";

    public const string Grid = "Results Grid";

    public const string Editor = "SQL Files Editor Context";

    public const string Explorer = "Object Explorer";

    public static readonly Type[] Features =
    {
        typeof(InsertStatementsPackage),
        typeof(ExcelExportCommand),
        typeof(SearchPageController),
        typeof(WindowColoringController),
        typeof(SettingsConnectionHost),
        typeof(SnippetSettingsProvider),
        typeof(SqlKeywordFormatter),
        typeof(ReplacementTextProvider),
        typeof(CustomScriptOptionsPage),
        typeof(DatabaseCachePage),
        typeof(CrudGeneratorPage),
        typeof(ReportExporter),
        typeof(ScreenCaptureExporter),
        typeof(LicenseGate),
        typeof(SelmeTro.FolderOptionsPage),
        typeof(SqlHistoryPage),
        typeof(ColumnStatisticsPage),
    };

    public static readonly FeatureCommand[] All =
    {
        new FeatureCommand(typeof(InsertStatementsPackage), "GenerateInsertStatements", "Generate Insert Statements to Editor", Grid),
        new FeatureCommand(typeof(InsertStatementsPackage), "GenerateInsertStatementsAlternate", "Generate Insert Statements to Clipboard", Grid),
        new FeatureCommand(typeof(InsertStatementsPackage), "ExportGridRows", "Script All Grids to Editor", Grid),
        new FeatureCommand(typeof(InsertStatementsPackage), "ExportGridRowsAlternate", "Script All Grids to Clipboard", Grid),
        new FeatureCommand(typeof(InsertStatementsPackage), "InsertGridRows", "Insert Selected Rows to Editor", Grid),
        new FeatureCommand(typeof(InsertStatementsPackage), "InsertGridRowsAlternate", "Insert Selected Rows to Clipboard", Grid),
        new FeatureCommand(typeof(InsertStatementsPackage), "InsertCellValues", "Insert Selected Cells to Editor", Grid),
        new FeatureCommand(typeof(InsertStatementsPackage), "InsertCellValuesAlternate", "Insert Selected Cells to Clipboard", Grid),
        new FeatureCommand(typeof(InsertStatementsPackage), "InsertSingleCellValue", "Copy Cell as SQL Value", Grid),
        new FeatureCommand(typeof(InsertStatementsPackage), "RunInsertStatementsCommand", "Insert Statements from Grid to Editor", Grid),
        new FeatureCommand(typeof(InsertStatementsPackage), "RunInsertStatementsCommandAlternate", "Insert Statements from Grid to Clipboard", Grid),
        new FeatureCommand(typeof(InsertStatementsPackage), "FocusGrid", "Focus Results Grid", Grid),
        new FeatureCommand(typeof(InsertStatementsPackage), "FocusGridAlternate", "Focus Next Results Grid", Grid),
        new FeatureCommand(typeof(InsertStatementsPackage), "ExportRows", "Generate Insert Statements...", Explorer),
        new FeatureCommand(typeof(InsertStatementsPackage), "ShowSettings", "Insert Statements Options...", Menu),
        new FeatureCommand(typeof(ExcelExportCommand), "ExecuteExportWithTab0", "Export All Results to Excel", Grid),
        new FeatureCommand(typeof(ExcelExportCommand), "ExecuteExportWithoutTab0", "Export All Results to Excel (one file each)", Grid),
        new FeatureCommand(typeof(ExcelExportCommand), "ExecuteTableExportWithTab0", "Export Selection to Excel", Grid),
        new FeatureCommand(typeof(ExcelExportCommand), "ExecuteTableExportWithoutTab0", "Export Selection to Excel (one file each)", Grid),
        new FeatureCommand(typeof(ExcelExportCommand), "ShowInfoDialog", "Excel Export Options...", Menu),
        new FeatureCommand(typeof(SearchPageController), "ShowSearchDialog", "Search Results", Grid),
        new FeatureCommand(typeof(WindowColoringController), "EnableTabAnimation", "Enable Tab Animation", Menu),
        new FeatureCommand(typeof(WindowColoringController), "ShowSettingsDialog", "Window Connection Coloring Options...", Menu),
        new FeatureCommand(typeof(SettingsConnectionHost), "ShowConnectionDialog", "Editor Plus Options...", Menu),
        new FeatureCommand(typeof(SettingsConnectionHost), "ShowStartTime", "Show Query Start Time", Editor),
        new FeatureCommand(typeof(SettingsConnectionHost), "ShowSwitchConnection", "Switch Connection...", Editor),
        new FeatureCommand(typeof(SettingsConnectionHost), "FindInObjectExplorer", "Find in Object Explorer", Editor),
        new FeatureCommand(typeof(SnippetSettingsProvider), "ExecAddCodeSnippet", "Add Selection as Snippet", Editor),
        new FeatureCommand(typeof(SnippetSettingsProvider), "ExecAddSQLSnippet", "Add Selection as SQL Snippet", Editor),
        new FeatureCommand(typeof(SnippetSettingsProvider), "ExecProperties", "SQL Snippets Options...", Menu),
        new FeatureCommand(typeof(SqlKeywordFormatter), "FormatActiveWindow", "Format SQL", Editor),
        new FeatureCommand(typeof(SqlKeywordFormatter), "Execute", "SQL Formatting Options...", Menu),
        new FeatureCommand(typeof(ReplacementTextProvider), "ShowEditForm", "Replacement Texts...", Menu),
        new FeatureCommand(typeof(CustomScriptOptionsPage), "RunScript", "Run Custom Script", Explorer),
        new FeatureCommand(typeof(CustomScriptOptionsPage), "ShowSettings", "Custom Scripts...", Menu),
        new FeatureCommand(typeof(DatabaseCachePage), "GetTables", "Cache Database Tables", Explorer),
        new FeatureCommand(typeof(DatabaseCachePage), "ShowCachedResults", "Cached Tables...", Menu),
        new FeatureCommand(typeof(CrudGeneratorPage), "Execute", "CRUD Generator Options...", Menu),
        new FeatureCommand(typeof(CrudGeneratorPage), "GenerateProcedures", "Generate CRUD Procedures", Explorer),
        new FeatureCommand(typeof(ReportExporter), "SearchGroupData", "Search Data in All Databases", Editor),
        new FeatureCommand(typeof(ScreenCaptureExporter), "CopyCaptureToClipboard", "Copy Window Capture to Clipboard", Menu),
        new FeatureCommand(typeof(ScreenCaptureExporter), "CopyFullCaptureToClipboard", "Copy Screen Capture to Clipboard", Menu),
        new FeatureCommand(typeof(ScreenCaptureExporter), "SaveCaptureToFile", "Save Window Capture...", Menu),
        new FeatureCommand(typeof(ScreenCaptureExporter), "SaveFullCaptureToFile", "Save Screen Capture...", Menu),
        new FeatureCommand(typeof(LicenseGate), "ShowLicensingForm", "Licensing...", Menu),
        new FeatureCommand(typeof(LicenseGate), "ShowAbout", "About SSMS Tools Pack...", Menu),
        new FeatureCommand(typeof(SelmeTro.FolderOptionsPage), "EditCustomFolders", "Custom Folders...", Explorer),
        new FeatureCommand(typeof(SelmeTro.FolderOptionsPage), "ShowOptionsDialog", "Object Explorer Custom Folders Options...", Menu),
        new FeatureCommand(typeof(SqlHistoryPage), "ShowHistorySearch", "SQL History...", Menu),
        new FeatureCommand(typeof(SqlHistoryPage), "SaveTabsNow", "Save Open Tabs to History", Editor),
        new FeatureCommand(typeof(ColumnStatisticsPage), "ShowColumnStatistics", "Column Statistics", Grid),
    };
}
