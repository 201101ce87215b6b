/*
 * Gathers file paths under a root folder by date range, filters them by a line regex or by names
 * taken from each file, and loads the survivors into a DataTable. FindFilesInDateRange makes the
 * first list. FilterFilesContaining and CollectDistinctMatches narrow that list. BuildDataTable
 * turns the paths into rows. Every method that reads files checks the CancellationPending flag of
 * the BackgroundWorker passed in as bw, and on cancel returns what it has so far.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using SSMSToolsPackB12.Source;

/// <summary>
///     さまざまなロジック群
/// </summary>
internal sealed partial class FileSearcher
{
    /// <summary>
    ///     ▼ ファイル群抽出（含日付範囲絞り込み）
    ///     指定したパス配下にあるファイル群をリストに詰めて返却する
    /// </summary>
    /// <param name="start">開始日時</param>
    /// <param name="end">終了日時</param>
    /// <param name="rootPath"></param>
    /// <param name="pattern"></param>
    /// <returns></returns>
    public List<string> FindFilesInDateRange(DateTime start, DateTime end, string rootPath, string pattern)
    {
        // A missing root gives an empty list, not an exception, so callers can chain filters
        // without a null check.
        if (Directory.Exists(rootPath) == false) return new List<string>();

        var di = Directory.GetDirectories(rootPath);
        var diPaths = new List<string>();
        var files = new List<string>();

        if (di.Length <= 0)
        {
            foreach (var fl in Directory.GetFiles(rootPath, pattern, SearchOption.TopDirectoryOnly))
            {
                // ファイル名に含まれる日時が指定した日時範囲（From--To） に含まれる場合は、取得する。
                var ticks = long.TryParse(Path.GetFileNameWithoutExtension(fl).Split('-')[0], out var ticksByFileName);
                // The file name up to its first '-' must parse as ticks, and both bounds are
                // exclusive. With start.Ticks=100 and end.Ticks=200, "150-a.log" is kept, while
                // "100-a.log" and "abc.log" are skipped.
                if (ticks == false || ticksByFileName <= start.Ticks || ticksByFileName >= end.Ticks) continue;

                files.Add(fl);
            }
            return files;
        }

        // Once subfolders exist, files directly in the root are ignored, and folder names are
        // compared as text against root plus the start and end dates in yyyy-MM-dd form. Because
        // that format sorts the same as time, a text comparison is enough.
        var diPattern = Path.Combine(
            rootPath,
            start.ToString(@"yyyy-MM-dd"));

        var upperDiPattern = Path.Combine(
            rootPath,
            end.ToString(@"yyyy-MM-dd"));

        // 逆順（＝降順）に並び替えて、From より前のフォルダに達したら打ち切る。
        foreach (var d in di.OrderByDescending(f => f))
        {
            // ・パス名の先頭が ’From（含む）と To（含む）’のフォルダを取り出す。
            if (string.CompareOrdinal(d, diPattern) < 0) break;

            // A folder equal to the end-date path is kept, but one whose name only begins with it,
            // such as the date plus a suffix, sorts after it and is dropped.
            if (string.CompareOrdinal(d, upperDiPattern) <= 0)
            {
                diPaths.Add(d);
            }
        }

        // 絞り込んだフォルダ直下のファイルを取得する。
        files = diPaths.SelectMany(path => Directory.GetFiles(path, pattern, SearchOption.TopDirectoryOnly), (path, file) => file).ToList();
        // Files in the chosen folders are not filtered by ticks; the folder date alone decides.
        return files;
    }

    /// <summary>
    ///     ファイル群を Datatable に変換する。
    /// </summary>
    /// <param name="files">対象ファイル群（Listで返却したもの）</param>
    /// <param name="regex">ファイル内容を区切るための正規表現</param>
    /// <param name="eolLebelIndex">コメント／自動出力／変更あり情報が記載されている場所</param>
    /// <param name="offset"></param>
    /// <param name="bw"></param>
    /// <returns>LINQで扱いたかったので、DataTable 型で返却する。</returns>
    public DataTable BuildDataTable(IList<string> files, Regex regex, int eolLebelIndex, int offset, Triple bw)
    {
        // データセット作成
        var dt = new DataTable(StringConsts.ColumnNameFileList);
        // Columns are added in this order, but the ordinals are reset after loading. Any code that
        // reads by index must use the final order.
        dt.Columns.Add(StringConsts.ColumnNameFileCreated, typeof(string));
        dt.Columns.Add(StringConsts.ColumnNameSpecialLevel, typeof(string));
        dt.Columns.Add(StringConsts.ColumnNameFileType, typeof(string));
        dt.Columns.Add(StringConsts.ColumnNameFileDate, typeof(string));
        dt.Columns.Add(StringConsts.ColumnNameFileSize, typeof(double));
        dt.Columns.Add(StringConsts.ColumnNameFile, typeof(string));

        // ファイル群がなければ、返却して終了
        if (files.Count == 0) return dt;

        // キャンセルボタンで抜けても、リストを生成して返却する。
        if (((BackgroundWorker)bw).CancellationPending) return dt;

        // ファイルを走査して DataTable に詰めていく
        foreach (var file in files)
        {
            // ReadFileRows can return null for a file, and that file then adds no rows.
            var dtPerFile = ReadFileRows(file, regex, eolLebelIndex, offset, bw);

            if (dtPerFile != null)
            {
                foreach (var newRow in dtPerFile)
                {
                    // Cancellation is checked after every row. The same flag then breaks the outer
                    // loop, so a cancelled run still returns the rows already added.
                    dt.Rows.Add(newRow);
                    if (((BackgroundWorker)bw).CancellationPending) break;
                }

                if (((BackgroundWorker)bw).CancellationPending) break;
            }
        }

        // SetOrdinal only moves columns and keeps each row's values. Final order: File, FileDate,
        // FileSize, FileType, FileCreated, SpecialLevel.
        dt.Columns[StringConsts.ColumnNameFile].SetOrdinal(0);
        dt.Columns[StringConsts.ColumnNameFileDate].SetOrdinal(1);
        dt.Columns[StringConsts.ColumnNameFileSize].SetOrdinal(2);
        dt.Columns[StringConsts.ColumnNameFileType].SetOrdinal(3);
        dt.Columns[StringConsts.ColumnNameFileCreated].SetOrdinal(4);
        dt.Columns[StringConsts.ColumnNameSpecialLevel].SetOrdinal(5);

        return dt;
    }

    /// <summary>
    /// 列挙型で受け取ったパス配列に含まれるファイルから検索条件にマッチするファイルのパス一覧を取得する。
    /// </summary>
    /// <param name="filesFullPath">検索対象のファイルが含まれているパス</param>
    /// <param name="keyWordRegex">検索条件(行)</param>
    /// <param name="bw">現在動いているbackgroundworkerのオブジェクト</param>
    /// <returns>検索でヒットしたファイルのパス</returns>
    public IList<string> FilterFilesContaining(IList<string> filesFullPath, Regex keyWordRegex, Triple bw)
    {
        // The capacity equals the input count, since at most every file can match.
        var results = new List<string>(filesFullPath.Count);
        foreach (var fileFullPath in filesFullPath)
        {
            try
            {
                using (var reader = new StreamReader(fileFullPath))
                {
                    while (reader.Peek() >= 0)
                    {
                        if (((BackgroundWorker)bw).CancellationPending) break;

                        // A file is added at its first matching line and the rest of it is not
                        // read, so each path appears at most once.
                        if (keyWordRegex.IsMatch(reader.ReadLine()) == false) continue;

                        results.Add(fileFullPath);
                        break;
                    }
                }

            }
            catch (OutOfMemoryException)
            {
                // Out of memory stops the whole scan. The user is told, memory is collected, and
                // the matches found so far are returned instead of an error.
                MessageBox.Show(
                    StringConsts.ErrorMessageIncludeFilesMoreThanRequestExpand + Environment.NewLine +
                    @"処理対象のファイル数：" + $"{filesFullPath.Count}" + Environment.NewLine +
                    @"メモリ不足の理由：" + $"{Environment.NewLine}1つのファイルが大きすぎます。",
                 Config.UserMessageHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
                GC.Collect();
                return results;
            }
            catch (Exception e)
            {
                // Other failures are rethrown wrapped, with the failing path stored in the inner
                // exception's Data under "fileFullPath".
                e.Data.Add("fileFullPath", fileFullPath);
                throw new Exception(@"絞り込みロジックで、file（フルパス）を絞れませんでした。", e);
            }

            // This ends the file loop after a cancel. The inner break only leaves the current
            // file.
            if (((BackgroundWorker)bw).CancellationPending) break;
        }

        return results;
    }

    /// <summary>
    ///     引数２の各ファイルから取り出した名前が引数１に含まれるファイルを、重複なしで返却する。
    ///     引数１：絞り込み条件（の文字列リスト）
    ///     引数２：絞り込み対象（の文字列リスト）
    /// </summary>
    /// <param name="filesWithRegex"></param>
    /// <param name="filesWithDate"></param>
    /// <param name="bw"></param>
    /// <returns></returns>
    public IList<string> CollectDistinctMatches(IList<string> filesWithRegex, IList<string> filesWithDate, Triple bw)
    {
        // Each file is paired with every name ExtractNames gives for it. A file is kept if any
        // non-null name appears in filesWithRegex, and Distinct keeps one copy of each in
        // first-seen order.
        return filesWithDate
            .SelectMany(file => ExtractNames(file), (file, name) => new TwoValues<string, string>(file, name))
            .Where(pair => pair.Second() != null && filesWithRegex.Contains(pair.Second()))
            .Select(pair => pair.First())
            .Distinct()
            .ToList();
    }
}
