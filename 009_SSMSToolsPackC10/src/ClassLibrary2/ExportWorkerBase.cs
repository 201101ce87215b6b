/*
 * Provides shared output helpers for export workers. One inserts text at the start of the active
 * editor window's text document. Two write to a TextWriter and flush at once. One opens a file
 * writer whose encoding comes from the insert-statement settings. Offset is kept for subclasses,
 * and DocumentAccess does nothing here but can be overridden.
 */
using System.Text;
using System.IO;
using EnvDTE;

using SSMSToolsPackFeatures.InsertStatements;

internal class ExportWorkerBase
{
    protected int Offset;

    #region Document access
    public virtual void DocumentAccess(int size)
    {
    }
    #endregion

    #region Writing to a Text Document receiving text
    protected void InsertIntoActiveDocument(string text)
    {
        //Get the active window of this SSMS instance
        Window window = ActiveDocumentProvider.Instance.GetActiveWindow();
        // If there is no active window or no text document, the text is silently dropped.
        if (window != null)
        {
            //Get the text document associated with this window
            TextDocument document = Tie.GetTextDocument(window);
            if (document != null)
            {
                // Inserting at StartPoint puts text before existing content, so repeated calls
                // prepend and the last insert ends up first.
                document.StartPoint.CreateEditPoint().Insert(text);
            }
        }
    }
    #endregion

    #region Writing as Text request but no new Line
    protected void WriteAndFlush(string input, TextWriter output)
    {
        //Write the message and Flush the Stream
        output.Write(input);
        // Flushing after each write sends the text to the stream now instead of leaving it in the
        // buffer.
        output.Flush();
    }
    #endregion

    #region Writing as Text request
    protected void WriteLineAndFlush(string input, TextWriter sw)
    {
        sw.WriteLine(input);
        sw.Flush();
    }
    #endregion

    #region Getting the writer
    protected TextWriter OpenWriter(string path)
    {
        TextWriter ls = default(TextWriter);

        //Create an Encoding type based on the default Encoding Scheme
        Encoding encoding = Encoding.UTF8;

        //Get the Encoding
        if (InsertStatementsSettings.GetInstance().Encoding == Encoding.ASCII.EncodingName) encoding = Encoding.ASCII;
        else if (InsertStatementsSettings.GetInstance().Encoding == Encoding.BigEndianUnicode.EncodingName) encoding = Encoding.BigEndianUnicode;
        else if (InsertStatementsSettings.GetInstance().Encoding == Encoding.Unicode.EncodingName) encoding = Encoding.Unicode;
        else if (InsertStatementsSettings.GetInstance().Encoding == Encoding.UTF32.EncodingName) encoding = Encoding.UTF32;
        else if (InsertStatementsSettings.GetInstance().Encoding == Encoding.UTF7.EncodingName) encoding = Encoding.UTF7;

        //Create the Stream Writer
        ls = new StreamWriter(path, false, encoding);

        // Settings are matched by EncodingName, and any unmatched name falls back to UTF-8. The
        // writer overwrites an existing file because append is false, and the caller must dispose
        // it.
        return ls;
    }
    #endregion

}
