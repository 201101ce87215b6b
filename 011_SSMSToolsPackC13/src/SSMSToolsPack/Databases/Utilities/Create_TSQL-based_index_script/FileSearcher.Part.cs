using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

/// <summary>
/// The rest of C13FileSearcher: reads a history file (the HistoryItem fragments the history writer appends) into result
/// rows, and the lines of a tab-content file.
/// </summary>
sealed partial class C13FileSearcher
{
    /// <summary>
    /// The rows of the items of one history file whose text matches: ActionDetails, ActionType, ObjectName, ActionTime,
    /// duration in ms, ObjectText. A duration filter (<paramref name="typeFilter"/> 0 longer, 1 shorter, 2 equal;
    /// negative none) compares with <paramref name="durationFilter"/> ms.
    /// </summary>
    private IList<object[]> SearchFile(string file, Regex regex, int typeFilter, int durationFilter, ExportProgress progress)
    {
        List<XElement> items = new List<XElement>();
        using (XmlReader reader = XmlReader.Create(file, new XmlReaderSettings { ConformanceLevel = ConformanceLevel.Fragment, CheckCharacters = false }))
        {
            reader.MoveToContent();
            while (!reader.EOF && !progress.CancellationPending)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    items.Add((XElement)XNode.ReadFrom(reader));
                }
                else
                {
                    reader.Read();
                }
            }
        }
        Dictionary<string, double> durations = items.Where(i => i.Attribute("IsPermanent") != null)
            .Select(i => i.Elements("ActionTime").Select(t => t.Value).ToList())
            .Where(t => t.Count == 2)
            .GroupBy(t => t[0]).ToDictionary(g => g.Key, g => (Time(g.Last()[1]) - Time(g.Key)).TotalMilliseconds);
        List<object[]> rows = new List<object[]>();
        foreach (XElement item in items.Where(i => i.Attribute("IsPermanent") == null))
        {
            string text = (string)item.Element("ObjectText") ?? "";
            string time = (string)item.Element("ActionTime") ?? "";
            double duration = durations.TryGetValue(time, out double d) ? d : 0;
            bool durationMatches = typeFilter < 0
                || typeFilter == 0 && duration > durationFilter
                || typeFilter == 1 && duration < durationFilter
                || typeFilter == 2 && Math.Abs(duration - durationFilter) < 1;
            if (regex.IsMatch(text) && durationMatches)
            {
                rows.Add(new object[] { (string)item.Element("ActionDetails"), (string)item.Element("ActionType"), (string)item.Element("ObjectName"), time, duration, text });
            }
        }
        return rows;
    }

    private static DateTime Time(string text)
    {
        return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
    }

    private IEnumerable<string> GetOwnerLines(string owner)
    {
        return File.Exists(owner) ? File.ReadAllLines(owner) : Enumerable.Empty<string>();
    }
}
