using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;

/// <summary>
/// The rest of FileSearcher: reading one history file (the &lt;History&gt; entries the history writer appends:
/// Date, Instance, Database, Query, Result) as rows of the search table, and the query texts of a file.
/// </summary>
internal sealed partial class FileSearcher
{
    /// <summary>The entries whose query matches, as rows (Action, EventClass, SPID, StartTime, TextData).</summary>
    private IList<object[]> GetDataTableFromOneFile(string fileName, Regex searchTextRegex)
    {
        List<object[]> rows = new List<object[]>();
        foreach (XmlElement entry in ReadEntries(fileName))
        {
            string query = entry["Query"]?.InnerText ?? "";
            if (searchTextRegex.IsMatch(query))
            {
                rows.Add(new object[] { entry["Result"]?.InnerText, entry["Database"]?.InnerText, entry["Instance"]?.InnerText, entry["Date"]?.InnerText, query });
            }
        }
        return rows;
    }

    private IEnumerable<string> GetTextDataFromOneFile(string fileName)
    {
        foreach (XmlElement entry in ReadEntries(fileName))
        {
            yield return entry["Query"]?.InnerText;
        }
    }

    private static IEnumerable<XmlElement> ReadEntries(string fileName)
    {
        XmlDocument document = new XmlDocument { XmlResolver = null };
        document.LoadXml("<Entries>" + File.ReadAllText(fileName) + "</Entries>");
        foreach (XmlNode node in document.DocumentElement.ChildNodes)
        {
            if (node is XmlElement entry)
            {
                yield return entry;
            }
        }
    }
}
