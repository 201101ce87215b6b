/*
 * Turns captured window content into an image that goes either to the clipboard or to a JPEG file
 * the user picks. Four parameterless handlers each call one shared routine with a fixed pair of
 * flags, which choose whether the window closes and whether the image is copied or saved.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

[ComVisible(false)]
public partial class ScreenCapturer : CaptureBase
{
    #region Methods

    private bool CopyAndCloseWindow()
    {
        SaveAsJPGFromBMP(true, true);
        return true;
    }

    private bool CopyKeepWindow()
    {
        SaveAsJPGFromBMP(false, true);
        return true;
    }

    private bool SaveAndCloseWindow()
    {
        SaveAsJPGFromBMP(true, false);
        return true;
    }

    private bool SaveKeepWindow()
    {
        SaveAsJPGFromBMP(false, false);
        return true;
    }

    private void SaveAsJPGFromBMP(bool closeWindow, bool saveInExportFolder)
    {
        Bitmap bmp = GetContentAsBMP(closeWindow);
        if (bmp == null)
        {
            MessageBox.Show("No active file" + Environment.NewLine + "Please put focus on open file");
            return;
        }

        // A true second flag puts the bitmap on the clipboard, while false prompts for a path and
        // writes the image as JPEG.
        if (saveInExportFolder)
        {
            System.Windows.Forms.Clipboard.SetImage(bmp);
        }
        else
        {
            string outputFile = GetSaveFileLocation();

            // An empty path means the dialog was cancelled, so nothing is written.
            if (outputFile == "") return;

            bmp.Save(outputFile, System.Drawing.Imaging.ImageFormat.Jpeg);
        }
    }

    private string GetSaveFileLocation()
    {
        string selectedFile, retData;

        using (SaveFileDialog fileOut = new SaveFileDialog())
        {
            fileOut.Title = "Please select output location";
            fileOut.Filter = "Jpeg image (.jpeg)|*.jpeg|All Files (*.*)|*.*";

            fileOut.RestoreDirectory = false;
            fileOut.OverwritePrompt = true;
            // Any result other than OK returns the empty string that the caller treats as cancel.
            if (fileOut.ShowDialog() != DialogResult.OK)
                return "";

            selectedFile = fileOut.FileName;
        }

        retData = selectedFile;
        return retData;
    }
    #endregion
}
