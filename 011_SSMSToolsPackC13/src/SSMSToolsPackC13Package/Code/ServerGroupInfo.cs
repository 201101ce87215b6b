/*
 * Plain data holder for a group's name, description, parent group, sort order and three flags.
 */
using PostSharp.Aspects;

internal sealed class C13ServerGroupInfo
{
	public string Name;

	public string Description;

	public bool IsExpanded;

	public ServerGroup ParentGroup;

	public int SortOrder;

	public bool IsDefault;

	public bool IsLocked;
}
