/*
 * Scans the expression text for runs of digits and emits one sample per qualifying number, so a
 * single entry can yield several samples. The text is split at every '(' and each piece is
 * searched separately. A number qualifies unless the text before it in its piece contains
 * StaticData.CastConvertNoTags while the text after it lacks StaticData.ParameterElement.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using SSMSToolsPackFeatures;
using SSMSToolsPackFeatures.SqlEPA;

internal sealed class PatternRule : IItemRule
{
    public IList<LabeledSample> Match(C13CacheState a)
    {
        List<LabeledSample> errors = new List<LabeledSample>();
        if (!a.GetEntries().ContainsKey(StaticData.ExpressionElement))
            return errors;

        string str = a.GetEntries()[StaticData.ExpressionElement];
        string[] words = str.Split('(');
        foreach (string w in words)
        {
            Regex operationRegex = new Regex("[0-9]+");
            foreach (Match regexMatch in operationRegex.Matches(w))
            {
                // Digits at index 0 of a piece are never reported, such as the 10 in the piece
                // that follows "(" in "(10".
                if (regexMatch.Index > 0)
                {
                    bool isFunction = w.Substring(0, regexMatch.Index).Contains(StaticData.CastConvertNoTags);
                    bool hasValueLeft = w.Substring(regexMatch.Index + regexMatch.Length).Contains(StaticData.ParameterElement);
                    if ((isFunction && hasValueLeft) || !isFunction)
                    {
                        LabeledSample error = new LabeledSample();
                        error.SetWeight(TableAccessor.DoubleAt(12));
                        error.SetLabel("Rows fiels is " + w + ".");
                        error.SetCode(StaticData.AdvisorSolutionLimitedResults + regexMatch.Value + StringTable.fh(8105));
                        errors.Add(error);
                    }
                }
            }
        }
        return errors;
    }
}
