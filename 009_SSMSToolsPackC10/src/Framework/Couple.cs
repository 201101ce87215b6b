using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// A feature's long job: a background worker running a work step (with progress, status text and cancellation),
/// then, back on the caller's thread, a completion step that delivers its result. The steps hand data on through
/// the worker (Argument in, Data/e/Script out). Run waits for the work while the UI keeps pumping messages.
/// </summary>
public class Couple : BackgroundWorker
{
	private readonly Func<Couple, bool> work;

	private readonly Func<Couple, bool> complete;

	private Exception failure;

	public Couple()
	{
		this.WorkerReportsProgress = true;
		this.WorkerSupportsCancellation = true;
	}

	public Couple(Func<Couple, bool> work, Func<Couple, bool> complete, object argument)
		: this()
	{
		this.work = work;
		this.complete = complete;
		this.Argument = argument;
		this.DoWork += (sender, args) =>
		{
			try
			{
				this.work(this);
			}
			catch (Exception ex)
			{
				this.failure = ex;
			}
		};
	}

	public object Argument { get; set; }

	public object Data { get; set; }

	public object e { get => Data; set => Data = value; }

	public object Script { get => Data; set => Data = value; }

	public string StatusText { get; set; }

	public string Status { get => StatusText; set => StatusText = value; }

	public string ProgressText { get => StatusText; set => StatusText = value; }

	public int ProgressValue { get; set; }

	public int Progress { get => ProgressValue; set => ProgressValue = value; }

	public new void ReportProgress(int percent)
	{
		this.ProgressValue = percent;
		base.ReportProgress(percent);
	}

	/// <summary>Runs the work step in the background and then the completion step; false when either fails.</summary>
	public bool Run()
	{
		this.RunWorkerAsync();
		while (this.IsBusy)
		{
			System.Windows.Forms.Application.DoEvents();
			Thread.Sleep(5);
		}
		if (this.failure != null)
		{
			throw new InvalidOperationException(this.failure.Message, this.failure);
		}
		return this.complete == null || this.complete(this);
	}
}
