/*
 * Gives static access to one plugin repository, one protected storage service and one certificate
 * service. Each property creates its concrete service the first time it is read and returns that
 * same instance afterwards. All callers in the process therefore share these objects.
 * PluginRepository reaches the encrypted file through PluginProtectedStorageService here. The
 * fields are private and have no setters, so the instances cannot be replaced from outside.
 */
using ElteNo.PluginSecurity.Services;

namespace ElteNo.PluginSecurity
{
    public static class CommonPluginServicesProvider
    {
        private static IPluginRepository pluginRepository;
        public static IPluginRepository PluginRepository
        {
            get
            {
                if(pluginRepository == null)
                {
                    pluginRepository = new PluginRepository();
                }

                return pluginRepository;
            }
        }

        private static IPluginProtectedStorageService pluginProtectedStorageService;
        public static IPluginProtectedStorageService PluginProtectedStorageService
        {
            get
            {
                if (pluginProtectedStorageService == null)
                {
                    pluginProtectedStorageService = new PluginProtectedStorageService();
                }

                return pluginProtectedStorageService;
            }
        }

        private static IPluginCertificateService pluginCertificateService;
        public static IPluginCertificateService PluginCertificateService
        {
            get
            {
                if (pluginCertificateService == null)
                {
                    pluginCertificateService = new PluginCertificateService();
                }

                return pluginCertificateService;
            }
        }
    }
}
