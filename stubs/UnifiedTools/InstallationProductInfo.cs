// Stands in for UnifiedTools.InstallationProductInfo (outside library): what InstallationManager
// found out about one product.
namespace UnifiedTools
{
    public class InstallationProductInfo
    {
        public InstallationProductInfo(string productName, string installPath, string version, bool installed)
        {
            ProductName = productName;
            InstallPath = installPath;
            Version = version;
            Installed = installed;
        }

        public string ProductName { get; }
        public string InstallPath { get; }
        public string Version { get; }
        public bool Installed { get; }
    }
}
