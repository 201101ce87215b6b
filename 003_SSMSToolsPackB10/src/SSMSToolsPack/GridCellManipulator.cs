/*
 * Searches, selects and clears cells in the GridControls found under one tab page. The list of
 * grids is taken once in the constructor. FindMatchingBlocks walks each grid, collects the
 * matching cells, selects them in that grid and returns every match paired with its grid's window
 * handle. SelectBlockInGrid can later take one such pair and select that block again. Several
 * steps reach non-public members of the grid and its storage by reflection, so they depend on
 * those members existing with the names used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.Grid;

public class GridPageHelper
{
	#region Properties

	public IList< GridControl > GridControls { get; private set; }

	public TabPage Page { get; private set; }

	#endregion

	#region Constructor

	public GridPageHelper( TabPage tabPage )
	{
		this.Page = tabPage;

		this.GridControls = GridExtensions.GetDescendantControls( this.Page ).OfType< GridControl >().ToList();
	}

	#endregion

	#region Methods

	public bool SelectBlockInGrid( IntPtr gridControlWithoutFocus, BlockOfCells blockOfCell )
	{
		// IsDisposed is tested first so that Handle is never read on a disposed control. The
		// method returns false when no live grid has that handle.
		GridControl gridControl = this.GridControls.Where( ( gridControlInstance ) => gridControlInstance.IsDisposed == false && gridControlInstance.Handle == gridControlWithoutFocus ).FirstOrDefault();

		if ( gridControl == null ) return false;

		var blockOfCellList = new BlockOfCellsCollection();

		blockOfCellList.Add( blockOfCell );

		// Scrolls to the block before it replaces the whole selection with that single block.
		gridControl.EnsureCellIsVisible( blockOfCell.OriginalY, blockOfCell.OriginalX );

		gridControl.SelectedCells = blockOfCellList;

		return true;
	}

	public void ResetSelections()
	{
		foreach ( GridControl gridControl in this.GridControls )
		{
			// If GridControl has no non-public instance method named ClearStorage, GetMethod
			// returns null and this call throws.
			typeof( GridControl ).GetMethod( "ClearStorage", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic ).Invoke( gridControl, null );

			gridControl.SelectedCells = null;
		}
	}

	public IList< KeyValuePair< IntPtr, BlockOfCells > > FindMatchingBlocks ( string searchQuery, SearchMode CompareOption, GridControlSelectOption InclusionOption, bool searchInSelection )
	{
		IList< KeyValuePair< IntPtr, BlockOfCells > > blockOfCellsToSelectEx = new List< KeyValuePair< IntPtr, BlockOfCells > >();

		foreach ( GridControl gridControl in this.GridControls )
		{
			// Sets the grid's private background brush field to a new brush of a fixed color on
			// each search.
			typeof( GridControl ).GetField( "gridBackgroundBrush", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic ).SetValue( gridControl, new System.Drawing.SolidBrush( System.Drawing.Color.FromArgb( 219, 233, 219 ) ) );

			var blockOfCellList = new BlockOfCellsCollection();

			// In this mode each row object of the storage's non-public Rows list is matched
			// through ToString. Row numbers start at 1 and each block is built as BlockOfCells(0,
			// rowIndex). If Rows is not found, the grid yields no matches.
			if ( ( int ) InclusionOption == ( int ) GridControlSelectOption.CELLS )
			{
				System.Reflection.PropertyInfo gridStoragePropertyInfo = gridControl.GridStorage.GetType().GetProperty( "Rows", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance );

				if ( gridStoragePropertyInfo != null )
				{
					System.Collections.IList rowsData = gridStoragePropertyInfo.GetValue( gridControl.GridStorage, null ) as System.Collections.IList;

					var rowIndex = 1;

					foreach ( object row in rowsData )
					{
						string currentCell = row.ToString();

						if ( this.IsMatch( currentCell, searchQuery, CompareOption ) == true )
						{
							var blockOfCell = new BlockOfCells( 0, rowIndex );

							blockOfCellList.Add( blockOfCell );

							blockOfCellsToSelectEx.Add( new KeyValuePair< IntPtr, BlockOfCells >( gridControl.Handle, blockOfCell ) );
						}

						rowIndex++;
					}
				}
			}
			else
			{
				List<int> columnIndicesSelected = null;

				// The selected columns must be read before the selection is cleared below. For
				// example, a block with X = 2 and Width = 3 adds columns 2, 3 and 4. If nothing is
				// selected, the list is empty and the grid yields no matches.
				if ( searchInSelection == true )
				{
					columnIndicesSelected = gridControl.SelectedCells
														 .OfType< BlockOfCells >()
														 .SelectMany( block => Enumerable.Range( block.X, block.Width ) )
														 .Distinct().ToList();
				}

				try
				{
					// Clears the selection. A failure is shown to the user and logged, and the
					// search still goes on.
					gridControl.SelectedCells = blockOfCellList;
				}
				catch ( Exception ex )
				{
					MessageBox.Show( ShellHelper.MainShellWindow, Constants.ErrorMearsagePrefix, Constants.ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error );

					TraceLogger.LogException( "SelectCellsAtTabPage", ex.Message, ex );
				}

				int columnCount = gridControl.ColumnsNumber;

				long numberOfRows = gridControl.GridStorage.NumRows();

				for ( long rowIndex = 0; rowIndex < numberOfRows; rowIndex++ )
				{
					// Column 0 is never searched.
					for ( int columnIndex = 1; columnIndex < columnCount; columnIndex++ )
					{
						if ( columnIndicesSelected != null )
						{
							if ( ( columnIndicesSelected != null ) == true && ( columnIndicesSelected.Contains( columnIndex ) ) == false ) continue;
						}

						string currentCell = gridControl.GridStorage.GetCellDataAsString( rowIndex, columnIndex );

						if ( this.IsMatch( currentCell, searchQuery, CompareOption ) == true )
						{
							var newBlockOfCell = new BlockOfCells( rowIndex, columnIndex );

							blockOfCellList.Add( newBlockOfCell );

							blockOfCellsToSelectEx.Add( new KeyValuePair< IntPtr, BlockOfCells >( gridControl.Handle, newBlockOfCell ) );
						}
					}
				}
			}

			// Selects all matches of this grid and scrolls to the first one. A failure here is
			// reported without stopping the other grids. The result lists the matches grid by
			// grid, row by row.
			if ( blockOfCellList.Count > 0 )
			{
				try
				{
					gridControl.SelectedCells = blockOfCellList;

					gridControl.EnsureCellIsVisible( blockOfCellList[ 0 ].OriginalY, blockOfCellList[ 0 ].OriginalX );
				}
				catch (Exception ex)
				{
					MessageBox.Show( ShellHelper.MainShellWindow, Constants.ErrorMearsagePrefix, Constants.ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error );

					TraceLogger.LogException( "SelectCellsAtTabPage", ex.Message, ex );
				}
			}
		}

		return blockOfCellsToSelectEx;
	}

	/// <summary>
	/// Every mode ignores case. For the subject "Orders" and the query "ord", CONTAINS,
	/// BEGINING_WITH and REGEX are true, while ENDING_WITH and EXACT_MATCH are false. An invalid
	/// regex pattern or an unknown mode gives false instead of an exception.
	/// </summary>
	public bool IsMatch ( string subject, string query, SearchMode SearchStringOption )
	{
		switch ( SearchStringOption )
		{
			case SearchMode.CONTAINS:
				return subject.IndexOf( query, 0, StringComparison.OrdinalIgnoreCase ) >= 0 ? true : false;
			case SearchMode.BEGINING_WITH:
				return subject.StartsWith( query, StringComparison.OrdinalIgnoreCase );
			case SearchMode.ENDING_WITH:
				return subject.EndsWith( query, StringComparison.OrdinalIgnoreCase );
			case SearchMode.EXACT_MATCH:
				return subject.Equals( query, StringComparison.OrdinalIgnoreCase );
			case SearchMode.REGEX:
				try
				{
					return System.Text.RegularExpressions.Regex.IsMatch( subject, query, System.Text.RegularExpressions.RegexOptions.IgnoreCase );
				}
				catch ( ArgumentException )
				{
					return false;
				}
			default:
				return false;
		}
	}

	#endregion
}
