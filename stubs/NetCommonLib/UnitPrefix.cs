// Stands in for NetCommonLib.UnitPrefix (outside library): decimal prefixes; the value is the
// power of ten.
namespace NetCommonLib
{
    public enum UnitPrefix
    {
        UNIT_NANO = -9,
        UNIT_MICRO = -6,
        UNIT_MILLI = -3,
        UNIT_NONE = 0,
        UNIT_KILO = 3,
    }
}
