/*
 * Reports one ClientProfile when a ratio read from stored settings falls outside a range. Evaluate
 * goes on only if a gate key holds one exact text and three numeric keys are all present. It then
 * divides the first number by the product of the other two and compares the result with two
 * embedded bounds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using PostSharp.Aspects;

internal sealed class SelmeTroRatioRule : ItemExpander
{
    [PostSharp.Aspects.Internals.DebuggerAspectGeneratedCodeAttribute()]
    static SelmeTroRatioRule()
    {
        MethodCacheHolder03.Initialize();
    }

    public SelmeTroRatioRule()
    {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        MethodCacheHolder03.b.OnEntry(args);
        try
        {
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            MethodCacheHolder03.b.OnException(args);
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
            MethodCacheHolder03.b.OnExit(args);
        }
    }

    public IList<ClientProfile> Evaluate(SettingsStore store)
    {
        List<ClientProfile> evidences = new List<ClientProfile>();

        if (!store.GetEntries().ContainsKey(StringLookup.fh(22518)))
            return evidences;

        // The comparison is ordinal and case-sensitive, so any other text, even one differing only
        // in case, ends the check with no result.
        if (store.GetEntries()[StringLookup.fh(22518)] != StringLookup.fh(22465))
            return evidences;

        if (!store.GetEntries().ContainsKey(StringLookup.fh(22470))
            || !store.GetEntries().ContainsKey(StringLookup.fh(22481))
            || !store.GetEntries().ContainsKey(StringLookup.fh(22494)))
            return evidences;

        // Values are parsed with the current culture; text that uses another decimal separator can
        // parse to a different number or throw FormatException.
        double numerator = Convert.ToDouble(store.GetEntries()[StringLookup.fh(22470)], CultureInfo.CurrentCulture);
        double firstFactor = Convert.ToDouble(store.GetEntries()[StringLookup.fh(22481)], CultureInfo.CurrentCulture);
        double secondFactor = Convert.ToDouble(store.GetEntries()[StringLookup.fh(22494)], CultureInfo.CurrentCulture);
        // For example, 50 / (10 * 2) gives 2.5. A zero product gives Infinity, which exceeds any
        // finite upper bound. If the numerator is also zero the result is NaN, which fails both
        // tests and reports nothing.
        double ratio = numerator / (firstFactor * secondFactor);

        if (ratio > EmbeddedDataReader.GetDouble(5) || ratio < EmbeddedDataReader.GetDouble(13))
        {
            ClientProfile evidence = new ClientProfile();
            evidence.SetScale(EmbeddedDataReader.GetDouble(16));
            evidence.SetLabel(StringLookup.fh(22449));
            evidence.SetHost(StringLookup.fh(22325) + Environment.NewLine + StringLookup.fh(22245));
            evidences.Add(evidence);
        }
        return evidences;
    }
}
