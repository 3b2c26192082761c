// Stand-in for NetDataLib (the maker's networking library): description of a transportation link.
namespace NetDataLib
{
    public class LinkData
    {
        public string mName;
        public string[] mUriList;
    }
}
