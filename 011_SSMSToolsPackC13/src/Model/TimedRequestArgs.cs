using System;

/// <summary>A click on a plan operator tile: its position, the number of tiles, and whether it was a double click.</summary>
internal sealed class TimedRequestArgs : EventArgs
{
    public TimedRequestArgs(long position, int count)
        : this(position, count, false)
    {
    }

    public TimedRequestArgs(long position, int count, bool open)
    {
        Position = position;
        Count = count;
        Open = open;
    }

    public long Position { get; }

    public int Count { get; }

    public bool Open { get; }
}
