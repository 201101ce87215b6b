/*
 * Builds a StatsSnapshot summarising a list of byte chunks and a caller-supplied value stored as
 * Max. Each chunk becomes a string key made of "CRC0x" and its hex bytes. A single stepped loop
 * tracks the lowest and highest keys, a tally per key, the shortest and longest chunk, and a
 * running length total. A sort of all lengths then sets Scale.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class ChunkAnalyzer
{
    public Bounds Analyze(IList<byte[]> a, long @do)
    {
        var snapshot = new StatsSnapshot();
        var table = (FrequencyTable<string>)snapshot;
        table.Primary = "";
        table.Secondary = "";
        snapshot.Max = @do;
        // An empty list returns before any embedded value is read, with only Max set and both keys
        // left as empty strings.
        if (a.Count == 0)
        {
            return snapshot;
        }
        snapshot.Min = a.Count;

        // Both key bounds are seeded from the chunk at the loop's starting index, so the loop
        // rechecks that same chunk.
        string firstKey = "CRC0x" + BitConverter.ToString(a[EmbeddedDataReader.GetInt(0)]).Replace("-", "");
        table.Primary = firstKey;
        table.Secondary = firstKey;
        snapshot.Counts = new KeyValuePair<long, long>(-1L, EmbeddedDataReader.GetLong(0));
        snapshot.Secondary = new KeyValuePair<long, long>(-1L, -1L);

        for (int index = EmbeddedDataReader.GetInt(0); index < a.Count; index += EmbeddedDataReader.GetInt(1))
        {
            var chunk = a[index];
            string key = "CRC0x" + BitConverter.ToString(chunk).Replace("-", "");
            // The third argument turns on case-insensitive comparison when the embedded value is
            // nonzero.
            if (string.Compare(key, table.Primary, EmbeddedDataReader.GetInt(1) != 0) < EmbeddedDataReader.GetInt(0))
            {
                table.Primary = key;
            }
            if (string.Compare(key, table.Secondary, EmbeddedDataReader.GetInt(1) != 0) > EmbeddedDataReader.GetInt(0))
            {
                table.Secondary = key;
            }
            // Chunks with identical bytes give identical keys, so this tally counts duplicate
            // chunks.
            if (!table.Counts.ContainsKey(key))
            {
                table.Counts.Add(key, (long)EmbeddedDataReader.GetInt(0));
            }
            table.Counts[key] = table.Counts[key] + EmbeddedDataReader.GetInt(1);
            if ((long)chunk.Length < snapshot.Counts.Value)
            {
                // The stored position is the index shifted by the embedded step, not the raw
                // index.
                snapshot.Counts = new KeyValuePair<long, long>((long)(index + EmbeddedDataReader.GetInt(1)), (long)chunk.Length);
            }
            if ((long)chunk.Length > snapshot.Secondary.Value)
            {
                snapshot.Secondary = new KeyValuePair<long, long>((long)(index + EmbeddedDataReader.GetInt(1)), (long)chunk.Length);
            }
            snapshot.Offset += chunk.Length;
        }
        // Offset holds the summed chunk lengths until this line, then is divided by the chunk
        // count times an embedded factor.
        snapshot.Offset = snapshot.Offset / (a.Count * EmbeddedDataReader.GetDouble(7));
        ((Bounds)snapshot).Offset = table.Counts.Count;

        var lengths = a.Select(e => e.Length).OrderBy(f => f).ToList();
        var count = lengths.Count;
        // The parity of the count decides whether Scale is one sorted length or the sum of two
        // sorted lengths divided by an embedded double.
        var isOdd = (uint)(count % EmbeddedDataReader.GetInt(4)) > (uint)EmbeddedDataReader.GetInt(0);
        snapshot.Scale = isOdd
            ? lengths[(count + EmbeddedDataReader.GetInt(1)) / EmbeddedDataReader.GetInt(4) - EmbeddedDataReader.GetInt(1)]
            : (lengths[count / EmbeddedDataReader.GetInt(4) - EmbeddedDataReader.GetInt(1)] + lengths[count / EmbeddedDataReader.GetInt(4)]) / EmbeddedDataReader.GetDouble(18);
        return snapshot;
    }
}
