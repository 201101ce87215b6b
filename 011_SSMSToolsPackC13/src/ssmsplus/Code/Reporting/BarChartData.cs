/*
 * Event arguments holding a zoom factor and step, fixed at construction.
 */
using System;

[PostSharpLogAspect]
internal sealed class ZoomChangedArgs : EventArgs
{
    double _zoom;
    int _step;

    internal ZoomChangedArgs(double zoom, int step)
    {
        // Rounds to four decimals, so 1.23456 becomes 1.2346.
        this.Zoom = Math.Round(zoom, 4);
        this.Step = step;
    }

    internal double Zoom
    {
        get { return _zoom; }
        private set { _zoom = value; }
    }
    internal int Step
    {
        get { return _step; }
        private set { _step = value; }
    }
}
