/*
 * Tracks which profile file this client runs, keeps it in step with the server, and converts
 * measured values into the display units the server reports. A single lazily built instance keeps
 * the running path in a static field. The constructor seeds that path from the default-profile
 * info file or from the configured profile name. After ConnectionObtained creates the mirrored
 * active-profile parameter, changing RunningProfileWithPath uploads the file and publishes its
 * name. Any change of that parameter clears the cached units, so the next unit getter asks the
 * server again.
 */
using System;
using NetClientLib;
using NetDataLib;
using System.Configuration;
using System.Diagnostics;
using NetParamLibCS;
using System.IO;
using System.Reflection;
using System.Resources;
using SapsCommonResources;

namespace ObsaVex
{
    public class ProfileManager
    {
        private static ProfileManager mInstance = null;
		private static string runningProfileWithPath = "";
		private static ResourceManager resourceManager = new ResourceManager("ObsaVex.ClientWarnings", Assembly.GetExecutingAssembly());
		private const string profileInfoFile = "default_profile.txt";

		/// <summary>
		/// Errors are shown in a message box rather than thrown, so get() still returns an
		/// instance, possibly with an empty running path.
		/// </summary>
		private ProfileManager()
		{
			try
			{
				// Called for its side effect: when the info file names an existing file, the field
				// is set directly and the fallback below is skipped; the returned string is not
				// used.
				GetDefaultProfile();
				if (RunningProfileWithPath == "")
				{
					string profileFolder = FolderManager.get().getLocalProfileDirectory();
					string profile = ConfigurationManager.AppSettings["profile"];
					string runningProfileWithPathTemp = Path.Combine(profileFolder, profile);
					// Goes through the setter, but mInstance is still null because get() assigns
					// it only after the constructor returns, so nothing is sent to the server.
					RunningProfileWithPath = runningProfileWithPathTemp;
				}
			}
			catch (Exception err)
			{
				System.Windows.Forms.MessageBox.Show("Exception during creation of ProfileManager: " + err.ToString());
			}
		}

        public static ProfileManager get()
        {
            if (mInstance == null)
            {
                mInstance = new ProfileManager();
            }
            return mInstance;
        }

		public string ProfileExtension
		{
			get
			{
				return FolderManager.profilesExt;
			}
		}

		public string HardwareConfigFileName
		{
			get
			{
				return "hardware.cfg";
			}
		}

		public string RunningProfile
		{
			get
			{
				// Example: "D:\profiles\ward.ricfg" gives "ward.ricfg"; RunningProfilePath below
				// gives "D:\profiles".
				return Path.GetFileName(RunningProfileWithPath);
			}
		}

		public string RunningProfilePath
		{
			get
			{
				return Path.GetDirectoryName(this.RunningProfileWithPath);
			}
		}

		public string RunningProfileWithPath
		{
			get
			{
				return runningProfileWithPath;
			}
			set
			{
				// Only a real change after construction reaches the server.
				if (value != null && value != "" && value != runningProfileWithPath && mInstance != null)
				{
					// SelectProfileOnServer also writes the field; it does nothing until
					// ConnectionObtained has created the parameter.
					ProfileManager.get().SelectProfileOnServer(value);
				}
				runningProfileWithPath = value;
			}
		}

