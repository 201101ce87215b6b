using System;
using System.IO;
using System.Linq;
using SSMSToolsPackFeatures.SqlHistory;

/// <summary>
/// The tab sessions window: the saved tab sessions of the current server, newest first; choosing one opens its
/// content in a new query window.
/// </summary>
internal sealed partial class C12MainForm
{
    private readonly Action<string> openQuery;

    public C12MainForm(C12Host host, Action<string> openQuery)
    {
        this.openQuery = openQuery;
        InitializeComponent();
        KeyPreview = true;
        KeyDown += OnFormKeyDown;
        string folder = ActionLoggerSettings.GetInstance().TabContentSaveMainPath;
        if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
        {
            foreach (string file in Directory.GetFiles(folder, "*.json", SearchOption.AllDirectories).OrderByDescending(File.GetLastWriteTime))
            {
                resultsControl.Items.Add(file);
            }
        }
        resultsControl.DoubleClick += (sender, e) => OpenSelected();
    }

    private void OpenSelected()
    {
        string file = resultsControl.SelectedFile;
        if (file != null)
        {
            openQuery(File.ReadAllText(file));
        }
    }
}
