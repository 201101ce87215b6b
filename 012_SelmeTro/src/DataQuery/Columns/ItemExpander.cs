using System.Collections.Generic;

/// <summary>
/// An execution plan rule run on each plan operator; <see cref="ExtensionRegistry"/> finds them by reflection.
/// </summary>
internal interface ItemExpander
{
	IList<ClientProfile> Evaluate(SettingsStore store);
}
