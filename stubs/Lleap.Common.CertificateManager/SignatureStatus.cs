// Stands in for Lleap.Common.CertificateManager (outside library): outcome of checking a file's
// Authenticode signature.
namespace Lleap.Common.CertificateManager
{
    public enum SignatureStatus
    {
        CERT_VALID,
        CERT_NOT_SIGNED,
        CERT_UNTRUSTED_ROOT,
        CERT_CHAIN_INVALID
    }
}
