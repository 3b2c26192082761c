// Stands in for SapsCommonResources.AssemblyInfo (outside library): reads the running program's
// assembly attributes (name, product, description, version, build date).
using System;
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
                case AssemblyInfoEnum.FileDescription:
                    var title = assembly.GetCustomAttribute<AssemblyTitleAttribute>();
                    return title != null ? title.Title : assembly.GetName().Name;
                case AssemblyInfoEnum.Build:
                    return assembly.GetName().Version.ToString();
                case AssemblyInfoEnum.BuildDate:
                    return File.GetLastWriteTime(assembly.Location).ToString("yyyy-MM-dd");
                default:
                    return assembly.GetName().Name;
            }
        }
    }
}
