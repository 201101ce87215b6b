/*
 * Registers a Context entry in the database cache settings singleton when the type is initialized.
 * It also shows a cache settings dialog, and it calls Generate only when the user confirms with
 * OK.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

[ComVisible(false)]
public partial class DatabaseCacheSettingsPage : CaptureBase
{
    static DatabaseCacheSettingsPage()
    {
        SSMSToolsPackFeatures.DatabaseCache.DbCacheSettings.GetInstance().Context[StringTable.Get(84855)] = StringTable.Get(84609);
    }

    private bool PerformGeneration()
    {
        Boolean resultsSaveClipboard = false;

        using (DatabaseCacheSettingsDialog frm = new DatabaseCacheSettingsDialog(base.Shared))
        {
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Generate();
            }
        }

        resultsSaveClipboard = true;

        return resultsSaveClipboard;
    }
}
