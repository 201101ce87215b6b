// Stand-in: a query window's document (EnvDTE.Document) and its text (EnvDTE.TextDocument).
using System;
using System.Linq;
using EnvDTE;

namespace Ssms.StandIn
{
    [StandsFor(typeof(Document))]
    public class HostDocument
    {
        public HostDocument(string name, string text)
        {
            Name = name;
            TextHost = new HostTextDocument(this) { Text = text ?? "" };
        }

        public string Name { get; }

        public string FullName => Name;

        public string Path => "";

        public string Kind => "{8E7B96A8-E33D-11D0-A6D5-00C04FB67F6A}";

        public string Language => "SQL";

        public bool Saved { get; set; } = true;

        public bool ReadOnly { get; set; }

        public HostWindow Window { get; set; }

        public object ActiveWindow => Window == null ? null : ComProxy.Wrap(typeof(Window), Window);

        /// <summary>The windows showing the document (its query window).</summary>
        public object Windows => ComProxy.Wrap(typeof(EnvDTE.Windows), new HostCollection<HostWindow>(Window == null ? new System.Collections.Generic.List<HostWindow>() : new System.Collections.Generic.List<HostWindow> { Window }, typeof(Window)));

        public HostTextDocument TextHost { get; }

        public object Selection => TextHost.Selection;

        public object Object(string modelKind)
        {
            return ComProxy.Wrap(typeof(TextDocument), TextHost);
        }

        public void Activate()
        {
            Window?.Activate();
        }

        public vsSaveStatus Close(vsSaveChanges save = vsSaveChanges.vsSaveChangesPrompt)
        {
            Window?.Close(save);
            return vsSaveStatus.vsSaveSucceeded;
        }
    }

    [StandsFor(typeof(TextDocument))]
    public class HostTextDocument
    {
        public HostTextDocument(HostDocument document)
        {
            DocumentHost = document;
            SelectionHost = new HostTextSelection(this);
        }

        public HostDocument DocumentHost { get; }

        public string Text { get; set; }

        public object Parent => ComProxy.Wrap(typeof(Document), DocumentHost);

        public string Language => "SQL";

        public object StartPoint => ComProxy.Wrap(typeof(EditPoint), new HostEditPoint(this, 0));

        public object EndPoint => ComProxy.Wrap(typeof(EditPoint), new HostEditPoint(this, Text.Length));

        public HostTextSelection SelectionHost { get; }

        public object Selection => ComProxy.Wrap(typeof(TextSelection), SelectionHost);

        public object CreateEditPoint(object point)
        {
            return ComProxy.Wrap(typeof(EditPoint), new HostEditPoint(this, point == null ? 0 : ((HostEditPoint)ComProxy.Unwrap(point)).Offset));
        }

        /// <summary>The outlined (collapsible) sections: start and end offsets.</summary>
        public System.Collections.Generic.List<Tuple<int, int>> Sections { get; } = new System.Collections.Generic.List<Tuple<int, int>>();
    }

    /// <summary>A position in a document's text (EditPoint, TextPoint, VirtualPoint).</summary>
    [StandsFor(typeof(EditPoint), typeof(TextPoint), typeof(VirtualPoint), typeof(EnvDTE80.EditPoint2))]
    public class HostEditPoint
    {
        private readonly HostTextDocument document;

        public HostEditPoint(HostTextDocument document, int offset)
        {
            this.document = document;
            Offset = offset;
        }

        public int Offset { get; set; }

        public int AbsoluteCharOffset => Offset + 1;

        public int Line => document.Text.Substring(0, Offset).Split('\n').Length;

        public int LineCharOffset => Offset - document.Text.LastIndexOf('\n', Math.Max(0, Offset - 1)) ;

        public bool AtStartOfDocument => Offset == 0;

        public bool AtEndOfDocument => Offset >= document.Text.Length;

        public object Parent => ComProxy.Wrap(typeof(TextDocument), document);

