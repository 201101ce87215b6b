using System.ComponentModel;
using System.Windows.Forms;

internal sealed partial class ItemListForm : Form
	{
		private IContainer components = default;

		private Panel borderPanel;

		private ListBox itemsListBox;

		private Button okButton;

		private Button cancelButton;

		private Panel bottomPanel;

		static ItemListForm()
		{
			TraceHookSetFour.Warmup();
		}
	}
