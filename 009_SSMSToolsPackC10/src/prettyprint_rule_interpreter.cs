/*
 * Finds and runs analysis code by reflection. The host constructor scans the assembly that defines
 * AnalysisBase and creates one instance of each class assignable to AnalysisRuleBase or IAnalyzer.
 * CollectFindingsByKey then runs every analyzer over the whole token list and every rule over each
 * token. It returns the findings keyed by token. SampleEventArgs carries a rounded position and a
 * count.
 */
using System;
using System.Collections.Generic;

internal sealed class SampleEventArgs : System.EventArgs
{
    double _tokenStartPosition;
    int _tokenNumChars;

    /// <summary>
    /// The position is stored rounded to four decimal places, so 1.234567 is kept as 1.2346; the
    /// count is stored unchanged.
    /// </summary>
    internal SampleEventArgs(double tokenStartPosition, int tokenNumChars)
    {
        _tokenStartPosition_setter(Math.Round(tokenStartPosition, 4));
        _tokenNumChars_setter(tokenNumChars);
    }

    internal double GetRoundedValue()
    {
        return _tokenStartPosition;
    }

    private void _tokenStartPosition_setter(double value)
    {
        _tokenStartPosition = value;
    }

    internal int GetSampleCount()
    {
        return _tokenNumChars;
    }

    private void _tokenNumChars_setter(int value)
    {
        _tokenNumChars = value;
    }
}

internal sealed class AnalysisHost : AnalysisBase
{
    /// <summary>
    /// Built once in the constructor and only read afterwards; analyzers see the whole list, while
    /// rules are applied one token at a time.
    /// </summary>
    List<IAnalyzer> _interpreters;
    List<AnalysisRuleBase> _ACRules;


    public AnalysisHost()
    {
        _interpreters = new List<IAnalyzer>();
        _ACRules = new List<AnalysisRuleBase>();

        // Build up the list of analyzers and rules
        Type[] allTypes = LoadableTypes.Of(typeof(AnalysisBase).Assembly);
        for (int i = 0; i < allTypes.Length; i++)
        {
            Type t = allTypes[i];

            // Only classes
            if (!t.IsClass)
                continue;

            // The two checks are separate, so a class that is both a rule and an analyzer ends up
            // in both lists as two distinct instances.
            bool isRule, isAnalyzer;
            try
            {
                isRule = typeof(AnalysisRuleBase).IsAssignableFrom(t);
                isAnalyzer = typeof(IAnalyzer).IsAssignableFrom(t);
            }
            catch (TypeLoadException)
            {
                continue; // under Mono: a type holding WPF members (012's window colouring)
            }

            if (isRule)
            {
                AnalysisRuleBase instance = System.Activator.CreateInstance(t) as AnalysisRuleBase;
                _ACRules.Add(instance);
            }

            if (!isAnalyzer)
                continue;

            IAnalyzer instance2 = System.Activator.CreateInstance(t) as IAnalyzer;
            _interpreters.Add(instance2);
        }
    }

    public IDictionary<long, IList<SummaryRow>> CollectFindingsByKey(IList<PageStore> toks)
    {
        var rules = new Dictionary<System.Int64, System.Collections.Generic.IList<SummaryRow>>();
        // Key -1 is always present, even when empty, and collects the whole-list findings of every
        // analyzer in discovery order.
        rules[-1] = new List<SummaryRow>();

        using (List<IAnalyzer>.Enumerator e = _interpreters.GetEnumerator())
        {
            while (e.MoveNext())
            {
                System.Collections.Generic.IList<SummaryRow> formats = e.Current.BuildRuleMatrix(toks);
                if (formats.Count > 0)
                {
                    (rules[-1] as System.Collections.Generic.List<SummaryRow>).AddRange(formats);
                }
            }
        }

        // Only tokens with at least one finding get a key; if two tokens return the same GetCount
        // value, the later one overwrites the earlier.
        using (IEnumerator<PageStore> e = toks.GetEnumerator())
        {
            while (e.MoveNext())
            {
                PageStore tok = e.Current;
                IList<SummaryRow> tokenFormats = getTokenFormaters(tok);

                if (tokenFormats.Count > 0)
                {
                    rules[tok.GetCount()] = tokenFormats;
                }
            }
        }

        return rules;

    }

    /// <summary>
    /// Concatenates each rule's init results, in discovery order, into one new list.
    /// </summary>
    IList<SummaryRow> getTokenFormaters(PageStore tok)
    {
        List<SummaryRow> result = new List<SummaryRow>();

        using (List<AnalysisRuleBase>.Enumerator e = _ACRules.GetEnumerator())
        {
            while (e.MoveNext())
            {
                AnalysisRuleBase rule = e.Current;
                result.AddRange(rule.init(tok));
            }
        }

        return result;
    }


}
