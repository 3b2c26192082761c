// Stand-in for the AVS2 video-debrief recorder (a host): runs the Recorder on 127.0.0.1 until the
// process is stopped. Usage: mono Avs2Server.exe [port]   (default port 6681)
using System;
using System.Threading;

namespace Avs2Server
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : Recorder.DefaultPort;
            var recorder = new Recorder();
            recorder.Start(port);
            Console.WriteLine("AVS2 stand-in listening on http://127.0.0.1:{0}/avsWebService/ and /SimView/avsWebService/ (Ctrl-C stops)", port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
