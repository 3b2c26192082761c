// Stands in for NetClientLib.NetClientManager (outside library): holds the program's one
// connection to the simulator server.
namespace NetClientLib
{
    public static class NetClientManager
    {
        private static INetClient sNetClient;

        public static INetClient sGet()
        {
            if (sNetClient == null)
                sNetClient = NetClient.Default;
            return sNetClient;
        }

        public static void sSet(INetClient netClient)
        {
            sNetClient = netClient;
        }
    }
}
