/*
 * Checks where FolderManager puts the user folders under the common data root that TestFolders
 * sets up, how the vocal sound folder follows the session language, and how ProfileManager stores
 * a default profile by name and falls back when that profile's file is missing. Both managers are
 * process-wide singletons, so each profile test sets the running profile path itself before
 * acting.
 */
using System.IO;
using Xunit;

namespace ObsaVex.Tests
{
    public class FolderAndProfileTests
    {
        private static readonly string Root = TestFolders.Root;

        [Fact]
        public void UserFoldersLieUnderTheCommonDataFolderAndVocalSoundsFollowTheSessionLanguage()
        {
            FolderManager folders = FolderManager.get();
            string common = Path.Combine(Root, "SimSW");

            Assert.Equal(Path.Combine(common, "CommonDocuments", "Client", "userdata"), folders.getLocalUserdataDirectory());
            Assert.True(Directory.Exists(folders.getLocalProfileDirectory()));
            Assert.StartsWith(common, folders.getLocalProfileDirectory());

            // The vocal sound folder is the base folder plus the language set last: "de" gives
            // CommonVocalSounds/de, then "fr" gives CommonVocalSounds/fr.
            folders.SetSessionLanguage("de");
            Assert.Equal(Path.Combine(common, "CommonVocalSounds", "de"), folders.getUserVocalSoundDirectory());
            folders.SetSessionLanguage("fr");
            Assert.Equal(Path.Combine(common, "CommonVocalSounds", "fr"), folders.getUserVocalSoundDirectory());
            Assert.Equal(Path.Combine(common, "CommonVocalSounds"), folders.getUserVocalSoundBaseDirectory());
        }

        [Fact]
        public void ServerPathsKeepOnlyTheFileName()
        {
            // Only the file name a.scx is kept, placed under CurrentSession; the folder x and the
            // root are dropped.
            Assert.Equal(Path.Combine("CurrentSession", "a.scx"), FolderManager.get().makeRelativeServerPath(Path.Combine(Root, "x", "a.scx")));
        }

        [Fact]
        public void DefaultProfileIsSavedAndLoadedAgain()
        {
            ProfileManager profiles = ProfileManager.get();
            string profileFolder = FolderManager.get().getLocalProfileDirectory();
            string mine = Path.Combine(profileFolder, "mine.ricfg");
            File.WriteAllText(mine, "<profile/>");
            profiles.RunningProfileWithPath = Path.Combine(profileFolder, "default.ricfg");

            // The name is given without its extension: "mine" resolves to mine.ricfg in the
            // profile folder, which also becomes the running profile.
            profiles.SetDefaultProfile("mine");

            Assert.Equal(mine, profiles.GetDefaultProfile());
            Assert.Equal("mine.ricfg", profiles.RunningProfile);
            Assert.True(profiles.FileExists("mine.ricfg"));
        }

        [Fact]
        public void DefaultProfileNamingAMissingFileFallsBackToTheConfiguredProfile()
        {
            ProfileManager profiles = ProfileManager.get();
            string profileFolder = FolderManager.get().getLocalProfileDirectory();
            profiles.RunningProfileWithPath = Path.Combine(profileFolder, "default.ricfg");

            profiles.SetDefaultProfile("gone");

            Assert.Equal(Path.Combine(profileFolder, "default.ricfg"), profiles.GetDefaultProfile());
        }
    }
}
