// Stand-in for NetDataLib (the maker's networking library): addressing of contents.
namespace NetDataLib
{
    public enum LayoutKind { LAYOUT_KIND_MULTI_RECIPIENT = 1 }
}
