// Stands in for NetClientLib.NetClientProxy (outside library): older way to reach the program's
// connection to the simulator server.
namespace NetClientLib
{
    public class NetClientProxy
    {
        private static readonly NetClientProxy sInstance = new NetClientProxy();

        public static NetClientProxy get()
        {
            return sInstance;
        }

        public INetClient getNetClient()
        {
            return NetClientManager.sGet();
        }
    }
}
