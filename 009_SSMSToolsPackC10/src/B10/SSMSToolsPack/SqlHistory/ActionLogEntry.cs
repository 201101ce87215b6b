using System;
using System.Drawing;

/// <summary>
/// One executed query of the query history. The history add-in fills it (FileName, Machine, Command,
/// ConnectionInfo, ExecutedBy, ExecutedAt); the XML writer and the SQL batcher read it under their own names,
/// which are these same values.
/// </summary>
public class ActionLogEntry
{
    /// <summary>The query window's caption.</summary>
    public string FileName { get; set; }

    /// <summary>The Windows user who ran the query.</summary>
    public string Machine { get; set; }

    /// <summary>The query text.</summary>
    public string Command { get; set; }

    /// <summary>The colour of the window's connection strip.</summary>
    public Color ConnectionInfo { get; set; }

    /// <summary>The machine and the connection ("MACHINE server (database").</summary>
    public string ExecutedBy { get; set; }

    public DateTime ExecutedAt { get; set; }

    public DateTime ActionTime => ExecutedAt;

    public string InstanceName => ExecutedBy;

    public string DatabaseName => FileName;

    public string Query => Command;

    public string Result => Machine;

    public DateTime a => ExecutedAt;

    public string b => Machine;

    public string c => FileName;

    public string d => ExecutedBy;

    public string e => Command;
}
