/*
 * Keeps one process-wide session object that mirrors a set of server parameters from the "UT" list
 * and drives scenario, theme, patient and debrief sessions through the network client.
 * ConnectionObtained has to run first, because it creates the mirrored parameters and attaches
 * their listeners, and many other members read or write those parameters. Start and restart
 * methods pause the simulation, upload scenario, profile and layout files, set the language,
 * on-the-fly and license parameters, ask the server to start, then record the simulation ID and
 * send timing telemetry. Listener callbacks carry server changes back into local state and raise
 * SessionStateUpdated, DebriefingStatusUpdated, SessionLicenseChanged, ReporterRolesUpdated and
 * ClientConfigReadyUpdated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using NetParamLibCS;
using ManikinCapabilitiesLib = Zalrevel.ManikinCapabilitiesLib;

namespace ObsaVex
{
	/// <summary>
	/// Singleton reached through get(); the constructor is private, so every caller shares the one
	/// instance and its mirrored parameters.
	/// </summary>
	public class SessionManager
	{
		public delegate void BoolEventHandler(bool value);

		/// <summary>
		/// Handlers may receive null when the server reports no debrief status or an empty status
		/// string.
		/// </summary>
		public delegate void DebriefingStatusDelegate(AVS2.SimViewStatus status);

		/// <summary>
		/// Handlers receive null while reporter roles are still awaited, and the current role list
		/// otherwise.
		/// </summary>
		public delegate void ReporterRoleHandler(List<uint> roles);

		public delegate void SessionStateHandler(bool sessionIsOngoing);

		/// <summary>
		/// Emptied whenever the server's simulation ID changes and after a theme is saved through
		/// the dialog.
		/// </summary>
		public List<string> UnsavedEditedStates = new List<string>();
		/// <summary>
		/// Stays null until ConnectionObtained; getSimulationTime returns 0 while it is null.
		/// </summary>
		private ParameterVariableInteger secondsVariable = null;
		private ParameterDocEventBool mPauseSimulationDoc;
		private ParameterDocValue<bool> mClientConfigReadyDoc = null;
		private ParameterDocValue<string> mMasterExist;
		private ParameterDocValue<int> mSimulationID;
		private ParameterDocValue<int> executerVersion;
		private ParameterDocValue<int> manikinTypeAsInt = null;
		private ParameterDocValue<int> isOnTheFly = null;
		private ParameterDocValue<int> sessionLicense = null;
		private ParameterDocEventBool debriefState;
		private ParameterDocValue<string> sessionLanguage;
		private ParameterDocEventBool resetDebriefParameter;
		/// <summary>
		/// Static, so the last decoded status is shared by any code reading LastDebriefingStatus;
		/// null when the server last sent "".
		/// </summary>
		private static AVS2.SimViewStatus _lastStatus = null;
		private ParameterDocValue<string> debriefingStatusParameter;
		/// <summary>
		/// Built once and reused for every status string, since the status type never changes.
		/// </summary>
		private static System.Xml.Serialization.XmlSerializer _debriefingStatusSerializer = new System.Xml.Serialization.XmlSerializer(typeof(AVS2.SimViewStatus));
		private ParameterDocValue<string> stopScenarioReason;
		private ParameterDocValue<string> shutdownRequest = null;
		/// <summary>
		/// Refreshed after each start or restart from the net client, and overwritten by
		/// simulationIdChanged when the server parameter moves.
		/// </summary>
		private int mLastSimulationId = 0;
		/// <summary>
		/// Set true after this client starts a scenario, patient or debrief restart; cleared on any
		/// change of the master ID parameter.
		/// </summary>
		private bool mIsStartingNewSession;
		public string mSelectedScenarioAtLogin;
		private int lastSessionSavedTime;
		private int sessionSavedTime;
		/// <summary>
		/// Null until ConnectingToVirtualManikin is called; the IsVirtualManikin property treats
		/// that unknown state as virtual.
		/// </summary>
		private bool? isVirtualManikin = null;
		private bool anyReporterRoleHasInstructorRights = false;
		/// <summary>
		/// Created on the first call to get() and kept for the life of the process.
		/// </summary>
		private static SessionManager mInstance = null;
		private ManikinCapabilitiesLib.Enumerations.ManikinNameEnum manikinType = ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Unknown;
		private string CurrentSessionFilePath = "";
		private string CurrentUserActionPath = "";
		public static event SessionStateHandler SessionStateUpdated;

		public string PatientMonitorEFMMode = "";

		public bool IsGeneratingEFM;
		public bool IsPerformingManualFastForward;
		
		/// <summary>
		/// Does nothing without subscribers; otherwise passes the current result of
		/// ongoingSessionExist, so listeners get the combined master and debrief state, not the
		/// single value that changed.
		/// </summary>
		private void BroadcastState()
		{
			if (SessionStateUpdated != null)
			{
				SessionStateUpdated(ongoingSessionExist());
			}
		}
		/// <summary>
		/// stopScenarioReason exists only after ConnectionObtained has run in a process whose entry
		/// assembly name lacks "monitor".
		/// </summary>
		public void SetStopScenarioReason(string val)
		{
			stopScenarioReason.paramValue = val;
		}
		public event DebriefingStatusDelegate DebriefingStatusUpdated;

		public AVS2.SimViewStatus LastDebriefingStatus
		{
			get { return _lastStatus;  }
		}

		public string GetCurrentSessionFilePath()
		{
			return CurrentSessionFilePath;
		}

		public string GetCurrentUserActionPath()
		{
			return CurrentUserActionPath;
		}

		public int SessionSavedTime { get { return sessionSavedTime; } }

		/// <summary>
		/// Returns true until a connection has stated otherwise, so code reading it before
		/// ConnectingToVirtualManikin assumes a virtual manikin.
		/// </summary>
		public bool IsVirtualManikin
		{
			get
			{
				if (!isVirtualManikin.HasValue)
					return true;

				return isVirtualManikin.Value;
			}
		}
		public bool AnyReporterRoleHasInstructorRights { get { return anyReporterRoleHasInstructorRights; } }
		List<uint> reporterRolesUsed = new List<uint>();
		public ReporterRoleHandler ReporterRolesUpdated;
		public bool AnyReporterRoleUsed { get { return reporterRolesUsed.Count>0; } }
		/// <summary>
		/// The list is stored before the waiting flag is cleared, so a ReporterRolesUpdated raised
		/// by the flag change already carries the new list. The list is kept by reference, not
		/// copied.
		/// </summary>
		public void SetReporterRolesUsed(List<uint> _reporterRolesUsed, bool anyHasInstructorRights )
		{
			anyReporterRoleHasInstructorRights = anyHasInstructorRights;
			reporterRolesUsed = _reporterRolesUsed;
			IsWaitingForReporterRoles = false;
		}
		/// <summary>
		/// Same as SetReporterRolesUsed with an empty list and no instructor rights; also ends the
		/// waiting state.
		/// </summary>
		public void ClearReporterRolesUsed( )
		{
			anyReporterRoleHasInstructorRights = false;
			reporterRolesUsed = new List<uint>();
			IsWaitingForReporterRoles = false;
		}

		/// <summary>
		/// Overwritten in the constructor: patient monitor processes start not waiting, all others
		/// start waiting.
		/// </summary>
		bool isWaitingForReporterRoles=true;
		public bool IsWaitingForReporterRoles {
			get {
				return isWaitingForReporterRoles;
			}
			// Raises ReporterRolesUpdated only when the value really changes, passing null while
			// waiting and the stored list once roles are known.
			set {
				if(value != isWaitingForReporterRoles )
				{
					isWaitingForReporterRoles = value;
					if (ReporterRolesUpdated != null)
					{
						ReporterRolesUpdated( isWaitingForReporterRoles ? null : reporterRolesUsed );
					}
				}
			}
		}
		/// <summary>
		/// Null while waiting, so callers can tell "not yet known" apart from an empty list.
		/// </summary>
		public List<uint> ReporterRolesUsed {
			get {
				if (isWaitingForReporterRoles)
					return null;
				else
					return reporterRolesUsed;
			}
		}
		/// <summary>
		/// Empty allowed list means visible to everyone. Otherwise true only if some allowed role
		/// is also in use. Example: allowed {2,5} with used {5} gives true; allowed {2} with used
		/// {} gives false; allowed {} gives true whatever is used. It reads the stored list even
		/// while still waiting.
		/// </summary>
		public bool ShowForReporterRole(List<uint> reporterRolesAllowed)
		{
			if (reporterRolesAllowed.Count > 0 && reporterRolesUsed.Count>0)
			{
				foreach (uint usedRole in reporterRolesAllowed)
				{
					foreach (uint reporterRole in reporterRolesUsed)
					{
						if (usedRole == reporterRole)
							return true;
					}
				}
				return false;
			}
			return reporterRolesAllowed.Count==0;
		}

		/// <summary>
		/// False for the default (unset) manikin type and for the listed CPRM types; true for every
		/// other type.
		/// </summary>
		public bool allowSimplifiedVentilationReporting()
		{
			if (manikinType == default(ManikinCapabilitiesLib.Enumerations.ManikinNameEnum)) return false;//CPR debriefing
			if (manikinType == ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.CPRM2nd3Gen) return false;
			if (manikinType == ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.CPRM2) return false;
			if (manikinType == ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.CPRM2nd4Gen) return false;
			if (manikinType == ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.CPRM2nd2Gen) return false;
			if (manikinType == ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.CPRM2nd5Gen) return false;

			return true;
		}
		/// <summary>
		/// Same rule as ventilation, with five more types excluded: NeoNatalMan3G, Z3G_NeoN515,
		/// SimBaby, Reactis and CPRBieber.
		/// </summary>
		public bool allowSimplifiedCompressionReporting()
		{
			if (manikinType == default(ManikinCapabilitiesLib.Enumerations.ManikinNameEnum)) return false;//CPR debriefing
			if (manikinType == ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.CPRM2nd3Gen) return false;
			if (manikinType == ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.CPRM2) return false;
			if (manikinType == ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.CPRM2nd4Gen) return false;
			if (manikinType == ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.CPRM2nd2Gen) return false;
			if (manikinType == ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.CPRM2nd5Gen) return false;
			if (manikinType == ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.NeoNatalMan3G) return false;
			if (manikinType == ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Z3G_NeoN515) return false;
			if (manikinType == ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimBaby) return false;
			if (manikinType == ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Reactis) return false;
			if (manikinType == ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.CPRBieber) return false;
			return true;
		}

		/// <summary>
		/// Only records the flag; nothing is sent to the server.
		/// </summary>
		public void ConnectingToVirtualManikin(bool isVirtual)
		{
			isVirtualManikin = isVirtual;
		}

		/// <summary>
		/// Set by copyScenarioToServer before each upload and exposed read-only through
		/// ScenarioFilePath.
		/// </summary>
		private string _scenarioFilePath = "";

		/// <summary>
		/// Reporter roles are never awaited in a patient monitor process, so ReporterRolesUsed
		/// there returns the (empty) list right away.
		/// </summary>
		private SessionManager()
		{
			manikinType = default(ManikinCapabilitiesLib.Enumerations.ManikinNameEnum);
			isWaitingForReporterRoles = !isPatientMonitor();
		}

		/// <summary>
		/// Lazily builds the single instance on first call.
		/// </summary>
		public static SessionManager get()
		{
			if (mInstance == null)
				mInstance = new SessionManager();
			return mInstance;
		}

		//Master can overwrite the session license on the client side
		private LicenseType overwriteSessionLicense = LicenseType.None;

		/// <summary>
		/// Only stores the value locally; it reaches the server when ApplySessionLicense runs after
		/// a successful start or restart.
		/// </summary>
		public void SetSessionLicense(LicenseType overwriteSessionLicense)
		{
			this.overwriteSessionLicense = overwriteSessionLicense;
		}

		public LicenseType GetLocalSessionLicense()
		{
			return overwriteSessionLicense;
		}

		/// <summary>
		/// Called after startScenario succeeds and after restartScenario, startPatient and
		/// restartPatient; restartDebrief does not call it. Needs sessionLicense, which
		/// ConnectionObtained creates.
		/// </summary>
		private void ApplySessionLicense()
		{
			//Master need to reveal the session license to all clients through the parameter domain
			sessionLicense.paramValue = (int)overwriteSessionLicense;
		}

		/// <summary>
		/// Converts the server integer to text and parses it as the enum. Enum.TryParse accepts any
		/// numeric string, so a number with no matching member still comes back as that numeric
		/// value rather than None.
		/// </summary>
		public LicenseType SessionLicense
		{
			get
			{
				LicenseType license;
				if (Enum.TryParse(sessionLicense.paramValue.ToString(), out license))
				{
					return license;
				}
				return LicenseType.None;
			}
		}

		public event Action<LicenseType> SessionLicenseChanged;

		/// <summary>
		/// Forwards each server change of the license parameter, passing the parsed value rather
		/// than the raw integer.
		/// </summary>
		private void SessionLicenseChangedHandler(object sender, EventArgs args)
		{
			if (SessionLicenseChanged != null)
			{
				SessionLicenseChanged(this.SessionLicense);
			}
		}

		public const string ParameterListName = "UT";

		/// <summary>
		/// The name under which this application keeps a server parameter list; the lists keep
		/// their names in this program ("CL", "UT").
		/// </summary>
		public static string GetApplicationParameterListName(string listName)
		{
			// Returns the argument unchanged.
			return listName;
		}
		public BoolEventHandler ClientConfigReadyUpdated;
		/// <summary>
		/// Also called with null arguments at the end of ConnectionObtained, so subscribers get the
		/// initial value without waiting for a server change.
		/// </summary>
		private void ClientConfigReadyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (ClientConfigReadyUpdated != null && mClientConfigReadyDoc != null)
			{
				ClientConfigReadyUpdated(mClientConfigReadyDoc.paramValue);
			}
		}

		/// <summary>
		/// False when the parameter could not be created, as its creation errors are swallowed in
		/// ConnectionObtained.
		/// </summary>
		public bool IsConfigReady()
		{
			return mClientConfigReadyDoc!=null && mClientConfigReadyDoc.paramValue;
		}
		/// <summary>
		/// Throws if ConnectionObtained has not created the parameter or its creation failed.
		/// </summary>
		public void SetConfigReady()
		{
			mClientConfigReadyDoc.paramValue = true;
		}

		/// <summary>
		/// Must run once the server link is up and before other members that read parameters. Each
		/// createServerMirrorParameter call is cast to the concrete parameter type its later use
		/// expects.
		/// </summary>
		public void ConnectionObtained( NetClientLib.INetClient initializedNetClient )
		{
			NetClientLib.ParameterMaker netMe = NetClientLib.ParameterMaker.sGet();
			manikinTypeAsInt = (ParameterDocValue<int>)netMe.createServerMirrorParameter(ParameterListName, "ManikinTypeAsInt", (NetParamLibCS.ParameterType.RealtimeDoc), (NetParamLibCS.SendBehavior.Reliable));
			// A type already chosen locally is pushed to the server before the listener is
			// attached; the manikinTypeChanged call near the end then reads back whatever the
			// parameter holds.
			if(manikinTypeAsInt!=null && this.ManikinType != ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Unknown )
				manikinTypeAsInt.paramValue = ManikinTypeManager.GetManikinIntFromType(this.ManikinType);
			manikinTypeAsInt.AddValueListener(manikinTypeChanged);

			mPauseSimulationDoc = (ParameterDocEventBool)netMe.createServerMirrorParameter(ParameterListName, "Pause Simulation", (NetParamLibCS.ParameterType.RealtimeDoc), (NetParamLibCS.SendBehavior.Reliable));
			// Creation failures here are ignored and leave the field null, which IsConfigReady and
			// ClientConfigReadyChanged both check.
			try
			{
				mClientConfigReadyDoc = (ParameterDocValue<bool>)netMe.createServerMirrorParameter(ParameterListName, "ClientConfigReady", (NetParamLibCS.ParameterType.RealtimeDoc), (NetParamLibCS.SendBehavior.Reliable));
				mClientConfigReadyDoc.AddValueListener(ClientConfigReadyChanged);
			}
			catch (Exception) { }


			// Holds the master client's ID as a string; ongoingSessionExist treats null or empty
			// as no master.
			mMasterExist = (ParameterDocValue<string>)netMe.createServerMirrorParameter(ParameterListName, "SAPS_masterId", (NetParamLibCS.ParameterType.RealtimeDoc), (NetParamLibCS.SendBehavior.Reliable));
			mMasterExist.AddValueListener(masterChanged);
			isOnTheFly = (ParameterDocValue<int>)netMe.createServerMirrorParameter(ParameterListName, "SAPS_IsOnTheFly", (NetParamLibCS.ParameterType.RealtimeDoc), (NetParamLibCS.SendBehavior.Reliable));
			isOnTheFly.AddValueListener(IsOnTheFlyChanged);

			// Created as a realtime variable, not a document value like the others; it feeds
			// getSimulationTime.
			secondsVariable = (ParameterVariableInteger)netMe.createServerMirrorParameter( ParameterListName, "seconds", (NetParamLibCS.ParameterType.RealtimeVariable), (NetParamLibCS.SendBehavior.Reliable));
			
			mSimulationID = (ParameterDocValue<int>)netMe.createServerMirrorParameter(ParameterListName, "simulationID", (NetParamLibCS.ParameterType.RealtimeDoc), (NetParamLibCS.SendBehavior.Reliable));
			mSimulationID.AddValueListener(simulationIdChanged);
			// Seeds the last ID from the net client rather than from the mirrored parameter.
			mLastSimulationId = getCurrentSimulationID();

			executerVersion = (ParameterDocValue<int>)netMe.createServerMirrorParameter(ParameterListName, "UMA ExecuterVersion", (NetParamLibCS.ParameterType.RealtimeDoc), (NetParamLibCS.SendBehavior.Reliable));

			sessionLicense = (ParameterDocValue<int>)netMe.createServerMirrorParameter(ParameterListName, "slc", (NetParamLibCS.ParameterType.RealtimeDoc), (NetParamLibCS.SendBehavior.Reliable));
			sessionLicense.AddValueListener(SessionLicenseChangedHandler);

			debriefState = (ParameterDocEventBool)netMe.createServerMirrorParameter(ParameterListName, "Go to Debriefing", (NetParamLibCS.ParameterType.RealtimeDoc), (NetParamLibCS.SendBehavior.Reliable));
			debriefState.AddValueListener(debriefStateChanged);


			// A missing or failing language parameter is tolerated; GetSessionLanguageOnServer and
			// the start methods then find the field null.
			try
			{
				sessionLanguage = (ParameterDocValue<string>)netMe.createServerMirrorParameter(ParameterListName, "SessionLanguage", (NetParamLibCS.ParameterType.RealtimeDoc), (NetParamLibCS.SendBehavior.Reliable));
				sessionLanguage.AddValueListener(onServerSessionLanguageChanged);
			}
			catch (Exception) { } // Okay for some clients if unable to get a valid session language from simulator.

			// Same test as isPatientMonitor: a case-insensitive search for "monitor" in the entry
			// assembly's full name.
			string appName = System.Reflection.Assembly.GetEntryAssembly().GetName().FullName;
			bool isMonitor = appName.ToLower().Contains("monitor");

			// In monitor processes the reset, debrief status and stop-reason parameters are never
			// created, so ResetDebrief and SetStopScenarioReason need a non-monitor process.
			if (!isMonitor)
			{
				resetDebriefParameter = (ParameterDocEventBool)netMe.createServerMirrorParameter(ParameterListName, "SAPS_debriefSystem_reset", (NetParamLibCS.ParameterType.RealtimeDoc), (NetParamLibCS.SendBehavior.Reliable));
			}
			if (!isMonitor)
			{
				debriefingStatusParameter = (ParameterDocValue<string>)netMe.createServerMirrorParameter(ParameterListName, "SAPS_debriefSystem_Status", (NetParamLibCS.ParameterType.RealtimeDoc), (NetParamLibCS.SendBehavior.Reliable));
				debriefingStatusParameter.AddValueListener(onDebriefingStatusParameterChanged);

				stopScenarioReason = (ParameterDocValue<string>)netMe.createServerMirrorParameter(ParameterListName, "SAPS_stopScenarioReason", (NetParamLibCS.ParameterType.RealtimeDoc), (NetParamLibCS.SendBehavior.Reliable));
			}

			try
			{
				shutdownRequest = (ParameterDocValue<string>)netMe.createServerMirrorParameter(ParameterListName, "SAPS_ShutdownRequest", (NetParamLibCS.ParameterType.RealtimeDoc), (NetParamLibCS.SendBehavior.Reliable));
			}
			catch (Exception) { }//Crashed on the monitor
			// The listener is attached only when creation succeeded; the shutdown methods all
			// check for null.
			if (shutdownRequest != null)
			{
				shutdownRequest.AddValueListener(onShutdownRequestChanged);
			}
			//handle initial updates
			manikinTypeChanged(null, null);
			MasterManager.get();
			// Pushes the initial config-ready value to subscribers.
			ClientConfigReadyChanged(null, null);
		}

		/// <summary>
		/// Recomputed on every call from the entry assembly name.
		/// </summary>
		public bool isPatientMonitor()
		{
			string appName = System.Reflection.Assembly.GetEntryAssembly().GetName().FullName;
			return appName.ToLower().Contains("monitor");
		}
		
		/// <summary>
		/// True only when a non-empty master ID exists and the debrief flag is false; the null
		/// checks come before the Length check so a missing value is never dereferenced.
		/// </summary>
		public bool ongoingSessionExist()
		{
			return mMasterExist != null && mMasterExist.paramValue != null && debriefState.paramValue == false && mMasterExist.paramValue.Length!=0;
		}

		public string GetSessionLanguageOnServer()
		{
			return sessionLanguage.paramValue;
		}

		/// <summary>
		/// Compares this client's own master ID with the server's; needs mMasterExist from
		/// ConnectionObtained.
		/// </summary>
		public bool isMasterClient()
		{
			return MasterManager.getOwnMasterId().Equals( mMasterExist.paramValue );
		}

		public int ExecuterVersion { get { return executerVersion.paramValue; } }

		public bool isBecomingMasterClient()
		{
			return mIsStartingNewSession;
		}

		/// <summary>
		/// A local value set through IsOnTheFly that wins until the server parameter next changes.
		/// </summary>
		private bool? overrideIsOnTheFly;

		private void IsOnTheFlyChanged(object sender, EventArgs args)
		{
			// once the server value changes, return to standard behavior
			overrideIsOnTheFly = null;
		}

		/// <summary>
		/// Override first; otherwise server value 1 or 101 reads as true. Example: server 101 gives
		/// true, 0 gives false; after IsOnTheFly = false it reads false even if the server holds
		/// 101, until that parameter changes.
		/// </summary>
		public bool IsOnTheFly 
		{ 
			get 
			{
				return overrideIsOnTheFly ?? (isOnTheFly.paramValue == 1 
					|| isOnTheFly.paramValue == 101);
			}
			set { overrideIsOnTheFly = value; }
		}

		/// <summary>
		/// Results from the net client are cast straight onto this enum, so member order must match
		/// the integer codes the server returns, starting at 0 for Started.
		/// </summary>
		public enum ScenarioStartResult
		{
			Started,
			FailedToStart,
			NotAllowedToStart,
			RequiresHigherVersion
		}
		/// <summary>
		/// Throws when not connected, returns FailedToStart when the server link is down, and
		/// otherwise uploads files, sets language and on-the-fly, and asks the server to start.
		/// Only a Started result updates the starting flag, simulation ID and license.
		/// </summary>
		public ScenarioStartResult startScenario( string scenario, bool isOnTheFly )
		{
			if (mPauseSimulationDoc == null)
				throw new Exception("Must be connected to start a scenario!");

			if (!NetClientLib.NetClientManager.sGet().isServerConnectionOk())
				return ScenarioStartResult.FailedToStart;

			// Pauses the running simulation before the client prepares for the new session.
			mPauseSimulationDoc.TriggerEvent(null, null);
			NetClientLib.NetClientManager.sGet().prepareForNewSession();
		

			// These paths should be rooted here, 
			if (!System.IO.Path.IsPathRooted(scenario))
				scenario = System.IO.Path.Combine(FolderManager.get().getLocalScenarioDirectory(null), scenario);
			// Recorded before the server call, so it changes even when the start then fails.
			CurrentSessionFilePath = scenario;
			CurrentUserActionPath = "";

			//Copy scenario to server
			string callScenario = Path.GetFileName(scenario);

			// The scenario goes both to the server and to the local "PendingSessionFiles" temp
			// folder.
			copyScenarioToServer( scenario );
			copyScenarioToTemp(scenario);

			//Copy profile to server before start
			copyProfileToServer("");

			// The language is written before the start request so the server has it when the
			// session begins.
			sessionLanguage.paramValue = SapsCommonResources.SessionResources.Get().GetSessionLanguage().Name;

			// Writes 101 for on-the-fly and 0 otherwise; IsOnTheFly reads either 1 or 101 as true.
			this.isOnTheFly.paramValue = isOnTheFly ? 101 : 0;

			System.Diagnostics.Stopwatch session_timmer = new System.Diagnostics.Stopwatch();
			session_timmer.Start();
			ScenarioStartResult result = (ScenarioStartResult)NetClientLib.NetClientManager.sGet().startScenario(callScenario, UserManager.get().localUserId, ProfileManager.get().RunningProfile, MasterManager.getOwnMasterId());
			if (result == ScenarioStartResult.Started)
			{
				// Files ending in ".thx", any case, are reported as themes, everything else as
				// scenarios.
				string sessionType = (scenario.EndsWith(".thx", StringComparison.OrdinalIgnoreCase) ? "Theme" : "Scenario");
				ReportSessionStarted(session_timmer, Path.GetFileName(callScenario), sessionType);
				
				mIsStartingNewSession = true;
				mLastSimulationId = getCurrentSimulationID();

				ApplySessionLicense();

				return ScenarioStartResult.Started;
			}
			else
			{
				string sessionType = (scenario.EndsWith(".thx", StringComparison.OrdinalIgnoreCase) ? "Theme" : "Scenario");
				// A failed start sends its own timed event with the result and manikin type, and
				// the method returns that result.
				NetDataLib.ClientWarningManager.get().trackTimedEvent(session_timmer, "Session Start Fail", new Dictionary<string, string> { { "Session Type", sessionType }, { "Filename", Path.GetFileName(callScenario) }, { "Session Start Result", result.ToString() }, { "Manikin Type", ManikinType.ToString() } });
			}
			return result;
		}

		/// <summary>
		/// Unlike startScenario, it neither pauses, copies the profile nor sets language or
		/// on-the-fly; bare names resolve against the local themes directory.
		/// </summary>
		public ScenarioStartResult switchTheme(string theme)
		{
			if (mPauseSimulationDoc == null)
				throw new Exception("Must be connected to start a new theme!");

			if (!NetClientLib.NetClientManager.sGet().isServerConnectionOk())
				return ScenarioStartResult.FailedToStart;

			// These paths should be rooted here, 
			if (!System.IO.Path.IsPathRooted(theme))
				theme = System.IO.Path.Combine(FolderManager.get().getLocalThemesDirectory(null, true), theme);

			//Copy theme to server
			string callTheme = Path.GetFileName(theme);
			copyScenarioToServer(theme);
			copyScenarioToTemp(theme);

			System.Diagnostics.Stopwatch session_timmer = new System.Diagnostics.Stopwatch();
			session_timmer.Start();
			int result = NetClientLib.NetClientManager.sGet().switchTheme(callTheme);
			// The timed event is sent whatever the switch result was.
			NetDataLib.ClientWarningManager.get().trackTimedEvent(session_timmer, "Theme Switch", new Dictionary<string, string> { { "Filename", Path.GetFileName(callTheme) } });
			return (ScenarioStartResult)result;
		}

		public void restartScenario()
		{
			// Reads the effective value, local override included, before writing it back to the
			// server as 101 or 0.
			bool original_is_onthefly = IsOnTheFly;
			
			//Copy profile to server with international parameters
			copyProfileToServer("");

			//Set onthefly in server again.
			isOnTheFly.paramValue = original_is_onthefly ? 101 : 0;

			System.Diagnostics.Stopwatch session_timmer = new System.Diagnostics.Stopwatch();
			session_timmer.Start();
			NetClientLib.NetClientManager.sGet().restartScenario(UserManager.get().localUserId, MasterManager.getOwnMasterId());
			// The session type comes from CurrentSessionFilePath; after startPatient that path is
			// "", so this reports a "Scenario" with an empty file name.
			var name = CurrentSessionFilePath;
			string sessionType = (name.EndsWith(".thx", StringComparison.OrdinalIgnoreCase) ? "Theme" : "Scenario");
			ReportSessionStarted(session_timmer, Path.GetFileName(name), sessionType);
			
			mLastSimulationId = getCurrentSimulationID();
			
			ApplySessionLicense();
		}

		/// <summary>
		/// Records the full local path for ScenarioFilePath, then uploads under its server-relative
		/// path and waits for the upload.
		/// </summary>
		bool copyScenarioToServer(string scenario)
		{
			_scenarioFilePath = scenario;
			string fname = FolderManager.get().makeRelativeServerPath(scenario);
			return NetClientLib.NetClientManager.sGet().uploadFileAndWait(scenario, fname);
		}

		/// <summary>
		/// Overwrites any earlier copy of the same name; returns false only on IOException, other
		/// exceptions reach the caller.
		/// </summary>
		bool copyScenarioToTemp(string scenario)
		{
			string tempPath = Path.Combine( FolderManager.get().GetSafeTempFolder(), "PendingSessionFiles");
			try 
			{
				if (!Directory.Exists(tempPath))
				{
					Directory.CreateDirectory(tempPath);
				}
				string saveFilePath = Path.Combine(tempPath, Path.GetFileName(scenario));
				System.IO.File.Copy(scenario, saveFilePath, true);
			}
			catch (IOException) { return false; }
			return true;
		}

		/// <summary>
		/// These three fields carry the start details into the later "Session Duration" event.
		/// </summary>
		private string _sessionStartedType = "";
		private string _sessionStartedFilename = "";
		System.Diagnostics.Stopwatch _sessionStartedWatch = new System.Diagnostics.Stopwatch();

		/// <summary>
		/// The passed stopwatch times the start request itself; a fresh stopwatch is started to
		/// measure how long the session then runs.
		/// </summary>
		void ReportSessionStarted(System.Diagnostics.Stopwatch watch, string filename, string sessionType )
		{
			_sessionStartedType = sessionType;
			_sessionStartedFilename = filename;
			_sessionStartedWatch = new System.Diagnostics.Stopwatch();
			_sessionStartedWatch.Start();
			NetDataLib.ClientWarningManager.get().trackTimedEvent(watch, "Session Start", new Dictionary <string,string> { { "Session Type", sessionType }, { "Session Filename", filename }, { "Simulator Type", ManikinType.ToString() }, { "Profile Settings", ProfileManager.get().RunningProfile }, { "Debrief System Type", selectedDebriefType } });
		}

		/// <summary>
		/// Sends the duration once per start: the stopwatch is nulled, so a second call does
		/// nothing until the next ReportSessionStarted.
		/// </summary>
		public void ReportSessionEnded( )
		{
			if (_sessionStartedWatch != null)
			{
				NetDataLib.ClientWarningManager.get().trackTimedEvent(_sessionStartedWatch, "Session Duration", new Dictionary<string, string> { { "Session Type", _sessionStartedType }, { "Session Filename", _sessionStartedFilename }, { "Simulator Type", ManikinType.ToString() }, { "Profile Settings", ProfileManager.get().RunningProfile }, { "Debrief System Type", selectedDebriefType } });
				_sessionStartedWatch = null;
			}
		}

		/// <summary>
		/// Uploads a file under its server-relative path like copyScenarioToServer, without
		/// recording it as the scenario path.
		/// </summary>
		bool copyHandlerToServer(string handler)
		{
			string fname = FolderManager.get().makeRelativeServerPath(handler);
			return NetClientLib.NetClientManager.sGet().uploadFileAndWait(handler, fname);
		}

		/// <summary>The pregnancy manikins (the ones the CTG pane is shown for).</summary>
		public bool ManikinIsPregnant
		{
			get { return manikinType == ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.HFPregnancy || manikinType == ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.HVPregnancy; }
		}

		/// <summary>
		/// The setter pushes the type to the server when the parameter exists; before
		/// ConnectionObtained the change stays local until that method pushes it.
		/// </summary>
		public ManikinCapabilitiesLib.Enumerations.ManikinNameEnum ManikinType { 
			get { return this.manikinType;}
			set { 
				this.manikinType = value;
				if (manikinTypeAsInt != null) 
				{ 
					manikinTypeAsInt.paramValue = ManikinTypeManager.GetManikinIntFromType(value); 
				}
			} 
		}

		/// <summary>
		/// Uploads happen only when the local profile directory exists: the running profile if
		/// present, every layout, then each merge profile. Example: "a.prf;;b.prf" gives a.prf and
		/// b.prf, empty entries dropped, each uploaded only if the file exists.
		/// </summary>
		void copyProfileToServer(string mergeProfileFileNames)
		{
			//Copy profile(s) to server before switching theme/scenario/patient.
			ProfileManager.get().GetDefaultProfile();
			string dirPath = FolderManager.get().getLocalProfileDirectory();

			if (Directory.Exists(dirPath))
			{
				if (ProfileManager.get().FileExists(ProfileManager.get().RunningProfile))
				{
					string localPath = ProfileManager.get().RunningProfileWithPath;
					string remoteFilePath = FolderManager.get().makeRelativeServerPath(localPath);

					NetClientLib.NetClientManager.sGet().uploadFileAndWait(localPath, remoteFilePath);
				}

				// Send all layouts to the server as well
				copyLayoutsToServer(FolderManager.get().getLocalMonitorFileDirectory());

				foreach (string profile in mergeProfileFileNames.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
				{
					string merge_profile_path = dirPath + System.IO.Path.DirectorySeparatorChar + profile;
					if (File.Exists(merge_profile_path))
					{
						string remoteFilePath = FolderManager.get().makeRelativeServerPath(merge_profile_path);
						NetClientLib.NetClientManager.sGet().uploadFileAndWait(merge_profile_path, remoteFilePath);
					}
				}
			}
		}

		/// <summary>
		/// Uploads the top-level *.monlt files only, without subfolders; Directory.GetFiles throws
		/// if localDir is missing.
		/// </summary>
		public void copyLayoutsToServer(string localDir)
		{
			string[] layoutNames = Directory.GetFiles(localDir, "*.monlt");
			foreach (string layoutName in layoutNames)
			{
				string remoteFilePath = FolderManager.get().makeRelativeServerPath(layoutName);
				NetClientLib.NetClientManager.sGet().uploadFileAndWait(layoutName, remoteFilePath);
			}
		}

		/// <summary>
		/// Unlike startScenario it does not check the server link and always returns true. The
		/// language comes from the translator's specific locale, not from the session resources.
		/// </summary>
		public bool startPatient(string patientId, string useractionFileName, string mergeProfileFileNames)
		{

			if (mPauseSimulationDoc == null)
				throw new Exception("Must be connected to start a patient!");

			mPauseSimulationDoc.TriggerEvent(null, null);
			NetClientLib.NetClientManager.sGet().prepareForNewSession();
	
			copyProfileToServer(mergeProfileFileNames);
			copyUseractionFileAndPictureToServer(useractionFileName);

			sessionLanguage.paramValue = new System.Globalization.CultureInfo(SapsCommonResources.Translator.SpecificLocale).Name;

			System.Diagnostics.Stopwatch session_timmer = new System.Diagnostics.Stopwatch();
			session_timmer.Start();
			NetClientLib.NetClientManager.sGet().startPatient(patientId, ProfileManager.get().RunningProfile, MasterManager.getOwnMasterId());
			// Kept so restartPatient can label its telemetry with the same patient.
			currentPatientId = patientId;
			ReportSessionStarted(session_timmer, patientId, "Patient");

			// Cleared so later theme saving and restartScenario see no scenario file for a patient
			// session.
			CurrentSessionFilePath = "";
			
			mIsStartingNewSession = true;
			mLastSimulationId = getCurrentSimulationID();
			
			ApplySessionLicense();
			
			return true;
		}
	
		string currentPatientId = "";
		public void restartPatient()
		{
			//Copy profile to server with international parameters
			copyProfileToServer("");

			System.Diagnostics.Stopwatch session_timmer = new System.Diagnostics.Stopwatch();
			session_timmer.Start();
			NetClientLib.NetClientManager.sGet().restartPatient(MasterManager.getOwnMasterId());
			ReportSessionStarted(session_timmer, currentPatientId, "Patient");
			mLastSimulationId = getCurrentSimulationID();
			
			ApplySessionLicense();
		}

		/// <summary>
		/// Re-decodes the whole status string on every server change.
		/// </summary>
		void onDebriefingStatusParameterChanged(object sender, EventArgs args)
		{
			updateDebriefStatusFromString(this.debriefingStatusParameter.paramValue);
		}

		/// <summary>
		/// Takes a debrief status as the server states it (XML of AVS2.SimViewStatus; "" for none).
		/// </summary>
		public void updateDebriefStatusFromString(string status)
		{
			try
			{
				AVS2.SimViewStatus newStatus = null;
				if (status != "")
				{
					newStatus = (AVS2.SimViewStatus)_debriefingStatusSerializer.Deserialize(new StringReader(status));
				}

				_lastStatus = newStatus;
				if (DebriefingStatusUpdated != null)
				{
					DebriefingStatusUpdated(newStatus);
				}
			}
			catch { }
		}

		/// <summary>
		/// Looks for the user-action file in the user patients directory; a picture with the same
		/// base name, for example "case.xml" giving "case.jpg", is uploaded only when the
		/// user-action file was also found.
		/// </summary>
		void copyUseractionFileAndPictureToServer(string name)
		{
			string location = FolderManager.get().getUserPatientsDirectory();
			//copy useraction file
			string useractionFile = "";
			if(System.IO.File.Exists(location + System.IO.Path.DirectorySeparatorChar + name))
			{
				useractionFile = name;
			}
			if(useractionFile != "" )
			{
				string localFilePath2 = Path.Combine(location, useractionFile);
				// The remote path is built from the bare file name, not from the full local path.
				string remoteFilePath2 = FolderManager.get().makeRelativeServerPath(useractionFile);
				NetClientLib.NetClientManager.sGet().uploadFileAndWait(localFilePath2, remoteFilePath2);

				// Set only when a user-action file was found, so a missing file leaves the value
				// from an earlier call.
				CurrentUserActionPath = localFilePath2;
			}

			//copy picture
			String picture = System.IO.Path.GetFileNameWithoutExtension(name)+".jpg";
			string picturePath = "";

			if(System.IO.File.Exists(location+System.IO.Path.DirectorySeparatorChar+picture))
			{
				picturePath = picture;
			}

			if(useractionFile != "" && picturePath != "")
			{
				string localFilePath = Path.Combine(location, picturePath);
				string remoteFilePath = FolderManager.get().makeRelativeServerPath(picturePath);
				NetClientLib.NetClientManager.sGet().uploadFileAndWait(localFilePath, remoteFilePath);
			}
		}

		/// <summary>
		/// The profile is copied before the connection check, so it is uploaded even when the
		/// method then throws. The debrief file goes to the server's restarted folder under its own
		/// file name.
		/// </summary>
		public bool restartDebrief(string debriefFile, int restartTime)
		{
			//Copy profile to server with international parameters
			copyProfileToServer("");

			if (mPauseSimulationDoc == null)
				throw new Exception("Must be connected to start a scenario!");

			mPauseSimulationDoc.TriggerEvent(null, null);
			NetClientLib.NetClientManager.sGet().prepareForNewSession();

			string remoteFilePath2 = System.IO.Path.Combine(FolderManager.get().getServerRelativeRestartedFolder(), System.IO.Path.GetFileName(debriefFile));
			NetClientLib.NetClientManager.sGet().uploadFileAndWait(debriefFile, remoteFilePath2);

			//Copy profile to server before start
			copyProfileToServer("");

			sessionLanguage.paramValue = SapsCommonResources.SessionResources.Get().GetSessionLanguage().Name;

			// Thread.Sleep(0) gives up the rest of the time slice to other ready threads before
			// the restart request.
			System.Threading.Thread.Sleep(0);

			String callScenario2 = System.IO.Path.GetFileName(debriefFile);
			NetClientLib.NetClientManager.sGet().restartDebrief(callScenario2, UserManager.get().localUserId, ProfileManager.get().RunningProfile, MasterManager.getOwnMasterId(), restartTime);
			
			// The license is not re-applied here, unlike the other start and restart paths.
			mIsStartingNewSession = true;
			mLastSimulationId = getCurrentSimulationID();

			return true;
		}
		//This is the time in seconds since scenario start
		public int getSimulationTime()
		{
			// Returns 0 until ConnectionObtained has created the seconds variable.
			if (secondsVariable != null)
			{
				return secondsVariable.paramValue;
			}
			return 0;
		}

		public void savingSession()
		{
			sessionSavedTime = getSimulationTime();
		}

		public int getLastStartedSimulationID()
		{
			return mLastSimulationId;
		}

		/// <summary>
		/// Keeps the previous saved time so one revert is possible. Example: saved 120, called at
		/// simulation time 300 gives last 120 and saved 300; RevertToLastSessionSavedTime then
		/// restores 120. Only one level is kept.
		/// </summary>
		public void UpdateSavedSessionTime()
		{
			lastSessionSavedTime = sessionSavedTime;
			savingSession();
		}

		public void RevertToLastSessionSavedTime()
		{
			sessionSavedTime = lastSessionSavedTime;
		}

		/// <summary>
		/// A zero ID is logged as a warning but still returned.
		/// </summary>
		public int getCurrentSimulationID()
		{
			int simulationId = NetClientLib.NetClientManager.sGet().getSimulationID();
			if (simulationId == 0)
			{
				NetDataLib.ClientWarningManager.get().addDataToLocalLog("SessionManager::getCurrentSimulationID() Warning, simulation ID 0 received.");
			}
			return simulationId;
		}
		/// <summary>
		/// Maps the server integer back to the enum, then passes FolderManager the type name and
		/// the names of the Infant and Child groups as strings.
		/// </summary>
		private void manikinTypeChanged(object sender, EventArgs args)
		{
			manikinType = ManikinTypeManager.GetManikinTypeFromInt(manikinTypeAsInt.paramValue);

			List<String> allowedGenderChangeNamesList = new List<string>();
			foreach( ManikinCapabilitiesLib.Enumerations.ManikinNameEnum manikinName in Zalrevel.ManikinCapabilitiesHelper.ManikinCapabilitiesModel.get().GetGroup("Infant"))
			{
				allowedGenderChangeNamesList.Add(manikinName.ToString());
			}

			List<String> allowedGenderChangeNamesListChild = new List<string>();
			foreach (ManikinCapabilitiesLib.Enumerations.ManikinNameEnum manikinName in Zalrevel.ManikinCapabilitiesHelper.ManikinCapabilitiesModel.get().GetGroup("Child"))
			{
				allowedGenderChangeNamesListChild.Add(manikinName.ToString());
			}

			FolderManager.get().ManikinTypeChanged(manikinType.ToString(), allowedGenderChangeNamesList, allowedGenderChangeNamesListChild);
		}

		/// <summary>
		/// Any change of master, including one caused by this client, ends the "becoming master"
		/// state before listeners are told.
		/// </summary>
		private void masterChanged(object sender, EventArgs args)
		{
			mIsStartingNewSession = false;
			BroadcastState();
		}

		private void debriefStateChanged(object sender, EventArgs args)
		{
			BroadcastState();
		}

		/// <summary>
		/// Parses the server culture name twice: the full culture goes to the session resources,
		/// its two-letter language code to FolderManager.
		/// </summary>
		private void onServerSessionLanguageChanged(object sender, EventArgs args)
		{
			SapsCommonResources.SessionResources.Get().SetSessionLanguage(new System.Globalization.CultureInfo(GetSessionLanguageOnServer()));
			FolderManager.get().SetSessionLanguage(new System.Globalization.CultureInfo(GetSessionLanguageOnServer()).TwoLetterISOLanguageName);
		}
	    
		/// <summary>
		/// A new simulation ID resets edited states and the saved time to 0, and makes the server's
		/// ID the last started one.
		/// </summary>
		void simulationIdChanged(object sender, EventArgs args)
		{
			UnsavedEditedStates.Clear();
			mLastSimulationId = mSimulationID.paramValue;
			sessionSavedTime = 0;
		}

		/// <summary>
		/// Scenario resources load only if the unpacked folder exists; the value units are set in
		/// every case.
		/// </summary>
		public void loadScenarioResources()
		{
			string destinationPath = FolderManager.get().GetUnpackedScenarioFolder();
			if (Directory.Exists(destinationPath))
			{
				SapsCommonResources.SessionResources.Get().LoadScenarioResourcesFromDir(destinationPath);
			}
			SapsCommonResources.SessionResources.Get().SetResponseValueUnits(Zalrevel.ManikinCapabilitiesHelper.ManikinCapabilitiesModel.get().GetResponseValueUnits());
			SapsCommonResources.SessionResources.Get().SetEventValueUnits( ManikinCapabilitiesHelperCsNet.EventLibraryManager.Get().GetEventValueUnits());
		}

		/// <summary>
		/// Asks the server for a scenario file of the current states, downloads it as temp
		/// Scenario.xml, replaces that entry in a temp copy of the current session file and lets
		/// the user save the result as .thx. Returns null on cancel, on failure or when there is no
		/// current session file. The dialog needs an STA thread.
		/// </summary>
		public string saveCurrentThemeAs()
		{
			string resultPath = null;
			try
			{
				//This path should be relative right away - we do not need to convert it
				string currentScenarioFile = NetClientLib.NetClientManager.sGet().CreateScenarioFileFromCurrentStates();
				if (currentScenarioFile.Length > 0)
				{
					string tempFolder = FolderManager.get().GetSafeTempFolder();
					string tempScenarioPath = Path.Combine(tempFolder, "Scenario.xml");
					bool downloaded = NetClientLib.NetClientManager.sGet().downloadFileAndWait(currentScenarioFile, tempScenarioPath);
					if (downloaded)
					{
						string themeFileName = Path.GetFileNameWithoutExtension(CurrentSessionFilePath) + ".thx";
						if (CurrentSessionFilePath.Length > 0)
						{
							// Example: a session file "Healthy patient.thx" becomes the suggested
							// name "Theme for Healthy patient.thx".
							if (themeFileName.StartsWith("Healthy patient"))
							{
								themeFileName = "Theme for " + themeFileName;
							}
							string tempFilePath = Path.Combine(tempFolder, themeFileName);
							// A stale temp copy is deleted first because File.Copy without
							// overwrite throws when the target exists.
							if(File.Exists(tempFilePath))
							{
								System.IO.File.Delete(tempFilePath);
							}
							System.IO.File.Copy(CurrentSessionFilePath, tempFilePath);
							zipManager.get().replaceFileInZip(tempFilePath, tempScenarioPath);
							SaveFileDialog fileDialog = new SaveFileDialog();
							fileDialog.InitialDirectory = FolderManager.get().getLocalThemesDirectory(manikinType.ToString(), true);
							fileDialog.Title = Properties.Resources.Title_SaveThemeAs;
							fileDialog.Filter = Properties.Resources.Filter_SaveThemeAs;
							fileDialog.FileName = themeFileName;
							fileDialog.DefaultExt = ".thx";

							if (fileDialog.ShowDialog() == DialogResult.OK)
							{
								System.IO.File.Copy(tempFilePath, fileDialog.FileName, true);
								resultPath = fileDialog.FileName;
								UnsavedEditedStates.Clear();
							}
							System.IO.File.Delete(tempFilePath);
						}
					}
					// The downloaded Scenario.xml is removed whether or not the user saved; errors
					// during that removal are ignored.
					try
					{
						System.IO.File.Delete(tempScenarioPath);
					}
					catch (Exception)
					{
					}
				}
			}
			catch (Exception ex)
			{
				NetDataLib.ClientWarningManager.get().reportException(ex, Properties.Resources.Error_UnableToSaveTheme);
			}
			return resultPath;
		}
		public string ScenarioFilePath
		{
			get
			{
				return _scenarioFilePath;
			}
		}

		/// <summary>
		/// Needs the reset parameter, which exists only outside monitor processes.
		/// </summary>
		public void ResetDebrief()
		{
			resetDebriefParameter.paramValue = true;
		}

		string selectedDebriefType = "";
		string selectedDebriefName = "";
		public string DebriefSystemName { get { return selectedDebriefName; } }
		string selectedDebriefIP = "";
		string selectedDebriefVersion = "";
		bool selectedDebriefConnected = false;

		/// <summary>
		/// Sends a connect or connect-fail event, then stores the selection; the stored type is
		/// added to later session start and duration telemetry.
		/// </summary>
		public void DebriefSystemSelected(string type, string name, string ip, Version version, bool connected, System.Diagnostics.Stopwatch watch)
		{
			if (connected)
			{
				NetDataLib.ClientWarningManager.get().trackTimedEvent(watch, "Debrief System Connect", new Dictionary<string, string> { { "Debrief System Type", type }, { "Debrief System Name", name }, { "Debrief System IP", ip }, { "Debrief System Version", version != null ? version.ToString() : "" } });	
			}
			else
			{
				NetDataLib.ClientWarningManager.get().trackEvent("Debrief System Connect Fail", new Dictionary<string, string> { { "Debrief System Type", type }, { "Debrief System Name", name }, { "Debrief System IP", ip }, { "Debrief System Version", version != null ? version.ToString() : "" } });	
			}

			selectedDebriefConnected = connected;
			selectedDebriefName = name;
			selectedDebriefType = type;
			selectedDebriefVersion = version != null ? version.ToString() : "";
			selectedDebriefIP = ip;			
		}

		/// <summary>
		/// Builds a request such as
		/// "&lt;Req&gt;&lt;Host&gt;NAME&lt;/Host&gt;&lt;Shutdown&gt;pm&lt;/Shutdown&gt;&lt;/Req&gt;".
		/// The parameter is cleared first so the same text sent twice still counts as a change. The
		/// method then pumps UI messages every 100 ms for up to 5 seconds until the mirrored value
		/// equals the request.
		/// </summary>
		public void RequestShutdown(List<string> idList)
		{
			string xml = "<Req>";
			xml+="<Host>"+System.Net.Dns.GetHostName()+"</Host>";
			foreach (string id in idList)
			{
				xml+="<Shutdown>"+id+"</Shutdown>";
			}
			xml+= "</Req>";
			
			//First clear!
			if (shutdownRequest != null)
			{
				shutdownRequest.paramValue = "";
				shutdownRequest.paramValue = xml;
			}
			DateTime startTime = DateTime.Now;
			while (shutdownRequest != null && shutdownRequest.paramValue != xml && (DateTime.Now - startTime).TotalSeconds <5)
			{
				System.Windows.Forms.Application.DoEvents();
				System.Threading.Thread.Sleep(100);
			}
			
		}

		/// <summary>
		/// Case-insensitive search of the current request for a "simulator3g" shutdown entry.
		/// </summary>
		public bool Has3GShutdownBeenRequested()
		{
			return shutdownRequest != null && shutdownRequest.paramValue != null && shutdownRequest.paramValue.ToLower().Contains("<shutdown>simulator3g</shutdown>");
		}
		/// <summary>
		/// Requests naming this machine as the host are ignored, so the sender is not shut down by
		/// its own request. A "pm" entry shuts down monitor processes and an "lleap" entry shuts
		/// down the others, by running the Windows shutdown command with /s /f /t 0: power off,
		/// force applications closed, no delay.
		/// </summary>
		protected void onShutdownRequestChanged(object sender, EventArgs args)
		{
			if (shutdownRequest != null && !String.IsNullOrEmpty(shutdownRequest.paramValue))
			{
				string hostName = System.Net.Dns.GetHostName();
				if (!shutdownRequest.paramValue.ToLower().Contains("<host>" + hostName.ToLower() + "</host>"))
				{
					//There is a shutdown Request for us!
					if ( shutdownRequest.paramValue.ToLower().Contains("<shutdown>pm</shutdown>") && this.isPatientMonitor() )
					{
						//Shutdown Me!
						System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo("shutdown", "/s /f /t 0");
						startInfo.CreateNoWindow = true;
						startInfo.UseShellExecute = false;
						System.Diagnostics.Process.Start(startInfo);
					}
					else if ( shutdownRequest.paramValue.ToLower().Contains("<shutdown>lleap</shutdown>") && !this.isPatientMonitor() )
					{
						//Shutdown Me!
						System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo("shutdown", "/s /f /t 0");
						startInfo.CreateNoWindow = true;
						startInfo.UseShellExecute = false;
						System.Diagnostics.Process.Start(startInfo);
					}
				}

			}
		}

		/// <summary>
		/// The simulation engine of a link box has finished starting: the server's "LinkboxStarting"
		/// parameter is not set. A server without a link box never sets it.
		/// </summary>
		public bool IsLinkboxReady
		{
			get
			{
				// Looks up the mirror parameter on every read; a null parameter or a false value
				// both count as ready.
				var starting = (ParameterDocValue<bool>)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, "LinkboxStarting", (NetParamLibCS.ParameterType.RealtimeDoc), (NetParamLibCS.SendBehavior.Reliable));
				return starting == null || !starting.paramValue;
			}
		}
	}
}
