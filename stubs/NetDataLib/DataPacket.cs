// Stand-in for NetDataLib (outside library): a packet. Parameter data sent by the server carries
// the new values of some parameters of one parameter list (names and values side by side, values
// as text); a voice packet carries its sender and contents.
using System;

namespace NetDataLib
{
    [Serializable]
    public class DataPacket
    {
        public string mParameterListName = "";
        public string[] mParameterNames = new string[0];
        public string[] mValues = new string[0];
        public string mSenderId;
        public string mSenderIp;
        public ContentsData mContentsData;
    }
}
