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

        public void Close(vsSaveChanges save = vsSaveChanges.vsSaveChangesPrompt)
        {
            Window?.Close(save);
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

        /// <summary>The texts of the collapsed outlining sections.</summary>
        public System.Collections.Generic.List<string> OutlinedSections { get; } = new System.Collections.Generic.List<string>();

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
    [StandsFor(typeof(EditPoint), typeof(EnvDTE80.EditPoint2), typeof(TextPoint), typeof(VirtualPoint))]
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

        public void CharLeft(int count = 1) => Offset = Math.Max(0, Offset - count);

        /// <summary>Moves to the end of the point's line (before its line break).</summary>
        public void EndOfLine()
        {
            int end = document.Text.IndexOf('\n', Offset);
            end = end < 0 ? document.Text.Length : end;
            Offset = end > 0 && document.Text[end - 1] == '\r' ? end - 1 : end;
        }

        /// <summary>The length of the point's line (its line break not counted).</summary>
        public int LineLength => document.Text.Split('\n')[Line - 1].TrimEnd('\r').Length;

        public void StartOfLine()
        {
            Offset = document.Text.LastIndexOf('\n', Math.Max(0, Offset - 1)) + 1;
            if (Offset > 0 && document.Text[Offset - 1] != '\n')
            {
                Offset = 0;
            }
        }

        public void LineDown(int count = 1)
        {
            MoveToLineAndOffset(Line + count, 1);
        }

        public void LineUp(int count = 1)
        {
            MoveToLineAndOffset(Math.Max(1, Line - count), 1);
        }

        public bool EqualTo(object point)
        {
            return ((HostEditPoint)ComProxy.Unwrap(point)).Offset == Offset;
        }

        /// <summary>Moves to a line and column (1-based).</summary>
        public void MoveToLineAndOffset(int line, int offset)
        {
            string[] lines = document.Text.Split('\n');
            int position = 0;
            for (int i = 0; i < Math.Min(line, lines.Length) - 1; i++)
            {
                position += lines[i].Length + 1;
            }
            Offset = Math.Min(document.Text.Length, position + offset - 1);
        }

        public void Insert(string text)
        {
            document.Text = document.Text.Insert(Offset, text);
            // The selection keeps its text: an insert before it moves it, one inside it widens it.
            HostTextSelection selection = document.SelectionHost;
            if (Offset <= selection.Start)
            {
                selection.Start += text.Length;
            }
            else if (Offset < selection.Start + selection.Length)
            {
                selection.Length += text.Length;
            }
            Offset += text.Length;
        }

        public void InsertNewLine(int count = 1)
        {
            Insert(string.Concat(Enumerable.Repeat("\n", count)));
        }

        /// <summary>Makes the text from here to the point a collapsed outlining section.</summary>
        public void OutlineSection(object pointOrCount)
        {
            int end = pointOrCount is int count ? Offset + count : ((HostEditPoint)ComProxy.Unwrap(pointOrCount)).Offset;
            document.Sections.Add(Tuple.Create(Math.Min(Offset, end), Math.Max(Offset, end)));
            document.OutlinedSections.Add(document.Text.Substring(Math.Min(Offset, end), Math.Abs(end - Offset)));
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

        /// <summary>Moves to a 1-based character offset.</summary>
        public void MoveToAbsoluteOffset(int offset)
        {
            Offset = Math.Min(document.Text.Length, offset - 1);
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

        /// <summary>Moves the caret to a line and column (1-based); with extend the selection reaches it.</summary>
        public void MoveToLineAndOffset(int line, int offset, bool extend = false)
        {
            string[] lines = document.Text.Split('\n');
            int position = 0;
            for (int i = 0; i < System.Math.Min(line, lines.Length) - 1; i++)
            {
                position += lines[i].Length + 1;
            }
            position = System.Math.Min(document.Text.Length, position + offset - 1);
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

        public object BottomPoint => ComProxy.Wrap(typeof(TextPoint), new HostEditPoint(document, Start + Length));

        /// <summary>Moves the caret to the end of its line; with extend the selection reaches it.</summary>
        public void EndOfLine(bool extend = false)
        {
            int caret = Start + Length;
            int end = document.Text.IndexOf('\n', caret);
            end = end < 0 ? document.Text.Length : end;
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
