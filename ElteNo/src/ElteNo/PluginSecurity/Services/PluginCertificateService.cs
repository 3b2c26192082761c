using ElteNoPublic.Tools;
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace ElteNo.PluginSecurity.Services
{
    /// <summary>
    /// Checks signatures and certificates of plugin files.
    /// </summary>
    public class PluginCertificateService : IPluginCertificateService
    {
        /// <summary>
        ///  Action method to notify about info, error messages, etc.
        /// </summary>
        private Action<Exception, string> _logInfoWithException = (exception, message) =>
        {
            Log.Info(exception, message);
        };

        /// <summary>
        ///  Action method to notify about info, error messages, etc.
        /// </summary>
        private Action<string> _logInfo = (message) =>
        {
            Log.Info(message);
        };

        /// <summary>
        /// Defines a function to check if the signature of a plugin file is valid.
        /// </summary>
        private Func<string, bool> _isSignatureValid = (filePath) =>
        {
            Lleap.Common.CertificateManager.SignatureStatus signatureStatus = Lleap.Common.CertificateManager.CertificateManager.Verify(filePath);
            return signatureStatus == Lleap.Common.CertificateManager.SignatureStatus.CERT_VALID;
        };

        /// <summary>
        /// Defines a function to retrieve the certificate data of a plugin file.
        /// </summary>
        private Func<string, Lleap.Common.CertificateManager.Models.ICertificateData> _getCertificateData = (filePath) =>
        {
            return Lleap.Common.CertificateManager.CertificateManager.GetCertificateData(filePath);
        };

        /// <inheritdoc/>
        public bool IsSignatureValid(string filePath)
        {
            // Any exception, including a missing file, is logged and reported as an invalid
            // signature instead of being thrown.
            try
            {
                return _isSignatureValid(filePath);
            }
            catch (FileNotFoundException ex)
            {
                _logInfoWithException(ex, "PluginCertificateService: Plugin was not found.");
            }
            catch (Exception ex)
            {
                _logInfoWithException(ex, "PluginCertificateService: Failed to verify signature.");
            }

            return false;
        }

        /// <inheritdoc/>
        public Lleap.Common.CertificateManager.Models.ICertificateData GetCertificateData(string filePath)
        {
            // A missing file is logged with its exception. Any other exception is taken to mean
            // the file is unsigned and is logged without details. Both cases return null.
            try
            {
                return _getCertificateData(filePath);
            }
            catch (FileNotFoundException ex)
            {
                _logInfoWithException(ex, "PluginCertificateService: Plugin was not found.");
            }
            catch (Exception)
            {
                _logInfo("PluginCertificateService: Plugin is not signed.");
            }

            return null;
        }

        /// <inheritdoc/>
        public bool IsCertificateKnown(string filePath)
        {
            // Unlike the two methods above, exceptions from IsTrusted are not caught here and
            // reach the caller.
            return Lleap.Common.CertificateManager.CertificateManager.IsTrusted(filePath);
        }
    }
}
