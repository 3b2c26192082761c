// Stands in for SapsCommonResources.AssemblyInfoEnum (outside library): which assembly attribute to read.
namespace SapsCommonResources
{
    public enum AssemblyInfoEnum
    {
        ApplicationName,
        ProductName,
        Product,
        FileDescription,
        Build,
        BuildDate
    }
}
