using System;
using System.Drawing;

/// <summary>
/// One entry of the SQL history: <c>a</c> execution time, <c>b</c> end time, <c>c</c> window caption, <c>d</c> the query
/// text, <c>e</c> the Windows user, <c>f</c> machine and connection, <c>g</c> the editor's colour, <c>h</c> the window
/// handle, <c>i</c> the row key of the history window, <c>j</c> whether the entry only updates an earlier one.
/// </summary>
public struct C13ActionLogEntry
{
    public DateTime a;
    public DateTime b;
    public string c;
    public string d;
    public string e;
    public string f;
    public Color g;
    public IntPtr h;
    public string i;
    public bool j;
}
