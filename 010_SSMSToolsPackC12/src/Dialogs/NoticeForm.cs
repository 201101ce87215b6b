using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Tells that the licence does not cover the running major version and how many days are left to upgrade;
/// offers the licence dialog.
/// </summary>
public class NoticeForm : Form
{
    public NoticeForm(int runningMajorVersion, int licensedMajorVersion, int daysLeft, C12LicenseChecker checker)
    {
        Text = "SSMS Tools Pack - Licence";
        ClientSize = new Size(420, 130);
        StartPosition = FormStartPosition.CenterParent;
        string message = "Your licence is for version " + licensedMajorVersion + "; version " + runningMajorVersion + " is running. " +
                         (daysLeft > 0 ? daysLeft + " day(s) are left to get a licence for it." : "Get a licence for it to go on using it.");
        Label text = new Label { Name = "noticeLabel", Text = message, Dock = DockStyle.Fill, Padding = new Padding(10) };
        Button licence = new Button { Name = "licenseButton", Text = "Licence...", Location = new Point(250, 100) };
        licence.Click += (sender, e) =>
        {
            using (LicenseForm form = new LicenseForm(checker))
            {
                form.ShowDialog(this);
            }
        };
        Button close = new Button { Name = "closeButton", Text = "Close", DialogResult = DialogResult.Cancel, Location = new Point(335, 100) };
        Controls.Add(licence);
        Controls.Add(close);
        Controls.Add(text);
        CancelButton = close;
    }
}
