using System;
using System.Drawing;

/// <summary>
/// One logged query execution: the window's caption (Name), when it started (Created) and ended (Modified), the
/// machine and server (Filter), the Windows user (Description), the query text (Path), the window's handle
/// (SortOrder), the text that keys its row in the current-window list (Position), the window's colour (Tint), and
/// whether it is the end-of-execution record (IsPinned).
/// </summary>
public class FolderEntry
{
    public string Name { get; set; }

    public DateTime Created { get; set; }

    public DateTime Modified { get; set; }

    public string Filter { get; set; }

    public string Description { get; set; }

    public string Path { get; set; }

    public IntPtr SortOrder { get; set; }

    public string Position { get; set; }

    public Color Tint { get; set; }

    public bool IsPinned { get; set; }
}
