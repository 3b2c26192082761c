using System;

namespace ElteNo.PluginSecurity.Models
{
    /// <summary>
    /// Class that provides information for a plugin
    /// </summary>
    public class PluginDetailedInfo: IEquatable<PluginDetailedInfo>
    {
        /// <summary>
        /// Checks matching of the most essential data
        /// </summary>
        public bool Equals(PluginDetailedInfo other)
        {
            // A null argument is never equal.
            if (other == null) return false;

            // Id, SelectedPluginActionType, IsInstalled and the loading flags are not compared.
            // Two records for the same file with different ids or pending actions count as equal.
            return 
                this.HashString == other.HashString &&
                this.FileName == other.FileName &&
                this.Description == other.Description &&
                this.VersionData == other.VersionData &&
                this.PluginPath == other.PluginPath &&
                //new Equals for PluginCertificateProviderData objects
                this.CertificateProviderData.Equals(other.CertificateProviderData);
        }

        public override bool Equals(object obj)
        {
            // Routes object equality through the typed comparison above, so both overloads agree.
            return obj is PluginDetailedInfo info &&
                   Equals(info);
        }

        public override int GetHashCode()
        {
            // Certificate data is left out of the hash. Equal objects still share these five
            // values, so the hash stays consistent with Equals.
            return (HashString, FileName, Description, VersionData, PluginPath).GetHashCode();
        }

        /// <summary>
        /// Name of base file name (without extension) representing the plugin
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// Description of plugin
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Version of plugin
        /// </summary>
        public string VersionData { get; set; }
        /// <summary>
        /// Id of plugin
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Gets or sets the selected plugin actions type
        /// </summary>
        public PluginActionTypeEnum SelectedPluginActionType { get; set; } = PluginActionTypeEnum.None;
        /// <summary>
        /// Path for executing assembly representing the plugin
        /// </summary>
        public string PluginPath { get; set; }
        /// <summary>
        /// Determines whether instance should be created during assembly -> IPlugin search,
        /// even if it has not been loaded yet during load plugins method
        /// </summary>
        public bool AllowedLoadFailure { get; set; }
        /// <summary>
        /// Determines whether plugin specified 
        /// exact the same name as IPlugin implemented interface. If this property
        /// was specified, only plugin with same name as our specified IPlugin implemented 
        /// interface will be created, otherwise if specified plugin implements multiple IPlugins,
        /// multiple instance can be created.
        /// </summary>
        public bool IsPluginFileName { get; set; }
        /// <summary>
        /// Determines whether instance of IPlugin should be created during IPlugin search
        /// </summary>
        public bool ShouldCreateInstance { get; set; } = true;
        /// <summary>
        /// Hash sign is used to identify the selected plugin
        /// </summary>
        public string HashString { get; set; }
        /// <summary>
        /// Determines whether plugin was installed but not loaded
        /// </summary>
        public bool IsInstalled { get; set; }

        /// <summary>
        /// Stores data about the provider who certificate IPlugin assembly provider certificate data.
        /// </summary>
        public PluginCertificateProviderData CertificateProviderData { get; set; } = new PluginCertificateProviderData();
    }
}
