// Stand-in for NetDataLib (outside library): a packet of parameter data sent by the server: the
// new values of some parameters of one parameter list (names and values side by side, values as
// text).
using System;

namespace NetDataLib
{
    [Serializable]
    public class DataPacket
    {
        public string mParameterListName = "";
        public string[] mParameterNames = new string[0];
        public string[] mValues = new string[0];
    }
}
