// Stand-in for NetDataLib (the maker's networking library): formatters a service offers or a job uses.
namespace NetDataLib
{
    public enum FormatterType { FORMATTER_TYPE_UNKNOWN = 0, FORMATTER_TYPE_SPEEX, FORMATTER_TYPE_OPUS, FORMATTER_TYPE_TEXT }
}
