using System;
using System.Collections.Generic;
using SSMSToolsPackFeatures.Regions;

[System.Runtime.InteropServices.ComVisible(false)]
public partial class RegionInserter : CaptureBase
{
	private string regionStartText;
	private string regionEndText;

	static RegionInserter()
	{
		DebugReleaseAndRegionSettings.GetInstance().Context[StringTable.fh(61307)] = StringTable.fh(61062);
	}

	#region Overrides of CaptureBase
	public override System.Configuration.ApplicationSettingsBase Settings
	{
		get { return DebugReleaseAndRegionSettings.GetInstance(); }
	}
	#endregion

	#region form

	/// <summary>
	/// Show the link dialog.
	/// </summary>
	/// 
	/// <returns>Always true</returns>
	private bool Execute()
	{
		using (LinkLabelForm linkForm = new LinkLabelForm())
		{
			linkForm.ShowDialog();
		}
		return true;
	}
	#endregion

	#region core
	/// <summary>
	/// Wrap the current selection of the active query window in a region.
	/// </summary>
	/// <returns>Returns true if the region was inserted.</returns>
	private bool CreateRegionFromSelection()
	{
		return InsertRegion(regionStartText, regionEndText);
	}

	/// <summary>
	/// Collapse the regions of the active document.
	/// </summary>
	/// <returns>Returns true if the document was a text document.</returns>
	private bool CollapseRegionsInActiveDocument()
	{
		return CollapseRegions(base.b.q.ActiveDocument);
	}

	#region important methods
	/// <summary>
	/// Collapse every region of the document, scanning it from the last line upwards.
	/// </summary>
	/// <param name="document">Document to collapse the regions in.</param>
	/// <returns>Returns true if the document was a text document.</returns>
	private bool CollapseRegions(EnvDTE.Document document)
	{
		EnvDTE.TextDocument textDocument = Explorer.Second(document);
		if (textDocument == null)
		{
			return false;
		}

		// Close any open undo context first so that these edits form their own undo step.
		if (base.b.q.UndoContext.IsOpen)
		{
			base.b.q.UndoContext.Close();
		}
		base.b.q.UndoContext.Open("SSMSToolsPack.RemoveDebugDefines", false);

		EnvDTE.EditPoint editPoint = textDocument.EndPoint.CreateEditPoint();
		Stack<int> regionEnds = new Stack<int>(32);
		bool regionsEnabled = DebugReleaseAndRegionSettings.GetInstance().RegionsEnabled;
		// Begin at the start of the last line.
		editPoint.StartOfLine();
		while (true)
		{
			string line = editPoint.GetText(editPoint.LineLength);
			if (line.Length > 0 && regionsEnabled)
			{
				CollapseRegionLine(editPoint, line, ref regionEnds, regionStartText, regionEndText);
			}

			if (editPoint.Line == 1)
			{
				break;
			}

			editPoint.StartOfLine();
			editPoint.LineUp(1);
		}

		if (base.b.q.UndoContext.IsOpen)
		{
			base.b.q.UndoContext.Close();
		}
		return true;
	}

	/// <summary>
	/// Remember the end of a region or collapse the region that starts on this line.
	/// </summary>
	/// <param name="editPoint">Start of the current line.</param>
	/// <param name="line">Text of the current line.</param>
	/// <param name="regionEnds">Offsets of the region ends found below.</param>
	/// <param name="regionStart">Text that starts a region.</param>
	/// <param name="regionEnd">Text that ends a region.</param>
	private void CollapseRegionLine(EnvDTE.EditPoint editPoint, string line, ref Stack<int> regionEnds, string regionStart, string regionEnd)
	{
		int endIndex = line.IndexOf(regionEnd);
		if (endIndex >= 0)
		{
			// Store the absolute offset just past the end text, e.g. a line starting at offset 100
			// with the end text at index 4 and 10 characters long gives 114.
			regionEnds.Push(editPoint.AbsoluteCharOffset + endIndex + regionEnd.Length);
		}

		// The scan runs bottom-up, so the stack pairs each start with the nearest unmatched end
		// below it, which handles nested regions. A start with an empty stack is ignored.
		if (line.Contains(regionStart) && regionEnds.Count > 0)
		{
			int endOffset = regionEnds.Pop();
			// The outline begins on the next line so the start line stays visible, and its length
			// runs from there to the stored end offset.
			editPoint.LineDown(1);
			editPoint.OutlineSection(endOffset - editPoint.AbsoluteCharOffset);
			// Return to the start of the current line so the caller's upward scan continues from
			// the right place.
			editPoint.LineUp(1);
		}
	}

	/// <summary>
	/// Wrap the selection of the active query window in the region texts and collapse it.
	/// </summary>
	/// <param name="regionStart">Text put above the selection.</param>
	/// <param name="regionEnd">Text put below the selection.</param>
	/// <returns>Returns true if the region was inserted.</returns>
	private bool InsertRegion(string regionStart, string regionEnd)
	{
		if (!DebugReleaseAndRegionSettings.GetInstance().RegionsEnabled)
		{
			return false;
		}

		EnvDTE.TextDocument textDocument = Explorer.First(base.b.q.ActiveWindow);
		// Only SQL documents are handled; the language name is compared case-insensitively.
		if (textDocument == null || textDocument.Language.ToUpper() != "SQL")
		{
			return false;
		}

		EnvDTE.TextSelection selection = textDocument.Selection;
		// An empty selection inserts nothing.
		if (selection.TopPoint.EqualTo(selection.BottomPoint))
		{
			return false;
		}

		EnvDTE80.EditPoint2 startPoint = selection.TopPoint.CreateEditPoint() as EnvDTE80.EditPoint2;
		if (base.b.q.UndoContext.IsOpen)
		{
			base.b.q.UndoContext.Close();
		}
		base.b.q.UndoContext.Open("SSMSToolsPack.RemoveDebugDefines", false);
		startPoint.Insert(string.Concat(regionStart, "\n"));
		int startLine = startPoint.Line;
		startPoint.InsertNewLine(1);
		// The bottom point is read only after the start text has been inserted above it.
		EnvDTE80.EditPoint2 endPoint = selection.BottomPoint.CreateEditPoint() as EnvDTE80.EditPoint2;
		endPoint.InsertNewLine(1);
		endPoint.Insert(regionEnd);
		startPoint.OutlineSection(endPoint);
		selection.MoveToLineAndOffset(startLine, regionStart.Length + 4, false);
		selection.EndOfLine(true);
		if (base.b.q.UndoContext.IsOpen)
		{
			base.b.q.UndoContext.Close();
		}
		return true;
	}
	#endregion
	#endregion
}
