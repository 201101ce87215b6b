/*
 * Adds Excel export commands to the query results context menu and runs the export the user picks.
 * RegisterContextMenuCommands builds an info button and a popup holding four export commands. Each
 * command is wired to a handler that calls ExportResultsAreEnabled with one of two export methods
 * and a toActiveCell flag. That method checks the settings, asks for a target directory, then
 * shows a progress form that is given the callback, the directory and the flag. Both export
 * methods hand grids from the active container to ExcelExporter and can then open the files it
 * reports.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EnvDTE80;
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.VisualStudio.CommandBars;
using SSMSToolsPackB12;
using SSMSToolsPackFeatures.ExcelExport;

[ComVisible( false )]
public partial class ExcelExportMenu : Quad
{
	/// <summary>
	/// Signature shared by ExportResults and ExportResultsPerFile, so either can be passed to
	/// C12PleaseWaitForm along with the chosen directory and flag.
	/// </summary>
	internal delegate void ExportCallback( string filePrefix, bool toActiveCell );

	/// <summary>
	/// Data carried in a result set's Tag; ExportResultsInTheNewFile casts the Tag to this type and
	/// reads FilePath. The string fields start as empty strings, so checks against "" need no null
	/// test.
	/// </summary>
	private class ExportRequest
	{
		public ulong Sequence;
		public string SheetName = "";
		public string FileNameTemplate = "";
		public List< C12ValueHolder > Rows;
		public string FilePath = "";
	}

	/// <summary>
	/// Popup added to the results context menu by RegisterContextMenuCommands. It is the target of
	/// the four export commands, whose positions are computed from its current control count.
	/// </summary>
	private CommandBar commandBar;

	/// <summary>
	/// Runs once, before the type is first used, and stores a fixed context value under a fixed key
	/// in the settings instance's Context.
	/// </summary>
	static ExcelExportMenu()
	{
		ExcelExportSettings.GetInstance().Context[ SSMSToolsPackIds.ExcelExportSettingsContextKey ] = SSMSToolsPackIds.ExcelExportSettingsContextValue;
	}

	#region Config

	/// <summary>
	/// Exposes the shared ExcelExportSettings instance as this menu's settings.
	/// </summary>
	public override ApplicationSettingsBase CurrentSettings => ExcelExportSettings.GetInstance();

	private void RegisterContextMenuCommands()
	{
		// Without a command collection no menu entries can be created, so the whole registration
		// is skipped.
		if ( State.Environment.Commands == null )
			return;

		CommandBar mainMenu = State.Environment.MenuBuilder.FindCommandBar( State.Environment.Commands,
		                                                                   SSMSToolsPackIds.CommandBarExcelExportName ).CommandBar;

		Match2 infoCommand = State.Environment.MenuBuilder.CreateCommand( vsCommandControlType.vsCommandControlTypeButton,
		                                                                  SSMSToolsPackData.ExcelExportInfoCommandName,
		                                                                  SSMSToolsPackData.ExcelExportInfoCommandDescription,
		                                                                  SSMSToolsPackData.ExcelExportInfoCommandText,
		                                                                  SSMSToolsPackIds.ExcelExportInfoCommandBitmapId,
		                                                                  "" );
		infoCommand.AddToBar( mainMenu );
		// Clicking the info entry runs ShowInfoDialog.
		infoCommand.OnClick( new Match2.ClickHandler( ShowInfoDialog ) );

		CommandBar resultsMenu = State.Environment.MenuBuilder.ResultsContextMenu;
		// Position Controls.Count + 1 appends the popup after the entries already in the results
		// menu.
		commandBar = State.Environment.MenuBuilder.AddPopup( resultsMenu,
		                                                     SSMSToolsPackData.ExcelExportCommandName,
		                                                     resultsMenu.Controls.Count + 1,
		                                                     true ).CommandBar;

		string shortcutPrefix = State.Shortcuts.ShiftPrefix;
		var cfg = ExcelExportSettings.GetInstance();
		// An empty shortcut setting stays empty; otherwise the shift prefix is put in front, so a
		// prefix P and a setting E give P followed by E.
		string aCellsGridFShortcut = cfg.AllCellsGridPerFileShortcut == "" ? "" : shortcutPrefix + cfg.AllCellsGridPerFileShortcut;
		string aCellsGridSShortcut = cfg.AllCellsGridPerSheetShortcut == "" ? "" : shortcutPrefix + cfg.AllCellsGridPerSheetShortcut;
		string sCellsGridFSShortcut = cfg.SelectedCellsGridPerFileShortcut == "" ? "" : shortcutPrefix + cfg.SelectedCellsGridPerFileShortcut;
		string sCellsGridSShortcut = cfg.SelectedCellsGridPerSheetShortcut == "" ? "" : shortcutPrefix + cfg.SelectedCellsGridPerSheetShortcut;

		Match2 allPerFile = State.Environment.MenuBuilder.CreateStyledCommand( vsCommandControlType.vsCommandControlTypeButton, SSMSToolsPackData.ResultsWindowContextMenuCommandAllCellsGridPerFileName, SSMSToolsPackData.ResultsWindowContextMenuCommandExcelExportInTopOutDescription, SSMSToolsPackData.ResultsWindowContextMenuCommandExcelExportInTopOutText1, 0, aCellsGridFShortcut, vsCommandStyle.vsCommandStyleText );
		allPerFile.OnClick( new Match2.ClickHandler( ExportAllCellsGridPerFile ) );
		// Each command is inserted at Controls.Count + 1, so the four entries appear in the order
		// they are created here.
		allPerFile.InsertIntoBar( commandBar, commandBar.Controls.Count + 1, true );

		Match2 allPerSheet = State.Environment.MenuBuilder.CreateStyledCommand( vsCommandControlType.vsCommandControlTypeButton, SSMSToolsPackData.ResultsWindowContextMenuCommandAllCellsGridPerSheetName, SSMSToolsPackData.ResultsWindowContextMenuCommandExcelExportInTopGossipDescription, SSMSToolsPackData.ResultsWindowContextMenuCommandExcelExportInTopGossipText1, 0, aCellsGridSShortcut, vsCommandStyle.vsCommandStyleText );
		allPerSheet.OnClick( new Match2.ClickHandler( ExportAllCellsGridPerSheet ) );
		allPerSheet.InsertIntoBar( commandBar, commandBar.Controls.Count + 1, false );

		Match2 selectedPerFile = State.Environment.MenuBuilder.CreateStyledCommand( vsCommandControlType.vsCommandControlTypeButton, SSMSToolsPackData.ResultsWindowContextMenuCommandSelectedCellsGridPerFileName, SSMSToolsPackData.ResultsWindowContextMenuCommandExcelExportSelectedCellsDescription, SSMSToolsPackData.ResultsWindowContextMenuCommandExcelExportSelectedCellsText1, 0, sCellsGridFSShortcut, vsCommandStyle.vsCommandStyleText );
		selectedPerFile.OnClick( new Match2.ClickHandler( ExportSelectedCellsGridPerFile ) );
		selectedPerFile.InsertIntoBar( commandBar, commandBar.Controls.Count + 1, true );

		Match2 selectedPerSheet = State.Environment.MenuBuilder.CreateStyledCommand( vsCommandControlType.vsCommandControlTypeButton, SSMSToolsPackData.ResultsWindowContextMenuCommandSelectedCellsGridPerSheetName, SSMSToolsPackData.ResultsWindowContextMenuCommandExcelExportSelectedCellsGridPerSheetDescription, SSMSToolsPackData.ResultsWindowContextMenuCommandExcelExportSelectedCellsGridPerSheetText1, 0, sCellsGridSShortcut, vsCommandStyle.vsCommandStyleText );
		selectedPerSheet.OnClick( new Match2.ClickHandler( ExportSelectedCellsGridPerSheet ) );
		selectedPerSheet.InsertIntoBar( commandBar, commandBar.Controls.Count + 1, false );
	}

	#endregion


	#region Events


	/// <summary>
	/// Blocks until the dialog closes, disposes it, and always reports true to the click handler.
	/// </summary>
	private bool ShowInfoDialog()
	{
		using ( C12InfoDialog window = new C12InfoDialog() )
			window.ShowDialog();
		return true;
	}

	#endregion


	#region Implementation

	/// <summary>
	/// Returns false and exports nothing when export is disabled in the options, in which case it
	/// first shows a message, or when the directory prompt returns an empty string. Otherwise it
	/// makes sure the directory exists, shows the progress form modally and returns true once the
	/// form closes.
	/// </summary>
	private bool ExportResultsAreEnabled( ExportCallback callback,
	                                      bool toActiveCell )
	{
		if ( !ExcelExportSettings.GetInstance().Enabled )
		{
			MessageBox.Show( SSMSToolsPackData.ExcelDisabledInOptsMsg, SSMSToolsPackData.ExcelDisabledInOptsMsgCaption,
							 MessageBoxButtons.OK, MessageBoxIcon.Information );
			return false;
		}

		var filePrefix = BrowseForDirectory();
		if ( filePrefix == "" )
			return false;

		// The chosen path is created if it is missing, so files can be written into it.
		if ( Directory.Exists( filePrefix ) == false )
			Directory.CreateDirectory( filePrefix );

		using ( C12PleaseWaitForm progress = new C12PleaseWaitForm( callback, filePrefix, toActiveCell ) )
			progress.ShowDialog();

		return true;
	}

	private void ExportResults( string filePrefix,
	                            bool toActiveCell )
	{
		// The query window is attached before the grid container is read from
		// State.Provider.Display.
		State.Provider.AttachToQueryWindow();

		//exports; file opening
		var currentGrids = State.Provider.Display.ActiveGridContainer.Grids;
		// MaxRowsPerExcelFile from the settings is passed to the exporter together with the
		// directory.
		var p = new ExcelExporter( filePrefix, ExcelExportSettings.GetInstance().MaxRowsPerExcelFile );
		p.ExportAllGrids( currentGrids, toActiveCell );

		// ExportedFiles lists the written files; each one is opened with its associated program
		// through Process.Start, and paths that no longer exist are skipped.
		if ( ExcelExportSettings.GetInstance().OpenExportedExcelFiles )
		{
			foreach ( var path in p.ExportedFiles )
			{
				if ( File.Exists( path ) )
					Process.Start( path );
			}
		}
	}

	private void ExportResultsPerFile( string filePrefix,
	                                   bool toActiveCell )
	{
		State.Provider.AttachToQueryWindow();

		//exports; file opening
		var currentGrids = State.Provider.Display.ActiveGridContainer.Grids.Where(
			                   a =>
			                   {
				                   // Keeps only grids that have a current cell. For example, row 2
				                   // and column 0 pass, while a negative row or column drops the
				                   // grid.
				                   long row;
				                   int col;
				                   a.GetCurrentCell( out row, out col );
				                   return row >= 0 && col >= 0;
			                   } ).ToList();
		var p = new ExcelExporter( filePrefix, ExcelExportSettings.GetInstance().MaxRowsPerExcelFile );
		// Only the filtered grids reach the exporter; if no grid has a current cell, an empty list
		// is passed.
		p.ExportSelectedGrids( currentGrids, toActiveCell );

		if ( ExcelExportSettings.GetInstance().OpenExportedExcelFiles )
		{
			foreach ( var path in p.ExportedFiles )
			{
				if ( File.Exists( path ) )
					Process.Start( path );
			}
		}
	}

	/// <summary>
	/// Opens the file recorded in the result set's ExportRequest Tag when opening is enabled, the
	/// path is non-empty and the file exists. It returns true in every case.
	/// </summary>
	private bool ExportResultsInTheNewFile( Triple resultSet )
	{
		if ( ExcelExportSettings.GetInstance().OpenExportedExcelFiles )
		{
			string filePath = ( resultSet.Tag as ExportRequest ).FilePath;
			if ( filePath != "" && File.Exists( filePath ) )
				Process.Start( filePath );
		}
		return true;
	}


	/// <summary>
	/// The All handlers export every grid in the active container. The Selected handlers use
	/// ExportResultsPerFile, which keeps only grids with a current cell. Handlers ending in PerFile
	/// pass toActiveCell as true, and those ending in PerSheet pass false.
	/// </summary>
	private bool ExportAllCellsGridPerFile()
	{
		return ExportResultsAreEnabled( ExportResults, true );
	}

	private bool ExportAllCellsGridPerSheet()
	{
		return ExportResultsAreEnabled( ExportResults, false );
	}

	private bool ExportSelectedCellsGridPerFile()
	{
		return ExportResultsAreEnabled( ExportResultsPerFile, true );
	}

	private bool ExportSelectedCellsGridPerSheet()
	{
		return ExportResultsAreEnabled( ExportResultsPerFile, false );
	}

	#endregion
}
