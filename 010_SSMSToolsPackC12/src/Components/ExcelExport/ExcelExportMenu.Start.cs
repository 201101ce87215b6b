using System.Windows.Forms;
using SSMSToolsPackFeatures.ExcelExport;

/// <summary>
/// The Excel export's start (its commands on the results grid's context menu) and the folder the files go to.
/// </summary>
public partial class ExcelExportMenu
{
    protected internal override void Start()
    {
        RegisterContextMenuCommands();
    }

    /// <summary>Asks for the folder the files go to (starting at the last one used); "" when the user cancels.</summary>
    private string BrowseForDirectory()
    {
        using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
        {
            folderBrowserDialog.Description = "Export the results to Excel files in:";
            folderBrowserDialog.SelectedPath = ExcelExportSettings.GetInstance().LastUsedFolder;
            if (folderBrowserDialog.ShowDialog(C12Link.MainWindow) != DialogResult.OK)
            {
                return "";
            }
            ExcelExportSettings.GetInstance().LastUsedFolder = folderBrowserDialog.SelectedPath;
            ExcelExportSettings.GetInstance().Save();
            return folderBrowserDialog.SelectedPath;
        }
    }
}
