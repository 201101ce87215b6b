/*
 * Finds the files whose time stamp falls between two DateTimes, using one of two folder layouts.
 * If the folder has subdirectories, it keeps those whose full paths sort ordinally between the two
 * bounds written with the same format string (both ends included). It then returns the top-level
 * files that match the pattern in those subdirectories. Otherwise it reads a tick count from the
 * start of each file name and keeps files strictly inside the range. A missing folder yields an
 * empty list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

sealed partial class C13FileSearcher
{
    public List<string> FindFilesBetween(DateTime from, DateTime to, string folder, string searchPattern)
    {
        var matchingDirectories = default(List<string>);
        var files = default(List<string>);

        if (!Directory.Exists(folder))
        {
            return new List<string>();
        }

        var directories = Directory.GetDirectories(folder);
        matchingDirectories = new List<string>();
        files = new List<string>();

        if (directories.Length != 0)
        {
            var fromDirectory = Path.Combine(folder, from.ToString(StringTable.fh(23866)));
            var toDirectory = Path.Combine(folder, to.ToString(StringTable.fh(23866)));

            // The descending ordinal order lets the loop stop at the first path below
            // fromDirectory, since every later path is smaller. Paths above toDirectory are only
            // skipped. The comparison covers the whole path, so it works only when the
            // subdirectory names follow the same format.
            using (var directoryEnumerator = directories.OrderByDescending(directory => directory, StringComparer.Ordinal).GetEnumerator())
            {
                while (directoryEnumerator.MoveNext())
                {
                    var directory = directoryEnumerator.Current;

                    if (string.CompareOrdinal(directory, fromDirectory) < 0)
                    {
                        break;
                    }

                    if (string.CompareOrdinal(directory, toDirectory) <= 0)
                    {
                        matchingDirectories.Add(directory);
                    }
                }
            }

            // Files come out in descending directory order. Subdirectories of the matching
            // directories are not searched.
            files = matchingDirectories.SelectMany(
                directory => Directory.GetFiles(directory, searchPattern, SearchOption.TopDirectoryOnly),
                (directory, file) => file).ToList();

            // When subdirectories exist, files lying directly in the folder are never examined.
            return files;
        }

        var folderFiles = Directory.GetFiles(folder, searchPattern, SearchOption.TopDirectoryOnly);

        for (var index = 0; index < folderFiles.Length; index++)
        {
            var file = folderFiles[index];
            var fileName = Path.GetFileNameWithoutExtension(file);
            var separators = new[] { '_' };
            // For "638000_run.log" this gives "638000". The file is kept only if from.Ticks <
            // 638000 < to.Ticks, so equal ticks are excluded. Names without a numeric prefix fail
            // TryParse and are skipped.
            var ticksText = fileName.Split(separators)[0];
            long ticks;

            if (long.TryParse(ticksText, out ticks))
            {
                if (ticks > from.Ticks && ticks < to.Ticks)
                {
                    files.Add(file);
                }
            }
        }

        return files;
    }
}
