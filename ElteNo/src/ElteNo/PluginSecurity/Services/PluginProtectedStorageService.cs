using ElteNo.PluginSecurity.Exceptions;
using ElteNo.PluginSecurity.Models;
using System;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ElteNo.PluginSecurity.Services
{
    /// <inheritdoc/>
    public class PluginProtectedStorageService : IPluginProtectedStorageService
    {
        /// <summary>
        /// Defines PluginProtectedStorageService entropic data 
        /// </summary>
        private string _entropyString = "ENTROPY_PLACEHOLDER";
        /// <inheritdoc/>
        public void EncryptDataToFile(string stringData, string filePath)
        {
            // Every failure, including folder creation, is wrapped in
            // PluginProtectedStorageException, which PluginRepository catches and logs.
            try
            {
                // create path if it doesn't exists
                if (!Directory.Exists(filePath))
                {
                    // Creates the parent folder so the file can be written on a machine where it
                    // has never existed.
                    Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                }

                byte[] dataToEncrypt = Encoding.UTF8.GetBytes(stringData);
                // DecryptFileData must use the same entropy bytes. Changing this string makes
                // existing files unreadable. LocalMachine scope lets any account on this machine
                // decrypt, but not another machine.
                byte[] entropyData = Encoding.UTF8.GetBytes(_entropyString);

                // Encrypt data
                byte[] encryptedData = ProtectedData.Protect(dataToEncrypt, entropyData, DataProtectionScope.LocalMachine);

                // Write to file
                using (FileStream fs = File.Open(filePath, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                {
                    // The file was opened with FileMode.Create, which truncates it, so it holds
                    // only the latest payload.
                    fs.Write(encryptedData, 0, encryptedData.Length);
                }
            }
            catch (Exception ex)
            {
                throw new ElteNo.PluginSecurity.Exceptions.PluginProtectedStorageException("PluginProtectedStorageService: Failed to write encrypted plugin data to file", ex);
            }
        }

        /// <inheritdoc/>
        public string DecryptFileData(string filePath)
        {
            // file path can be null from repository ReadPluginInfoListFromFile
            // also check if file exists if the method is called from somewhere else
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath)) 
                return null;

            // Past the existence check, any read or decrypt failure, such as a file protected on
            // another machine, becomes PluginProtectedStorageException.
            try
            {
                // Read encrypted file data
                byte[] encryptedFileData = File.ReadAllBytes(filePath);
                // Must match the entropy used when encrypting.
                byte[] entropyData = Encoding.UTF8.GetBytes(_entropyString);

                // Decrypt data
                byte[] decryptedData = ProtectedData.Unprotect(encryptedFileData, entropyData, DataProtectionScope.LocalMachine);

                // return decrypted data as string
                return Encoding.UTF8.GetString(decryptedData);
            }
            catch (Exception ex)
            {
                throw new ElteNo.PluginSecurity.Exceptions.PluginProtectedStorageException("PluginProtectedStorageService: Failed to decrypt plugin file", ex);
            }
        }
    }
}
