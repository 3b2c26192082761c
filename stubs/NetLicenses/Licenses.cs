// Stands in for NetLicenses.Licenses (outside licence library): the local licence store.
// This stand-in holds no licence key and can be given none, so it always reports no licence
// package: nothing passes a licence check made through it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NetLicenses
{
    public class Licenses
    {
        private static Licenses sInstance;
        private static string sProduct;
        private static Action<string> sLog;
        private readonly List<LicenseInfo> packages = new List<LicenseInfo>();

        public static Licenses get()
        {
            if (sInstance == null)
                sInstance = new Licenses();
            return sInstance;
        }

        /// <summary>Before the store is used; the program's parts each call it, the first call names the product.</summary>
        public static void init(string product, double version, Action<string> log = null)
        {
            if (sProduct != null)
            {
                sLog = sLog ?? log;
                return;
            }
            sProduct = product;
            sLog = log;
            sLog?.Invoke(string.Format("licence store for {0} {1}: no licence keys", product, version));
        }

        /// <summary>Reads the store again; this stand-in's store is always empty.</summary>
        public void load()
        {
            packages.Clear();
        }

        public LicenseInfo[] allPackages()
        {
            return packages.ToArray();
        }

        public Package[] acquirablePackages()
        {
            return packages.Select(p => p.packageId).ToArray();
        }

        public bool isActivated(Package package)
        {
            return packages.Any(p => p.packageId == package && p.activated && !p.deleted && p.validMachine && p.daysRemaining > 0);
        }

        public bool isPackageHidden(Package package)
        {
            return false;
        }

        public string packageToString(Package package)
        {
            return package.ToString();
        }

        public string getLicenseKeys(Package package)
        {
            return string.Join(", ", packages.Where(p => p.packageId == package).Select(p => p.key));
        }

        /// <summary>An id made from the machine name, the same on every call.</summary>
        public Guid getMachineId()
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName)));
        }

        public bool needNewPackagesMerge()
        {
            return false;
        }

        /// <summary>The activated packages, separated by ';' ("" when there is none).</summary>
        public string getFormattedLicenseString()
        {
            return string.Join(";", packages.Where(p => isActivated(p.packageId)).Select(p => p.packageId.ToString()));
        }

        /// <summary>The package a licensed file name is made for: "name.PACKAGE.ext"; "" when it names no known package.</summary>
        public string getPackageNameFromFileName(string fileName)
        {
            string[] parts = System.IO.Path.GetFileNameWithoutExtension(fileName ?? "").Split('.');
            return Enum.GetNames(typeof(Package)).FirstOrDefault(n => parts.Length > 1 && parts[parts.Length - 1] == n) ?? "";
        }
    }
}
