namespace ElteNo.PluginSecurity.Models
{
    /// <summary>
    /// Represents certificate provider data associated with a plugin
    /// </summary>
    public class PluginCertificateProviderData
    {
        /// <summary>
        /// Plugin's provider name extracted from signature data
        /// </summary>
        public string ProviderName { get; set; }
        /// <summary>
        /// Plugin is whether signed
        /// </summary>
        private bool _isSigned;
        /// <summary>
        /// Whether the certificate is known
        /// </summary>
        public bool IsCertificateKnown { get; set; }
        /// <summary>
        /// Whether the signature is valid
        /// </summary>
        public bool IsSignatureValid { get; set; }
        /// <summary>
        /// Certificate thumbprint used for signature
        /// </summary>
        public string CertificateThumbprint { get; set; }
        /// <summary>
        /// Plugin was signed
        /// </summary>
        public bool IsSigned
        {
            get
            {
                return _isSigned;
            }
            set
            {
                _isSigned = value;
                // Setting false wipes every signature detail, so an unsigned record never keeps a
                // stale provider, thumbprint or validity flag. Setting true leaves those values as
                // they are.
                if (!_isSigned)
                {
                    IsCertificateKnown = false;
                    IsSignatureValid = false;
                    CertificateThumbprint = null;
                    ProviderName = null;
                }
            }
        }
        /// <summary>
        /// Checks if data objects are equal
        /// </summary>
        /// <param name="obj">data to check</param>
        /// <returns>if objects are equal</returns>
        public override bool Equals(object obj)
        {
            // Any other type, including null, is unequal.
            if (!(obj is PluginCertificateProviderData data))
                return false;

            // All five values are compared. GetHashCode below hashes the same five, so equal
            // objects always share a hash.
            return 
                ProviderName == data.ProviderName && 
                IsSigned == data.IsSigned && 
                IsCertificateKnown == data.IsCertificateKnown && 
                IsSignatureValid == data.IsSignatureValid && 
                CertificateThumbprint == data.CertificateThumbprint;
        }

        /// <summary>
        /// Gets hash code of object
        /// </summary>
        /// <returns>the hash code</returns>
        public override int GetHashCode()
        {
            return (ProviderName, IsSigned, IsCertificateKnown, IsSignatureValid, CertificateThumbprint).GetHashCode();
        }
    }
}
