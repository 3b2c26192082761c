// Stand-in for NetDataLib (outside library): serialization used by a data job (sent to the server
// as int) and the formatters a voice service offers.
namespace NetDataLib
{
    public enum FormatterType
    {
        FORMATTER_TYPE_UNKNOWN = 0,
        BINARY = 1,
        REMOTING = 2,
        FORMATTER_TYPE_SPEEX = 3,
        FORMATTER_TYPE_OPUS = 4,
        FORMATTER_TYPE_TEXT = 5,
    }
}
