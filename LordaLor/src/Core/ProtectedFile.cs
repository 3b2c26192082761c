using System;

namespace LordaLor.Protocol
{
    /// <summary>
    /// Decrypts the SDK's protected data. The key and the data are not part of this build:
    /// nothing can be decrypted.
    /// </summary>
    internal class ProtectedFile
    {
        public void DecryptData(byte[] data, out string text)
        {
            throw new NotSupportedException("The protected parameter documentation is not available in this build.");
        }
    }

    /// <summary>
    /// The encrypted parameter documentation; its content is not part of this build.
    /// </summary>
    internal static class ModelParameterDocumentationData
    {
        public static readonly byte[] Data = new byte[0];
    }
}
