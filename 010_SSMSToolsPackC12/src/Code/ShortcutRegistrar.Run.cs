using EnvDTE;

/// <summary>
/// Runs the statement at the cursor, or everything from the start of the window up to the cursor: it selects
/// that text and runs SSMS's Query.Execute, which runs the selection.
/// </summary>
internal sealed partial class ShortcutRegistrar
{
    private readonly C12Host host;

    public ShortcutRegistrar(C12Host host)
    {
        this.host = host;
        AddCommandsToMenu();
    }

    private bool RunStatementAtCursor()
    {
        TextDocument document = C12Link.GetTextDocument(host.Dte.ActiveWindow);
        if (document == null)
        {
            return false;
        }
        TextSelection selection = document.Selection;
        EditPoint start = document.CreateEditPoint(selection.ActivePoint);
        EditPoint end = document.CreateEditPoint(selection.ActivePoint);
        while (start.Line > 1)
        {
            EditPoint previous = document.CreateEditPoint(start);
            previous.LineUp(1);
            previous.StartOfLine();
            if (previous.GetText(previous.LineLength).Trim().Length == 0)
            {
                break;
            }
            start = previous;
        }
        start.StartOfLine();
        while (end.Line < document.EndPoint.Line)
        {
            EditPoint next = document.CreateEditPoint(end);
            next.LineDown(1);
            next.StartOfLine();
            if (next.GetText(next.LineLength).Trim().Length == 0)
            {
                break;
            }
            end = next;
        }
        end.EndOfLine();
        return Run(selection, start, end);
    }

    private bool RunStatementUpToCursor()
    {
        TextDocument document = C12Link.GetTextDocument(host.Dte.ActiveWindow);
        if (document == null)
        {
            return false;
        }
        TextSelection selection = document.Selection;
        EditPoint start = document.StartPoint.CreateEditPoint();
        EditPoint end = document.CreateEditPoint(selection.ActivePoint);
        return Run(selection, start, end);
    }

    private bool Run(TextSelection selection, EditPoint start, EditPoint end)
    {
        selection.MoveToAbsoluteOffset(start.AbsoluteCharOffset, false);
        selection.MoveToAbsoluteOffset(end.AbsoluteCharOffset, true);
        host.Dte.ExecuteCommand("Query.Execute", "");
        return true;
    }
}
