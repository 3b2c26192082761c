// Simulator server stand-in: the file transfer service (NetFileLib's IFileTransferService). Files
// are kept in memory under their path relative to the server's installation folder.
using NetFileLib.Wcf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;

namespace SimulatorServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class FileTransferService : IFileTransferService
    {
        private readonly Dictionary<string, byte[]> mFiles = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

        public bool IsAlive()
        {
            return true;
        }

        public byte[] DownloadFile(string remoteFileName)
        {
            lock (mFiles)
            {
                byte[] content;
                return mFiles.TryGetValue(Normalize(remoteFileName), out content) ? content : null;
            }
        }

        public void UploadFile(string remoteFileName, byte[] content)
        {
            lock (mFiles)
            {
                mFiles[Normalize(remoteFileName)] = content ?? new byte[0];
            }
        }

        /// <summary>The files under a folder (directly, or at any depth) whose name matches a wildcard filter.</summary>
        public string[] GetFiles(string path, bool recursive, string filter)
        {
            string folder = Normalize(path);
            string prefix = folder.Length == 0 ? "" : folder + "/";
            Regex match = new Regex("^" + Regex.Escape(string.IsNullOrEmpty(filter) ? "*" : filter).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase);
            lock (mFiles)
            {
                return mFiles.Keys
                    .Where(f => f.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                    .Where(f => recursive || f.IndexOf('/', prefix.Length) < 0)
                    .Where(f => match.IsMatch(f.Substring(f.LastIndexOf('/') + 1)))
                    .ToArray();
            }
        }

        private static string Normalize(string path)
        {
            return (path ?? "").Replace('\\', '/').Trim('/');
        }
    }
}
