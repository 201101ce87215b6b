using EnvDTE;

/// <summary>
/// The active query window and its results as the grid commands read them: a() takes up the active window's
/// results, c.f.c are its results grids.
/// </summary>
internal sealed class ActiveDocumentProvider
{
	internal static ActiveDocumentProvider Instance { get; } = new ActiveDocumentProvider();

	internal static ActiveDocumentProvider z => Instance;

	internal ResultsPane c => C10Host.Current.ResultsView;

	internal void a()
	{
		C10Host.Current.ResultsView.Refresh();
	}

	public Window GetActiveWindow()
	{
		return C10Host.Current.Dte.ActiveWindow;
	}
}
