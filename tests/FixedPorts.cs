using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace TestSupport
{
    /// <summary>
    /// Held by a test while it serves on the simulator server's fixed ports (15020, 15021, 15023),
    /// so test assemblies run side by side (dotnet test on the solution) take turns. The lock is
    /// a listener on 127.0.0.1:15029, which only one process can hold at a time.
    /// </summary>
    public sealed class FixedPorts : IDisposable
    {
        private readonly TcpListener mLock = new TcpListener(IPAddress.Loopback, 15029);

        public FixedPorts()
        {
            DateTime end = DateTime.Now.AddMinutes(3);
            while (true)
            {
                try
                {
                    mLock.Start();
                    WaitForPortsFreed();
                    return;
                }
                catch (SocketException)
                {
                    if (DateTime.Now > end)
                        throw;
                    Thread.Sleep(100);
                }
            }
        }

        // The previous holder's services may still be closing their sockets when it lets go.
        private static void WaitForPortsFreed()
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            foreach (int port in new[] { 15020, 15021, 15023 })
            {
                while (true)
                {
                    TcpListener probe = new TcpListener(IPAddress.Any, port);
                    try
                    {
                        probe.Start();
                        probe.Stop();
                        break;
                    }
                    catch (SocketException)
                    {
                        if (DateTime.Now > end)
                            break;
                        Thread.Sleep(100);
                    }
                }
            }
        }

        public void Dispose()
        {
            mLock.Stop();
        }
    }
}
