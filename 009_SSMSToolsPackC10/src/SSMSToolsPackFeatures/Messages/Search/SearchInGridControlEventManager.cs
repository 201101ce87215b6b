/*
 * Adds a Search in Grid command to the Tools menu, with its caption and shortcut taken from the
 * shared search settings. Clicking it while a document is open shows a search dialog whose
 * confirm, primary and secondary actions are wired to this controller's handlers.
 */
using Microsoft.SqlServer.Management.UI.Grid;
using System;
using System.Collections.Generic;
using EnvDTE80;
using SP = SSMSToolsPackFeatures.Search.SearchTabPageSettings;
using Microsoft.VisualStudio.CommandBars;
using System.Windows.Forms;

[System.Runtime.InteropServices.ComVisible(false)]
public partial class SearchToolsController : Twin
{
	private CommandBarButton searchInGridButton;
	private IList<KeyValuePair<IntPtr, BlockOfCells>> gridRows;
	private int searchPosition;

	public override System.Configuration.ApplicationSettingsBase Settings
	{
		get
		{
			return SP.Default;
		}
	}

	private void HandleMessage()
	{
		Binding cmd = Host.Commands.ToolsMenu.AddCommand(vsCommandControlType.vsCommandControlTypeButton, "SearchInGrid", "Search in Grid", "Executes the FindGrid", ResourceTables.IntAt(364), Host.Texts.SearchInGridCaption + SP.Default.RunSearchShortCut, vsCommandStyle.vsCommandStylePictAndText);

		searchInGridButton = (CommandBarButton)cmd.GetControl(Host.Commands.ToolsMenu.CommandBar);
		cmd.AddClick(new Binding.ClickHandler(ExecuteGridSearch));
	}

	private bool ExecuteGridSearch()
	{
		// With no active document the dialog is not shown and false is returned.
		if (Host.Application.ActiveDocument == null)
		{
			return false;
		}

		SearchDialog fgd = new SearchDialog();
		fgd.AddConfirmed(new EventHandler(OnSearchConfirmed));
		fgd.AddSecondaryAction(new EventHandler(OnSecondaryAction));
		fgd.AddPrimaryAction(new EventHandler(OnPrimaryAction));
		fgd.Show(Tie.MainWindow);
		return true;
	}

	private void OnSearchDialogClosed(object sender, FormClosedEventArgs e)
	{
		// Failures while clearing highlights are swallowed, so closing never throws.
		try
		{
			if (Host.GridSearch.Current != null && Host.GridSearch.Current.Highlighter != null)
			{
				Host.GridSearch.Current.Highlighter.Clear();
			}
		}
		catch
		{
		}
	}

	private sealed class RowCountFilter
	{
		public int InvocationCount;

		public RowCountFilter()
		{
		}

		internal bool ExceedsCellThreshold(GridControl gridControl)
		{
			// Cells are rows times one fewer than the columns: 100 rows and 5 columns give 400,
			// compared strictly with the threshold.
			bool exceeds = gridControl.GridStorage.NumRows() * (gridControl.ColumnsNumber - 1) > ResourceTables.IntAt(365);
			// Counts every call, whether or not the threshold is exceeded.
			InvocationCount = InvocationCount + 1;
			return exceeds;
		}
	}
}
