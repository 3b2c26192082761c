// Stand-in for the online licensing server that LordaLor's ParameterLock asks for a user's SDK
// parameter keys (ParameterLockURL?id=<user>). It grants nothing: every request is refused
// (403), so no key reaches the client and every locked parameter stays locked.
using System;
using System.Net;
using System.Threading;

namespace LicensingServer
{
    public sealed class LicensingServer : IDisposable
    {
        private readonly HttpListener mListener = new HttpListener();
        private int mRequestCount;

        /// <summary>Listens on http://host:port/.</summary>
        public LicensingServer(string host, int port)
        {
            mListener.Prefixes.Add("http://" + host + ":" + port + "/");
        }

        public int RequestCount { get { return mRequestCount; } }

        public void Start()
        {
            mListener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (mListener.IsListening)
            {
                try
                {
                    HttpListenerContext context = mListener.GetContext();
                    Interlocked.Increment(ref mRequestCount);
                    context.Response.StatusCode = 403;
                    context.Response.Close();
                }
                catch (Exception)
                {
                    return;
                }
            }
        }

        public void Dispose()
        {
            mListener.Close();
        }

        /// <summary>LicensingServer.exe [port]: serves on 127.0.0.1 until Enter is pressed.</summary>
        public static void Main(string[] args)
        {
            using (LicensingServer server = new LicensingServer("127.0.0.1", args.Length > 0 ? int.Parse(args[0]) : 15090))
            {
                server.Start();
                Console.WriteLine("Licensing server stand-in refusing every request; Enter stops it.");
                Console.ReadLine();
            }
        }
    }
}
