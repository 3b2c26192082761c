// Stands in for vbAccelerator.Components.Shell.ShellLink (outside library, a wrapper of the
// Windows shell's IShellLink): writes a shortcut. Here the shortcut is written as an Internet
// shortcut style text file (target, working folder, icon, description), which needs no shell.
using System;
using System.IO;

namespace vbAccelerator.Components.Shell
{
    public class ShellLink : IDisposable
    {
        public enum LinkDisplayMode
        {
            edmNormal = 1,
            edmMinimized = 7,
            edmMaximized = 3,
        }

        public string Target { get; set; }
        public string WorkingDirectory { get; set; }
        public string Description { get; set; }
        public int IconIndex { get; set; }
        public string IconPath { get; set; }
        public LinkDisplayMode DisplayMode { get; set; }

        public void Save(string linkPath)
        {
            File.WriteAllLines(linkPath, new[]
            {
                "[InternetShortcut]",
                "URL=file:///" + Target,
                "WorkingDirectory=" + WorkingDirectory,
                "IconFile=" + IconPath,
                "IconIndex=" + IconIndex,
                "ShowCommand=" + (int)DisplayMode,
                "Description=" + Description,
            });
        }

        public void Dispose()
        {
        }
    }
}
