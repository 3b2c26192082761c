// Stands in for Simbox.Client.SimboxManager (outside library): the client of the SimStore/Simbox
// cloud store. This stand-in reaches no cloud: the device is not registered, the store has no
// scenarios or patient cases and grants no licence. Store files are known by their header.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Simbox.Client
{
    public static class SimboxManager
    {
        private static readonly byte[] StoreFileHeader = Encoding.ASCII.GetBytes("SIMBOX");
        private static Action<string> sLog;

        public static string ScenarioFolder
        {
            get { return Path.Combine(Path.GetTempPath(), "Simbox", "Scenarios"); }
        }

        public static string SupportMaterialFolder
        {
            get
            {
                string folder = Path.Combine(Path.GetTempPath(), "Simbox", "SupportMaterial");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        public static void RegisterLogWriteCallback(Action<string> log)
        {
            sLog = log;
        }

        public static void InitDeviceId(string product, double version)
        {
            sLog?.Invoke("device not registered with the store");
        }

        /// <summary>"" while the device is not registered, which it never is here.</summary>
        public static string DeviceId()
        {
            return "";
        }

        public static string GetLastSynced()
        {
            return "";
        }

        public static bool CheckPatientCaseLicense(string patientId)
        {
            return false;
        }

        public static PatientCaseInfo GetPatientCase(string url)
        {
            return null;
        }

        public static List<ScenarioInfo> GetScenarios()
        {
            return new List<ScenarioInfo>();
        }

        public static bool IsSimStoreScenario(string path)
        {
            if (!File.Exists(path))
                return false;
            using (FileStream stream = File.OpenRead(path))
                return IsSimStoreScenario(stream);
        }

        /// <summary>Reads the header at the stream's position and puts the position back.</summary>
        public static bool IsSimStoreScenario(Stream stream)
        {
            long position = stream.Position;
            byte[] header = new byte[StoreFileHeader.Length];
            int read = stream.Read(header, 0, header.Length);
            stream.Position = position;
            if (read != header.Length)
                return false;
            for (int i = 0; i < header.Length; i++)
                if (header[i] != StoreFileHeader[i])
                    return false;
            return true;
        }

        /// <summary>The licence state of a scenario file: a store file's licence is never there; other files need none.</summary>
        public static Result CheckLicense(string path)
        {
            return IsSimStoreScenario(path) ? Result.NO_ACTIVATION_POINT : Result.OK;
        }

        /// <summary>
        /// Reads the store header of a scenario file. A store file's header is readable only with its
        /// licence, which is never there; other files have no store header.
        /// </summary>
        public static Result LoadHeaderDirect(string path, out ScenarioInfo info)
        {
            info = null;
            return Result.NO_ACTIVATION_POINT;
        }

        /// <summary>
        /// Reads a bought patient case file (.patientcase, a store file). It is readable only with its
        /// licence, which is never there: false, and no case.
        /// </summary>
        public static bool LoadPatientCaseInfoFromFile(string path, out PatientCaseInfo info)
        {
            info = null;
            return false;
        }

        /// <summary>A store file's comment is readable only with its licence, which is never there.</summary>
        public static Result LoadCommentDirect(string path, out string comment)
        {
            comment = null;
            return Result.NO_ACTIVATION_POINT;
        }
    }
}
