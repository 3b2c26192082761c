// Stand-in for NetDataLib (the maker's networking library): a packet: sender and contents.
namespace NetDataLib
{
    public class DataPacket
    {
        public string mSenderId;
        public string mSenderIp;
        public ContentsData mContentsData;
    }
}
