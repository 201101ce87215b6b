using System;
using System.Diagnostics;

namespace SqlPackageBase
{
    /// <summary>
    /// Where the packs report an exception they caught: the trace listeners.
    /// </summary>
    internal static class ExceptionHandling
    {
        public static void LogException(Exception exception)
        {
            Trace.WriteLine("SSMS Tools Pack: " + exception);
        }
    }
}
