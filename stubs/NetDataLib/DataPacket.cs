// Stand-in for NetDataLib (outside library): a packet of parameter data sent by the server.
using System;

namespace NetDataLib
{
    [Serializable]
    public class DataPacket
    {
    }
}
