// Stand-in for NetDataLib (the maker's networking library): codec of a link-box audio packet.
namespace NetDataLib
{
    public enum SimCodec : byte { SPEEX = 1, OPUS = 2 }
}
