// Stand-in for NetDataLib (the maker's networking library): kind of contents; ClientFacade's receive filter is a bit mask
// over these values (bit n passes value n). Parameter data from the simulator server (a packet without
// contents data) counts as CONTENT_TYPE_PARAMETERDATA: open while connected (filter 195), closed by filter 1.
namespace NetDataLib
{
    public enum ContentsType { CONTENT_TYPE_CHAT = 0, CONTENT_TYPE_AUXDATA = 1, CONTENT_TYPE_PARAMETERDATA = 6 }
}
