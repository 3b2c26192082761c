// Stands in for UnifiedTools.FileLocationFilter (the maker's tool library): the file dialog filter
// and the file suffixes of the files kept at a location.
using System;

namespace UnifiedTools
{
    public enum FileSuffixEnum
    {
        /// <summary>Scenario files (*.scx).</summary>
        Scenario,
        /// <summary>The users' own versions of a scenario: theme files (*.thx).</summary>
        UsersProfile,
    }

    public static class FileLocationFilter
    {
        /// <summary>The suffixes of a kind of file, as "*.ext" separated by ';'.</summary>
        public static string GetSuffices(FileSuffixEnum suffix)
        {
            switch (suffix)
            {
                case FileSuffixEnum.Scenario: return "*.scx";
                case FileSuffixEnum.UsersProfile: return "*.thx";
                default: throw new ArgumentOutOfRangeException("suffix");
            }
        }

        /// <summary>A file dialog filter for the files kept at a location; with allFiles "All files (*.*)" follows.</summary>
        public static string GetFilter(bool allFiles, FileLocationEnum location)
        {
            string filter;
            switch (location)
            {
                case FileLocationEnum.DownloadedScenarios: filter = "Scenario files (*.scx)|" + GetSuffices(FileSuffixEnum.Scenario); break;
                case FileLocationEnum.ScenarioThemes: filter = "Theme files (*.thx)|" + GetSuffices(FileSuffixEnum.UsersProfile); break;
                default: throw new ArgumentOutOfRangeException("location");
            }
            return allFiles ? filter + "|All files (*.*)|*.*" : filter;
        }
    }
}
