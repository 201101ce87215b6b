/*
 * Emits one "Large Execution Plan" warning when the number of plans passed in exceeds the
 * MaxNumberOfPlanOperators setting.
 */
using SSMSToolsPackFeatures.SqlEPA;
using System.Collections.Generic;

internal sealed class SelmeTroOperatorCountRule : BatchGrouper
{
    public IList<ClientProfile> Evaluate(IList<SettingsStore> executionPlans)
    {
        var warnings = new List<ClientProfile>();
        int operatorCount = executionPlans.Count;

        // The comparison is strict: with a maximum of 100, a list of 100 passes and a list of 101
        // raises the warning.
        if (operatorCount > EPACustomSettings.Instance().MaxNumberOfPlanOperators)
        {
            var warning = new ClientProfile();
            warning.SetScale(EmbeddedDataReader.GetDouble(11));
            warning.SetLabel("The plan has " + operatorCount.ToString() + " operators, more than the configured maximum.");
            warning.SetHost("Large Execution Plan");
            warnings.Add(warning);
        }

        return warnings;
    }
}
