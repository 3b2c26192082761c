// Stand-in for NetDataLib (outside library): serialization used by a data job (sent as int).
namespace NetDataLib
{
    public enum FormatterType
    {
        FORMATTER_TYPE_UNKNOWN = 0,
        BINARY = 1,
        REMOTING = 2,
    }
}
