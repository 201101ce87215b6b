/// <summary>
/// KeyAmount that also carries label and unit text, both set only in the constructor; its amount is
/// rounded by the base class.
/// </summary>
public class LabeledAmount : KeyAmount
{
	#region Properties

	public string Label { get; private set; }

	public string Unit { get; private set; }

	#endregion

	#region Constructor

	public LabeledAmount( long Key, double Amount, string Label, string Unit ) : base( Key, Amount )
	{
		this.Label = Label;

		this.Unit = Unit;
	}

	#endregion
}
