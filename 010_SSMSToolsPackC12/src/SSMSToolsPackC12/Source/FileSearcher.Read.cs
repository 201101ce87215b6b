using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;

/// <summary>
/// Reads one history file (the &lt;AC&gt; records the SQL history logger appends: a query's start record with its
/// machine and server, user, window and text, and its end record with start and end time) into rows of
/// (created, level, type, date, duration, query), and the file names a tab-session file refers to.
/// </summary>
internal sealed partial class FileSearcher
{
    private const string TimeFormat = "yyyy-MM-dd HH:mm:ss.fff";

    /// <summary>
    /// The file's queries that match the pattern (in the query text, or in the column <paramref name="levelIndex"/>
    /// names: 1 server, 2 user, 3 window) and, when <paramref name="offset"/> is above 0, ran in the last that many minutes.
    /// </summary>
    private IEnumerable<object[]> ReadFileRows(string file, Regex regex, int levelIndex, int offset, Triple bw)
    {
        List<object[]> rows = new List<object[]>();
        Dictionary<string, double> durations = new Dictionary<string, double>();
        List<string[]> starts = new List<string[]>();
        using (XmlReader reader = XmlReader.Create(file, new XmlReaderSettings { ConformanceLevel = ConformanceLevel.Fragment, CheckCharacters = false }))
        {
            while (reader.ReadToFollowing("AC"))
            {
                bool end = reader.GetAttribute("ISQ") != null;
                Dictionary<string, string> values = new Dictionary<string, string>();
                using (XmlReader record = reader.ReadSubtree())
                {
                    record.Read();
                    record.Read();
                    while (!record.EOF)
                    {
                        if (record.NodeType == XmlNodeType.Element)
                        {
                            values[record.Name] = record.ReadElementContentAsString();
                        }
                        else
                        {
                            record.Read();
                        }
                    }
                }
                string started;
                values.TryGetValue("T", out started);
                if (end)
                {
                    string ended;
                    if (started != null && values.TryGetValue("T1", out ended))
                    {
                        durations[started] = (Parse(ended) - Parse(started)).TotalMilliseconds;
                    }
                    continue;
                }
                starts.Add(new[] { started ?? "", Value(values, "C"), Value(values, "D"), Value(values, "S"), Value(values, "I") });
            }
        }
        DateTime since = offset > 0 ? DateTime.Now.AddMinutes(-offset) : DateTime.MinValue;
        foreach (string[] start in starts)
        {
            if (((BackgroundWorker)bw).CancellationPending)
            {
                break;
            }
            string searched = levelIndex >= 1 && levelIndex <= 3 ? start[levelIndex] : start[4];
            if (!regex.IsMatch(searched) || (offset > 0 && Parse(start[0]) < since))
            {
                continue;
            }
            double duration;
            object size = durations.TryGetValue(start[0], out duration) ? (object)duration : DBNull.Value;
            rows.Add(new object[] { start[0], start[1], start[2], start[3], size, start[4] });
        }
        return rows;
    }

    private static string Value(Dictionary<string, string> values, string name)
    {
        string value;
        return values.TryGetValue(name, out value) ? value : "";
    }

    private static DateTime Parse(string time)
    {
        DateTime value;
        return DateTime.TryParseExact(time, TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out value) ? value : DateTime.MinValue;
    }

    /// <summary>The names of the files a tab-session file refers to (quoted names ending in .sql, .json or .xml).</summary>
    private IEnumerable<string> ExtractNames(string file)
    {
        return Regex.Matches(File.ReadAllText(file), "\"([^\"]+\\.(?:sql|json|xml))\"", RegexOptions.IgnoreCase)
            .Cast<Match>().Select(match => Path.GetFileName(match.Groups[1].Value));
    }
}
