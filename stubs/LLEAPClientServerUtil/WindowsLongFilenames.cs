// Stands in for LLEAPClientServerUtil's WindowsLongFilenames (outside library): file copies that
// also work for paths longer than MAX_PATH on Windows, by the \\?\ prefix.
using System;
using System.IO;

namespace LLEAPClientServerUtil
{
    public static class WindowsLongFilenames
    {
        public static void Copy(string source, string destination)
        {
            File.Copy(Long(source), Long(destination), true);
        }

        private static string Long(string path)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT || path.StartsWith(@"\\?\"))
            {
                return path;
            }
            string full = Path.GetFullPath(path);
            return full.StartsWith(@"\\") ? @"\\?\UNC\" + full.Substring(2) : @"\\?\" + full;
        }
    }
}