        public object CreateEditPoint()
        {
            return ComProxy.Wrap(typeof(EditPoint), new HostEditPoint(document, Offset));
        }

        public void StartOfDocument() => Offset = 0;

        /// <summary>The text of lines start to end - 1 (1-based), each with its line break.</summary>
        public string GetLines(int start, int exclusiveEnd)
        {
            string[] lines = document.Text.Split('\n');
            return string.Join("\n", lines.Skip(start - 1).Take(Math.Max(0, exclusiveEnd - start)));
        }

        public void EndOfDocument() => Offset = document.Text.Length;

        private int LineStart(int offset) => offset == 0 ? 0 : document.Text.LastIndexOf('\n', offset - 1) + 1;

        private int LineEnd(int offset)
        {
            int end = document.Text.IndexOf('\n', offset);
            end = end < 0 ? document.Text.Length : end;
            return end > 0 && document.Text[end - 1] == '\r' ? end - 1 : end;
        }

        public int LineLength => LineEnd(Offset) - LineStart(Offset);

        public void StartOfLine() => Offset = LineStart(Offset);

        public void CharLeft(int count = 1) => Offset = Math.Max(0, Offset - count);

        public void EndOfLine() => Offset = LineEnd(Offset);

        /// <summary>Moves up lines, keeping the column where the line is long enough.</summary>
        public void LineUp(int count = 1)
        {
            for (int i = 0; i < count && LineStart(Offset) > 0; i++)
            {
                int column = Offset - LineStart(Offset);
                int previous = LineStart(LineStart(Offset) - 1);
                Offset = Math.Min(previous + column, LineEnd(previous));
            }
        }

        /// <summary>Moves down lines, keeping the column where the line is long enough.</summary>
        public void LineDown(int count = 1)
        {
            for (int i = 0; i < count && document.Text.IndexOf('\n', Offset) >= 0; i++)
            {
                int column = Offset - LineStart(Offset);
                int next = document.Text.IndexOf('\n', Offset) + 1;
                Offset = Math.Min(next + column, LineEnd(next));
            }
        }

        public void InsertNewLine(int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                Insert(Environment.NewLine);
            }
        }

        /// <summary>Makes the text from here to a point (or a count of characters) an outlined section.</summary>
        public void OutlineSection(object pointOrCount)
        {
            int end = pointOrCount is int count ? Offset + count : ((HostEditPoint)ComProxy.Unwrap(pointOrCount)).Offset;
            document.Sections.Add(Tuple.Create(Math.Min(Offset, end), Math.Max(Offset, end)));
        }

        public void Insert(string text)
        {
            document.SelectionHost.Shift(Offset, text.Length);
            document.Text = document.Text.Insert(Offset, text);
            Offset += text.Length;
        }

        public string GetText(object pointOrCount)
        {
            int end = pointOrCount is int count ? Offset + count : ((HostEditPoint)ComProxy.Unwrap(pointOrCount)).Offset;
            int start = Math.Min(Offset, end);
            end = Math.Min(Math.Max(Offset, end), document.Text.Length);
            return document.Text.Substring(start, end - start);
        }

        public void Delete(object pointOrCount)
        {
            int end = pointOrCount is int count ? Offset + count : ((HostEditPoint)ComProxy.Unwrap(pointOrCount)).Offset;
            int start = Math.Min(Offset, end);
            end = Math.Min(Math.Max(Offset, end), document.Text.Length);
            document.Text = document.Text.Remove(start, end - start);
            Offset = start;
        }

        public void ReplaceText(object pointOrCount, string text, int flags)
        {
            Delete(pointOrCount);
            Insert(text);
        }

        public bool EqualTo(object point)
        {
            return ((HostEditPoint)ComProxy.Unwrap(point)).Offset == Offset;
        }

        /// <summary>Moves to a 1-based character offset.</summary>
        public void MoveToAbsoluteOffset(int offset)
        {
            Offset = Math.Min(document.Text.Length, offset - 1);
        }

