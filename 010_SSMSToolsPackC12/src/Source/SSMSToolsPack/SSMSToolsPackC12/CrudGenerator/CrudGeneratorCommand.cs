/*
 * Generates code on a background worker and inserts it into a text document, and adds a toolbar
 * button that opens a settings dialog. ProcessInBackground stores the result of GetCode in the
 * worker's f field, and InsertTextIntoDocument later reads that field, so the two must run in that
 * order on the same worker. The static constructor sets a context entry on the shared settings
 * object that the Settings property returns.
 */
using System;
using System.Configuration;
using System.Runtime.InteropServices;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.VisualStudio.CommandBars;
using SSMSToolsPackFeatures.CrudGenerator;
[ComVisible(false)]
public partial class CrudGeneratorCommand : Quad
{
    private ReplacementTextsPage replacementTextsPage;

    static CrudGeneratorCommand()
    {
        // A static constructor runs before the first instance is created, so this entry is set
        // before any instance reads the settings through Settings.
        CRUDGeneratorSettings.Default.Context[StringTable.fi(89905)] = StringTable.fi(89915);
    }

    public override ApplicationSettingsBase Settings
    {
        get
        {
            return CRUDGeneratorSettings.Default;
        }
    }

    public bool ProcessInBackground(Triple backgroundWorker)
    {
        // Progress is reported before the cancellation check, so the caller sees some progress
        // even when the work is cancelled at once.
        backgroundWorker.ReportProgress(2);
        if (backgroundWorker.CancellationPending)
        {
            // Returning false here leaves f unset, so InsertTextIntoDocument should only follow a
            // true result.
            return false;
        }
        else
        {
            // The result is stored on the worker, not returned, so that InsertTextIntoDocument can
            // read it later.
            backgroundWorker.f = GetCode(backgroundWorker);
        }
        backgroundWorker.ReportProgress(ConstantLookup.GetInt(63));
        return true;
    }
    public bool InsertTextIntoDocument(Triple backgroundWorker)
    {
        Window window = null;
        TextDocument doc = null;
        window = mContext.y.m();
        // When there is no window or no text document, nothing is inserted and false is returned.
        if ((window == null))
        {
            return false;
        }
        doc = C12Link.a(window);
        if ((doc == null))
        {
            return false;
        }
        // Inserting at the start point puts the generated text above any existing content.
        doc.StartPoint.CreateEditPoint().Insert(backgroundWorker.f.ToString());
        return true;
    }
    private void CreateAddToolbar()
    {
        if (mContext.z.h != null)
        {
            CommandBar commandBar = mContext.z.m.m(mContext.z.h, StringTable.fi(88108)).CommandBar;
            Match2 extenderControl = mContext.z.m.e(vsCommandControlType.vsCommandControlTypeButton, "CRUDGenerator", StringTable.fi(88513), StringTable.fi(88533), ConstantLookup.GetInt(36), "");

            extenderControl.c(commandBar);
            extenderControl.a(new Match2.ClickHandler(ShowDialog));
        }
    }
    private bool ShowDialog()
    {
        ControlHost2 oFrmCrudSettings = default;
        oFrmCrudSettings = new ControlHost2(replacementTextsPage);
        try
        {

            oFrmCrudSettings.ShowDialog();

            // This returns true however the dialog was closed, and the finally block disposes the
            // dialog even if ShowDialog throws.
            return true;
        }
        finally
        {
            if (oFrmCrudSettings != null)
                ((IDisposable)oFrmCrudSettings).Dispose();
        }
    }

    /// <summary>
    /// Builds a size suffix from whichever arguments fit the type's group, for example precision 10
    /// and scale 2 in the first group give fi(86213) + "10" + fi(86215) + "2" + fi(86208). Types
    /// that are not listed give an empty string.
    /// </summary>
    private string GetTypeSizeText(string dataType, int precision, int scale, int length)
    {
        string sizeText = string.Empty;
        if (dataType == StringTable.fi(87861) || dataType == StringTable.fi(87869))
        {
            sizeText = StringTable.fi(86213) + precision.ToString() + StringTable.fi(86215) + scale.ToString() + StringTable.fi(86208);
        }
        else if (dataType == StringTable.fi(86210) || dataType == StringTable.fi(86228) || dataType == StringTable.fi(86245))
        {
            sizeText = StringTable.fi(86213) + scale.ToString() + StringTable.fi(86208);
        }
        else if (dataType == StringTable.fi(86240) || dataType == StringTable.fi(86248) || dataType == StringTable.fi(86259)
            || dataType == StringTable.fi(86270) || dataType == StringTable.fi(86148) || dataType == StringTable.fi(86158))
        {
            // A length of -1 yields a fixed text instead of a number in brackets.
            if (length == -1)
            {
                sizeText = StringTable.fi(86167);
            }
            else
            {
                sizeText = StringTable.fi(86213) + length.ToString() + StringTable.fi(86208);
            }
        }
        return sizeText;
    }

    private struct ServerConnectionInfo
    {
        public string Server;
        public string Database;
        public string UserName;
        public string Password;
        public UIConnectionInfo UiConnectionInfo;
        public string AuthMode;
        public string Label;
    }
}
