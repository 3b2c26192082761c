/*
 * Maps the application's named folders (user data, scenarios, themes, profiles, vocal sounds,
 * media, default resources, tools and per-connection temp folders) to absolute paths, and scans
 * folders for case files. Per-user and common locations come from a FileLocationManager that the
 * private constructor builds once, behind the lazy singleton returned by get(). Default resources
 * and tool folders are located by findDirectory, which probes a configured build folder and then
 * directories derived from the startup path. The temp, session and debrief folders are keyed by
 * the server address and the client id, so Init must have been called and a connection must be up
 * before they are requested.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using ObsaVex.Properties;
using Microsoft.Win32;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using UnifiedTools;
using NetDataLib;
using System.Runtime.InteropServices;
using System.Management;
 
namespace ObsaVex
{
	/// <summary>
	/// Provides mappings from relative paths to their absolute counterparts.
	/// Should always be used when retriving paths to local files such as
	/// profiles and xml-formatted files.
	/// </summary>
	public class FolderManager
	{
		/// <summary>
		/// Source of most user-side paths; created once in the constructor and then used by every
		/// instance method that asks for a FileLocationEnum location.
		/// </summary>
		protected FileLocationManager unifiedLocations;
		/// <summary>
		/// Set only through Init; it is one segment of the per-connection temp folder path, so it
		/// must be non-null before GetTempFolder runs, because Path.Combine throws on a null
		/// segment.
		/// </summary>
		static string clientId;

		/// <summary>
		/// Folder names used as relative segments; each is joined onto a base path elsewhere in
		/// this class and never used on its own.
		/// </summary>
		private const string RESOURCE_DIRECTORY = "Resources";
		private const string SESSION_DIRECTORY = "CurrentSession";
		private const string DEBRIEF_DIRECTORY = "tempDebriefData";
		private const string USERDATA_DIRECTORY = "userdata";
		private const string UNPACKED_SCENARIO_DIRECTORY = "UnpackedScenario";
		private const string PUBLIC_SIMSW_FOLDER_NAME = "Client";
		private const string SIMSW_FOLDER_NAME = "SimSW";
		private const string RESTARTED_FOLDER = "restarted";
		private const string MONITOR_APP_FOLDER = "PatientMonitorApplication";
		private const string TMPWORK_DIRECTORY = "Temp";
		/// <summary>
		/// Written with forward slashes, so it is matched as a literal substring in
		/// getServerAppDirectory and appended as-is to ancestor folders in getDevelopmentBuildPath.
		/// </summary>
		private const string CLIENT_BUILD_DIRECTORY = "SimPlay/SimPlayClientBuild";
		private const string SERVER_BUILD_DIRECTORY = "SimPlay/SimPlayServerBuild";
		private const string USERDATA_COMMON_DIRECTORY = "userdata_common";
		private const string WINDOW_LAYOUTS_DIRECTORY = "Window layouts";

		/// <summary>
		/// Location of the logged comments file; BASEPATH and PATH start under the personal
		/// documents folder and are replaced with the common documents location when the singleton
		/// is constructed.
		/// </summary>
		public struct Comments
		{
			public static string BASEPATH = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
			public static string PATH = BASEPATH + "/" + FOLDER + "/" + FILENAME;
			public const string FOLDER = "Client";
			public const string FILENAME = "logged_comments.xml";
		};

		/// <summary>
		/// Kept as a search pattern with a wildcard, not a bare extension, so it can be passed
		/// straight to file listing calls.
		/// </summary>
		public static string savedSessionExt = "*.ssx";
		public static string[] allSessionExts = new string[] { savedSessionExt };
		public static string profilesExt = ".ricfg";
		public static string hiddenProfilesFileName = "hiddenprofiles.txt";

		/// <summary>
		/// Subfolder names under userdata; getDefaultScenariosFolder joins mSimManScenarios to give
		/// userdata\default\scenarios.
		/// </summary>
		static string mSimManScenarios = "scenarios";
		static string mSimManHandlers = "handlers";

		/// <summary>
		/// Evaluates to "userdata_common\vocal_sounds" with the platform separator.
		/// </summary>
		private static string VOCAL_SOUNDS_DIRECTORY = Path.Combine(USERDATA_COMMON_DIRECTORY, "vocal_sounds");

		/// <summary>
		/// Private so that instances come only from get(); building it creates the unified folder
		/// tree, may show a modal dialog, and sets the client session save path.
		/// </summary>
		private FolderManager()
		{
			// Unified settings
			unifiedLocations = new FileLocationManager(true, Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Zalrevel Medical\\SimSW\\", SapsCommonResources.Translator.Locale);

			// PATH is rebuilt right after BASEPATH because its static initializer already ran with
			// the old personal-documents base.
			Comments.BASEPATH = unifiedLocations.GetPathWithoutCategory(FileLocationEnum.CommonDocuments, false, false);
			Comments.PATH = Comments.BASEPATH + "/" + Comments.FOLDER + "/" + Comments.FILENAME;

			// Every manikin name in the enumeration plus the two role types below get a directory
			// set from CreateDirectories.
			List<string> manikinNames = new List<string>();
			foreach (string name in Enum.GetNames(typeof(ManikinNameEnum)))
			{
				manikinNames.Add(name);
			}
			List<string> roleTypes = new List<string>();
			roleTypes.Add("TaskTrainer");
			roleTypes.Add("StandardizedPatient");

			// CreateDirectories returns the copies that would overwrite existing files; nothing is
			// overwritten unless the user confirms below.
			List<FileLocationManager.CopyConflict> conflicts = unifiedLocations.CreateDirectories(manikinNames, roleTypes);

			if (conflicts.Count > 0)
			{
				List<string> conflictList = new List<string>();
				foreach (FileLocationManager.CopyConflict conflict in conflicts)
				{
					conflictList.Add(conflict.target);
				}
				// Lists only the target path of each conflict so the user sees which files would
				// be replaced.
				InformationDialog dlg = new InformationDialog(Resources.Warning_ShouldResourcesBeOverwrittenWithUpdatedVersionsTitle, Resources.Warning_ShouldResourcesBeOverwrittenWithUpdatedVersions, conflictList, MessageBoxButtons.OK);

				// Workaround found in http://www.gotdotnet.com/Community/UserSamples/Details.aspx?SampleGuid=85fa2df4-94d1-410e-91d2-82a542aae2ed
				dlg.Show(); // Force handle creation
				dlg.Hide(); // Prevent Form initialization at this time
				dlg.TopMost = true; // Have to do this again since dlg.Show() wont take it
				// The dialog offers only OK, so confirming it is what triggers CopyConflicts; any
				// other result leaves the existing files untouched.
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					unifiedLocations.CopyConflicts(conflicts);
				}
			}

			// Configure ClientSimulationState
			AVS2.Client.SessionSavePath = unifiedLocations.GetPath(FileLocationEnum.WorkingDirectory, true);
        }

		/// <summary>
		/// Must be called before any temp, session, debrief or unpacked-scenario folder is
		/// requested, because those paths include this id.
		/// </summary>
		public static void Init(string clientId_)
		{
			FolderManager.clientId = clientId_;
		}

		static FolderManager mInstance = null;
		/// <summary>
		/// Lazily creates the single instance on first call; if construction throws, the exception
		/// text is shown in a message box and null is returned, and the next call tries again.
		/// </summary>
		public static FolderManager get()
		{
			try
			{
				if (mInstance == null)
				{
					mInstance = new FolderManager();
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.ToString());
			}
			return mInstance;
		}

		/// <summary>
		/// ManikinTypeChanged, GenderChanged and AgeChanged forward the current manikin's
		/// properties so later GetPath and GetManikinTypePath calls resolve against them.
		/// </summary>
		public void ManikinTypeChanged(string manikinType, List<string> infantManikins, List<string> childManikins)
		{
			unifiedLocations.ManikinTypeChanged(manikinType, infantManikins, childManikins);
		}

		public void GenderChanged(string genderTypeName)
		{
			unifiedLocations.ManikinGenderChanged(genderTypeName);
		}

		public void AgeChanged(double age)
		{
			unifiedLocations.ManikinAgeChanged(age);
		}

        /// <summary>
        /// Throws CultureNotFoundException for an unknown culture name; otherwise later lookups use
        /// this locale instead of the translator's.
        /// </summary>
        public void SetSessionLanguage(string locale)
        {
			unifiedLocations.ForcedLocale = new System.Globalization.CultureInfo(locale);
		}

		/// <summary>
		/// Returns the path unchanged; SendFileToServer routes through it before building the
		/// server-relative name.
		/// </summary>
		public string getCanonicalPath(string path)
		{
			return path;
		}

		/// <summary>
		/// Uploads a file specified by a local path to a relative path on the server.
		/// </summary>
		/// <param name="path">Path to the local file</param>
		/// <returns>The relative path of the file on the server</returns>
		public string SendFileToServer(string path)
		{
			// Only the file name is kept on the server side, so "C:\data\case.scx" uploads to
			// "CurrentSession\case.scx".
			string canonicalPath = getCanonicalPath(path);
			string relativePath = makeRelativeServerPath(canonicalPath);
			if (!NetClientLib.NetClientManager.sGet().uploadFileAndWait(canonicalPath, relativePath))
			{
				// An empty string, not null, signals a failed upload to callers.
				return "";
			}
			return relativePath;
		}

		public string getServerRelativeRestartedFolder()
		{
			return RESTARTED_FOLDER;
		}

		/// <summary>
		/// Drops every folder part of the local path, so two local files with the same name map to
		/// the same server path.
		/// </summary>
		public string makeRelativeServerPath(string path)
		{
			return Path.Combine(SESSION_DIRECTORY, Path.GetFileName(path));
        }

		/// <summary>
		/// Throws when not connected, so every temp folder method built on it throws too.
		/// </summary>
		public string getServerAddress()
		{
            string result = NetClientLib.NetClientManager.sGet().getServerAddress();
			if (result == null)
				{
				throw new Exception("Must be connected for serverAddress to be valid!");
			}

			// Only the exact lowercase "localhost" is replaced, giving the temp folder a
			// machine-specific name instead.
			if (result.Equals("localhost"))
			{
				result = System.Environment.MachineName;
			}

			return result;
        }

		/// <summary>
		/// Common documents\Client; created on demand so callers can write into it right away.
		/// </summary>
		protected string getLocalUserDirectory()
		{
			string userDir = Path.Combine(unifiedLocations.GetPath(FileLocationEnum.CommonDocuments, true), PUBLIC_SIMSW_FOLDER_NAME);

			if (Directory.Exists(userDir) == false)
			{
				Directory.CreateDirectory(userDir);
			}
			return userDir;
		}

		public string getLocalUserHandlerDirectory()
		{
			Path.Combine(getLocalUserdataDirectory(), mSimManHandlers);
			return unifiedLocations.GetPath(FileLocationEnum.HandlersDirectory, true);
		}

		/// <summary>
		/// Never null, because findDirectory always returns a path, though the returned folder may
		/// not exist.
		/// </summary>
		protected string getDefaultResourceDirectory()
		{
			string path = findDirectory(RESOURCE_DIRECTORY);
			return path;
		}

		public string getDefaultHandlerDirectory()
		{
			return Path.Combine(getDefaultResourceDirectory(), "Handler files");
		}

		public string getLocalUserTrendDirectory()
		{
			return unifiedLocations.GetPath(FileLocationEnum.TrendsDirectory, true);
		}

		public string getUserCtgDirectory()
		{
			return unifiedLocations.GetPath(FileLocationEnum.UserCtgDirectory, true);
		}

		public string getDefaultTrendDirectory()
		{
			return Path.Combine(getDefaultResourceDirectory(), "Trend files");
		}

		/// <summary>
		/// Not created here; only its parent Client folder is ensured by getLocalUserDirectory.
		/// </summary>
		public string getLocalUserdataDirectory()
		{
			return Path.Combine(getLocalUserDirectory(), USERDATA_DIRECTORY);
		}

		protected string getLocalOldUserdataDirectory()
		{
			return findDirectory(USERDATA_DIRECTORY);
		}

		/// <summary>
		/// With a subfolder, the path is resolved for that manikin type; without one, the current
		/// general downloaded-scenarios location is used.
		/// </summary>
		public string getLocalScenarioDirectory(string manikinSubFolder = null)
		{
			if (manikinSubFolder != null)
			{
				return unifiedLocations.GetManikinTypePath(FileLocationEnum.DownloadedScenarios, manikinSubFolder);
			}
			else
			{
				return unifiedLocations.GetPath(FileLocationEnum.DownloadedScenarios, true);
			}
		}

		/// <summary>
		/// allowStepUp only affects the manikin-specific lookup; the general path ignores it.
		/// </summary>
		public string getLocalThemesDirectory(string manikinSubFolder = null, bool allowStepUp = true)
		{
			if (manikinSubFolder != null)
			{
				return unifiedLocations.GetManikinTypePath(FileLocationEnum.ScenarioThemes, manikinSubFolder, allowStepUp);
			}
			else
			{
				return unifiedLocations.GetPath(FileLocationEnum.ScenarioThemes, null, null, true);
			}
		}

		public string getLocalLegacyContentConverterDirectory()
		{
			return Path.Combine(unifiedLocations.GetPath(FileLocationEnum.CommonDocuments, true), "ContentConverter");
		}

		public string getLocalSavedSessionFolder()
		{
			return unifiedLocations.GetPath(FileLocationEnum.WorkingDirectory, true);
		}

		public string getProfileEditorDirectory()
		{
			return findDirectory("ProfileEditor");
		}

		/// <summary>
		/// Reads the Path value of the license manager's machine-wide registry key.
		/// </summary>
		public string getLicenseManagerDirectory()
		{
			try
			{
				// Opened read-only; a missing key gives null and a missing value makes ToString
				// throw, which is caught, so both cases fall through to the folder search.
				RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("Software\\Zalrevel Medical\\Zalrevel License Manager", false);

				if (registryKey != null)
				{
					return registryKey.GetValue("Path").ToString();
				}
			}
			catch (Exception) { }

			return findDirectory("LicenseManager");
		}

		public string getLocalScenarioDirectoryForUser(string sUser)
		{
			return getLocalScenarioDirectory();
		}

		///////////// PROFILE HANDLING /////////////
		public string getLocalOldProfileDirectory()
		{
			return findDirectory("profiles");
		}

		/// <summary>
		/// Creates the profile folder if needed and seeds it from the older Client\profiles folder
		/// while it holds no files.
		/// </summary>
		public string getLocalProfileDirectory()
		{
			string profileDir = unifiedLocations.GetPath(FileLocationEnum.ProfileDirectory, true);

			if (Directory.Exists(profileDir) == false)
			{
				Directory.CreateDirectory(profileDir);
			}

			// Copy old profiles if none exists
			if (Directory.GetFiles(profileDir).Length == 0)
			{
				// Runs only while profileDir has no top-level files, so once any profile exists,
				// later calls do not copy again.
				DirectoryCopy.CopyFiles(Path.Combine(getLocalUserDirectory(), "profiles"), profileDir);
			}

			return profileDir;
		}
		////////////////////////////////////////////////

		public string getLocalMonitorFileDirectory()
		{
			// Don't create basic folder
			return unifiedLocations.GetPathWithoutCategory(FileLocationEnum.CommonMonitorFiles, true, false);
		}

		/// <summary>
		/// Base folder for vocal sounds without the current category part, unlike
		/// getUserVocalSoundDirectory below.
		/// </summary>
		public string getUserVocalSoundBaseDirectory()
		{
			return unifiedLocations.GetPathWithoutCategory(FileLocationEnum.CommonVocalSounds, true, false);
		}

		public string getUserVocalSoundDirectory()
		{
			return unifiedLocations.GetPath(FileLocationEnum.CommonVocalSounds, true);
		}

		/// <summary>
		/// The user's vocal sounds for a voice of the given gender ("male", "female", or "" for
		/// either) and age in years: the subfolder of the current vocal sound folder named by both,
		/// e.g. "male30".
		/// </summary>
		public string getUserVocalSoundDirectory(string gender, int age)
		{
			return Path.Combine(getUserVocalSoundDirectory(), gender + age);
		}

		public string getDefaultVocalSoundDirectory()
		{
			return Path.Combine(getDefaultResourceDirectory(), "Vocal files");
		}

		public string getUserXRayDirectory()
		{
			return unifiedLocations.GetPath(FileLocationEnum.CustomXRayDirectory, true);
		}

		public string getUserMediaDirectory()
		{
			return unifiedLocations.GetPath(FileLocationEnum.CustomMediaDirectory, true);
		}

		public string getUserLabsDirectory()
		{
			return unifiedLocations.GetPath(FileLocationEnum.CustomLabDirectory, true);
		}

		public string getDefaultXRayDirectory()
		{
			return Path.Combine(getDefaultResourceDirectory(), "Radiology files");
		}

		public string getDefaultMediaDirectory()
		{
			return Path.Combine(getDefaultResourceDirectory(), "Media files");
		}

		public string getDefaultLabsDirectory()
		{
			return Path.Combine(getDefaultResourceDirectory(), "Lab files");
		}

		public string getUserWindowLayoutsDirectory()
		{
			return unifiedLocations.GetPath(FileLocationEnum.DockerLayoutsDirectory, true);
		}

		public string getDefaultWindowLayoutsDirectory()
		{
			return findDirectory(WINDOW_LAYOUTS_DIRECTORY);
		}

		public string getActionEditDirectory()
		{
			return findDirectory("CommonActionEditor");
		}

		public string getAuxMiscPath()
		{
			return Path.Combine(findDirectory("AuxiliaryTools"), "Misc");
		}

		/// <summary>
		/// Derives sibling folders from the AuxiliaryTools path: "D:\Inst\AuxiliaryTools" gives
		/// "D:\Inst\ri\patients" if it exists, otherwise "D:\Inst\patients", returned without an
		/// existence check.
		/// </summary>
		public string getDefaultPatientsDirectory()
		{
			string p = findDirectory("AuxiliaryTools").Replace("AuxiliaryTools", Path.Combine("ri", "patients"));
			if (Directory.Exists(p))
			{
				return p;
			}
			return findDirectory("AuxiliaryTools").Replace("AuxiliaryTools", "patients");
		}

		public string getUserPatientsDirectory()
		{
			return unifiedLocations.GetPath(FileLocationEnum.PatientsDirectory, true);
		}

		/// <summary>
		/// Relative paths are resolved against getApplicationPath, that is, the startup folder with
		/// a trailing debug, release or profile folder removed.
		/// </summary>
		public string getAbsolutePath(string path)
		{
			if (Path.IsPathRooted(path))
			{
				return path;
			}
			return Path.Combine(getApplicationPath(), path);
		}

		/// <summary>
		/// Registry.GetValue returns null when the key is missing and the "" default when the value
		/// is missing, so callers can receive either.
		/// </summary>
		public string getVoiceApplicationDirectory()
		{
			string result = null;
			object obj = Registry.GetValue("HKEY_LOCAL_MACHINE\\" + FileLocationManager.ResourceIAKey, "VoiceConferenceApplication", "");
			if (obj != null)
			{
				result = obj.ToString();
			}
			return result;
		}

		/// <summary>
		/// This is where the serveraplication (which is to be run on the legacy simulator)
		/// will be installed in build and non build situations
		/// </summary>
		public string getServerAppDirectory()
		{
			// Starts from the executable's folder and tries an installed layout, then a client
			// build tree, then a debug or release development tree; "" is returned when the result
			// does not exist.
			string retval = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);

			if (retval != "")
			{
				// The installed layout has ServerApplication next to the executable's folder, for
				// example "C:\P\Client\app.exe" checks "C:\P\ServerApplication".
				string sub = Path.Combine(Path.GetDirectoryName(retval), "ServerApplication"); // vi har en installasjon
				if (Directory.Exists(sub) == true)
				{
					// Installed
					retval = Path.Combine(sub, "ri");
				}
				else if (retval.Contains(CLIENT_BUILD_DIRECTORY) == true)
				{
					// Development on install in Program files
					retval = retval.Substring(0, retval.IndexOf(CLIENT_BUILD_DIRECTORY)); // tar bort det som kommer etter selve byggkatalogen
					// Cuts the path at the client build folder and appends the server build
					// folder, so "X\SimPlay/SimPlayClientBuild\bin" becomes
					// "X\SimPlay/SimPlayServerBuild\ri".
					retval += SERVER_BUILD_DIRECTORY; // legger til server byggeplass
					retval = Path.Combine(retval, "ri"); // vi legger til ri
				}
				else if (retval.ToLower().Contains("debug") == true || retval.ToLower().Contains("release") == true)
				{
					// Running debug or release in SimPlay
					if (retval.Contains(@"\SimPlay\SapsClient") == true) // the version that runs from the intstaller in in visual studio
					{
						// Each known project folder marks where the tree root ends; if none
						// matches, the executable's folder itself is used as the root.
						sub = retval.Substring(0, retval.IndexOf(@"\SimPlay\SapsClient"));
					}
					else if (retval.Contains(@"\SimPlay\InstructorApplication") == true)
					{
						sub = retval.Substring(0, retval.IndexOf(@"\SimPlay\InstructorApplication"));
					}
					else if (retval.Contains(@"\PatientMonitorApplication") == true)
						sub = retval.Substring(0, retval.IndexOf(@"\PatientMonitorApplication")); // Den som kjører i builddir
					else
						sub = retval;


					// A debug or release tree looks in root\SimPlayLibraries\ri\debug or \release,
					// and keeps retval unchanged if that folder is absent.
					sub = Path.Combine(sub, "SimPlayLibraries");
					// Debug wins when both words appear in the path, because this check is made
					// before release.
					if (retval.ToLower().Contains("debug") == true) // må også skille på release måten i en slags egen struktur
					{
						sub = Path.Combine(sub, "ri", "debug");
					}
					else
					{
						sub = Path.Combine(sub, "ri", "release");
					}

					if (Directory.Exists(sub) == true)
					{
						retval = sub;
					}
				}
			}

			// Covers every branch: even an unchanged executable folder is checked, and a
			// non-existent result becomes "".
			if (Directory.Exists(retval) == false)
			{
				retval = "";
			}

			return retval;
		}



		/// <summary>
		/// Returns the first existing candidate in a fixed order; the result is never null and,
		/// when nothing is found, it is a path that may not exist or is "".
		/// </summary>
		private string findDirectory(string dir)
		{
			// If the target directory does not exist, one might either try to
			// find it by knowledge of the deployment directories of this software
			// or, more likely during development, the integration path setting.
			// This function serves the purpose of finding it by either method.

			// Is the directory being searched for a specified directory
			// in app.config? ("patients" is a special case that might not
			// yet exist at this point and so it's not configurable yet.)
			string buildFolderSetting = System.Configuration.ConfigurationManager.AppSettings["buildfolder"];
			// The buildfolder app setting may be relative or use forward slashes; it is normalized
			// and made absolute before probing.
			if (buildFolderSetting != null && buildFolderSetting.Length > 0)
			{
				buildFolderSetting = getAbsolutePath(buildFolderSetting.Replace('/', Path.DirectorySeparatorChar));
				string configPath = Path.Combine(buildFolderSetting, dir);
				if (Directory.Exists(configPath))
					return configPath;
			}

			// Install: Search in the parent folder named after this software.
			// (The New Installer.)
			// The parent directory has previously been the Subversion project
			// folder (SVN Development checkouts etc).
			String installPath = getInstallPath();
			// The install path is the parent of the startup folder; dir is tried directly there,
			// then under AuxiliaryTools, then under ri.
			String path = Path.Combine(installPath, dir);
			if (Directory.Exists(path))
				return path;
			path = Path.Combine(installPath, "AuxiliaryTools", dir);
			if (Directory.Exists(path))
				return path;
			path = Path.Combine(installPath, "ri", dir);
			if (Directory.Exists(path))
				return path;

			// SVN Development: Search in the parent of the parent folder
			try
			{
				// Directory.GetParent throws for "" and returns null at a drive root, making
				// ToString throw; either failure is reported and the search goes on.
				String grandpa = Directory.GetParent(installPath).ToString();
				path = Path.Combine(grandpa, "ri", dir);
				if (Directory.Exists(path))
					return path;
				path = Path.Combine(grandpa, "AuxiliaryTools", dir);
				if (Directory.Exists(path))
					return path;
				path = Path.Combine(grandpa, dir);
				if (Directory.Exists(path))
					return path;
			}
			catch (Exception e)
			{
				ClientWarningManager.get().reportException(e);
			}

			// Deployment: Search inside the application folder.
			String applicationPath = getApplicationPath();
			// Probes the application folder, with a trailing debug, release or profile folder
			// removed.
			path = Path.Combine(applicationPath, dir);
			if (Directory.Exists(path))
				return path;

			// Development: Search inside development folder.
			path = Path.Combine(getDevelopmentBuildPath(), "AuxiliaryTools", dir);
			// getDevelopmentBuildPath walks up from the startup folder, so these probes only apply
			// when a client build folder exists in some ancestor.
			if (Directory.Exists(path))
				return path;
			path = Path.Combine(getDevelopmentBuildPath(), dir);
			if (Directory.Exists(path))
				return path;

			// If everything else fails, the user might have a case where the
			// build folder is stored in a child folder called "build", like
			// this:
			//	  ri/
			//	  ri/builds/Client/Cart/SimPlayClientBuild
			path = getDevelopmentBuildPath();
			// When no client build folder was found, the path is "", so "" is returned; otherwise
			// buildPath\ri\dir is returned without checking that it exists.
			if (path.Length > 0)
			{
				path = Path.Combine(path, "ri", dir);
			}
			// Callers usually combine more segments onto this without checking it exists.
			return path;
		}

		/// <summary>
		/// Parent of the startup folder: "C:\Inst\Client" gives "C:\Inst"; a startup path with no
		/// separator gives "".
		/// </summary>
		private string getInstallPath()
		{
			string startupPath = System.Windows.Forms.Application.StartupPath;

			if (startupPath.LastIndexOf(Path.DirectorySeparatorChar) != -1)
			{
				startupPath = startupPath.Substring(0, startupPath.LastIndexOf(Path.DirectorySeparatorChar));
				return startupPath;
			}
			return "";
		}

		/// <summary>
		/// Only one trailing folder is removed and the match is case-sensitive:
		/// "C:\App\bin\release" gives "C:\App\bin", but "...\Release" is kept.
		/// </summary>
		private String getApplicationPath()
		{
			string startupPath = System.Windows.Forms.Application.StartupPath;
			if (startupPath.EndsWith("" + Path.DirectorySeparatorChar + "debug"))
			{
				startupPath = startupPath.Substring(0, startupPath.Length - ("" + Path.DirectorySeparatorChar + "debug").Length);
			}
			else if (startupPath.EndsWith("" + Path.DirectorySeparatorChar + "release"))
			{
				startupPath = startupPath.Substring(0, startupPath.Length - ("" + Path.DirectorySeparatorChar + "release").Length);
			}
			else if (startupPath.EndsWith("" + Path.DirectorySeparatorChar + "profile"))
			{
				startupPath = startupPath.Substring(0, startupPath.Length - ("" + Path.DirectorySeparatorChar + "profile").Length);
			}
			return startupPath;
		}

		/// <summary>
		/// Checks each ancestor of the startup folder, nearest first, for a
		/// SimPlay/SimPlayClientBuild child and returns the first one found, or "" after reaching
		/// the root.
		/// </summary>
		private String getDevelopmentBuildPath()
		{
			string startupPath = System.Windows.Forms.Application.StartupPath;

			while (startupPath.LastIndexOf(Path.DirectorySeparatorChar) != -1)
			{
				startupPath = startupPath.Substring(0, startupPath.LastIndexOf(Path.DirectorySeparatorChar));
				if (Directory.Exists(Path.Combine(startupPath, CLIENT_BUILD_DIRECTORY)))
				{
					return Path.Combine(startupPath, CLIENT_BUILD_DIRECTORY);
				}
			}
			return "";
		}

		/// <summary>
		/// Gets a list of cases from a given directory.
		/// </summary>
		/// <param name="sPath">Directory to search for cases in</param>
		/// <param name="extensions">Extensions of existing cases</param>
		public List<DirectoryEntry> getCases(string sPath, string extensions = null, bool allowTreeStructure = false)
		{
			// An empty list is returned when sPath does not exist.
			List<DirectoryEntry> cases = new List<DirectoryEntry>();

			if (Directory.Exists(sPath))
			{
				// The relative path starts as the last segment of sPath: "C:\S\scenarios" starts
				// it as "scenarios".
				readNextCase(cases, sPath, sPath.Substring(Path.GetDirectoryName(sPath).Length + 1), extensions, allowTreeStructure);
			}

			return cases;
		}

		/// <summary>
		/// Fills the tree structure under root with all cases found there
		/// recursively.
		/// </summary>
		/// <param name="entry">Root of the tree structure to fill</param>
		/// <param name="sRoot">Folder structure root</param>
		private void readNextCase(List<DirectoryEntry> entry, string sRoot, string accumulatedRelativePath, string extensions = null, bool allowTreeStructure = false)
		{
			// Holds subfolders first and then matching files, so subfolders are visited before the
			// files of the same folder.
			ArrayList streams = new ArrayList();
			try
			{
				// If GetFiles is denied after GetDirectories succeeds, the subfolders already
				// gathered are still walked.
				streams.AddRange(Directory.GetDirectories(sRoot));
				string[] files = Directory.GetFiles(sRoot);
				foreach (string file in files)
				{
					// Without extensions, only .scx and .thx files are kept, case-insensitively;
					// with extensions, a file is kept when its lowercased extension occurs
					// anywhere in the extensions string, so "*.ssx" keeps ".ssx" files.
					if (extensions == null && Path.GetExtension(file).Equals(".scx", StringComparison.InvariantCultureIgnoreCase) ||
						extensions == null && Path.GetExtension(file).Equals(".thx", StringComparison.InvariantCultureIgnoreCase) ||
						extensions != null && extensions.ToLower().Contains(Path.GetExtension(file).ToLower()))
					{
						streams.Add(file);
					}
				}
			}
			catch (UnauthorizedAccessException)
			{
			}
			
			foreach (string stream in streams.ToArray(typeof(string)))
			{
				if (Directory.Exists(stream))
				{
					// Tree mode adds one DirectoryEntry per subfolder holding its own child list;
					// flat mode adds the files of all subfolders straight into the caller's list.
					if(allowTreeStructure)
					{
						DirectoryEntry dirEntry = new DirectoryEntry(stream, Path.GetFileNameWithoutExtension(stream), false);
							dirEntry.next = new List<DirectoryEntry>();
						readNextCase(dirEntry.next, stream, Path.Combine(accumulatedRelativePath, stream.Substring(Path.GetDirectoryName(stream).Length + 1)), extensions, allowTreeStructure);
						entry.Add(dirEntry);
					}
					else
					{
						// Flat mode still records the folder structure in relativePath: a file in
						// scenarios\Adult gets "scenarios\Adult".
						readNextCase(entry, stream, Path.Combine(accumulatedRelativePath, stream.Substring(Path.GetDirectoryName(stream).Length + 1)), extensions, allowTreeStructure);
					}
				}
				else
				{
					// Default entry built from the path alone; replaced below only for files whose
					// name carries a GUID.
					DirectoryEntry dirEntry = new DirectoryEntry(stream);
					dirEntry.relativePath = accumulatedRelativePath;

					// Looks for a second extension: "Name.<guid>.scx" becomes "Name.<guid>", which
					// has extension ".<guid>".
					if (Path.HasExtension(Path.GetFileNameWithoutExtension(stream)))
					{
						// Path.GetExtension includes the leading dot, so the check below always
						// strips it when a value is present.
						string possibleId = Path.GetExtension(Path.GetFileNameWithoutExtension(stream));
						if(!String.IsNullOrEmpty(possibleId))
						{
							if (possibleId.StartsWith("."))
							{
								possibleId = possibleId.Substring(1, possibleId.Length - 1);
							}

							string name = "";
							// The entry is replaced only if the part matches the 8-4-4-4-12 hex
							// GUID form, ignoring case, and the file is a SimStore scenario.
							if (System.Text.RegularExpressions.Regex.Match(possibleId, "\\b[A-F0-9]{8}(?:-[A-F0-9]{4}){3}-[A-F0-9]{12}\\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Success &&
								Simbox.Client.SimboxManager.IsSimStoreScenario(stream))
							{
								// Both extensions are dropped, so "Name.<guid>.scx" is shown as
								// "Name".
								name = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(stream));

								dirEntry = new DirectoryEntry(stream, name, true);
								dirEntry.relativePath = accumulatedRelativePath;
							}
						}
					}

					// Files that fail the GUID test keep the default entry and are still listed.
					entry.Add(dirEntry);
				}
			}
		}

		public string GetTempDebriefFolder()
		{
			string tempDebriefFolder = Path.Combine(GetTempFolder(), DEBRIEF_DIRECTORY);
			if (Directory.Exists(tempDebriefFolder) == false)
			{
				Directory.CreateDirectory(tempDebriefFolder);
			}
			return tempDebriefFolder;
		}

		// Connection specific temp folder
		private string GetTempFolder()
		{
			// The folder is temp\SimSW\<server address>\<clientId>, so each connection and client
			// gets its own folder; this throws when not connected or when Init has not been
			// called.
			string tempFolder = Path.Combine(Path.GetTempPath(), SIMSW_FOLDER_NAME, getServerAddress(), clientId);
			if (Directory.Exists(tempFolder) == false)
			{
				Directory.CreateDirectory(tempFolder);
			}
			return tempFolder;
		}

		/// <summary>
		/// Files for the running session are kept in the per-connection temp folder's
		/// CurrentSession subfolder, created on demand.
		/// </summary>
		public string GetCurrentSessionFolder()
		{
			string tempSessionFolder = Path.Combine(GetTempFolder(), SESSION_DIRECTORY); 
			if (Directory.Exists(tempSessionFolder) == false)
			{
				Directory.CreateDirectory(tempSessionFolder);
			}
			return tempSessionFolder;
		}

		public string GetSafeTempFolder()
		{
			string safeFolder = Path.Combine(GetTempFolder(), TMPWORK_DIRECTORY);
			if (Directory.Exists(safeFolder) == false)
			{
				Directory.CreateDirectory(safeFolder);
			}
            return safeFolder;
		}

		/// <summary>
		/// Unlike the other temp folder methods, this one does not create the folder.
		/// </summary>
		public string GetUnpackedScenarioFolder()
		{
			return Path.Combine(GetTempFolder(), UNPACKED_SCENARIO_DIRECTORY);
		}

		public string getSummaryFileName()
		{
			return "Summary.xml";
		}

		public string getPlaybackFileName()
		{
			return "Playback.xml";
		}

		/// <summary>
		/// Scenario mode picks a per-mode file, "startScenarioPreferences.x.xml" for mode "x";
		/// otherwise mode is ignored and the theme file is used.
		/// </summary>
		public string getCaseSelectionFile(bool isScenarioMode, string mode)
		{
			if (isScenarioMode == true)
			{
				return Path.Combine(getLocalUserDirectory(), "startScenarioPreferences." + mode + ".xml");
			}
			else
			{
				return Path.Combine(getLocalUserDirectory(), "startScenarioPreferences.theme.xml");
			}
		}

		public string getPatientCaseHandlerEditoFolder()
		{
			return findDirectory("ScenarioHandlerEditor");
		}

		public string getTrendEditorFolder()
		{
			return findDirectory("TrendEditor");
		}

		/// <summary>
		/// The folder where the patient monitor application resides (must be run from there)
		/// </summary>
		public string getPatientMonitorAppFolder()
		{
			string startupPath = System.Windows.Forms.Application.StartupPath;
			String buildConfig = "release";
			// The suffix check ignores case and has no separator, so "bin\Debug" matches; six
			// characters are removed, the length of the separator plus "debug".
			if (startupPath.EndsWith("debug", StringComparison.InvariantCultureIgnoreCase))
			{
				startupPath = startupPath.Substring(0, startupPath.Length - "/debug".Length);
				buildConfig = "debug";
			}
			if (startupPath.EndsWith("release", StringComparison.InvariantCultureIgnoreCase))
			{
				startupPath = startupPath.Substring(0, startupPath.Length - "/release".Length);
			}

			// Goes up two folders and into the monitor app's debug or release folder; release is
			// used unless the startup path ended in debug.
			startupPath = startupPath + @"\..\..\PatientMonitorApplication\PatientMonitorApp\" + buildConfig + @"\";
			return startupPath;
		}

		/// <summary>
		/// Uses the userdata folder found by findDirectory, not the per-user userdata folder.
		/// </summary>
		public string getDefaultScenariosFolder()
		{
			return Path.Combine(findDirectory(USERDATA_DIRECTORY), "default", mSimManScenarios);
		}

		public string getCommonFilesFolder()
		{
			return findDirectory("Common files");
		}

		public string getDrugAliasFolder()
		{
			return Path.Combine(getCommonFilesFolder(), "drugaliases");
		}

		/// <summary>
		/// Only a missing registry key yields null; a key without a Path value returns "", which
		/// still counts as installed.
		/// </summary>
		public bool IsSimDesignerInstalled()
		{
			return getSimDesignerPath() != null;
		}

		public string getSimDesignerPath()
		{
			try
			{
				object simDesignerPath = Registry.GetValue("HKEY_LOCAL_MACHINE\\" + FileLocationManager.ResourceSimDesignerKey, "Path", "");
				if (simDesignerPath == null)
				{
					return null;
				}
				else
				{
					return simDesignerPath.ToString();
				}
			}
			catch (Exception) { }
			return null;
		}

		public string getSimulationSetupAssistantPath()
		{
            try
            {
				// Any failure of the lookup, including a missing installation, is turned into
				// null.
				return UnifiedTools.InstallationManager.Instance.GetInstallation(InstallationManager.InstallationEnum.ResSimulationSetupAssistant).InstallPath;
			}
			catch (Exception) { }
			return null;
		}

		#region Roaming Profile Test
		/// <summary>
		/// Check if the current windows profile is roaming
		/// </summary>
		/// <returns>True if the profile is roaming</returns>
		public static bool HasRoamingProfile()
		{
			// True only when the two documents paths differ and the first is a UNC path or
			// contains an administrative share marker ("$\").
			bool isRoaming = false;

			// Get the path to the documents in central source
			string documentsPathInRegistry = SHGetFolderPath(FOLDERID_Documents, KnownFolderFlag.None);

			// Get the path to the documents in UFT integrated with roaming profile processes
			string documentsPathOnLocalMachine = SHGetFolderPath(FOLDERID_Documents, KnownFolderFlag.NO_ALIAS | KnownFolderFlag.DEFAULT_PATH | KnownFolderFlag.NOT_PARENT_RELATIVE);
			// The first path is the folder as currently resolved; the flagged call asks for the
			// default, unaliased location, and the two differ when the folder has been redirected.
			if (documentsPathInRegistry != documentsPathOnLocalMachine)
			{
				if (documentsPathInRegistry.StartsWith("\\\\") || documentsPathInRegistry.Contains("$\\"))
				{
					isRoaming = true; // Clear sign of roaming: documents path is stored remotely
				}
			}
			return isRoaming;
		}

		/// <summary>
		/// Returns the path as a managed string and frees the buffer the shell allocated with
		/// CoTaskMem.
		/// </summary>
		private static string SHGetFolderPath(Guid folder, KnownFolderFlag flags)
		{
			IntPtr ppszPath;
			// The HRESULT result is not inspected.
			SHGetKnownFolderPath(folder, (uint)flags, IntPtr.Zero, out ppszPath);
			string results = Marshal.PtrToStringUni(ppszPath);

			Marshal.FreeCoTaskMem(ppszPath);
			return results;
		}

		/// <summary>
		/// Native shell call that resolves a known folder GUID to a path, allocating the returned
		/// string.
		/// </summary>
		[DllImportAttribute("shell32.dll")]
		private static extern int SHGetKnownFolderPath(
			[MarshalAs(UnmanagedType.LPStruct)]Guid rfid,
			uint dwFlags,
			IntPtr hToken,
			out IntPtr pszPath);

		/// <summary>
		/// Bit flags that are OR-ed together and passed as dwFlags; the values follow the Windows
		/// known-folder flag set.
		/// </summary>
		[Flags]
		public enum KnownFolderFlag : uint
		{
			None = 0,
			CREATE = 0x8000,
			DONT_VERFIY = 0x4000,
			DONT_UNEXPAND = 0x2000,
			NO_ALIAS = 0x1000,
			INIT = 0x800,
			DEFAULT_PATH = 0x400,
			NOT_PARENT_RELATIVE = 0x200,
			SIMPLE_IDLIST = 0x100,
			ALIAS_ONLY = 0x80000000
		}

		private readonly static Guid FOLDERID_Documents = new Guid("FDD39AD0-238F-46AF-ADB4-6C85480369C7");
		private readonly static Guid FOLDERID_LocalAppData = new Guid("F1B32785-6FBA-4FCF-9D55-7B8E7F157091");
		#endregion

		/// <summary>
		/// Returns a path in the system temp folder, normally the file's own name; it is cleared
		/// first, and only if deleting an existing file fails is a numbered name chosen.
		/// </summary>
		public static string GetTempName(string fileName)
		{
			string tempDir = Path.GetTempPath();
			string baseName = Path.GetFileName(fileName);
			string baseFileName = Path.GetFileNameWithoutExtension(baseName);
			string extension = Path.GetExtension(baseName);

			// Only the file name part is kept, so "C:\x\report.txt" becomes temp\report.txt.
			string uniqueFile = Path.Combine(tempDir, baseName);

			bool done = false;
			// Repeats until a candidate does not exist or could be deleted; after a numbered name
			// is chosen, the next pass finds it absent and stops.
			while (!done)
			{
				try
				{
					if (File.Exists(uniqueFile))
					{
						File.Delete(uniqueFile);
					}
					done = true;
				}
				catch
				{
					// The counter restarts on each failure, so numbering starts over from "(0)"
					// each time.
					int nCounter = 1;
					while (File.Exists(uniqueFile))
					{
						// "(0)" is appended only when the base name has no "(digits)" part yet.
						// Otherwise the number in it is raised by one per step.
						if (!System.Text.RegularExpressions.Regex.IsMatch(baseFileName, @"\(\d+\)"))
						{
							baseFileName = string.Format("{0}(0)", baseFileName);
						}
						else
						{
							baseFileName = baseFileName.Replace(string.Format("({0})", nCounter - 1), string.Format("({0})", nCounter));
							nCounter++;
						}
						// The extension is kept from the original: a locked "report.txt" tries
						// "report(0).txt", then "report(1).txt" if that also exists.
						uniqueFile = Path.Combine(tempDir, baseFileName + extension);
					}
				}
			}

			// The file may not exist at this point; only its path is reserved by name.
			return uniqueFile;
		}
	}
}
