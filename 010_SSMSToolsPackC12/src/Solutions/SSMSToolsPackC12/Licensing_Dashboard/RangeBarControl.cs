/*
 * Draws a horizontal range bar and places two markers on it, one for Counts and one for
 * metrics.Tag. The bar's ends are the Item and Tag read through the CountTable<double> cast. Every
 * figure is labelled with one shared format. Nothing else moves the markers, so UpdateRange must
 * run again whenever the metrics change.
 */
using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

public partial class RangeBarControl : UserControl
{
    public RangeBarControl()
    {
        this.InitializeComponent();
        this.Dock = DockStyle.Fill;
    }

    public void UpdateRange(Metrics metrics)
    {
        this.barPanel.BackColor = Color.FromArgb(ConstantLookup.GetInt(494));
        this.maxLabel.Text = StringTable.GetString(61777) + ((CountTable<double>)metrics).Tag.ToString(StringTable.GetString(61791));
        // Set after the text, so the label's new auto-sized width keeps it right-aligned.
        this.maxLabel.Left = containerPanel.Width - this.maxLabel.Width - ConstantLookup.GetInt(7);
        this.reservedLabel.Text = StringTable.GetString(61786) + metrics.Reserved.ToString(StringTable.GetString(61791));
        this.itemLabel.Text = StringTable.GetString(61801) + metrics.Item.ToString(StringTable.GetString(61791));
        this.currentLabel.Text = StringTable.GetString(61810) + metrics.Counts.ToString(StringTable.GetString(61791));
        this.limitLabel.Text = StringTable.GetString(61816) + metrics.Tag.ToString(StringTable.GetString(61791));
        this.minLabel.Text = StringTable.GetString(61699) + ((CountTable<double>)metrics).Item.ToString(StringTable.GetString(61791));
        
        // This is the fraction of the range reached. With Item 0, Tag 100 and Counts 25 it is
        // 0.25, so a 400-pixel bar puts the marker 100 pixels past the bar's left edge.
        double _Ratio = (metrics.Counts - ((CountTable<double>)metrics).Item) / (((CountTable<double>)metrics).Tag - ((CountTable<double>)metrics).Item);
        // A zero-width range, where Tag equals Item, gives NaN or infinity, which is replaced by a
        // fixed fallback ratio.
        if (double.IsNaN(_Ratio) || double.IsInfinity(_Ratio)) _Ratio = ConstantLookup.GetDouble(2);
        this.currentMarker.Left = this.barPanel.Left + Convert.ToInt32(_Ratio * this.barPanel.Width);
        if (_Ratio > ConstantLookup.GetDouble(14)) this.currentMarker.Left -= this.barPanel.Left;
        // The label flips to the marker's left when it would overflow: in a 439-wide container, a
        // 100-wide label beside a marker at 350 goes to 250.
        if (this.currentMarker.Left > this.containerPanel.Width - this.currentLabel.Width)
        {
            this.currentLabel.Left = this.currentMarker.Left - this.currentLabel.Width;
        }
        else
        {
            this.currentLabel.Left = this.currentMarker.Right;
        }
        
        // The limit marker is placed the same way, using metrics.Tag instead of Counts.
        _Ratio = (metrics.Tag - ((CountTable<double>)metrics).Item) / (((CountTable<double>)metrics).Tag - ((CountTable<double>)metrics).Item);
        if (double.IsNaN(_Ratio) || double.IsInfinity(_Ratio)) _Ratio = ConstantLookup.GetDouble(2);
        this.limitMarker.Left = this.barPanel.Left + Convert.ToInt32(_Ratio * this.barPanel.Width);
        if (_Ratio > ConstantLookup.GetDouble(14)) this.limitMarker.Left -= this.barPanel.Left;
        if (this.limitMarker.Left > this.containerPanel.Width - this.limitLabel.Width)
        {
            this.limitLabel.Left = this.limitMarker.Left - this.limitLabel.Width;
        }
        else
        {
            this.limitLabel.Left = this.limitMarker.Right;
        }
    }
}
