// Stands in for CryptoAdapterNS.CryptoAdapter (outside library): the licence check and the
// decryption of encrypted scenarios (.esce). This stand-in holds no key: it decrypts nothing,
// and an encrypted scenario or a licensed patient matches only a licence named in the
// licence string, which the licence stand-in (NetLicenses) never gives.
using System;
using System.IO;
using System.Linq;

namespace CryptoAdapterNS
{
    public class CryptoAdapter
    {
        public bool IsEncrypted(string filename)
        {
            return string.Equals(Path.GetExtension(filename), ".esce", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>A scenario that is not encrypted needs no licence; an encrypted one needs the licence it was made for.</summary>
        public bool IsAllowedToExecute(string file, string formattedLicenseString)
        {
            if (!IsEncrypted(file))
                return true;
            return false;
        }

        /// <summary>True when the licence string holds the licence the description names.</summary>
        public bool TryMatchLicenses(string formattedLicenseString, string licenseDescription)
        {
            if (string.IsNullOrEmpty(formattedLicenseString) || string.IsNullOrEmpty(licenseDescription))
                return false;
            return formattedLicenseString.Split(';').Contains(licenseDescription);
        }

        public MemoryStream decryptScenarioToMemoryStream(string path)
        {
            throw new UnauthorizedAccessException("No licence key to decrypt " + path);
        }
    }
}
