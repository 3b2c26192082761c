using System;
using System.IO;
using System.Reflection;
using Xunit;

// The managers are process-wide singletons over one folder root: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObsaVex.Tests
{
    /// <summary>
    /// Puts the program's common data folder (FileLocationManager's root) under a temporary folder
    /// before any manager is made.
    /// </summary>
    internal static class TestFolders
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "ObsaVex.Tests." + Guid.NewGuid().ToString("N"));

        static TestFolders()
        {
            // The test runner's application domain has no entry assembly; this test program takes its place.
            if (Assembly.GetEntryAssembly() == null)
            {
                AppDomain.CurrentDomain.ExecuteAssembly(typeof(TestFolders).Assembly.Location);
            }
            Directory.CreateDirectory(Root);
            Environment.SetEnvironmentVariable("SIMSW_DATA_ROOT", Path.Combine(Root, "SimSW"));
            FolderManager.Init("Client_IA");
            // An installed program has its profiles folder under the user folder, with the
            // configured profile in it; ProfileManager copies them into the profile directory.
            string installedProfiles = Path.Combine(Root, "SimSW", "CommonDocuments", "Client", "profiles");
            Directory.CreateDirectory(installedProfiles);
            File.WriteAllText(Path.Combine(installedProfiles, "default.ricfg"), "<profile/>");
        }

        public static string NewFolder(string name)
        {
            string path = Path.Combine(Root, name + "." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
