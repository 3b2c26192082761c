// Stand-in for NetDataLib (the maker's networking library): kinds of voice channel.
namespace NetDataLib
{
    public enum ChannelType { UNAVAILABLE = 0, PRIVATE, LINKBOX, AUDIO_ROUTING, VIRTUAL }
}
