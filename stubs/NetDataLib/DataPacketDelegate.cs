// Stand-in for NetDataLib (outside library): receiver of data packets of a receive job.
namespace NetDataLib
{
    public delegate long DataPacketDelegate(DataPacket aPacket);
}
