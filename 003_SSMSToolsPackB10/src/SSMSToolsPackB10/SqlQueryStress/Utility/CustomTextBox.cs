/*
 * Provides editor and text-reading helpers: a rich text box that reports and sets a 1-based caret
 * line and column, a command filter that sits in a text view's command chain and runs handlers
 * from CommandRouter before passing commands on, a singleton client that posts HTML-encoded text
 * to a web service and reads back a boolean reply, and two character-filtering readers.
 * FilteredStreamReader hides UTF-16 units that fail IsIgnorable, and its buffer, line and
 * whole-text reads are all built on its filtered Read and Peek. XmlEscapingReader maps typographic
 * dashes and quotes to ASCII through a queue and either drops or rejects characters that XML does
 * not allow.
 */
using System;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.TextManager.Interop;

public class PositionRichTextBox : RichTextBox
{
    /// <summary>
    /// The column is 1-based and measured at the end of the selection: with a plain caret at index
    /// 12 on a line starting at index 10, the result is 12 - 10 + 1 = 3.
    /// </summary>
    public int CaretColumn
    {
        get { return (SelectionStart + SelectionLength) - GetFirstCharIndexOfCurrentLine() + 1; }
    }

    /// <summary>
    /// GetLineFromCharIndex is 0-based, so the first line is reported as 1.
    /// </summary>
    public int CaretLine
    {
        get { return GetLineFromCharIndex(SelectionStart + SelectionLength) + 1; }
    }

    /// <summary>
    /// Set the cursor/selection to the specified line and column
    /// </summary>
    /// <param name="lineNbr">Line number</param>
    /// <param name="colNbr">Column number</param>
    public void SetCaretOnLine(int lineNbr, int colNbr)
    {
        // Out-of-range input leaves the selection unchanged; checking against Lines.Length keeps
        // lineNbr - 1 a valid line index.
        if (lineNbr < 1)
            return;
        
        if (Lines.Length < lineNbr)
            return;

        if (colNbr < 1)
            return;

        SelectionStart = GetFirstCharIndexFromLine(lineNbr - 1) + colNbr - 1;
        SelectionLength = 0;
    }
}

public class CommandFilter : IOleCommandTarget
{
    private IOleCommandTarget _next;
    private IVsTextView _view;

    /// <summary>
    /// Registering here inserts this filter into the view's chain, and _next receives the previous
    /// target, which gets every unhandled command and all status queries.
    /// </summary>
    public CommandFilter(IVsTextView view)
    {
        _view = view;
        _view.AddCommandFilter(this, out _next);
    }

    /// <summary>
    /// Clearing _next makes a second Detach do nothing, and any exception from RemoveCommandFilter
    /// is swallowed.
    /// </summary>
    public void Detach()
    {
        try
        {
            if (_next != null)
            {
                _view.RemoveCommandFilter(this);
                _next = null;
            }
        }
        catch { }
    }

    public int Exec(ref Guid group, uint cmd, uint nCmdexecopt, IntPtr pIn, IntPtr pOut)
    {
        // Commands outside the VSStd2K group are never routed to handlers.
        if (group != VSConstants.VSStd2K) 
            return _next.Exec(ref group, cmd, nCmdexecopt, pIn, pOut);

        var cmdStd2K = (VSConstants.VSStd2KCmdID) cmd;

        var handled = true;
        var handlers = CommandRouter.GetHandlers(cmdStd2K);

        if (handlers.Count > 0)
        {
            // Every registered handler runs, even after one returns false. For example, handlers
            // returning true and false both run and the command is still forwarded.
            foreach (var h in handlers)
            {
                if (!h(cmdStd2K, _view, pIn))
                    handled = false;
            }

            // Only when all handlers return true is S_OK returned and the next target skipped;
            // with no handlers or any false result the command falls through to _next.
            if (handled)
                return VSConstants.S_OK;
        }
        
        return _next.Exec(ref group, cmd, nCmdexecopt, pIn, pOut);
    }

    public int QueryStatus(ref Guid group, uint cCmds, OLECMD[] prgCmds, IntPtr pText)
    {
        // Status is never answered here, so enabled state always comes from the downstream
        // targets.
        return _next.QueryStatus(ref group, cCmds, prgCmds, pText);
    }
}

