using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// A rule the plan analyser applies to each plan operator. Each rule states its check as one public method taking
/// the operator (PageStore) and returning its findings, under a name of its own; init runs it (the base itself has
/// no check: the analyser, which takes every rule class of the assembly, gets none from it).
/// </summary>
internal class AnalysisRuleBase
{
    public IList<SummaryRow> init(PageStore store)
    {
        foreach (MethodInfo method in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        {
            ParameterInfo[] parameters = method.GetParameters();
            if (method.DeclaringType != typeof(AnalysisRuleBase) && method.ReturnType == typeof(IList<SummaryRow>) && parameters.Length == 1 && parameters[0].ParameterType == typeof(PageStore))
            {
                return (IList<SummaryRow>)method.Invoke(this, new object[] { store });
            }
        }
        return new List<SummaryRow>();
    }
}
