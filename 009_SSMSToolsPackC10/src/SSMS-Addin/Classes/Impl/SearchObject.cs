/*
 * Finds log files within a date range, narrows them by content, and merges their events into one
 * table. FilesInDateRange produces the candidate list, which FilterFilesByContent or
 * CollectMatchingKeys can reduce before BuildTable reads each file into rows. The Couple worker's
 * CancellationPending flag is polled between files, and while reading lines, so a cancel returns
 * the partial result gathered so far.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

internal sealed partial class FileSearcher
{
    public List<string> FilesInDateRange(DateTime startDate, DateTime endDate, string folderPath, string searchPattern)
    {
        var result = default(List<string>);
        var fffolders = default(List<string>);
        if (Directory.Exists(folderPath))
        {
            var found = Directory.GetDirectories(folderPath);
            fffolders = new List<string>();
            result = new List<string>();
            // With no subfolders, a file qualifies by the number before the first '-' in its name,
            // read as ticks. For example "638000000000000000-a" gives 638000000000000000 and is
            // kept only if strictly between the two dates' ticks. Names whose prefix doesn't parse
            // are skipped.
            if (found.Length == 0)
            {
                foreach (var file in Directory.GetFiles(folderPath, searchPattern))
                {
                    long ticks;
                    var namePart = Path.GetFileNameWithoutExtension(file).Split('-')[0];
                    if (long.TryParse(namePart, out ticks) && ticks > startDate.Ticks && ticks < endDate.Ticks)
                    {
                        result.Add(file);
                    }
                }
            }
            else
            {
                // Subfolders are compared ordinally against full paths ending in yyyyMMdd, which
                // sort lexically in date order.
                var from = Path.Combine(folderPath, startDate.ToString("yyyyMMdd"));
                var to = Path.Combine(folderPath, endDate.ToString("yyyyMMdd"));

                // Descending order lets the loop stop at the first folder below the start bound;
                // folders above the end bound are skipped. Both bounds are inclusive.
                foreach (var folder in found.OrderByDescending(s => s, StringComparer.Ordinal))
                {
                    if (string.CompareOrdinal(folder, from) < 0) break;
                    if (string.CompareOrdinal(folder, to) > 0) continue;

                    fffolders.Add(folder);
                }

                // Files inside a chosen day folder get no further time check, so whole days are
                // returned.
                result = fffolders.SelectMany(dir => Directory.GetFiles(dir, searchPattern))
                                  .ToList();
            }
        }
        else
        {
            result = new List<string>();
        }
        return result;
    }

    public DataTable BuildTable(IList<string> fileNames, Regex searchTextRegex,
        Couple worker)
    {
        var rawAllEvents = new DataTable("AllEvents");

        // An empty input yields a table with no columns at all.
        if (fileNames.Count == 0) return rawAllEvents;

        rawAllEvents.Columns.Add("Action", typeof(string));
        rawAllEvents.Columns.Add("EventClass", typeof(string));
        rawAllEvents.Columns.Add("SPID", typeof(string));
        rawAllEvents.Columns.Add("StartTime", typeof(string));
        rawAllEvents.Columns.Add("TextData", typeof(string));

        // If cancelled before any file is read, the table keeps its columns but is returned
        // without reordering.
        if (!worker.CancellationPending)
        {
            foreach (var fileName in fileNames)
            {
                var result = GetDataTableFromOneFile(fileName, searchTextRegex);
                if (result == null) continue;
                foreach (var row in result) rawAllEvents.Rows.Add(row);
                // Cancellation is checked after each file, so rows from files already read stay in
                // the table.
                if (worker.CancellationPending) break;
            }

            //ORDER as desired
            rawAllEvents.Columns["StartTime"].SetOrdinal(0);
            // After these calls the column order is StartTime, SPID, EventClass, TextData, Action.
            rawAllEvents.Columns["SPID"].SetOrdinal(1);
            rawAllEvents.Columns["EventClass"].SetOrdinal(2);
            rawAllEvents.Columns["TextData"].SetOrdinal(3);
            rawAllEvents.Columns["Action"].SetOrdinal(4);
        }
        return rawAllEvents;
    }

    public IList<string> FilterFilesByContent(IList<string> allFiles, Regex searchTextRegex,
        Couple worker)
    {
        var matchedFiles = new List<string>(allFiles.Count);
        foreach (var filename in allFiles)
        {
            try
            {
                using (var sr = new StreamReader(filename))
                {
                    // Reading stops at the first matching line. A cancel here only ends this file;
                    // the check after the try ends the outer loop.
                    while (sr.Peek() >= 0)
                    {
                        if (worker.CancellationPending) break;

                        if (searchTextRegex.IsMatch(sr.ReadLine()))
                        {
                            matchedFiles.Add(filename);
                            break;
                        }
                    }
                }
            }
            catch (OutOfMemoryException)
            {
                // On out of memory the user is warned, a collection is forced, and the files
                // matched so far are returned.
                var result =
                    "Out of memory while trying to load files --> The out-of-memory exception is thrown only after trying to load '" +
                    allFiles.Count + "' files.." + Environment.NewLine + "Remedy: Increasing the allocated memory to the SSMS process..";
                MessageBox.Show(result, "Out-Of-Memory Exception", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                GC.Collect();
                break;
            }
            catch (Exception ex)
            {
                // Other errors are rethrown wrapped, with the failing file name stored in the
                // inner exception's Data.
                ex.Data.Add("File Name ", filename);
                throw new Exception("An error occurs while reading files..", ex);
            }

            if (worker.CancellationPending) break;
        }
        return matchedFiles;
    }

    public IList<string> CollectMatchingKeys(IList<string> selectedTemplateEvents, IList<string> allFiles,
        Couple worker)
    {
        // Each file is paired with every text value it yields; a file is kept if any non-null
        // value exactly equals a selected entry, and Distinct drops repeats.
        var matchedFiles = allFiles.SelectMany(fileName => GetTextDataFromOneFile(fileName),
                (fileName, textData) => new Bond<string, string>(fileName, textData))
            .Where(j => j.GetSecond() != null && selectedTemplateEvents.Contains(j.GetSecond()))
            .Select(j => j.GetFirst()).Distinct().ToList();
        return matchedFiles;
    }
}
