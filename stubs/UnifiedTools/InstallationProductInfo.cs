// Stands in for UnifiedTools.InstallationProductInfo (outside library): an installed product.
namespace UnifiedTools
{
    public class InstallationProductInfo
    {
        public bool Installed;
        public string InstallPath = "";
    }
}
