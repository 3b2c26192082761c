// Stands in for SapsCommonResources.AssemblyInfo (outside library): facts of the running program's
// assembly (the entry assembly, else this one): product name, version and the date its file was built.
using System.IO;
using System.Reflection;

namespace SapsCommonResources
{
    public static class AssemblyInfo
    {
        public static string GetAssemblyInfo(AssemblyInfoEnum info)
        {
            Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            switch (info)
            {
                case AssemblyInfoEnum.ProductName:
                case AssemblyInfoEnum.Product:
                    var product = assembly.GetCustomAttribute<AssemblyProductAttribute>();
                    return product != null ? product.Product : assembly.GetName().Name;
                case AssemblyInfoEnum.Build:
                    return assembly.GetName().Version.ToString();
                default:
                    return File.GetLastWriteTime(assembly.Location).ToString("yyyy-MM-dd");
            }
        }
    }
}
