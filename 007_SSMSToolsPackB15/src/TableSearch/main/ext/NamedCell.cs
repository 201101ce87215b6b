/// <summary>
/// Adds a name and a description to GridPosition. The index and ratio go to the base constructor,
/// and the name and description can only be set at construction.
/// </summary>
public class NamedCell : GridPosition
{
	private string name;

	private string description;

	public NamedCell(long index, double ratio, string name, string description) : base(index, ratio)
	{
		this.Name = name;
		this.Description = description;
	}

	public string Name
	{
		get
		{
			return this.name;
		}
		private set
		{
			this.name = value;
		}
	}

	public string Description
	{
		get
		{
			return this.description;
		}
		private set
		{
			this.description = value;
		}
	}
}
