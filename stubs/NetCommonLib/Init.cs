// Stands in for NetCommonLib.Init (outside library): start-up of the network libraries, called once
// on the program's init thread before any connection is made.
namespace NetCommonLib
{
    public static class Init
    {
        public static bool IsInitialized { get; private set; }

        public static void init()
        {
            IsInitialized = true;
        }
    }
}
