/*
 * Provides a base for writing generated text either into the active editor document or to a file.
 * ProcessValue only records the mode in bufferCount for derived classes to use. The protected
 * helpers insert text at the top of the active window's document, write and flush through a
 * TextWriter, and open a file writer whose encoding follows the InsertStatements settings.
 */
using System.Text;
using EnvDTE;
using EnvDTE80;
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using System.Windows.Forms;
using System.IO;
using SSMSToolsPackFeatures.InsertStatements;


internal class StatementWriter
{
    /// <summary>
    /// Holds the last mode passed to ProcessValue, and stays zero until it is first called.
    /// </summary>
    protected int bufferCount;

    #region Instance

    public StatementWriter()
    {
    }

    /// <summary>Writes the statements for the grids or table of the active query window (mode 3: into the editor, 4: to the clipboard).</summary>
    public virtual void ProcessValue(int mode)
    {
        bufferCount = mode;
    }

    #endregion

    #region Methods

    protected void InsertText(string text)
    {
        Window window = Tracing.Current.GetDTEWindow();
        if (window != null)
        {
            TextDocument document = C12Link.GetTextDocument(window);

            if (document != null)
            {
                // Text is inserted at the document's start point rather than at the caret, so each
                // call places its text before anything already there.
                document.StartPoint.CreateEditPoint().Insert(text);
            }
        }
    }

    protected void WriteText(string text, TextWriter writer)
    {
        writer.Write(text);
        // Flushing after every write pushes the text to the underlying stream at once, at the cost
        // of one flush per call.
        writer.Flush();
    }

    protected void WriteLine(string text, TextWriter writer)
    {
        writer.WriteLine(text);
        writer.Flush();
    }

    protected TextWriter CreateWriter(string filename)
    {
        TextWriter result = null;
        System.Text.Encoding encoding = System.Text.Encoding.UTF8;

        // The setting is matched against each encoding's EncodingName, and an unmatched or unset
        // name falls back to UTF-8.
        if (InsertStatementsSettings.Instance.Encoding == System.Text.Encoding.ASCII.EncodingName)
        {
            encoding = System.Text.Encoding.ASCII;
        }
        else if (InsertStatementsSettings.Instance.Encoding == System.Text.Encoding.BigEndianUnicode.EncodingName)
        {
            encoding = System.Text.Encoding.BigEndianUnicode;
        }
        else if (InsertStatementsSettings.Instance.Encoding == System.Text.Encoding.Unicode.EncodingName)
        {
            encoding = System.Text.Encoding.Unicode;
        }
        else if (InsertStatementsSettings.Instance.Encoding == System.Text.Encoding.UTF32.EncodingName)
        {
            encoding = System.Text.Encoding.UTF32;
        }
        else if (InsertStatementsSettings.Instance.Encoding == System.Text.Encoding.UTF7.EncodingName)
        {
            encoding = System.Text.Encoding.UTF7;
        }

        // Passing false for append overwrites any existing file, and the caller owns the returned
        // writer and must dispose it.
        result = new StreamWriter(filename, false, encoding);

        return result;
    }

    #endregion
}
