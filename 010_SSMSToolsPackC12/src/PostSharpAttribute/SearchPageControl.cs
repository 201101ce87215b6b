/*
 * Registers a "Search Multi" button command with the host. When it is clicked and a document is
 * active, it opens a search form whose search, back and forward requests go to this control's
 * handlers. The static constructor writes one entry into the shared search settings context. The
 * same settings singleton is also returned through PageSettings.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.SqlServer.Management.Common;

using System.Collections;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows;

using EnvDTE80;
using EnvDTE;

namespace SSMSToolsPackFeatures.Search
{
	using System;
	using System.Collections.Generic;
	using System.Configuration;
	using System.Windows.Forms;
	using EnvDTE;
	using EnvDTE80;
	using Microsoft.SqlServer.Management.Smo;
	using Microsoft.SqlServer.Management.UI.Grid;
	using Microsoft.SqlServer.Management.Common;
	using Microsoft.VisualStudio.CommandBars;


	[ComVisible(false)]
	public partial class SearchPageControl : SearchResultsGridControl
	{
		static SearchPageControl()
		{
			// Static constructors run once per type before first use, so this shared context entry
			// is set before any instance exists.
			SearchTabPageSettings.Instance().Context[StringTable.Get(38490)] = StringTable.Get(38508);
		}

		private void AddSearchCommand()
		{
			// The key binding is the host's scope prefix followed by the configured search
			// shortcut.
			Match2 command = base.Host.Commands.AddCommand(vsCommandControlType.vsCommandControlTypeButton, "Search Multi", "Search Multi", "Search Multi", 387, base.Host.Options.ShortcutScope + SearchTabPageSettings.Instance().RunSearchShortCut, vsCommandStyle.vsCommandStylePict);
			command.SetClickHandler(new Match2.ClickHandler(this.ShowSearchForm));
			this.searchButton = (CommandBarButton)command.AddControl(base.Host.Commands.CommandBar);
		}

		private bool ShowSearchForm()
		{
			bool result;
			// With no active document the click opens nothing and reports false.
			if (base.Host.Dte.ActiveDocument == null)
			{
				result = false;
			}
			else
			{
				SearchForm2 searchForm = new SearchForm2();
				searchForm.AddSearchRequested(new EventHandler(this.OnSearchRequested));
				searchForm.AddBackRequested(new EventHandler(this.OnBackRequested));
				searchForm.AddForwardRequested(new EventHandler(this.OnForwardRequested));
				// Handlers are attached before Show, so the form can raise requests as soon as it
				// is visible.
				searchForm.Show(C12Link.MainWindow);
				result = true;
			}
			return result;
		}

		public override ApplicationSettingsBase PageSettings
		{
			get
			{
				return SearchTabPageSettings.Instance();
			}
		}

		private void SearchForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				// Both checks guard a missing form or highlighter, and the empty catch keeps form
				// closing from throwing.
				if (base.Host.Search.ActiveForm != null && base.Host.Search.ActiveForm.Highlighter != null)
				{
					base.Host.Search.ActiveForm.Highlighter.Reset();
				}
			}
			catch
			{
			}
		}
		
		
		
		private IList<KeyValuePair<IntPtr, BlockOfCells>> selectedBlocks;
		
		private sealed class GridRowFilter
		{
			internal bool HasManyCells(GridControl grid)
			{
				int num = this.CallCount;
				this.CallCount = num + 1;
				// One column is left out of the count: 10 rows × 6 columns gives 10 × 5 = 50,
				// which is not above 50, so false; CallCount rises on every call.
				return grid.GridStorage.NumRows() * (grid.ColumnsNumber - 1) > 50;
			}

			public int CallCount;
		}
		
		private CommandBarButton searchButton;
		
		private int matchIndex;
		
	}
}
