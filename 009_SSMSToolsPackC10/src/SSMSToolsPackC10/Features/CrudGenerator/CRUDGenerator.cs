/*
 * Shows an AboutForm modally, disposes it once closed, and returns true whatever the dialog
 * result.
 */
using System.Runtime.InteropServices;

[ComVisible(false)]
public class DialogResultAspect : Twin
{
    private bool FormInitialized()
    {
        bool returnVal;
        using (AboutForm oDetails = new AboutForm())
        {
            oDetails.ShowDialog();
        }
        returnVal = true;
        return returnVal;
    }
}
