using System;

/// <summary>
/// One SQL history record: an executed statement (<see cref="j"/> false) or a time pulse (<see cref="j"/> true).
/// </summary>
public class SqlHistoryEntry
{
	// Triggered at.
	public DateTime a;

	// Pulse time (pulse records only).
	public DateTime b;

	// Connection string.
	public string c;

	// Description.
	public string d;

	// SQL statement.
	public string e;

	// User name.
	public string f;

	// File the entry goes to (server name).
	public string h;

	// Pulse record.
	public bool j;
}
