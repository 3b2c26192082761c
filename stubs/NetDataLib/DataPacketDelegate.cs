// Stand-in for NetDataLib (the maker's networking library): handler of a received packet.
namespace NetDataLib
{
    public delegate long DataPacketDelegate(DataPacket aPacket);
}
