/*
 * Exports a captured bitmap either to the clipboard or to a JPEG file. Four wrappers cover each
 * pairing of full or partial capture with clipboard or file, and all of them go through
 * ExportCapture. ExportCapture gets the bitmap from CaptureImage, then either sets it on the
 * clipboard or asks for a path through AskSavePath before saving.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using PostSharp.Patterns.Diagnostics;
using System.Runtime.InteropServices;
using PostSharp.Aspects;
using PostSharp.Serialization;

[ComVisible(false)]
public partial class ScreenCaptureExporter : Quadruple
{
	private Boolean CopyCaptureToClipboard()
	{
		Boolean with_results = false;
		try
		{
			ExportCapture(false, true);
		}
		catch (Exception E)
		{
		}

		return with_results;
	}

	private Boolean CopyFullCaptureToClipboard()
	{
		Boolean with_results = false;
		try
		{
			ExportCapture(true, true);
		}
		catch (Exception E)
		{
		}

		return with_results;
	}

	private Boolean SaveFullCaptureToFile()
	{
		Boolean with_results = false;
		try
		{
			ExportCapture(true, false);
		}
		catch (Exception E)
		{
		}

		return with_results;
	}

	private Boolean SaveCaptureToFile()
	{
		Boolean with_results = false;
		try
		{
			ExportCapture(false, false);
		}
		catch (Exception E)
		{
		}

		return with_results;
	}

	/// <summary>
	/// fullCapture is passed straight to CaptureImage, and toClipboard chooses the clipboard over
	/// the save dialog. Any failure while capturing, copying or saving is shown in a message box
	/// instead of being thrown.
	/// </summary>
	private void ExportCapture(Boolean fullCapture, Boolean toClipboard)
	{
		try
		{
			Bitmap image = CaptureImage(fullCapture);
			if (image == null)
			{
				MessageBox.Show("Cannot capture image from the clipboard" + Environment.NewLine + "It can be an image clipboard issue");
				return;
			}

			if (toClipboard)
			{
				Clipboard.SetImage(image);
				return;
			}

			String path = AskSavePath();
			// An empty path means the dialog was not confirmed, so nothing is written.
			if (path == "")
			{
				return;
			}
			// The file is written as JPEG whatever extension the chosen name has.
			image.Save(path, System.Drawing.Imaging.ImageFormat.Jpeg);
		}
		catch (Exception E)
		{
			MessageBox.Show("Cannot export image" + Environment.NewLine + E.Message);
		}
	}

	/// <summary>
	/// Returns the chosen file name, or "" unless the dialog ends with OK; the using block disposes
	/// the dialog either way.
	/// </summary>
	private string AskSavePath()
	{
		string with_results = "";
		try
		{
			using (SaveFileDialog SaveFileDialog1 = new SaveFileDialog())
			{
				SaveFileDialog1.Title = "Please Save the Image";
				SaveFileDialog1.Filter = "JPG Files|*.jpg";
				SaveFileDialog1.FileName = "";
				SaveFileDialog1.OverwritePrompt = true;
				SaveFileDialog1.RestoreDirectory = false;
				if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					with_results = SaveFileDialog1.FileName;
				}
			}

			return with_results;
		}
		catch (Exception E)
		{
			throw;
		}
	}
}
