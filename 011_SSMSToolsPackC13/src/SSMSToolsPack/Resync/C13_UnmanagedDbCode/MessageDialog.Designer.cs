using System.ComponentModel;
using System.Windows.Forms;

public partial class MessageDialog : Form
	{
		private IContainer components = default;

		private Label messageLabel;

		private Panel buttonPanel;

		private Button okButton;

		private Panel framePanel;

		private Label titleLabel;

		private Panel messagePanel;

		static MessageDialog()
		{
			TraceHookSetFive.Warmup();
		}
	}
