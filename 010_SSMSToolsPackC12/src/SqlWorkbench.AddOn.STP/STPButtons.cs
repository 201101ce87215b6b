using System;
using System.Windows.Forms;
using System.Drawing;

    #region button definition

	internal sealed class ToolbarItem {
		public ToolbarItem(string s, bool enab, bool visible, int dock, Color border, string label, Color bgc) {
			// the raw value as given
			this.RawValue = s;
			// split off the first word and set both parts to uppercase (the first keeps its case when it is a regular expression)
			var split = s.Split(new[] { " "}, StringSplitOptions.None);
			this.Code = enab ? split[0] : split[0].ToUpper();
			this.Suffix = (split.Length > 1 ? split[1] : "").ToUpper();
			// where to dock
			this.Dock = (DockStyle)dock;
			// button enabled state
			this.IsEnabled = enab;
			// button background color
			this.BackColor = bgc;
			// button visibility
			this.IsVisible = visible;
			// button border color
			this.BorderColor = border;
			// optional text overlay
			this.Label = label;
		}
		public string RawValue;
		public string Code;
		public string Suffix;
		public bool IsEnabled;
		public bool IsVisible;
		public DockStyle Dock;
		public Color BorderColor;
		public string Label;
		public Color BackColor;
		#endregion
	}
