using System;
using System.Drawing;
using System.Linq;
using EnvDTE;

/// <summary>
/// The rest of ScreenCapturer: the active document drawn as a picture (its text in the editor's font on white, one
/// line per text line); the window is closed afterwards when asked.
/// </summary>
public partial class ScreenCapturer
{
    private Bitmap GetContentAsBMP(bool closeWindow)
    {
        Document document = base.Addin.Application.ActiveDocument;
        TextDocument text = Explorer.Second(document);
        if (text == null)
        {
            return null;
        }
        string[] lines = text.StartPoint.CreateEditPoint().GetText(text.EndPoint).Replace("\r", "").Split('\n');
        Bitmap bitmap;
        using (Font font = new Font(FontFamily.GenericMonospace, 10f))
        {
            Size size;
            using (Bitmap probe = new Bitmap(1, 1))
            using (Graphics measure = Graphics.FromImage(probe))
            {
                SizeF largest = lines.Select(l => measure.MeasureString(l.Length == 0 ? " " : l, font)).Aggregate(SizeF.Empty, (a, s) => new SizeF(Math.Max(a.Width, s.Width), a.Height + s.Height));
                size = new Size((int)Math.Ceiling(largest.Width) + 8, (int)Math.Ceiling(largest.Height) + 8);
            }
            bitmap = new Bitmap(size.Width, size.Height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                graphics.DrawString(string.Join(Environment.NewLine, lines), font, Brushes.Black, 4, 4);
            }
        }
        if (closeWindow)
        {
            document.Close(vsSaveChanges.vsSaveChangesNo);
        }
        return bitmap;
    }
}