public class ServiceClient
{
    public enum ReportResult { Accepted, Rejected, Unavailable }
    /// <summary>
    /// The single instance is created in the static constructor; the protected constructor leaves
    /// Instance as the way other code reaches it.
    /// </summary>
    private static ServiceClient instance;
    private string _url;
    
    static ServiceClient()
    {
        instance = new ServiceClient();
    }

    protected ServiceClient()
    {
        // Every request URI is this base plus an operation name.
        _url = EnvironmentCheck.DefaultTitle + "/Free/QueryCountService.svc";
    }

    public static ServiceClient Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// Returns Rejected without any network traffic when EnvironmentCheck.IsEnabled is false.
    /// Network exceptions from UploadValues reach the caller, while the finally block still
    /// disposes the client.
    /// </summary>
    public ReportResult SendReport(string queryTitle)
    {
        if (!EnvironmentCheck.IsEnabled())
            return ReportResult.Rejected;

        string uri = _url + "/LogQueryTitle";

        var client = new System.Net.WebClient();
        try
        {
            string htmlEncode = null;
            
            // Set proxy to default
            client.Proxy = System.Net.WebRequest.GetSystemWebProxy();

            System.Collections.Specialized.NameValueCollection data 
                = new System.Collections.Specialized.NameValueCollection();

            // The title is HTML-encoded here and then form-encoded again by UploadValues.
            htmlEncode = HttpUtility.HtmlEncode(queryTitle);

            data.Add("queryTitle", htmlEncode);

            // Add necessary header for correct transmission
            client.Headers[System.Net.HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";

            byte[] raw = client.UploadValues(uri, "POST", data);

            bool response;

            // bool.TryParse ignores case and surrounding whitespace, so only a body reading true
            // gives Accepted; "false" or an error page gives Unavailable.
            if (!bool.TryParse(System.Text.Encoding.UTF8.GetString(raw), out response) || !response)
                return ReportResult.Unavailable;
        }
        finally
        {
            if (client != null)
                ((IDisposable)client).Dispose();
        }

        return ReportResult.Accepted;
    }

    /// <summary>
    /// Uses the same request and reply rules as SendReport, with a different operation and field
    /// name.
    /// </summary>
    public ReportResult SendFeedback(string feedback)
    {
        if (!EnvironmentCheck.IsEnabled())
            return ReportResult.Rejected;

        string uri = _url + "/LogFeedback";

        var client = new System.Net.WebClient();
        try
        {
            string htmlEncode = null;

            // Set proxy to default
            client.Proxy = System.Net.WebRequest.GetSystemWebProxy();

            System.Collections.Specialized.NameValueCollection data
                = new System.Collections.Specialized.NameValueCollection();

            htmlEncode = HttpUtility.HtmlEncode(feedback);

            data.Add("feedback", htmlEncode);

            // Add necessary header for correct transmission
            client.Headers[System.Net.HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";

            byte[] raw = client.UploadValues(uri, "POST", data);

            bool response;

            if (!bool.TryParse(System.Text.Encoding.UTF8.GetString(raw), out response) || !response)
                return ReportResult.Unavailable;
        }
        finally
        {
            if (client != null)
                ((IDisposable)client).Dispose();
        }

        return ReportResult.Accepted;
    }

    public ReportResult FetchMessage(out string response)
    {
        // Assigned first so the out parameter holds text even when Rejected is returned.
        response = "A wizard is never late, nor is he early.  He arrives precisely when he means to.";

        if (!EnvironmentCheck.IsEnabled())
            return ReportResult.Rejected;

        string uri = _url + "/UpdateQueryCount";

        var client = new System.Net.WebClient();

        try
        {
            // Set proxy to default
            client.Proxy = System.Net.WebRequest.GetSystemWebProxy();
            
            // The body is passed through unchecked and Accepted follows; a failed download throws
            // instead of returning Unavailable.
            response = client.DownloadString(uri);
        }
        finally
        {
            if (client != null)
                ((IDisposable)client).Dispose();
        }

        return ReportResult.Accepted;
    }

}

public class FilteredStreamReader : System.IO.StreamReader
{
    /// <summary>
    /// Passing true lets StreamReader pick the encoding from a byte order mark.
    /// </summary>
    public FilteredStreamReader(System.IO.Stream stream) : base(stream, true) { }

    public FilteredStreamReader(string path) : base(path, true) { }

    /// <summary>
    /// Evaluates the specified code point against the character rules of the given encoding.
    /// </summary>
    /// <param name="encoding">Encoding scheme to be evaluated.</param>
    /// <param name="value">Code point to evaluate.</param>
    /// <returns><c>true</c> if the code point is allowed under the given encoding.</returns>
    public static bool IsSkippable(string encoding, int value)
    {
        // A true result means the value is kept. In this rule set negative values fail the first
        // test, and 0x09, 0x0a and 0x0d pass.
        if (encoding == "BigEndianUnicode")
        {
            // 00-08   Control characters.
            if (value <= 0x08)
                return false;

            // 0b-0c   Control characters.
            if (value == 0x0c || value == 0x0b)
                return false;

            // 0e-1f   Control characters.
            if (value >= 0x0e && value <= 0x1f)
                return false;

            // 7f-84   Delete and C1 control codes.
            if (value >= 0x7f && value <= 0x84)
                return false;

            // 86-9f   More C1 control codes.
            if (value >= 0x86 && value <= 0x9f)
                return false;

            // For example 0x85 passes, since it lies between the two C1 ranges.
            return value <= 0x10ffff;
        }

        // This is the rule set IsIgnorable uses. Surrogate units 0xd800 to 0xdfff pass one at a
        // time, while 0x0b, 0xfffe, 0xffff and -1 return false.
        if (encoding == "")
        {
            // TAB, LF, CR and the basic multilingual plane up to the end of the surrogates (Read returns UTF-16 units).
            if (value == 0x09 || value == 0x0a || value == 0x0d || (value >= 0x20 && value <= 0xdfff))
                return true;

            // Above the surrogates, excluding fffe and ffff.
            if (value >= 0xe000)
            {
                if (value <= 0xfffd)
                    return true;
            }

            // Supplementary planes.
            if (value >= 0x10000)
                return value <= 0x10ffff;

            return false;
        }

        // Any encoding name other than the two handled above throws.
        throw new ArgumentOutOfRangeException("encoding", string.Format("Unsupported encoding: {0}", encoding));
    }

    /// <summary>
    /// Evaluates the specified code point with the default rules.
    /// </summary>
    /// <param name="value">Code point to evaluate.</param>
    /// <returns><c>true</c> if the code point is allowed.</returns>
    static public bool IsIgnorable(int value)
    {
        // Read and Peek keep only characters for which this returns true.
        return IsSkippable("", value);
    }

    public override int Read()
    {
        int ch;
        do
        {
            ch = base.Read();
            if (ch == -1)
            {
                // End of stream (-1) fails IsIgnorable, so without this break the loop would keep
                // calling base.Read forever.
                break;
            }
        } while (!FilteredStreamReader.IsIgnorable(ch));
        return ch;
    }

    public override int Peek()
    {
        int ch;
        // Disallowed characters are consumed from the base stream, so Peek can advance it. The
        // loop ends at an allowed character, returned unconsumed, or at end, where base.Read
        // yields -1.
        while (!FilteredStreamReader.IsIgnorable(ch = base.Peek()) && (ch = base.Read()) != -1)
            ;
        
        return ch;
    }

    public override int Read(char[] buffer, int index, int count)
    {
        if (buffer == null)
        {
            throw new ArgumentNullException("buffer");
        }
        if (index < 0)
        {
            throw new ArgumentOutOfRangeException("index");
        }
        if (count < 0)
        {
            throw new ArgumentOutOfRangeException("count");
        }
        if (buffer.Length - index < count)
        {
            throw new ArgumentException();
        }
        int charsRead = 0;
        // Filling one filtered character at a time means fewer than count are returned only at end
        // of stream.
        while (charsRead < count)
        {
            int c = this.Read();
            if (c == -1) return charsRead;
            buffer[index + charsRead++] = (char)c;
        }
        return charsRead;
    }

    public override int ReadBlock(char[] buffer, int index, int count)
    {
        int num;
        for (int i = 0; i < count; i += num)
        {
            // The loop continues until count characters are read or Read returns 0 at end of
            // stream.
            num = this.Read(buffer, index + i, count - i);
            if (num == 0)
            {
                return i;
            }
        }
        return count;
    }

    public override string ReadLine()
    {
        var result = new System.Text.StringBuilder();
        while (true)
        {
            var @char = Read();
            switch (@char)
            {
                case -1:
                    // Trailing text without a line break is still returned; an empty result
                    // becomes null to signal end, so "a\r\nb" yields "a", "b", then null.
                    return (result.Length > 0) ? result.ToString() : null;
                case (int) '\n':
                    return result.ToString();
                case (int) '\r':
                    // A CR followed by LF counts as one line break.
                    if (Peek() == '\n') Read();
                    return result.ToString();
                default:
                    result.Append((char) @char);
                    break;
            }
        }
    }

    public override string ReadToEnd()
    {
        int len;
        char[] buffer = new char[4096];
        System.Text.StringBuilder builder = new System.Text.StringBuilder(4096);
        // Text is collected in 4096-character chunks until the filtered Read returns 0.
        while ((len = this.Read(buffer, 0, buffer.Length)) != 0)
        {
            builder.Append(buffer, 0, len);
        }

        return builder.ToString();
    }
}

/// <summary>
/// Represents a TextReader that substitutes mapped characters and drops or rejects characters that are not valid in XML.
/// </summary>
public class XmlEscapingReader : System.IO.TextReader
{
    private readonly System.IO.TextReader reader;

    /// <summary>
    /// Buffers output because one mapped input character can expand to two; Read and Peek serve
    /// only from this queue.
    /// </summary>
    private readonly System.Collections.Generic.Queue<char> queue =
        new System.Collections.Generic.Queue<char>();

    /// <summary>
    /// An em dash becomes a hyphen, curly single quotes an apostrophe, and curly double quotes two
    /// apostrophes.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<char, string> dict =
        new System.Collections.Generic.Dictionary<char, string>()
        {
            {'—', "-"},
            {'‘', "'"},
            {'’', "'"},
            {'“', "''"},
            {'”', "''"}
        };

    /// <summary>
    /// When true, invalid characters are silently dropped rather than causing an exception.
    /// </summary>
    private readonly bool replaceControlChars = false;

    public static string ReadAllEscaped(string sqlText)
    {
        // With true, invalid characters never throw: a curly-quoted a followed by 0x01 becomes
        // ''a''.
        using (var x = new XmlEscapingReader(new System.IO.StringReader(sqlText), true))
        {
            return x.ReadToEnd();
        }
        
    }

    public XmlEscapingReader(System.IO.TextReader reader, bool replaceControlChars)
    {
        this.reader = reader;
        this.replaceControlChars = replaceControlChars;
    }

    public override int Peek()
    {
        // Loading first may read ahead from the source, but the queued character stays in place
        // for the next Read.
        this.Load();

        if (queue.Count == 0)
            return -1;

        return queue.Peek();
    }
    public override int Read()
    {
        this.Load();

        if (queue.Count == 0)
            return -1;

        return queue.Dequeue();
    }

    void Load()
    {
        // Runs until something is queued or the source is empty, so a run of dropped characters is
        // skipped in one call.
        while (queue.Count == 0 && reader.Peek() != -1)
        {
            var raw = (ushort)reader.Read();
            char ch = (char)raw;
           
            // Mapped characters are substituted before any validity test.
            if (dict.ContainsKey(ch))
            {
                foreach (char chOSub in dict[ch])
                {
                    queue.Enqueue(chOSub);
                }
                continue;
            }

            // Keeps tab, LF, CR and every other unit outside the excluded ranges; 0x85 passes,
            // 0x0b does not.
            if (ch > 0x08 && !new int[] { 0xb, 0xc }.Contains((int)ch))
            {
                if (!(ch >= 0x0e && ch <= 0x1f)
                    && !(ch >= 0x7f && ch <= 0x84)
                    && !(ch >= 0x86 && ch <= 0x9f)
                    && !(ch >= 0xd800 && ch <= 0xdfff)
                    && !new int[] { 0xfffe, 0xffff }.Contains((int)ch))
                {
                    queue.Enqueue(ch);
                    continue;
                }
            }

            // A surrogate survives only as a high unit directly followed by a low one, queued
            // together so Read returns them in order; a lone surrogate falls through.
            if (char.IsHighSurrogate(ch) && reader.Peek() != -1 && char.IsLowSurrogate((char)reader.Peek()))
            {
                queue.Enqueue(ch);
                queue.Enqueue((char)reader.Read());
                continue;
            }

            // The message gives the decimal code, so 0x01 reports "Invalid character: 1".
            if (!replaceControlChars)
                throw new ArgumentException(string.Format("Invalid character: {0}", (int)ch));
        }
    }
}
