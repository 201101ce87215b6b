using System.Collections.Generic;

/// <summary>
/// An execution plan rule run once on all operators of a plan; <see cref="ExtensionRegistry"/> finds them by reflection.
/// </summary>
internal interface BatchGrouper
{
	IList<ClientProfile> Evaluate(IList<SettingsStore> executionPlans);
}
