/*
 * A BackgroundWorker that always has progress reporting on and remembers the last reported
 * percentage. Title, detail text and a tag travel with the worker for whoever displays the work.
 * Percent can also be set directly, but the next progress report overwrites it.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
[ComVisible(false)]
public class ProgressWorker : BackgroundWorker
{
  private object tag;

  private string title;

  private string detail;

  private int percent;

  public ProgressWorker()
  {
    this.percent = IntConstants.fj(0);
    this.title = "";
    this.detail = "";
    base.WorkerReportsProgress = true;
    // This subscription keeps Percent in step with every ReportProgress call.
    base.ProgressChanged += this.OnProgressChanged;
  }

  private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
  {
    this.percent = e.ProgressPercentage;
  }

  public object Tag
  {
    get
    {
      return this.tag;
    }
    set
    {
      this.tag = value;
    }
  }

  public string Title
  {
    get
    {
      return this.title;
    }
    set
    {
      this.title = value;
    }
  }

  public string Detail
  {
    get
    {
      return this.detail;
    }
    set
    {
      this.detail = value;
    }
  }

  public int Percent
  {
    get
    {
      return this.percent;
    }
    set
    {
      this.percent = value;
    }
  }
}
