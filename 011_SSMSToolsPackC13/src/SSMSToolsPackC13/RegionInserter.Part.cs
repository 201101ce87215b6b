/// <summary>The rest of RegionInserter: at start it takes the texts that open and close a region (SSMS Tools Pack's
/// T-SQL regions are the comment lines --#region and --#endregion).</summary>
public partial class RegionInserter
{
	public override void Start()
	{
		regionStartText = "--#region";
		regionEndText = "--#endregion";
	}
}
