/*
 * Adds a popup with two buttons to the context menu bar, attaches two more buttons to an existing
 * menu found by name, and turns each click into a bitmap export. Each handler calls
 * CreateSampleBarChart with a fixed flag pair. The first flag is passed to CreateBitmap: false for
 * buttons on the new popup, true for those on the found menu. The second flag picks the clipboard
 * (true) or a JPEG file (false). A null bitmap ends with a message, and a cancelled save dialog
 * writes nothing.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;

[ComVisible(false)]
public partial class ClipboardExportAddIn : Quad
{
    private void AddMenuButton()
    {
        CommandBarPopup cb;
        CommandBarPopup tb;
        // Without a shell menu no buttons are created, so none of the handlers below can be
        // reached.
        if (Context.Shell.Menu == null) return;
        // Passing Count + 1 as the position places the popup after the bar's existing controls.
        tb = Context.Shell.MenuManager.AddMenu(Context.Shell.ContextMenuBar, "SSMSToolsPackx", Context.Shell.ContextMenuBar.Controls.Count + 1, true);

        Match2 button1 = Context.Shell.MenuManager.AddButton(vsCommandControlType.vsCommandControlTypeButton, "SSMSToolsPackx",
            "1__SSMSTools&pack", "_2-Test text", 0, "", vsCommandStyle.vsCommandStyleText);
        button1.AddHandler(new Match2.ClickHandler(RandomTest));
        button1.Add(tb.CommandBar);

        Match2 button2 = Context.Shell.MenuManager.AddButton(vsCommandControlType.vsCommandControlTypeButton, "SSMSToolsPackxSave",
            "Save Image to File", "Save the image as a JPEG file", 0, "", vsCommandStyle.vsCommandStyleText);
        button2.AddHandler(new Match2.ClickHandler(RandomTest2));
        button2.Add(tb.CommandBar);

        // The next two buttons go onto this found menu, not onto the popup created above.
        cb = Context.Shell.MenuManager.FindMenu(Context.Shell.ContextMenuBar, "SSMSToolsPackxAll");

        Match2 button3 = Context.Shell.MenuManager.AddButton(vsCommandControlType.vsCommandControlTypeButton, "SSMSToolsPackxCopyAll",
            "Copy Image to Clipboard", "Copy the image to the clipboard", 0, "", vsCommandStyle.vsCommandStyleText);
        button3.AddHandler(new Match2.ClickHandler(RandomTest4));
        button3.Add(cb.CommandBar);

        Match2 button4 = Context.Shell.MenuManager.AddButton(vsCommandControlType.vsCommandControlTypeButton, "SSMSToolsPackxSaveAll",
            "Save Image to File", "Save the image as a JPEG file", 0, "", vsCommandStyle.vsCommandStyleText);
        button4.AddHandler(new Match2.ClickHandler(RandomTest3));
        button4.Add(cb.CommandBar);
    }

	/// <summary>
	/// Every handler returns true, whether the export succeeded, was cancelled or found no image.
	/// </summary>
	private bool RandomTest4()
	{
		bool result;
		CreateSampleBarChart(true, true);
		result = true;
		return result;
	}

	private bool RandomTest()
	{
		bool result;
		CreateSampleBarChart(false, true);
		result = true;
		return result;
	}

	private bool RandomTest3()
	{
		bool result;
		CreateSampleBarChart(true, false);
		result = true;
		return result;
	}

	private bool RandomTest2()
	{
		bool result;
		CreateSampleBarChart(false, false);
		result = true;
		return result;
	}

	private void CreateSampleBarChart(bool toclip, bool toclipbitmap)
	{
		Bitmap image;
		string f;
		image = CreateBitmap(toclip);
		if (image == null)
        {
            MessageBox.Show("No image available" + Environment.NewLine + "Need to run a query first");
            return;
        }

        // The clipboard path returns before any dialog, so no file is written.
        if (toclipbitmap)
        {
            Clipboard.SetImage(image);
            return;
        }

        f = getFilename();
		// An empty name means the dialog was dismissed without OK.
		if (f != "")
        {
            // The image is written in JPEG format whatever extension the typed name has.
            image.Save(f, System.Drawing.Imaging.ImageFormat.Jpeg);
        }
    }

	private string getFilename()
	{
		string result = default;
		string @string;
        using (var fd = new System.Windows.Forms.SaveFileDialog()) {
            fd.Title = "Select a file to save your image";
            fd.Filter = "JPEG image|*.jpg";
            @string = "";
            // With RestoreDirectory false, the dialog does not reset the current directory after
            // it closes.
            fd.RestoreDirectory = false;
            fd.OverwritePrompt = true;
            // Any result other than OK, such as Cancel, gives the caller an empty string.
            if (fd.ShowDialog() != DialogResult.OK)
            {
                return "";
            }

            @string = fd.FileName;
            result = @string;
        }
		return result;
	}
}
