// Stand-in for NetDataLib (the maker's networking library): a service announced on a transportation link.
namespace NetDataLib
{
    public class ServiceData
    {
        public string mName;
        public ContentsType mContentsType;
        public FormatterType[] mFormatterTypeList;
    }
}
