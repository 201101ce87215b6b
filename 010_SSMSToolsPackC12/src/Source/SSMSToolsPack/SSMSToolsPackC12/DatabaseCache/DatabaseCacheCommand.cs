/*
 * Sets the client context entry on the shared cache settings before the type is first used, and
 * shows a cache options dialog. First() is called only when the dialog returns OK, and the dialog
 * is disposed in a finally block even if it throws.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SSMSToolsPackFeatures.DatabaseCache;
[ComVisible(false)]
public partial class DatabaseCacheCommand : Quad
{

    static DatabaseCacheCommand()
    {
        C12DbCacheSettings.Default.Context[sssmmm05_001_5208.CtxtClient] = sssmmm05_001_5208.SSMS;
    }

    private bool ShowDialog()
    {
        DatabaseCacheDialog oFrmCacheOptions = default;
        oFrmCacheOptions = new DatabaseCacheDialog(mContext);
        try
        {

            if (oFrmCacheOptions.ShowDialog() == DialogResult.OK)
            {
                First();
            }

            return true;
        }
        finally
        {
            if (oFrmCacheOptions != null)
                ((IDisposable)oFrmCacheOptions).Dispose();
        }
    }
}
