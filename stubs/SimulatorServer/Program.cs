// Simulator server stand-in (the real simulator server is a host that cannot be had here).
// Usage: mono SimulatorServer.exe [address]   (address defaults to 127.0.0.1)
// Serves the manikin service on http://address:15020 and net.tcp://address:15021 and the file
// transfer service on http://address:15023, and answers alive data requests on udp port 15024, until Ctrl+C.
using System;
using System.Threading;

namespace SimulatorServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "127.0.0.1";
            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            using (SimulatorHost host = new SimulatorHost(address))
            {
                host.Start();
                Console.WriteLine("Simulator server stand-in listening on " + host.ManikinServiceAddress);
                Console.WriteLine("File transfer on " + host.FileTransferServiceAddress + "; Ctrl+C stops.");
                stop.WaitOne();
            }
            return 0;
        }
    }
}
