using System;
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    /// <summary>
    /// The shell's shortcut reader, without the Windows Script Host: CreateShortcut reads the target
    /// of a shell link (.lnk) file from its link info (local base path and common path suffix).
    /// </summary>
    public class WshShell : IWshShell
    {
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink, ReadTarget(PathLink));
        }

        /// <summary>The link's target; "" when the file is no shell link or names no local path.</summary>
        private static string ReadTarget(string path)
        {
            if (!File.Exists(path))
                return "";
            byte[] data = File.ReadAllBytes(path);
            if (data.Length < 0x4C || BitConverter.ToUInt32(data, 0) != 0x4C)
                return "";
            uint flags = BitConverter.ToUInt32(data, 0x14);
            int position = 0x4C;
            if ((flags & 0x1) != 0) // HasLinkTargetIDList
                position += 2 + BitConverter.ToUInt16(data, position);
            if ((flags & 0x2) == 0 || position + 28 > data.Length) // HasLinkInfo
                return "";
            uint infoFlags = BitConverter.ToUInt32(data, position + 8);
            if ((infoFlags & 0x1) == 0) // VolumeIDAndLocalBasePath
                return "";
            return ReadString(data, position + (int)BitConverter.ToUInt32(data, position + 16))
                + ReadString(data, position + (int)BitConverter.ToUInt32(data, position + 24));
        }

        private static string ReadString(byte[] data, int start)
        {
            int end = start;
            while (end < data.Length && data[end] != 0)
                end++;
            return start < data.Length ? Encoding.Default.GetString(data, start, end - start) : "";
        }

        private class WshShortcut : IWshShortcut
        {
            public WshShortcut(string fullName, string targetPath)
            {
                FullName = fullName;
                TargetPath = targetPath;
            }

            public string FullName { get; private set; }
            public string TargetPath { get; set; }
        }
    }
}
