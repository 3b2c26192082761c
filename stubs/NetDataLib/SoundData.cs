// Stand-in for NetDataLib (the maker's networking library): a voice station's status, sent with channel updates.
using System;

namespace NetDataLib
{
    [Serializable]
    public class SoundData
    {
        public string mSender;
        public bool mSenderIsManikin;
        public bool mSenderIsManikinWithFirstGenLinkbox;
        public bool mSenderIsManikinWithSecondGenLinkbox;
        public bool mSenderIsVirtualManikin;
        public ChannelStatus[] mChannelStatus;
    }
}
