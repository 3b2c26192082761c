using System;
using System.IO;

namespace ObsaVex.Tests
{
    /// <summary>
    /// The test assembly is built as a program so that it can stand as the process's entry
    /// assembly (SessionManager asks it whether it runs in the patient monitor); it does nothing.
    /// A copy of it stands for a sibling tool in LauncherTests: started with arguments, it writes
    /// them to args.txt beside itself, one a line.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                File.WriteAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "args.txt"), args);
            }
        }
    }
}
