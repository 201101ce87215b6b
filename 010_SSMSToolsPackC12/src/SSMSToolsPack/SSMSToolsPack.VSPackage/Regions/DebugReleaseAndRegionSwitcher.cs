using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Runtime.InteropServices;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using SqlPackageBase;
using SSMSToolsPackFeatures.Regions;

[ComVisible(false)]
public partial class DebugReleaseAndRegionSwitcher : Quad
{
	private string debugLineStart = "ENABLE THE FOLLOWING CODE FOR DEBUG";
	private string debugLineEnd = "END OF DEBUG CODE";

	static DebugReleaseAndRegionSwitcher()
	{
		try
		{
			C12DebugReleaseAndRegionSettings.GetInstance().Context[StringTable.fi(33401)] = StringTable.fi(33283);
		}
		catch (Exception ex)
		{
			ExceptionHandling.LogException(ex);
		}
	}

	public override System.Configuration.ApplicationSettingsBase Settings
	{
		get
		{
			try
			{
				return C12DebugReleaseAndRegionSettings.GetInstance();
			}
			catch (Exception ex)
			{
				ExceptionHandling.LogException(ex);
				throw;
			}
		}
	}

	private bool ShowWindow()
	{
		try
		{
			using (var window = new LinkLabelHost())
				window.ShowDialog();
			return true;
		}
		catch (Exception ex)
		{
			ExceptionHandling.LogException(ex);
			return false;
		}
	}

	private bool ParseAllSections()
	{
		try
		{
			return ParseRegions(debugLineStart, debugLineEnd);
		}
		catch (Exception ex)
		{
			ExceptionHandling.LogException(ex);
			return false;
		}
	}

	private bool SwitchActiveDocument()
	{
		try
		{
			return SwitchCode(package.dte.ActiveDocument);
		}
		catch (Exception ex)
		{
			ExceptionHandling.LogException(ex);
			return false;
		}
	}

	private bool SwitchCode(Document doc)
	{
		try
		{
			TextDocument textDoc = C12Link.Second(doc);
			if (textDoc == null)
				return false;

			if (package.dte.UndoContext.IsOpen) package.dte.UndoContext.Close();
			package.dte.UndoContext.Open("SwitchCode", false);

			EditPoint startEditPoint = textDoc.EndPoint.CreateEditPoint();
			bool debugSectionCommented = C12DebugReleaseAndRegionSettings.GetInstance().Enabled;
			bool isEnabled = C12DebugReleaseAndRegionSettings.GetInstance().RegionsEnabled;

			var sectionStack = new System.Collections.Generic.Stack<int>(1);
			var regionsStack = new System.Collections.Generic.Stack<int>(1);
			string strLine;

			startEditPoint.StartOfLine();
			while (true)
			{
				strLine = startEditPoint.GetText(startEditPoint.LineLength);
				if (strLine.Length > 0 && isEnabled)
					ParseLine(startEditPoint, strLine, ref regionsStack, debugLineStart, debugLineEnd);

				if (startEditPoint.Line == 1)
					break;

				startEditPoint.StartOfLine();
				startEditPoint.LineUp(1);
			}

			if (package.dte.UndoContext.IsOpen) package.dte.UndoContext.Close();
			return true;
		}
		catch (Exception ex)
		{
			ExceptionHandling.LogException(ex);
			return false;
		}
	}

	private void ParseLine(EditPoint startEditPoint, string strLine, ref Stack<int> stack, string parseString, string checkString)
	{
		try
		{
			int index = strLine.IndexOf(checkString);
			if (index >= 0)
				stack.Push(startEditPoint.AbsoluteCharOffset + index + checkString.Length);

			if (strLine.Contains(parseString) && stack.Count > 0)
			{
				int point = stack.Pop();
				startEditPoint.LineDown(1);
				startEditPoint.OutlineSection(point - startEditPoint.AbsoluteCharOffset);
				startEditPoint.LineUp(1);
			}
		}
		catch (Exception ex)
		{
			ExceptionHandling.LogException(ex);
		}
	}

	private bool ParseRegions(string lineStartText, string lineEndText)
	{
		try
		{
			if (!C12DebugReleaseAndRegionSettings.GetInstance().RegionsEnabled)
				return false;

			TextDocument textDoc = C12Link.First(package.dte.ActiveWindow);
			if (textDoc == null || textDoc.Language.ToUpper() != "SQL")
				return false;

			var sel = textDoc.Selection;
			if (sel.TopPoint == sel.BottomPoint)
			{
				return false;
			}
			var startEditPoint = sel.TopPoint.CreateEditPoint() as EditPoint2;
			if (package.dte.UndoContext.IsOpen) package.dte.UndoContext.Close();
			package.dte.UndoContext.Open("AddRegion", false);

			startEditPoint.Insert(lineStartText + Environment.NewLine);
			var line = startEditPoint.Line;
			startEditPoint.InsertNewLine(1);

			var endEditPoint = sel.BottomPoint.CreateEditPoint() as EditPoint2;
			endEditPoint.InsertNewLine(1);
			endEditPoint.Insert(lineEndText);
			startEditPoint.OutlineSection(endEditPoint);

			if (package.dte.UndoContext.IsOpen)
			{
				sel.MoveToLineAndOffset(line, lineStartText.Length + 4, false);
				sel.EndOfLine(true);
				package.dte.UndoContext.Close();
			}
		}
		catch (Exception ex)
		{
			ExceptionHandling.LogException(ex);
			return false;
		}

		return true;
	}
}
