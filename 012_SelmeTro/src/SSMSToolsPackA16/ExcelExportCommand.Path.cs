using System.IO;
using System.Windows.Forms;
using SSMSToolsPackFeatures.ExcelExport;

/// <summary>
/// The other half of <see cref="ExcelExportCommand"/>: the export folder.
/// </summary>
public partial class ExcelExportCommand
{
    // The last used folder when it can be written to, else the folder the user picks ("" when cancelled).
    private string getExportPathIfAccesibleElseAskFromUser()
    {
        string folder = ExcelExportSettings.Instance().LastUsedFolder;
        if (!string.IsNullOrEmpty(folder) && IsWritable(folder))
        {
            return folder;
        }
        using (FolderBrowserDialog dialog = new FolderBrowserDialog { Description = "Folder for the exported Excel files" })
        {
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return "";
            }
            ExcelExportSettings.Instance().LastUsedFolder = dialog.SelectedPath;
            ExcelExportSettings.Instance().Save();
            return dialog.SelectedPath;
        }
    }

    private static bool IsWritable(string folder)
    {
        try
        {
            Directory.CreateDirectory(folder);
            string probe = Path.Combine(folder, Path.GetRandomFileName());
            File.WriteAllText(probe, "");
            File.Delete(probe);
            return true;
        }
        catch (IOException)
        {
            return false;
        }
        catch (System.UnauthorizedAccessException)
        {
            return false;
        }
    }
}
