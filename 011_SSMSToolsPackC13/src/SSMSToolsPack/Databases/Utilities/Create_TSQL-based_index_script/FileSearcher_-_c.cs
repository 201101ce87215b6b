/*
 * Keeps the files that contain at least one line matching the regex. It reads each file line by
 * line and stops at the first hit, so a file is added at most once. Cancellation stops both loops
 * and returns the partial list. Running out of memory ends the search with a message instead of an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

sealed partial class C13FileSearcher
{
    public IList<string> FilterByContent(IList<string> files, Regex regex, ExportProgress progress)
    {
        var matches = new List<string>(files.Count);

        using (var fileEnumerator = files.GetEnumerator())
        {
            while (fileEnumerator.MoveNext())
            {
                var file = fileEnumerator.Current;

                try
                {
                    using (var reader = new StreamReader(file))
                    {
                        // Peek returns a negative value at the end of the stream, so reading stops
                        // there.
                        while (reader.Peek() >= 0)
                        {
                            if (progress.CancellationPending) break;

                            if (regex.IsMatch(reader.ReadLine()))
                            {
                                matches.Add(file);
                                break;
                            }
                        }
                    }
                }
                catch (OutOfMemoryException)
                {
                    // Reports the file count, forces a collection and returns the matches found
                    // before the failure.
                    MessageBox.Show(
                            StringTable.fh(24478) + files.Count + StringTable.fh(24494) + Environment.NewLine + StringTable.fh(24520),
                            StringTable.fh(24570), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    GC.Collect();
                    return matches;
                }
                catch (Exception ex)
                {
                    // The failing path is attached to the original exception, which is then
                    // wrapped and rethrown.
                    ex.Data.Add(StringTable.fh(24328), file);
                    throw new Exception(StringTable.fh(24341), ex);
                }

                // A file whose reading was cut short by cancellation is included only if it had
                // already matched.
                if (progress.CancellationPending) break;
            }
        }

        return matches;
    }
}
