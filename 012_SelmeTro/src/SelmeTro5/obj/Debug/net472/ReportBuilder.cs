/*
 * Picks snapshot files inside a time window, narrows them by a regex or by a list of names, and
 * turns the parsed rows into a DataTable. FindSnapshotPaths produces the file list. It either
 * walks dated subfolders by ordinal name comparison or, when there are no subfolders, reads tick
 * counts from the file names. BuildResultTable and FilterFilesByPattern check the worker's
 * CancellationPending while they loop, so a cancelled run returns what it gathered up to that
 * point.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

internal sealed partial class ReportBuilder
{
	public List<string> FindSnapshotPaths(DateTime from, DateTime to, string rootFolder, string searchPattern)
	{
		if (!Directory.Exists(rootFolder))
		{
			return new List<string>();
		}
		// The callers hand the files' extension (".xml", ".txt"): as a file pattern it matches the files ending so.
		if (searchPattern.StartsWith(".", StringComparison.Ordinal))
		{
			searchPattern = "*" + searchPattern;
		}

		string[] directories = Directory.GetDirectories(rootFolder);
		List<string> result = new List<string>();
		List<string> folders = new List<string>();

		if (directories.Length != 0)
		{
			// Both bounds are full paths, so they compare ordinally against the full paths that
			// GetDirectories returns.
			string fromFolder = Path.Combine(rootFolder, from.ToString(StringLookup.fh(2577)));
			string toFolder = Path.Combine(rootFolder, to.ToString(StringLookup.fh(2577)));
			// Sorting in descending order lets the loop stop at the first folder that sorts below
			// fromFolder. Folders above toFolder are skipped, and both bounds are inclusive.
			foreach (string directory in directories.OrderByDescending(d => d))
			{
				if (string.CompareOrdinal(directory, fromFolder) < 0)
				{
					break;
				}
				if (string.CompareOrdinal(directory, toFolder) <= 0)
				{
					folders.Add(directory);
				}
			}
			// Only files lying directly in the chosen folders are taken. Files at the root level
			// are ignored whenever any subfolder exists.
			result = folders.SelectMany(folder => Directory.GetFiles(folder, searchPattern, SearchOption.TopDirectoryOnly), (folder, file) => file).ToList();
			return result;
		}

		string[] files = Directory.GetFiles(rootFolder, searchPattern, SearchOption.TopDirectoryOnly);
		for (int i = 0; i < files.Length; i++)
		{
			string file = files[i];
			long ticks;
			string name = Path.GetFileNameWithoutExtension(file);
			// The text before the first separator character is parsed as ticks. Names that don't
			// parse are skipped, and both ends of this window are exclusive, unlike the folder
			// branch.
			if (long.TryParse(name.Split(new[] { (char)EmbeddedDataReader.GetInt(86) })[0], out ticks) && ticks > from.Ticks && ticks < to.Ticks)
			{
				result.Add(file);
			}
		}
		return result;
	}

	public DataTable BuildResultTable(IList<string> files, Regex regex, int lowerBound, int upperBound, SelmeTroTriple worker)
	{
		DataTable table = new DataTable(StringLookup.fh(2588));
		table.Columns.Add(StringLookup.fh(5625), typeof(string));
		table.Columns.Add(StringLookup.fh(5554), typeof(string));
		table.Columns.Add(StringLookup.fh(5592), typeof(string));
		table.Columns.Add(StringLookup.fh(5574), typeof(string));
		table.Columns.Add(StringLookup.fh(5609), typeof(double));
		table.Columns.Add(StringLookup.fh(5544), typeof(string));

		// An early return here leaves the columns in the order they were added, because the
		// reordering below never runs.
		if (files.Count == 0 || worker.CancellationPending)
		{
			return table;
		}

		foreach (string file in files)
		{
			IList<object[]> rows = ParseFileRows(file, regex, lowerBound, upperBound, worker);
			// A null result means the file adds no rows.
			if (rows != null)
			{
				foreach (object[] row in rows)
				{
					table.Rows.Add(row);
					if (worker.CancellationPending)
					{
						break;
					}
				}
				if (worker.CancellationPending)
				{
					break;
				}
			}
		}

		// Reordering runs after the rows are filled, and each cell keeps its column, so the row
		// arrays must match the order in which the columns were added.
		table.Columns[StringLookup.fh(5544)].SetOrdinal(0);
		table.Columns[StringLookup.fh(5574)].SetOrdinal(1);
		table.Columns[StringLookup.fh(5609)].SetOrdinal(2);
		table.Columns[StringLookup.fh(5592)].SetOrdinal(3);
		table.Columns[StringLookup.fh(5625)].SetOrdinal(4);
		table.Columns[StringLookup.fh(5554)].SetOrdinal(5);
		return table;
	}

	public IList<string> FilterFilesByPattern(IList<string> files, Regex regex, SelmeTroTriple worker)
	{
		List<string> matches = new List<string>(files.Count);
		foreach (string file in files)
		{
			try
			{
				using (StreamReader reader = new StreamReader(file))
				{
					// Lines are read until the end of the stream. The first matching line adds the
					// file and stops reading it.
					while (reader.Peek() >= 0)
					{
						if (worker.CancellationPending)
						{
							break;
						}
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
				// On running out of memory, a message with the file count is shown, memory is
				// collected, and the matches found so far are returned.
				string[] message = new string[5];
				message[0] = StringLookup.fh(5301);
				message[1] = files.Count.ToString();
				message[2] = StringLookup.fh(5253);
				message[3] = Environment.NewLine;
				message[4] = StringLookup.fh(5279);
				MessageBox.Show(string.Concat(message), StringLookup.fh(5201), MessageBoxButtons.OK, (MessageBoxIcon)EmbeddedDataReader.GetInt(30));
				GC.Collect();
				return matches;
			}
			catch (Exception ex)
			{
				// The failing file's path is attached to the original exception, which is then
				// wrapped.
				ex.Data.Add(StringLookup.fh(5215), file);
				throw new Exception(StringLookup.fh(5162), ex);
			}
			if (worker.CancellationPending)
			{
				break;
			}
		}
		return matches;
	}

	public IList<string> CollectMatchingNames(IList<string> allowedNames, IList<string> files, SelmeTroTriple worker)
	{
		// Each line is paired with its file. A file is kept when any line exactly equals an
		// allowed name, and Distinct lists each file once, in first-seen order.
		return files
			.SelectMany(file => ReadLines(file), (file, line) => new Pair2<string, string>(file, line))
			.Where(pair => pair.Second() != null && allowedNames.Contains(pair.Second()))
			.Select(pair => pair.First())
			.Distinct()
			.ToList();
	}
}
