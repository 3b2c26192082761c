// Stand-in for NetDataLib (outside library): what the simulator server answered when it was told
// which debriefing system to use.
namespace NetDataLib
{
    public class DebriefState
    {
        public bool isConnected;
        public string statusAsString = "";
    }
}
