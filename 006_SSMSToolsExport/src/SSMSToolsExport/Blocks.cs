/*
 * Extends a measurement with two read-only strings, Caption and Unit, set in the constructor; the
 * base constructor rounds the value to five decimals.
 */
using Microsoft.SqlServer.Management.UI.Grid;

public class LabeledMeasurement : Measurement
{
	private string _gridData;

	private string _gridInfoMessages;

	public LabeledMeasurement(long p_rowIndex, double p_gridCellValue, string p_gridData, string p_infoMessages)
		: base(p_rowIndex, p_gridCellValue)
	{
		Caption = p_gridData;
		Unit = p_infoMessages;
	}

	public string Caption
	{
		get => _gridData;
		private set => _gridData = value;
	}

	public string Unit
	{
		get => _gridInfoMessages;
		private set => _gridInfoMessages = value;
	}
}
