/*
 * Decides whether a parameter is unlocked for a user by comparing SHA-256 permission hashes. A key
 * passed in directly is checked against the undated hash. Otherwise a list of dated hashes is read
 * from an XML cache in the temp folder. If that cache is under two days old and holds the hash for
 * today or one of the next six days, the answer is true. Otherwise the list is downloaded again,
 * with a backup address tried on failure, saved with a new timestamp, and the check runs once more
 * with recursion turned off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Xml.Serialization;
using System.Security.Cryptography;

namespace LordaLor
{
    class ParameterLock
    {
        /// <summary>
        /// Hashes a fixed prefix, the key, the parameter and the optional date as UTF-8, and
        /// returns the 32-byte digest as 64 lowercase hex characters. Equal inputs always give
        /// equal strings, which the cache comparison relies on.
        /// </summary>
        static internal string HashPermissionKey(string enigma_key, string param, DateTime? date = null) // date null = no date part
        {
            string date_string = (date == null) ? "" : ((DateTime)date).ToString("yyyy-MM-dd");

            SHA256Managed sha = new SHA256Managed();
            byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes("MGC" + enigma_key + param + date_string));
            string resultakaknock = "";
            foreach (byte b in hash)
                resultakaknock += string.Format("{0:x2}", b);

            return resultakaknock;
        }

        static internal bool IsUnlocked(string user_id, string enigma_key, string param, string perma_key = null, bool allowRecursion = true)
        {
            const int CACHE_MAX_DAYS = 2;

            if (perma_key != null) // Key can also be sent as argument so no webcall needed
            {
                string want_this_key = HashPermissionKey(enigma_key, param);
                return perma_key == want_this_key;
            }

            string dira = Path.Combine(Path.GetTempPath(), "Zalrevel Medical");

            if (!Directory.Exists(dira))
                Directory.CreateDirectory(dira);

            string program_cache_path = Path.Combine(dira, "sdkCache.xml");

            ParameterKeyCache keyCache = new ParameterKeyCache();
            XmlSerializer ser = new XmlSerializer(typeof(ParameterKeyCache));

            if (File.Exists(program_cache_path))
            {
                using (FileStream fsa = File.OpenRead(program_cache_path))
                {
                    keyCache = (ParameterKeyCache)ser.Deserialize(fsa);
                }
            }

            // 1. Check if key exist in cache
            bool locked = false;

            // A cache left at Timestamp MinValue, as when no file exists, always fails this age
            // test and forces a download.
            if (DateTime.Now - keyCache.Timestamp < new TimeSpan(CACHE_MAX_DAYS, 0, 0, 0))
            {
                // Key in cache from latest fetch from web ?
                DateTime date = DateTime.Now.Date;

                // Tries seven dated hashes from today onward; run on the 1st of a month, the
                // hashes for the 1st through the 7th are each compared with every cached key.
                for (int i = 0; i < 7; i++)
                {
                    string date_key = HashPermissionKey(enigma_key, param, date);
                    foreach (string key in keyCache.Cache)
                    {
                        if (key == date_key)
                        {
                            locked = true;
                            break;
                        }
                    }
                    date = date.AddDays(1);
                }

                if (locked)
                {
                    return true;
                }
            }

            // 2. Get new list
            try
            {
                // The old cache is removed first, so a failed download leaves no stale file and
                // the next call tries the web again.
                File.Delete(program_cache_path);

                using (WebClient client = new WebClient())
                {
                    string urla = LordaLor.Properties.Settings.Default.ParameterLockURL;
                    urla += "?id=" + user_id;

                    string result = "";
                    try
                    {
                        result = client.DownloadString(urla).Trim();
                    }
                    catch
                    {
                        // Try backup URL
                        result = client.DownloadString(urla.Replace("https://licensing.example", "https://licensing-backup.example/")); 
                    }

                    // The response is expected to have one wrapping character at each end and to
                    // hold comma-separated items, each also wrapped by one character. These lines
                    // strip those characters. A response shorter than two characters makes
                    // Substring throw, which ends in the catch below.
                    string[] outa = result.Substring(1, result.Length - 2).Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                    keyCache.Cache = new List<string>();

                    foreach (string item in outa)
                        keyCache.Cache.Add(item.Substring(1, item.Length - 2).Trim()); // Remove ' ' and ' '

                    keyCache.Timestamp = DateTime.Now;

                    using (FileStream fsb = File.Create(program_cache_path))
                    {
                        ser.Serialize(fsb, keyCache);
                    }

                    // The repeated call reads the file just written, and passing false stops a
                    // second download if the new list still has no match.
                    if (allowRecursion)
                        return IsUnlocked(user_id, enigma_key, param, null, false);
                    else
                        return false;
                }
            }
            catch (Exception eh)
            {
                // Any failure, including both downloads failing, is printed and reported as
                // locked.
                Console.WriteLine(eh.ToString());
                return false; // Locked
            }
        }
    }

    /// <summary>
    /// Read and written by XmlSerializer, which needs the public parameterless constructor and
    /// public settable properties.
    /// </summary>
    public class ParameterKeyCache
    {
        public DateTime Timestamp { get; set; }
        public List<string> Cache { get; set; }

        public ParameterKeyCache()
        {
            Timestamp = DateTime.MinValue;
            Cache = new List<string>();
        }
    }
}
