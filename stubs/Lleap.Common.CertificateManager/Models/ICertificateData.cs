// Stands in for Lleap.Common.CertificateManager (outside library): the signer certificate of a file.
using System.Security.Cryptography.X509Certificates;

namespace Lleap.Common.CertificateManager.Models
{
    public interface ICertificateData
    {
        X509Certificate2 Certificate { get; }
    }
}
