using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

/// <summary>A local "SQL Server" that accepts each connection and closes it at once, counting them: no SQL Server
/// answers here, so a job that opens a connection to the query window's server stops there (without the 30 s connect
/// timeout), and the count shows that it got that far.</summary>
internal sealed class LocalServer : IDisposable
{
    private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

    private int connections;

    public LocalServer()
    {
        listener.Start();
        Task.Run(() =>
        {
            try
            {
                while (true)
                {
                    listener.AcceptTcpClient().Close();
                    Interlocked.Increment(ref connections);
                }
            }
            catch (Exception)
            {
            }
        });
    }

    /// <summary>The server's name as a connection names it.</summary>
    public string Name => "127.0.0.1," + ((IPEndPoint)listener.LocalEndpoint).Port;

    public int Connections => Volatile.Read(ref connections);

    public void Dispose() => listener.Stop();
}
