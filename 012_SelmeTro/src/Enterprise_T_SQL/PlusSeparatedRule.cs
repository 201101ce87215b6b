/*
 * Scans one stored setting for regular-expression matches and reports each qualifying match as its
 * own ClientProfile. The setting is first split into parts on a separator character taken from
 * embedded data. A match counts only when it starts past an embedded index and a marker text
 * appears either before it or after it in the same part. The label quotes the whole part and the
 * host quotes the matched text.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using PostSharp.Aspects;

internal sealed class PlusSeparatedRule : ItemExpander
{
    [PostSharp.Aspects.Internals.DebuggerAspectGeneratedCodeAttribute()]
    static PlusSeparatedRule()
    {
        MethodCacheHolder02.Initialize();
    }

    public PlusSeparatedRule()
    {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        MethodCacheHolder02.b.OnEntry(args);
        try
        {
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            MethodCacheHolder02.b.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            MethodCacheHolder02.b.OnExit(args);
        }
    }

    public IList<ClientProfile> Evaluate(SettingsStore store)
    {
        List<ClientProfile> evidences = new List<ClientProfile>();

        if (!store.GetEntries().ContainsKey(StringLookup.fh(21647)))
            return evidences;

        string value = store.GetEntries()[StringLookup.fh(21647)];
        char[] separators = new char[EmbeddedDataReader.GetInt(1)];
        separators[EmbeddedDataReader.GetInt(0)] = (char)EmbeddedDataReader.GetInt(43);
        string[] parts = value.Split(separators);

        for (int i = EmbeddedDataReader.GetInt(0); i < parts.Length; i += EmbeddedDataReader.GetInt(1))
        {
            string part = parts[i];
            // The pattern is rebuilt for every part and matched against that part alone, so match
            // positions refer to the part, not the whole setting.
            Regex regex = new Regex(StringLookup.fh(21657));
            foreach (Match match in regex.Matches(part))
            {
                if (match.Index > EmbeddedDataReader.GetInt(0))
                {
                    // A match is dropped only when both checks fail: no first marker before it and
                    // no second marker after it.
                    if (!part.Substring(EmbeddedDataReader.GetInt(0), match.Index).Contains(StringLookup.fh(21602)))
                    {
                        if (!part.Substring(match.Index + match.Length).Contains(StringLookup.fh(21604)))
                        {
                            continue;
                        }
                    }
                    // One part can yield several ClientProfiles, one per qualifying match.
                    ClientProfile evidence = new ClientProfile();
                    evidence.SetScale(EmbeddedDataReader.GetDouble(12));
                    evidence.SetLabel(StringLookup.fh(21606) + part + StringLookup.fh(21575));
                    evidence.SetHost(StringLookup.fh(21563) + match.Value + StringLookup.fh(22516));
                    evidences.Add(evidence);
                }
            }
        }

        return evidences;
    }
}
