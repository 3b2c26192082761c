using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace TestShared
{
    /// <summary>
    /// Test helper: the simulator's ports (15020, 15021, 15023) are fixed by the proxy, and the test
    /// assemblies run side by side. A test that hosts them holds this lock, a listening socket on
    /// 127.0.0.1:15019 that only one process can have at a time.
    /// </summary>
    public sealed class SimulatorPortsLock : IDisposable
    {
        private readonly TcpListener mListener = new TcpListener(IPAddress.Loopback, 15019);

        public SimulatorPortsLock()
        {
            DateTime giveUp = DateTime.Now.AddMinutes(10);
            while (true)
            {
                try
                {
                    mListener.Start();
                    return;
                }
                catch (SocketException) when (DateTime.Now < giveUp)
                {
                    Thread.Sleep(200);
                }
            }
        }

        public void Dispose()
        {
            mListener.Stop();
        }
    }
}
