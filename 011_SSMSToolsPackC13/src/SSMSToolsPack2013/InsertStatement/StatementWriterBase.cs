/*
 * Shared helpers for statement writers: one puts text into the active editor document, two write
 * to a TextWriter and flush at once, and one opens a file writer whose encoding comes from the
 * insert-statement settings. Prepare is an empty hook subclasses may override.
 */
using System.IO;
using EnvDTE;
using System.Text;
using SSMSToolsPackFeatures.InsertStatements;

internal class StatementWriterBase
{
    protected int bufferCount = 0;

    public virtual void Prepare(int count)
    {
    }

    protected void InsertAtSelection(string statement)
    {
        EnvDTE.Window win = ConnectionScope.Instance.FindMainWindow();
        // With no main window or no current document, the text is silently dropped.
        if (win == null)
        {
            return;
        }
        TextDocument textDoc = Explorer.GetCurrentDocument(win);
        if (textDoc == null)
        {
            return;
        }
        // Text is inserted at the document's start point, not at the caret.
        EditPoint startPoint = textDoc.StartPoint.CreateEditPoint();
        startPoint.Insert(statement);
    }

    protected void WriteAndFlush(string message, TextWriter writer)
    {
        writer.Write(message);
        // Flushing after each write pushes output to the stream straight away.
        writer.Flush();
    }

    protected void WriteLineAndFlush(string message, TextWriter writer)
    {
        writer.WriteLine(message);
        writer.Flush();
    }

    protected TextWriter OpenWriter(string filePath)
    {
        TextWriter tw = null;

        // UTF-8 is used unless the configured name equals another encoding's EncodingName.
        Encoding encoding = Encoding.UTF8;
        if (InsertStatementsSettings.GetDefault().Encoding == Encoding.ASCII.EncodingName)
            encoding = Encoding.ASCII;

        else if (InsertStatementsSettings.GetDefault().Encoding == Encoding.BigEndianUnicode.EncodingName)
            encoding = Encoding.BigEndianUnicode;

        else if (InsertStatementsSettings.GetDefault().Encoding == Encoding.Unicode.EncodingName)
            encoding = Encoding.Unicode;

        else if (InsertStatementsSettings.GetDefault().Encoding == Encoding.UTF32.EncodingName)
            encoding = Encoding.UTF32;

        else if (InsertStatementsSettings.GetDefault().Encoding == Encoding.UTF7.EncodingName)
            encoding = Encoding.UTF7;

        // Passing false overwrites any existing file; the caller must dispose the writer.
        tw = new StreamWriter(filePath, false, encoding);

        return tw;
    }
}
