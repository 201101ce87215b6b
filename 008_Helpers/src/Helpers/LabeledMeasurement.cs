/*
 * Adds a label and a key string to a Measurement; both are set only in the constructor and are
 * read-only from outside.
 */
using Microsoft.SqlServer.Management.UI.Grid;

public class LabeledMeasurement : Measurement
{
    private string label;
    public string Label {
        get => this.label;
        private set => this.label = value;
    }
    private string key;
    public string Key {
        get => this.key;
        private set => this.key = value;
    }

    /// <summary>
    /// Offset and ratio go to the base constructor, which rounds the ratio.
    /// </summary>
    public LabeledMeasurement(long offset, double ratio, string label, string key) : base(offset, ratio)
    {
        this.Label = label;

        this.Key = key;
    }
}
