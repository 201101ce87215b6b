using System;
using System.Runtime.InteropServices;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SSMSToolsPackFeatures.NewQueryTemplate;

[ComVisible(false)]
public partial class NewQueryTemplateHandler : CaptureBase
{
    private ReplacementSettings replacementSettings;
    static NewQueryTemplateHandler()
    {
        NewQueryTemplateSettings.Current().Context[(object)StringTable.Get(55448)] = (object)StringTable.Get(55458);
    }
    public override System.Configuration.ApplicationSettingsBase Settings
    {
        get
        {
            return NewQueryTemplateSettings.Current();
        }
    }
    private bool ShowOptions()
    {
        using (TemplateOptionsDialog dialog = new TemplateOptionsDialog(replacementSettings))
        {
            dialog.ShowDialog();
        }
        return TableAccessor.IntAt(1) != 0;
    }
    private void OnAfterExecute(string guid, int id, ref object customIn, ref object customOut)
    {
        EnvDTE.TextDocument document;
        string template;
        UIConnectionInfo connectionInfo;
        EditPoint caretPoint;
        if (base.Addin.Application.ActiveDocument == null
            || base.Addin.Application.ActiveDocument.Windows == null
            || !NewQueryTemplateSettings.Current().Enabled
            || NewQueryTemplateSettings.Current().NewQueryTemplate == "")
        {
            return;
        }
        base.Addin.Application.ActiveDocument.ActiveWindow.Activate();
        document = Explorer.First(base.Addin.Application.ActiveWindow);
        if (document == null)
        {
            return;
        }
        document.Language.ToUpper();
        if (!document.Language.Equals(StringTable.Get(55395), (System.StringComparison)TableAccessor.IntAt(22)))
        {
            if (!document.Language.Equals(StringTable.Get(55399), (System.StringComparison)TableAccessor.IntAt(22)))
            {
                return;
            }
        }
        if (!document.StartPoint.EqualTo(document.EndPoint))
        {
            return;
        }
        EnvDTE.EditPoint insertPoint = document.StartPoint.CreateEditPoint();
        template = NewQueryTemplateSettings.Current().NewQueryTemplate;
        connectionInfo = base.Addin.ConnectionProvider.CurrentConnection;
        template = replacementSettings.ApplyReplacements(template, connectionInfo);
        insertPoint.Insert(template);
        caretPoint = document.EndPoint.CreateEditPoint();
        try
        {
            if (caretPoint.Line >= NewQueryTemplateSettings.Current().CaretLine && LineEndOffset(document, NewQueryTemplateSettings.Current().CaretLine) >= NewQueryTemplateSettings.Current().CaretColumn)
            {
                caretPoint.MoveToLineAndOffset(NewQueryTemplateSettings.Current().CaretLine, NewQueryTemplateSettings.Current().CaretColumn);
            }
        }
        catch (Exception ex)
        {
            NewQueryTemplateSettings.Current().CaretLine = TableAccessor.IntAt(0);
            NewQueryTemplateSettings.Current().CaretColumn = TableAccessor.IntAt(0);
            NewQueryTemplateSettings.Current().Save();
            ex.Data.Add((object)StringTable.Get(55405), (object)NewQueryTemplateSettings.Current().NewQueryTemplate);
            ex.Data.Add((object)StringTable.Get(55416), (object)NewQueryTemplateSettings.Current().CaretLine);
            ex.Data.Add((object)StringTable.Get(56194), (object)NewQueryTemplateSettings.Current().CaretColumn);
            throw;
        }
        document.Selection.MoveToPoint((EnvDTE.TextPoint)caretPoint, TableAccessor.IntAt(0) != 0);
    }
    private static int LineEndOffset(EnvDTE.TextDocument document, int line)
    {
        EditPoint point = document.StartPoint.CreateEditPoint();
        point.MoveToLineAndOffset(line, 1);
        point.EndOfLine();
        return point.LineCharOffset;
    }
}
