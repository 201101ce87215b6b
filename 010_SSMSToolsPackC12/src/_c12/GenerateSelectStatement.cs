using SSMSToolsPackB;
using SSMSToolsPackB.Diagnostics;
using PostSharp.Aspects;
using System.Reflection;
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Cryptography;

[TracingAndExceptionHandling]
internal sealed partial class AboutDialog : Form
{
  public AboutDialog()
  {
    // Must run first: it creates the labels, and the version is appended to the designer text.
    InitializeComponent();
    //  Set version.
    this.lblVersion.Text += GetVersion();
    //  Display copyright.
    this.lblTitle.Text = GetCopyright();
    //  Company.
    this.lblCompany.Text = GetCompany();
  }

  public string GetVersion()
  {
    return Assembly.GetExecutingAssembly().GetName().Version.ToString(ConstantLookup.GetInt(8));
  }

  public string GetCopyright()
  {
    object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
    // A missing attribute yields an empty label instead of indexing an empty array.
    if (attributes.Length == 0)
    {
      return "";
    }
    return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
  }

  public string GetCompany()
  {
    object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
    if (attributes.Length == 0)
    {
      return "";
    }
    return ((AssemblyCompanyAttribute)attributes[0]).Company;
  }

  // Opens the link shown in the clicked label.
  private void LinkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
  {
    // Starts whatever the company attribute holds, since the constructor copies it into this
    // label.
    System.Diagnostics.Process.Start((sender as Control).Text);
  }
}
