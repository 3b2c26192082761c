// Stands in for Lleap.Common.CertificateManager (outside library): reads the Authenticode signer
// certificate of a file and checks its chain and whether its publisher is trusted on this machine.
// The stand-in checks the certificate, not the file digest.
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Lleap.Common.CertificateManager.Models;

namespace Lleap.Common.CertificateManager
{
    public static class CertificateManager
    {
        private class CertificateData : ICertificateData
        {
            public X509Certificate2 Certificate { get; set; }
        }

        public static SignatureStatus Verify(string filePath)
        {
            X509Certificate2 certificate = ReadSigner(filePath);
            if (certificate == null)
            {
                return SignatureStatus.CERT_NOT_SIGNED;
            }
            using (var chain = new X509Chain())
            {
                chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                if (chain.Build(certificate))
                {
                    return SignatureStatus.CERT_VALID;
                }
                bool untrusted = chain.ChainStatus.Any(s => s.Status == X509ChainStatusFlags.UntrustedRoot || s.Status == X509ChainStatusFlags.PartialChain);
                return untrusted ? SignatureStatus.CERT_UNTRUSTED_ROOT : SignatureStatus.CERT_CHAIN_INVALID;
            }
        }

        /// <summary>Throws when the file is not signed, as the callers expect.</summary>
        public static ICertificateData GetCertificateData(string filePath)
        {
            X509Certificate2 certificate = ReadSigner(filePath);
            if (certificate == null)
            {
                throw new CryptographicException("The file is not signed: " + filePath);
            }
            return new CertificateData { Certificate = certificate };
        }

        /// <summary>True when the signer is in a TrustedPublisher store of this user or machine.</summary>
        public static bool IsTrusted(string filePath)
        {
            X509Certificate2 certificate = ReadSigner(filePath);
            if (certificate == null)
            {
                return false;
            }
            foreach (StoreLocation location in new[] { StoreLocation.CurrentUser, StoreLocation.LocalMachine })
            {
                var store = new X509Store(StoreName.TrustedPublisher, location);
                try
                {
                    store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
                    if (store.Certificates.Find(X509FindType.FindByThumbprint, certificate.Thumbprint, false).Count > 0)
                    {
                        return true;
                    }
                }
                catch (CryptographicException)
                {
                    // no such store here
                }
                finally
                {
                    store.Close();
                }
            }
            return false;
        }

        private static X509Certificate2 ReadSigner(string filePath)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException("File not found", filePath);
            }
            try
            {
                return new X509Certificate2(X509Certificate.CreateFromSignedFile(filePath));
            }
            catch (CryptographicException)
            {
                return null;
            }
        }
    }
}
