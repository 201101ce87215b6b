/// <summary>
/// Marks an Object Explorer node that stands for a database object (validated when custom folders are built).
/// </summary>
interface IDatabaseNode
{
}
