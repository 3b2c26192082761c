// Stands in for NetLicenses.Package (outside licence library): the licence packages the
// program asks for.
namespace NetLicenses
{
    public enum Package
    {
        IA_BASIC,
        IA_FULL,
    }
}
