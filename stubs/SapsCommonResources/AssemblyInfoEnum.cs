// Stands in for SapsCommonResources.AssemblyInfoEnum (outside library): which fact of the program's
// assembly AssemblyInfo.GetAssemblyInfo gives.
namespace SapsCommonResources
{
    public enum AssemblyInfoEnum
    {
        ProductName,
        Product,
        Build,
        BuildDate,
    }
}
