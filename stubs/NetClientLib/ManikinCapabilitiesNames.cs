// Stands in for NetClientLib.ManikinCapabilitiesNames (outside library): how capability parameter
// names are composed ("name$qualifier").
namespace NetClientLib
{
    public static class ManikinCapabilitiesNames
    {
        public const string PARAMETER_SEPARATOR = "$";
    }
}
