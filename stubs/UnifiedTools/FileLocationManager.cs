// Stands in for UnifiedTools.FileLocationManager (outside library): where the program's user
// folders lie under the common data folder. Each kind of folder (FileLocationEnum) is a folder
// of its name under the root; scenarios, themes and patients have a subfolder per manikin type,
// vocal sounds one per language (the session language when one is forced).
// The root is the one given, or the folder named by the environment variable SIMSW_DATA_ROOT.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnifiedTools
{
    public class FileLocationManager
    {
        public const string ResourceIAKey = "SOFTWARE\\Zalrevel Medical\\InstructorApplication";
        public const string ResourceSimDesignerKey = "SOFTWARE\\Zalrevel Medical\\SimDesigner";

        public class CopyConflict
        {
            public string source;
            public string target;
        }

        private readonly string root;
        private readonly string locale;
        private string manikinType;
        private string manikinGender;
        private double manikinAge;

        public CultureInfo ForcedLocale { get; set; }

        public FileLocationManager(bool useCommonFolders, string rootPath, string locale)
        {
            string overrideRoot = Environment.GetEnvironmentVariable("SIMSW_DATA_ROOT");
            root = string.IsNullOrEmpty(overrideRoot) ? rootPath : overrideRoot;
            this.locale = locale;
        }

        public string GetPathWithoutCategory(FileLocationEnum location, bool create, bool createCategory)
        {
            string path = Path.Combine(root, location.ToString());
            if (create)
                Directory.CreateDirectory(path);
            if (createCategory && Category(location) != null)
                Directory.CreateDirectory(Path.Combine(path, Category(location)));
            return path;
        }

        public string GetPath(FileLocationEnum location, bool create)
        {
            return GetPath(location, Category(location), null, create);
        }

        /// <summary>The folder of a kind, in the given category and subfolder (either may be null).</summary>
        public string GetPath(FileLocationEnum location, string category, string subFolder, bool create)
        {
            string path = GetPathWithoutCategory(location, false, false);
            if (category != null)
                path = Path.Combine(path, category);
            if (subFolder != null)
                path = Path.Combine(path, subFolder);
            if (create)
                Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>The folder of a manikin type; with allowStepUp, the kind's folder when the type has none.</summary>
        public string GetManikinTypePath(FileLocationEnum location, string manikinSubFolder, bool allowStepUp = true)
        {
            string path = GetPath(location, manikinSubFolder, null, false);
            if (!Directory.Exists(path) && allowStepUp)
                return GetPathWithoutCategory(location, true, false);
            return path;
        }

        /// <summary>Makes every folder; gives the files that would overwrite a user's (none: no factory content ships here).</summary>
        public List<CopyConflict> CreateDirectories(List<string> manikinNames, List<string> roleTypes)
        {
            foreach (FileLocationEnum location in Enum.GetValues(typeof(FileLocationEnum)))
            {
                GetPathWithoutCategory(location, true, false);
                if (IsPerManikin(location))
                {
                    foreach (string name in manikinNames)
                        Directory.CreateDirectory(GetPath(location, name, null, false));
                    foreach (string role in roleTypes)
                        Directory.CreateDirectory(GetPath(location, role, null, false));
                }
            }
            return new List<CopyConflict>();
        }

        public void CopyConflicts(List<CopyConflict> conflicts)
        {
            foreach (CopyConflict conflict in conflicts)
                File.Copy(conflict.source, conflict.target, true);
        }

        public void ManikinTypeChanged(string manikinType, List<string> infantManikins, List<string> childManikins)
        {
            this.manikinType = manikinType;
        }

        public void ManikinGenderChanged(string genderTypeName)
        {
            manikinGender = genderTypeName;
        }

        public void ManikinAgeChanged(double age)
        {
            manikinAge = age;
        }

        private static bool IsPerManikin(FileLocationEnum location)
        {
            return location == FileLocationEnum.DownloadedScenarios || location == FileLocationEnum.ScenarioThemes || location == FileLocationEnum.PatientsDirectory;
        }

        private string Category(FileLocationEnum location)
        {
            if (location == FileLocationEnum.CommonVocalSounds)
                return ForcedLocale != null ? ForcedLocale.TwoLetterISOLanguageName : locale;
            if (IsPerManikin(location))
                return manikinType;
            return null;
        }
    }
}
