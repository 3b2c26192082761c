/*
 * Checks a plugin file's signature, reads its certificate data, and tells whether the certificate
 * is known, each by file path.
 */
using Lleap.Common.CertificateManager.Models;

namespace ElteNo.PluginSecurity.Services
{
	public interface IPluginCertificateService
	{
		bool IsSignatureValid(string filePath);
		ICertificateData GetCertificateData(string filePath);
		bool IsCertificateKnown(string filePath);
    }
}
