// Stand-in for NetDataLib (the maker's networking library): kind of contents; ClientFacade's receive filter is a bit mask
// over these values (bit n passes value n).
namespace NetDataLib
{
    public enum ContentsType { CONTENT_TYPE_CHAT = 0, CONTENT_TYPE_AUXDATA = 1 }
}