		/// <summary>
		/// Until this runs, mActiveProfileDoc is null, so SelectProfileOnServer does nothing and
		/// GetProfileNameOnServer returns an empty string.
		/// </summary>
		public void ConnectionObtained(INetClient initializedNetClient)
		{
			ParameterMaker maker = ParameterMaker.sGet();
			mActiveProfileDoc = (ParameterDocValue<string>)maker.createServerMirrorParameter("UT", "SAPS_activeProfileId", ParameterType.String, SendBehavior.OTHER_CLIENTS);
			mActiveProfileDoc.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.OnProfileChanged));
		}

		/// <summary>
		/// Clearing the caches is all this does; each unit getter refetches on its next call, so
		/// units follow the newly active profile.
		/// </summary>
		protected void OnProfileChanged(object sender, EventArgs args)
		{
			cachedTemperatureUnit = null;
			cachedCO2Unit = null;
			cachedICPUnit = null;
			cachedWeightUnit = null;
		}

		private ParameterDocValue<string> mActiveProfileDoc;


		public bool FileExists(string profileName)
		{
			return File.Exists(RunningProfilePath + System.IO.Path.DirectorySeparatorChar + profileName);
		}

		/// <summary>
		/// Reads only the first line of the info file; an empty file yields null, which File.Exists
		/// rejects. The fallback path is returned but, unlike a found path, not stored in
		/// runningProfileWithPath.
		/// </summary>
		public string GetDefaultProfile()
		{
			string pathToProfileInfoFile = FolderManager.get().getLocalProfileDirectory();
			string profileFromDefaultProfileInfoFile = pathToProfileInfoFile + Path.DirectorySeparatorChar + profileInfoFile;
			if (File.Exists(profileFromDefaultProfileInfoFile))
			{
				using (FileStream fs = new FileStream(profileFromDefaultProfileInfoFile, System.IO.FileMode.Open, FileAccess.Read, FileShare.None))
				{
					using (StreamReader sr = new StreamReader(fs))
					{
						string firstLine = sr.ReadLine();
						if (File.Exists(firstLine))
						{
							runningProfileWithPath = firstLine;
							return firstLine;
						}
					}
				}
			}

			return pathToProfileInfoFile + Path.DirectorySeparatorChar + ConfigurationManager.AppSettings["profile"];
		}

		public void SetDefaultProfile(string profileName)
		{
			string directionaryPath = FolderManager.get().getLocalProfileDirectory();
			string defaultProfileFilePath = directionaryPath + Path.DirectorySeparatorChar + profileInfoFile;
			string profileNameWithPath = profileName + ProfileExtension;

			try
			{
				using (StreamWriter sw = new StreamWriter(defaultProfileFilePath, false))
				{
					// Overwrites the info file with one line. Example: running folder
					// "D:\profiles" and profileName "ward" write "D:\profiles\ward" plus
					// ProfileExtension, which GetDefaultProfile reads on the next start.
					sw.WriteLine(RunningProfilePath + Path.DirectorySeparatorChar + profileNameWithPath);
				}
			}
			catch (Exception e)
			{
				ClientWarningManager.get().reportException(e, "An exception occurred when trying to write default profile info file");
			}
		}

		private const string PROFILE_EDITOR_FILENAME = "ProfileEditor.exe";

		public bool OpenProfileEditor()
		{
			string runningProfilePath = RunningProfileWithPath;
			// Empty before ConnectionObtained, in which case the download block is skipped and the
			// editor opens the local running profile.
			string serverWorkFile = ProfileManager.get().GetProfileNameOnServer();
			string relative = FolderManager.get().makeRelativeServerPath(serverWorkFile);

			string current = FolderManager.get().getLocalProfileDirectory() + Path.DirectorySeparatorChar + "currently_used_profile" + ProfileManager.get().ProfileExtension;

			if (serverWorkFile.Length > 0)
			{
				try
				{
					// The read-only flag is cleared first because each download marks the copy
					// read-only, and File.Delete cannot remove a read-only file.
					if (File.Exists(current))
					{
						FileInfo fi = new FileInfo(current);
						fi.IsReadOnly = false;
						File.Delete(current);
					}

					if (!NetClientManager.sGet().downloadFileAndWait(relative, current))
					{
						throw new Exception("Failed to download profile");
					}
					FileInfo newFi = new FileInfo(current);
					newFi.IsReadOnly = true;
				}
				catch (Exception e)
				{
					ClientWarningManager.get().reportException(e, "An exception occurred when trying to copy currently running profile");
				}

				// Only non-master clients open the downloaded copy; the master client keeps its
				// own running path. The switch happens even if the download step reported an
				// exception.
				if (!SessionManager.get().isMasterClient())
				{
					runningProfilePath = current;
				}
			}

			try
			{
				string processFileName = FolderManager.get().getProfileEditorDirectory() + Path.DirectorySeparatorChar + PROFILE_EDITOR_FILENAME;
				string language = SapsCommonResources.Translator.SpecificLocale;
				string parameters = "lang:" + language;
				string quote = "\"";
				// Each path is quoted so folders with spaces stay one argument; the old-profile
				// directory is passed without a prefix.
				parameters = parameters + " " + quote + "file:" + runningProfilePath + quote;
				parameters = parameters + " " + quote + FolderManager.get().getLocalOldProfileDirectory() + quote;
				parameters = parameters + " " + quote + "copy:" + FolderManager.get().getLocalProfileDirectory() + quote;
				Process profileEditor = new Process();
				profileEditor.StartInfo.FileName = processFileName;
				profileEditor.StartInfo.Arguments = parameters;
				// The editor is not waited for; true means only that the process was started.
				profileEditor.Start();
				return true;
			}
			catch (Exception e)
			{
				ClientWarningManager.get().reportException(e);
				return false;
			}
		}

		public string GetProfileNameOnServer()
		{
			if (mActiveProfileDoc != null)
			{
				return mActiveProfileDoc.paramValue;
			}
			return "";
		}

		/// <summary>
		/// The parameter shadows the property of the same name. Example: "D:\profiles\ward" uploads
		/// "D:\profiles\ward.ricfg" and publishes "ward.ricfg", while the field keeps the path
		/// without the extension.
		/// </summary>
		public void SelectProfileOnServer(string RunningProfileWithPath)
		{
			if (this.mActiveProfileDoc != null)
			{
				string activeProfileWithPath = RunningProfileWithPath;
				runningProfileWithPath = RunningProfileWithPath;

				if (!runningProfileWithPath.EndsWith(".ricfg", StringComparison.InvariantCulture))
				{
					activeProfileWithPath += ".ricfg";
				}
				string relative = FolderManager.get().makeRelativeServerPath(activeProfileWithPath);
				// Because the upload comes first, the name is published only after the upload call
				// returns.
				NetClientManager.sGet().uploadFileAndWait(activeProfileWithPath, relative);
				this.mActiveProfileDoc.paramValue = Path.GetFileName(activeProfileWithPath);
			}
		}

		public enum TemperatureUnit
		{
			Celsius,
			Farenheit
		};
		protected TemperatureUnit? cachedTemperatureUnit = null;


		/// <summary>
		/// The server integer is cast without a range check: 0 is Celsius, 1 is Farenheit, and any
		/// other value reaches the default branch of ConvertTemperature.
		/// </summary>
		public TemperatureUnit GetTemperatureUnit()
		{
			if (cachedTemperatureUnit != null)
				return (TemperatureUnit)cachedTemperatureUnit;
			else
			{
				int unit = NetClientManager.sGet().easyGetInt("temperatureUnit", "");
				cachedTemperatureUnit = (TemperatureUnit)unit;
				return (TemperatureUnit)cachedTemperatureUnit;
			}
		}

		public string GetTemperatureUnitName()
		{
			TemperatureUnit unit = this.GetTemperatureUnit();
			if (unit == TemperatureUnit.Farenheit)
				return "°" + "F";
			return "°" + "C";
		}

		public double ConvertTemperature(double celcius)
		{
			//round off to meet simular precision to profile editor
			TemperatureUnit unit = this.GetTemperatureUnit();
			switch (unit)
			{
				case TemperatureUnit.Farenheit:
					// Example: 37 gives 98.6, rounded to one decimal through decimal.
					return (double)decimal.Round((decimal)(celcius * 9 / 5 + 32), 1);
				case TemperatureUnit.Celsius:
					return (double)decimal.Round((decimal)(celcius), 1);
				default:
					return celcius;
			}
		}

		public enum ICPUnit
		{
			mmHg = 1,
			cmH2O = 2
		};

		protected ICPUnit? cachedICPUnit = null;

		/// <summary>
		/// Values other than 1 and 2 have no member; for them GetICPUnitName reports "cmH2O" and
		/// ConvertICP returns the input unchanged.
		/// </summary>
		public ICPUnit GetICPUnit()
		{
			if (cachedICPUnit != null)
				return (ICPUnit)cachedICPUnit;
			else
			{
				int unit = NetClientManager.sGet().easyGetInt("icpUnit", "");
				cachedICPUnit = (ICPUnit)unit;
				return (ICPUnit)cachedICPUnit;
			}
		}

		public string GetICPUnitName()
		{
			ICPUnit unit = GetICPUnit();
			if (unit == ICPUnit.mmHg)
				return "mmHg";
			return "cmH2O";
		}

		public double ConvertICP(double baseValue)
		{
			//round off to meet simular precision to profile editor
			ICPUnit unit = this.GetICPUnit();
			switch (unit)
			{
				case ICPUnit.mmHg:
					return (double)decimal.Round((decimal)baseValue, 0);
				case ICPUnit.cmH2O:
					// Example: 10 becomes 10 / 0.735559, about 13.6, rounded to 14.
					return (double)decimal.Round((decimal)(baseValue / 0.735559), 0);
				default:
					return baseValue;
			}
		}
		public enum CO2Unit
		{
			percent = 1,
			mmHg = 2,
			kPa = 3
		};

		protected CO2Unit? cachedCO2Unit = null;

		public CO2Unit GetCO2Unit()
		{
			if (cachedCO2Unit != null)
				return (CO2Unit)cachedCO2Unit;
			else
			{
				int unit = NetClientManager.sGet().easyGetInt("capnometerUnit", "");
				cachedCO2Unit = (CO2Unit)unit;
				return (CO2Unit)cachedCO2Unit;
			}
		}

		public string GetCO2UnitName()
		{
			switch (this.GetCO2Unit())
			{
				case CO2Unit.kPa:
					return "kPa";
				case CO2Unit.mmHg:
					return "mmHg";
				case CO2Unit.percent:
					return "%";
				default:
					return "%";
			}
		}

		public double ConvertCO2(double baseValue)
		{
			// round off to meet simular precision to profile editor
			switch (GetCO2Unit())
			{
				case CO2Unit.mmHg:
					return (double)decimal.Round((decimal)baseValue, 1);
				case CO2Unit.kPa:
					// Example: 30 gives 4.0 in kPa, and 30 * 21 / 150 = 4.2 in percent; mmHg only
					// rounds.
					return (double)decimal.Round((decimal)(baseValue * 20 / 150), 1);
				case CO2Unit.percent:
					return (double)decimal.Round((decimal)(baseValue * 21 / 150), 1);
				default:
					return baseValue;
			}
		}

		public enum WeightUnit
		{
			kg = 0,
			lb = 1
		};

		protected WeightUnit? cachedWeightUnit = null;

		/// <summary>
		/// 0 is kg and 1 is lb, so an unset 0 from the server reads as kg.
		/// </summary>
		public WeightUnit GetWeightUnit()
		{
			if (cachedWeightUnit != null)
				return (WeightUnit)cachedWeightUnit;
			else
			{
				int unit = NetClientManager.sGet().easyGetInt("weightUnit", "");
				cachedWeightUnit = (WeightUnit)unit;
				return (WeightUnit)cachedWeightUnit;
			}
		}

		public string GetWeightUnitName()
		{
			switch (GetWeightUnit())
			{
				case WeightUnit.kg:
					return "kg";
				case WeightUnit.lb:
					return "lb";
				default:
					return "kg";
			}
		}

		public double ConvertWeight(double baseValue)
		{
			switch (GetWeightUnit())
			{
				case WeightUnit.kg:
					return (double)decimal.Round((decimal)baseValue, 1);
				case WeightUnit.lb:
					// Example: 10 gives 22.0462, rounded to 22.0.
					return (double)decimal.Round((decimal)(baseValue * 2.20462), 1);
				default:
					return baseValue;
			}
		}
    }
}