        /// <summary>Moves to a line and a character of it (both 1-based).</summary>
        public void MoveToLineAndOffset(int line, int offset)
        {
            string[] lines = document.Text.Split('\n');
            Offset = Math.Min(document.Text.Length, lines.Take(line - 1).Sum(l => l.Length + 1) + offset - 1);
        }

    }

    /// <summary>The selection of a query window (EnvDTE.TextSelection): the whole text when nothing is selected.</summary>
    [StandsFor(typeof(TextSelection))]
    public class HostTextSelection
    {
        private readonly HostTextDocument document;

        public HostTextSelection(HostTextDocument document)
        {
            this.document = document;
        }

        public int Start { get; set; }

        public int Length { get; set; }

        public string Text
        {
            get => document.Text.Substring(Start, Length);
            set
            {
                document.Text = document.Text.Remove(Start, Length).Insert(Start, value ?? "");
                Start += (value ?? "").Length;
                Length = 0;
            }
        }

        public bool IsEmpty => Length == 0;

        public object Parent => ComProxy.Wrap(typeof(TextDocument), document);

        public object ActivePoint => ComProxy.Wrap(typeof(VirtualPoint), new HostEditPoint(document, Start + Length));

        public object TopPoint => ComProxy.Wrap(typeof(TextPoint), new HostEditPoint(document, Start));

        public object AnchorPoint => ComProxy.Wrap(typeof(VirtualPoint), new HostEditPoint(document, Start));

        public void MoveToPoint(object point, bool extend = false)
        {
            MoveToAbsoluteOffset(((HostEditPoint)ComProxy.Unwrap(point)).Offset + 1, extend);
        }

        /// <summary>Moves the caret to a 1-based character offset, extending the selection from its start when asked.</summary>
        public void MoveToAbsoluteOffset(int offset, bool extend = false)
        {
            if (extend)
            {
                Length = Math.Max(0, offset - 1 - Start);
            }
            else
            {
                Start = Math.Min(document.Text.Length, offset - 1);
                Length = 0;
            }
        }

        public object BottomPoint => ComProxy.Wrap(typeof(TextPoint), new HostEditPoint(document, Start + Length));

        /// <summary>Moves the caret to a line and column (1-based); with extend, the selection reaches there.</summary>
        public void MoveToLineAndOffset(int line, int offset, bool extend = false)
        {
            string[] lines = document.Text.Split('\n');
            int position = 0;
            for (int l = 0; l < Math.Min(line - 1, lines.Length); l++)
            {
                position += lines[l].Length + 1;
            }
            position = Math.Min(document.Text.Length, position + offset - 1);
            if (extend)
            {
                Length = position - Start;
            }
            else
            {
                Start = position;
                Length = 0;
            }
        }

        /// <summary>Text was inserted at an offset: the selection moves with the text after it.</summary>
        public void Shift(int offset, int count)
        {
            if (offset <= Start)
            {
                Start += count;
            }
            else if (offset < Start + Length)
            {
                Length += count;
            }
        }

        /// <summary>Moves the caret to the end of its line; with extend, the selection reaches there.</summary>
        public void EndOfLine(bool extend = false)
        {
            int end = document.Text.IndexOf('\n', Start + Length);
            end = end < 0 ? document.Text.Length : end > 0 && document.Text[end - 1] == '\r' ? end - 1 : end;
            if (extend)
            {
                Length = end - Start;
            }
            else
            {
                Start = end;
                Length = 0;
            }
        }

        public void SelectAll()
        {
            Start = 0;
            Length = document.Text.Length;
        }

        public void StartOfDocument(bool extend = false)
        {
            Start = 0;
            Length = 0;
        }

        public void EndOfDocument(bool extend = false)
        {
            Start = document.Text.Length;
            Length = 0;
        }

        public void Insert(string text, int flags = 0)
        {
            Text = text;
        }

        public void Delete(int count = 1)
        {
            Text = "";
        }
    }
}
