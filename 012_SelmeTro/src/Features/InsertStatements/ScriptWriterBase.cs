/*
 * Shared helpers for script writers. They insert text into the active editor document, write to a
 * TextWriter with an immediate flush, and open a file writer in the encoding chosen in settings.
 * Subclasses set exportMode and may override the empty Mark hook.
 */
using System.IO;
using System.Text;
using SSMSToolsPackFeatures.InsertStatements;

internal class ScriptWriterBase
{
    protected int exportMode;

    public virtual void Mark(int value)
    {
    }

    /// <summary>
    /// Inserts the text at the start of the active editor document.
    /// </summary>
    protected void InsertText(string text)
    {
        // If no window or no text document is found, nothing happens.
        EnvDTE.Window window = EditorContext.z.n();
        if (window == null)
        {
            return;
        }
        EnvDTE.TextDocument document = Doublet.First(window);
        if (document == null)
        {
            return;
        }
        // Inserting at StartPoint puts the text before any existing content.
        document.StartPoint.CreateEditPoint().Insert(text);
    }

    protected void WriteAndFlush(string text, TextWriter writer)
    {
        writer.Write(text);
        // Flushing after every write makes the output reach the file as it is produced, at the
        // cost of more I/O calls.
        writer.Flush();
    }

    protected void WriteLineAndFlush(string text, TextWriter writer)
    {
        writer.WriteLine(text);
        writer.Flush();
    }

    /// <summary>
    /// Creates a file writer using the encoding chosen in the settings.
    /// </summary>
    protected TextWriter CreateWriter(string path)
    {
        Encoding encoding = Encoding.UTF8;
        // The setting is matched against each encoding's EncodingName. Any value that matches none
        // of them falls back to UTF-8.
        if (InsertStatementsSettings.GetInstance().Encoding == Encoding.ASCII.EncodingName)
        {
            encoding = Encoding.ASCII;
        }
        else if (InsertStatementsSettings.GetInstance().Encoding == Encoding.BigEndianUnicode.EncodingName)
        {
            encoding = Encoding.BigEndianUnicode;
        }
        else if (InsertStatementsSettings.GetInstance().Encoding == Encoding.Unicode.EncodingName)
        {
            encoding = Encoding.Unicode;
        }
        else if (InsertStatementsSettings.GetInstance().Encoding == Encoding.UTF32.EncodingName)
        {
            encoding = Encoding.UTF32;
        }
        else if (InsertStatementsSettings.GetInstance().Encoding == Encoding.UTF7.EncodingName)
        {
            encoding = Encoding.UTF7;
        }
        // Passing false for append overwrites any existing file at the path.
        return new StreamWriter(path, false, encoding);
    }
}
