/*
 * Decides whether support material exists and shows it. The material is either content held by
 * SimStoreManager or, in patient case mode, a .swf file named after the current scenario in the
 * user's patients directory. HasOtherSupportMaterial returns that file's path, or an empty string
 * when there is none or the mode is off. ShowSupportMaterial prefers the local file over the
 * store's material.
 */
using Zalrevel.Startup;
using Log = ElteNoPublic.Tools.Log;
using ObsaVex;
using System;
using System.IO;
using System.Linq;

namespace InstructorApplication
{
    static class SupportMaterialLib
    {
        public static bool HasSupportMaterial(bool isPatientCaseMode)
        {
            return SimStoreManager.Instance.HasSupportMaterial || HasOtherSupportMaterial(isPatientCaseMode) != "";
        }
        static string HasOtherSupportMaterial(bool isPatientCaseMode)
        {
            if (isPatientCaseMode)
            {
                string patientPath = FolderManager.get().getUserPatientsDirectory();
                string scenario = Path.GetFileNameWithoutExtension(Global.SessionLib.ScenarioName);
                // Example: a scenario "Case1.scn" maps to "Case1.swf" inside the patients
                // directory.
                var sourceFile = patientPath + Path.DirectorySeparatorChar + scenario + ".swf";
                if (!File.Exists(sourceFile))
                    return string.Empty;
                else return sourceFile;
            }
            return "";
        }

        public static void ShowSupportMaterial(bool isPatientCaseMode)
        {
            string path = HasOtherSupportMaterial(isPatientCaseMode);

            // see if we have to make a temp copy since swfview only supports local files
            if (path.Contains("$") || path.StartsWith(@"\\"))
            {
                string tempPath = FolderManager.GetTempName(path);
                try
                {
                    File.Copy(path, tempPath);
                    path = tempPath;
                }
                catch
                {
                }
            }

            // The local file takes priority; store material is shown only when no local file was
            // found.
            if (path != "")
            {
                Log.Info("Show Other Support Material: {0}", path);
                SimStoreManager.Instance.SupportMaterial(path);
            }
            else if (SimStoreManager.Instance.HasSupportMaterial)
            {
                Log.Info("Show Support Material: {0}", path);
                SimStoreManager.Instance.SupportMaterial();
            }
        }
    }
}
