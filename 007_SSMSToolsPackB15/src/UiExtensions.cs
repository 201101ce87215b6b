/*
 * Extension helpers for WinForms controls, tree nodes, sequences and the results grid of SQL
 * Server Management Studio. The grid helpers work as a chain: EnumerateCells turns the grid's
 * selected blocks into row and storage-column pairs, GetStorageView reaches the grid's current
 * view by reflection, and the view helpers read cell values and column type details from it. The
 * view helpers take column indexes shifted by one from the view's column info.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.Grid;

public static class UiExtensions
{
	/// <summary>
	/// Recurses into each child first, so deeper descendants come before the direct children, which
	/// are appended last.
	/// </summary>
	public static IEnumerable<Control> GetDescendantControls(this Control root)
	{
		IEnumerable<Control> controls = root.Controls.Cast<Control>();

		return controls.SelectMany((Func<Control, IEnumerable<Control>>)((Control ctrl) => (ctrl)
			.GetDescendantControls()))
			.Concat(controls);
	}
	public static IEnumerable<System.Windows.Forms.TreeNode> GetDescendantNodes(this System.Windows.Forms.TreeNode root)
	{
		// Direct children come first, followed by all deeper nodes from each child's subtree in
		// turn.
		return root.Nodes.Cast<System.Windows.Forms.TreeNode>().Concat(root.Nodes.Cast<System.Windows.Forms.TreeNode>().SelectMany((Func<System.Windows.Forms.TreeNode, IEnumerable<System.Windows.Forms.TreeNode>>)((System.Windows.Forms.TreeNode ctrl) => ctrl.GetDescendantNodes())));
	}

	public static IEnumerable<System.Windows.Forms.TreeNode> GetLeafNodes(this System.Windows.Forms.TreeNode root)
	{
		// Same walk as GetDescendantNodes, keeping only nodes with no children of their own.
		return root.Nodes.Cast<System.Windows.Forms.TreeNode>().Concat(root.Nodes.Cast<System.Windows.Forms.TreeNode>().SelectMany((Func<System.Windows.Forms.TreeNode, IEnumerable<System.Windows.Forms.TreeNode>>)((System.Windows.Forms.TreeNode ctrl) => ctrl.GetLeafNodes()))).Where((System.Windows.Forms.TreeNode node) => node.Nodes.Count == 0);
	}

	/// <summary>
	/// Skips all but the last count items, e.g. 10 items with count 3 skips 7, while count 5 on 3
	/// items skips 0 and returns all 3.
	/// </summary>
	public static IEnumerable<T> TakeLastItems<T>(this IList<T> source, int count)
	{
		return source.Skip(Math.Max(0, source.Count - count));
	}

	/// <summary>
	/// Lazily yields one Usage per selected cell, with Bytes holding the row and Count holding the
	/// storage column.
	/// </summary>
	public static IEnumerable<Usage> EnumerateCells(this GridControl grid)
	{
		BlockOfCellsCollection selected = grid.SelectedCells;
		for(int i = 0; i < selected.Count; ++i) {
			BlockOfCells blks = selected[i];

			for(long r = blks.Y; r < blks.Y + blks.Height; r++) {
				for(int c = blks.X; c < blks.X + blks.Width; ++c) {
					// UI column 0 and below is never yielded, so a block with X 0 and Width 3
					// yields only columns 1 and 2.
					if(c <= 0)
						continue;
					yield return new Usage {
						Bytes = r,
						Count = grid.GetStorageColumnIndexByUIIndex(c)
					};
				}
			}
		}
	}

	public static StorageViewBase GetStorageView(this GridControl grid)
	{
		// Reads the non-public instance field by name, giving null if its value is not a
		// StorageViewBase.
		return grid.GridStorage.GetType().GetField("_currentVisibleView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(grid.GridStorage) as StorageViewBase;
	}

	public static object GetCellValue(this StorageViewBase view, long row, int col)
	{
		dynamic obj = view.GetCellData(row, col);
		// Only values whose type name starts with "nullable", in any case, are unwrapped;
		// everything else is returned as is.
		if(obj == null || !obj.GetType().Name.ToLower().StartsWith("nullable")) {
			return obj;
		}
		try {
			return obj.Value;
		}
		catch {
			object boxed = obj;
			// If dynamic access to Value throws, a parameterless method named by the string
			// constant is invoked on the boxed value instead.
			return boxed.GetType().GetMethod(StringConstants.fe(30271), Type.EmptyTypes).Invoke(boxed, null);
		}
	}

	public static string GetColumnDataTypeName(this StorageViewBase view, int col)
	{
		// Column col is read from column info col - 1, so col 1 reads the first entry.
		return view.GetColumnInfo(col -1).GetDataTypeName();
	}

	public static ObjectBinding GetColumnTypeInfo(this StorageViewBase view, int col)
	{
		Type type = view.GetColumnInfo(col - 1).GetFieldType();

		// A nullable-named type is replaced by the type of its ElementType property, or reported
		// as Unknown when that property is absent.
		if(type.Name.ToLower().StartsWith("nullable")) {
			PropertyInfo prop = type.GetProperty("ElementType", BindingFlags.Public | BindingFlags.Instance);
			if(prop == null)
				return new ObjectBinding { Descriptor = ColumnKind.Unknown, ObjectType = type };
			type = prop.PropertyType;
		}

		// Bool is grouped with the numeric types here.
		if(type == typeof(float) || type == typeof(double) || type == typeof(decimal)
			|| type == typeof(short) || type == typeof(int) || type == typeof(long)
			|| type == typeof(ushort) || type == typeof(uint) || type == typeof(ulong)
			|| type == typeof(byte) || type == typeof(bool))
			return new ObjectBinding { Descriptor = ColumnKind.Number, ObjectType = type };

		if(type == typeof(string) || type == typeof(Guid))
			return new ObjectBinding { Descriptor = ColumnKind.String, ObjectType = type };

		if(type == typeof(byte[]))
			return new ObjectBinding { Descriptor = ColumnKind.Binary, ObjectType = type };

		// Matched by type name, so DateTime and TimeSpan both count as Temporal.
		if(type.Name.ToLower().Contains("date") || type.Name.ToLower().Contains("time"))
			return new ObjectBinding { Descriptor = ColumnKind.Temporal, ObjectType = type };

		return new ObjectBinding { Descriptor = ColumnKind.Other, ObjectType = type };
	}

	/// <summary>
	/// Returns each item once, after all of its descendants, with source items handled in order.
	/// </summary>
	public static IEnumerable<T> FlattenDistinct<T>(this IEnumerable<T> source, Func<T, IEnumerable<T>> childSelector, bool root = false)
	{
		var list = new List<T>();
		var set = new HashSet<T>();
		foreach(var item in source)
			BFSearch(item, set, list, childSelector, root);
		return list;
	}

	private static void BFSearch<T>(T item, HashSet<T> seen, List<T> found, Func<T, IEnumerable<T>> childSelector, bool root)
	{
		if(seen.Contains(item)) {
			// A repeat of an item already finished is skipped; when root is true, meeting an item
			// again while its own children are still being walked throws.
			if(!root || found.Contains(item))
				return;
			throw new Exception("stuck");
		}
		if(seen.Add(item))
			foreach(var child in childSelector(item))
				BFSearch(child, seen, found, childSelector, root);
		found.Add(item);
	}
}
