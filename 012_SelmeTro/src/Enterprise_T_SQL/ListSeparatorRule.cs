/*
 * Checks one stored setting made of name and flag pairs, and reports at most one ClientProfile
 * when a pair breaks its rule. Evaluate reads the text from the SettingsStore and splits it into
 * items on the current culture's list separator. It then splits each item into a name and a
 * boolean, and appends a fixed or formatted text to one message. A non-empty message becomes the
 * single result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using PostSharp.Aspects;

internal sealed class ListSeparatorRule : ItemExpander
{
    [PostSharp.Aspects.Internals.DebuggerAspectGeneratedCodeAttribute()]
    static ListSeparatorRule()
    {
        MethodCacheHolder05.Initialize();
    }

    public ListSeparatorRule()
    {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        MethodCacheHolder05.b.OnEntry(args);
        try
        {
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            MethodCacheHolder05.b.OnException(args);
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
            MethodCacheHolder05.b.OnExit(args);
        }
    }

    public IList<ClientProfile> Evaluate(SettingsStore store)
    {
        List<ClientProfile> evidences = new List<ClientProfile>();

        // A missing key is not an error: the rule simply yields an empty list.
        if (!store.GetEntries().ContainsKey(StringLookup.fh(20944)))
            return evidences;

        string value = store.GetEntries()[StringLookup.fh(20944)].Replace(StringLookup.fh(20900), "");
        string[] separators = new string[EmbeddedDataReader.GetInt(1)];
        // The separator comes from the current culture, so the stored text only splits correctly
        // if it was written under a culture with the same list separator.
        separators[EmbeddedDataReader.GetInt(0)] = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
        string[] items = value.Split(separators, (StringSplitOptions)EmbeddedDataReader.GetInt(1));
        string message = "";

        for (int i = EmbeddedDataReader.GetInt(0); i < items.Length; i += EmbeddedDataReader.GetInt(1))
        {
            char[] pairSeparator = new char[EmbeddedDataReader.GetInt(1)];
            pairSeparator[EmbeddedDataReader.GetInt(0)] = (char)EmbeddedDataReader.GetInt(354);
            string[] pair = items[i].Split(pairSeparator);
            // Convert.ToBoolean accepts only True or False text, ignoring case and surrounding
            // white space; anything else throws FormatException and ends the whole evaluation.
            bool enabled = Convert.ToBoolean(pair[EmbeddedDataReader.GetInt(1)]);

            // The two tests are exclusive: the looked-up name is flagged when enabled, and every
            // other name is flagged when disabled.
            if (pair[EmbeddedDataReader.GetInt(0)] == StringLookup.fh(20902) & enabled)
            {
                message += StringLookup.fh(20921);
            }
            if (pair[EmbeddedDataReader.GetInt(0)] != StringLookup.fh(20902) && !enabled)
            {
                message += string.Format(StringLookup.fh(20850), pair[EmbeddedDataReader.GetInt(0)]);
            }
        }

        // All flagged items share one message, so the result holds zero or one ClientProfile.
        if (message != "")
        {
            ClientProfile evidence = new ClientProfile();
            evidence.SetScale(EmbeddedDataReader.GetDouble(12));
            evidence.SetLabel(message);
            evidence.SetHost(StringLookup.fh(20828));
            evidences.Add(evidence);
        }

        return evidences;
    }
}
