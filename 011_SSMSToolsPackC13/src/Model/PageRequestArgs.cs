using System;

/// <summary>The operator chosen in the plan's operator search and the page (tile) to show it on.</summary>
internal sealed class PageRequestArgs : EventArgs
{
    public PageRequestArgs(string operatorName, int page)
    {
        OperatorName = operatorName;
        Page = page;
    }

    public string OperatorName { get; }

    public int Page { get; }
}
