/*
 * Finds classes in ExtensionBase's assembly that are assignable to ItemExpander or BatchGrouper
 * and creates an instance of each through its parameterless constructor. BuildIndex runs the
 * BatchGrouper instances over the whole cell list and the ItemExpander instances over each cell,
 * then returns the results keyed by revision.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

internal sealed class ExtensionRegistry : ExtensionBase {
	private List<BatchGrouper> _barMethodCollection;

	private List<ItemExpander> _barGaugeCollection;

	public ExtensionRegistry() {
		_barMethodCollection = new List<BatchGrouper>();
		_barGaugeCollection = new List<ItemExpander>();
		Type[] types = LoadableTypes.Of(typeof(ExtensionBase).Assembly);
		Type[] array = types;
		foreach (Type type in array) {
			if (type.IsClass) {
				if (typeof(ItemExpander).IsAssignableFrom(type)) {
					_barGaugeCollection.Add(Activator.CreateInstance(type) as ItemExpander);
				}

				// A type matching both bases is instantiated twice, once into each list.
				if (!typeof(BatchGrouper).IsAssignableFrom(type)) {
					continue;
				}

				_barMethodCollection.Add(Activator.CreateInstance(type) as BatchGrouper);
			}
		}
	}

	public IDictionary<long, IList<ClientProfile>> BuildIndex(IList<SettingsStore> cells) {
		// Key -1 collects every grouper's output and is present even when empty.
		Dictionary<long, IList<ClientProfile>> result = new Dictionary<long, IList<ClientProfile>> {
			[-1L] = new List<ClientProfile>()
		};
		foreach (BatchGrouper barMethod in _barMethodCollection) {
			IList<ClientProfile> collection = barMethod.Evaluate(cells);
			IList<ClientProfile> barList = collection;
			int num = barList.Count;
			int num2 = 0;
			if (num > num2) {
				(result[-1L] as List<ClientProfile>).AddRange(barList);
			}
		}

		foreach (SettingsStore cell in cells) {
			IList<ClientProfile> list = Evaluate(cell);
			IList<ClientProfile> values = list;
			if (values.Count > 0) {
				// Cells with no results get no entry, and a later cell with the same revision
				// replaces the earlier list.
				result[cell.GetRevision()] = values;
			}
		}

		return result;
	}

	/// <summary>
	/// Concatenates each expander's results in discovery order.
	/// </summary>
	private IList<ClientProfile> Evaluate(SettingsStore cell) {
		List<ClientProfile> list = new List<ClientProfile>();
		foreach (ItemExpander barGauge in _barGaugeCollection) {
			list.AddRange(barGauge.Evaluate(cell));
		}

		return list;
	}
}
