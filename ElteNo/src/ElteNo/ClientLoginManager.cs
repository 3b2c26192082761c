/*
 * Drives the VCA client's log-on through a chain of modal forms: manikin selection, then task
 * selection, then either an instructor-mode scenario picker or an auto-mode patient picker.
 * performLogin loops over the UI list, indexed by dialogIndex, and reacts to each form's result.
 * It connects to the server after manikin selection and detects a session already running there.
 * It then checks licences for the chosen scenario or patient, syncs the server clock and starts
 * the session. login, reselectExecutionMode, reselectManikin and reconnect share the same forms
 * and the connecting, simulating and currentExecutionMode state, reached through the shared
 * instance returned by get().
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Globalization;
using System.Windows.Forms;

using Simbox.Client;

using Microsoft.Win32;

using ObsaVex;
using NetClientLib;
using NetDataLib;
using NetRpcLib;
using SapsCommonResources;

namespace ElteNo
{
    public class ClientLoginManager : LoginManager
    {
        /// <summary>
        /// Shared instance handed out by get(); it is only assigned there, on the first call.
        /// </summary>
        private static ClientLoginManager mInstance;
        /// <summary>
        /// File chosen in the instructor-mode form. It is set just before the licence checks and is
        /// the path passed to startScenario.
        /// </summary>
        public string sSelectedPath;
        #region parameter initialisation at log-on time
        /// <summary>
        /// UNDEFINED is the zero value that getExecutionMode treats as unset.
        /// ONGOINGSESSIONDETECTED marks a joined or reconnected session and is also refreshed from
        /// the server on the next query.
        /// </summary>
        public enum ExecutionMode
        {
            UNDEFINED,
            AUTO,
            MANUAL,
            ONGOINGSESSIONDETECTED,
            MANUALOLDCONVENTION
        }
        public delegate void ParameterInitialiseDelegate();
        /// <summary>
        /// Multicast list of initialisers. It is invoked without a null check, so at least one must
        /// be added before ParameterInitialiseInvoke or a successful reselect runs.
        /// </summary>
        ParameterInitialiseDelegate ParameterInitialise;
        public void ParameterInitialiseInvoke()
        {
            ParameterInitialise.Invoke();
        }

        /// <summary>
        /// Removing before adding keeps each initialiser registered at most once. -= does nothing
        /// when the delegate is absent, so adding the same method twice still leaves one entry.
        /// </summary>
        public void AddParameterInitialiser(ParameterInitialiseDelegate pid)
        {
            ParameterInitialise -= pid;
            ParameterInitialise += pid;
        }
        #endregion

        public delegate void PreStartScenarioCallbackDelegate();
        /// <summary>
        /// Optional hook run just before syncServerTime and the scenario or patient start; it is
        /// skipped when null.
        /// </summary>
        public PreStartScenarioCallbackDelegate PreStartScenarioCallback;

        /// <summary>
        /// Set when performLogin starts or joins a session and read through isSimulating; nothing
        /// in this class sets it back to false.
        /// </summary>
        private bool simulating;

        /// <summary>
        /// Creates the instance on the first call and returns that same instance on later calls.
        /// </summary>
        public static ClientLoginManager get()
        {
            if (mInstance == null)
            {
                mInstance = new ClientLoginManager();
            }

            return mInstance;
        }

        /// <summary>
        /// Builds the four log-on forms once and adds them to UI in dialogOrder order, so
        /// UI[(int)dialogIndex] always picks the matching form.
        /// </summary>
        public ClientLoginManager()
        {
            allAppSettings = ConfigurationManager.AppSettings;

            UI = new List<Form>();

            clientType = NetDataLib.ClientType.VCA;

            getManikinForm = new SelectManikinForm(this);
            selectTaskForm = new SelectTaskForm(this);
            instruModeForm = new StartInstruModePatientCaseForm();
            // Lets the instructor-mode form ask this manager whether a scenario directory should
            // be hidden, based on the manikin type chosen in the manikin form.
            instruModeForm.IsDirectoryHidden = new StartInstruModePatientCaseForm.IsDirectoryHiddenDelegate(IsScenarioDirectoryHidden);
            autoModeForm = new StartAutoModePatientCaseForm();

            currentExecutionMode = ExecutionMode.UNDEFINED;

            //Store the UI's in the lists for controlled sequencing
            UI.Add(getManikinForm);
            UI.Add(selectTaskForm);
            UI.Add(instruModeForm);
            UI.Add(autoModeForm);
        }



        /// <summary>
        /// Passes straight through to the base connection and returns its result unchanged.
        /// </summary>
        public override bool ConnectToServer(string aServerMainTarget, string aServerDataTarget, ClientType clientType, FormatterType encodingFormatter)
        {
            if (base.ConnectToServer(aServerMainTarget, aServerDataTarget, clientType, encodingFormatter))
            {
                return true;
            }
            return false;
        }

        #region UI Form Creation
        /// <summary>
        /// Values double as indexes into UI, so their order must match the constructor's Add calls:
        /// manikin form 0, task form 1, instructor-mode form 2, auto-mode form 3.
        /// </summary>
        protected enum dialogOrder
        {
            SELECTMANIKINFORM,
            SELECTASKFORM,
            INTRUMODEFORM,
            AUTOMODEFORM,
        }

        protected SelectTaskForm selectTaskForm;
        protected StartInstruModePatientCaseForm instruModeForm;
        public StartAutoModePatientCaseForm autoModeForm;

        /// <summary>
        /// Form that performLogin shows next. login and the reselect methods set it, and so does
        /// each dialog's outcome.
        /// </summary>
        protected dialogOrder dialogIndex;
        #endregion

        private ExecutionMode currentExecutionMode;

        public bool skipManikinConnection = false;
        /// <summary>
        /// Name of the chosen manikin. It comes from the serverAddress app setting on automatic
        /// login, from the manikin form after OK, or from the form's list on reconnect.
        /// </summary>
        public string selectedManikin = null;

        /// <summary>
        /// Derives the mode from the server connection: patient-case mode maps to AUTO, and any
        /// other server mode maps to MANUAL through the constant below.
        /// </summary>
        public void updateExecutionMode()
        {
            if (NetClientManager.sGet().getExecutionMode() == NetRpcLib.Wcf.ExecutionMode.PATIENTCASEMODE)
            {
                currentExecutionMode = ExecutionMode.AUTO;
            }
            else
            {
                bool isScenarioUsingNewUserConvention = true; // the server tells no user convention now: every scenario uses the new one
                if (isScenarioUsingNewUserConvention)
                {
                    currentExecutionMode = ExecutionMode.MANUAL;
                }
                else
                {
                    currentExecutionMode = ExecutionMode.MANUALOLDCONVENTION;
                }
            }
        }

        public ExecutionMode getExecutionMode()
        {
            // Asks the server again while the mode is UNDEFINED (value 0) or
            // ONGOINGSESSIONDETECTED, so a joined session reports AUTO or MANUAL on the first
            // query. Otherwise the cached value is returned.
            if(currentExecutionMode == ExecutionMode.ONGOINGSESSIONDETECTED || (int)currentExecutionMode == 0)
            {
                updateExecutionMode();
            }
            return currentExecutionMode;
        }

        public void SetVirtualManikinType(int type)
        {
            getManikinForm.SetVirtualManikinType(type);
        }
        #region Auto Start VCA
        //Since the user may use the VCA to operate the instructor or the monitor modes,
        //we need a way to control whether or not one wants to autostart the VCA.
        private bool autoStartVCA = false;
        public bool AutoStartVCA
        {
            get
            {
                return autoStartVCA;
            }
            set
            {
                autoStartVCA = value;
            }
        }
        #endregion
        #region Licenses
        /// <summary>
        /// Accepts every manikin: clears message and reports true.
        /// </summary>
        public override bool IsLicensed(ManikinInfo manikinInfo, out string message)
        {
            message = null;
            return true;
        }
        #endregion

        /// <summary>
        /// mQuitOnCancel is set only for this first pass through the chain. It is turned back off
        /// only when performLogin succeeds.
        /// </summary>
        public override bool login(bool bAutomaticLogin)
        {
            string ServerCurrentUser = getCurrentUser(true);
            sUser = ServerCurrentUser;

            dialogIndex = dialogOrder.SELECTMANIKINFORM;
            getManikinForm.mQuitOnCancel = true;
            if (performLogin(bAutomaticLogin) == false)
            {
                return false;
            }
            getManikinForm.mQuitOnCancel = false;
            return true;
        }

        /// <summary>
        /// Runs the dialog state machine. It may first try an automatic connection from app
        /// settings. It then shows UI[dialogIndex] until a session starts (bSuccess) or the manikin
        /// or task form is cancelled (bCancelled). Returns true on success. Returns false on
        /// cancel, or right after Application.ExitThread when the task form asks to quit.
        /// </summary>
        private bool performLogin(bool bAutomaticLogin)
        {
            // Keeps isLoggingIn true for the whole call. It is cleared on every return path except
            // the ExitThread one.
            connecting = true;
            //Boolean used to verify if connection attempt was made
            bool bSuccess = false;
            bool bCancelled = false;

            //Try Auto Connecting to Server
            if (bAutomaticLogin == true)
            {
                //Attempt to log onto the Server with Stored Credentials
                sServerAddress = allAppSettings["serverAddress"];
                // The configured server address also serves as the manikin name. selectBestChoices
                // is given that name, and ConnectToServer then reads the form's selected main
                // target, data target and encoding.
                selectedManikin = sServerAddress;
                getManikinForm.mSelectedManikin = selectedManikin;
                getManikinForm.selectBestChoices(selectedManikin);

                //Init the DirLists
                ObsaVex.Util.get().init(this.sUser);

                if (ConnectToServer(getManikinForm.mSelectedMainTarget,getManikinForm.mSelectedDataTarget ,NetDataLib.ClientType.VCA,getManikinForm.mSelectedEncoding))
                {
                    // Registers the connection with the session manager before the ongoing-session
                    // check, which queries SessionManager.
                    ObsaVex.SessionManager.get().ConnectionObtained(NetClientManager.sGet());
                    if (SessionManager.ongoingSessionExist())
                    {
                        // Joins the running session without showing any dialog. getExecutionMode
                        // will later ask the server for the real mode.
                        currentExecutionMode = ExecutionMode.ONGOINGSESSIONDETECTED;
                        // Skip the rest of the settings screens
                        connecting = false;
                        return true;
                    }
                    else
                    {
                        // No running session, so the loop starts at the task form and skips
                        // manikin selection.
                        dialogIndex = dialogOrder.SELECTASKFORM;
                    }
                }
                else
                {
                    // Automatic connection failed, so the user starts with manual manikin
                    // selection.
                    dialogIndex = dialogOrder.SELECTMANIKINFORM;
                }
            }

            while (!bSuccess && !bCancelled)
            {
                // Pauses 100 ms before each dialog is shown.
                Thread.Sleep(100);
                Form currentDialog = UI[(int)dialogIndex];

                currentDialog.ShowDialog();

                // Only OK and Cancel are handled. Any other result leaves dialogIndex unchanged,
                // so the same form is shown again.
                switch (currentDialog.DialogResult)
                {
                    case DialogResult.OK: //PROCEED TO NEXT FORM
                        {
                            // Manikin form OK: connect, optionally start the voice app, then join
                            // a running session after confirmation or move on to the task form. If
                            // the connection fails, or the user declines the ongoing-session
                            // prompt, dialogIndex stays on the manikin form and it is shown again.
                            if (currentDialog == getManikinForm)
                            {
                                selectedManikin = getManikinForm.mSelectedManikin;

                                if (ConnectToServer(getManikinForm.mSelectedMainTarget, getManikinForm.mSelectedDataTarget, NetDataLib.ClientType.VCA, getManikinForm.mSelectedEncoding))
                                {
                                    if (AutoStartVCA)
                                    {
                                        StartVoiceConfApp(getManikinForm.mSelectedManikin);
                                    }
                                    ObsaVex.SessionManager.get().ConnectionObtained(NetClientManager.sGet());
                                    if (SessionManager.ongoingSessionExist())
                                    {
                                        DialogResult ongoingSessionResult = System.Windows.Forms.MessageBox.Show(Translator.gettextTranslate("You are connecting to an ongoing session."), Translator.gettextTranslate("Ongoing session detected"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                                        if (ongoingSessionResult == DialogResult.OK)
                                        {
                                            currentExecutionMode = ExecutionMode.ONGOINGSESSIONDETECTED;
                                            // skip the rest of the dialogs
                                            bSuccess = true;
                                            simulating = true;
                                        }
                                    }
                                    else
                                    {
                                        //Continue to Task Selection Menu
                                        dialogIndex = dialogOrder.SELECTASKFORM;
                                    }
                                }
                                else
                                {
                                    System.Windows.Forms.MessageBox.Show(Translator.gettextTranslate("Failed connecting to Manikin, please try again."), Translator.gettextTranslate("Connection failed"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }

                            // Task form OK: instructor and auto modes open their pickers.
                            // SAVEDSESSION ends the loop as a started session with no further
                            // form. Any mode not listed leaves dialogIndex unchanged.
                            if (currentDialog == selectTaskForm)
                            {
                                switch (selectTaskForm.Mode)
                                {
                                    case SelectTaskForm.caseMode.INSTRUMODE:
                                        dialogIndex = dialogOrder.INTRUMODEFORM;
                                        break;
                                    case SelectTaskForm.caseMode.AUTOMODE:
                                        dialogIndex = dialogOrder.AUTOMODEFORM;
                                        break;
                                    case SelectTaskForm.caseMode.SAVEDSESSION:
                                        bSuccess = true;
                                        simulating = true;
                                        break;
                                }
                            }
                            // Any refusal below leaves dialogIndex on this form, so another file
                            // can be picked.
                            if (currentDialog == instruModeForm)
                            {
                                sSelectedPath = instruModeForm.mSelectedFile;
                                bool licensedForScenario = true;
                                // The extension is lower-cased before comparing, so a file ending
                                // in .ESCX also takes this branch.
                                if (Path.GetExtension(sSelectedPath).ToLower() == ".escx")
                                {
                                    if (!ObsaVex.LicenseManager.HasLicenseForScenario(sSelectedPath))
                                    {
                                        System.Windows.Forms.MessageBox.Show("You don't have the necessary license to run this scenario");
                                        licensedForScenario = false;
                                    }
                                }
                                else
                                {
                                    var programLicense = SimboxManager.CheckLicense(sSelectedPath);
                                    // RES_FILE_IS_PRACTICE counts as licensed here; the practice
                                    // restriction is applied separately from the file header
                                    // below.
                                    if (programLicense != Result.OK && programLicense != Result.RES_FILE_IS_PRACTICE)
                                    {
                                        System.Windows.Forms.MessageBox.Show(SimStoreManager.Instance.GetScenarioStartErrorMessage(programLicense));
                                        licensedForScenario = false;
                                    }
                                    ScenarioInfo scenarioInfo;
                                    // The header is read even after a failed licence check.
                                    // licensedForScenario can only go from true to false, never
                                    // back.
                                    if (SimboxManager.LoadHeaderDirect(sSelectedPath, out scenarioInfo) == Result.OK && scenarioInfo.practice)
                                    {
                                        if (!ObsaVex.SessionManager.get().IsVirtualManikin)
                                        {
                                            System.Windows.Forms.MessageBox.Show("Practice scenarios cannot be run on a physical manikin.");
                                            licensedForScenario = false;
                                        }
                                    }
                                }
                                if (licensedForScenario)
                                {
                                    // The hook runs first, then syncServerTime, then the scenario
                                    // start.
                                    if (PreStartScenarioCallback != null)
                                        PreStartScenarioCallback();

                                    syncServerTime();
                                    SessionManager.get().startScenario(sSelectedPath, false);
                                    bSuccess = true;
                                    simulating = true;
                                }
                            }
                            if (currentDialog == autoModeForm)
                            {
                                // A practice case may start without a patient licence, but only on
                                // a virtual manikin. A null case info counts as not practice. For
                                // example, an unlicensed practice case on a physical manikin shows
                                // the warning and stays on this form.
                                bool allowPracticeScenario = null != autoModeForm.SelectedPatientCaseInfo && autoModeForm.SelectedPatientCaseInfo.practice;

                                if (ObsaVex.LicenseManager.HasLicenseForPatient(autoModeForm.selectedPatient.licenseDescription, autoModeForm.selectedPatient.id) || allowPracticeScenario)
                                {
                                    if (allowPracticeScenario && !ObsaVex.SessionManager.get().IsVirtualManikin)
                                    {
                                        System.Windows.Forms.MessageBox.Show(ElteNo.Properties.Resources.PracticeScenariosCannotBeRunOnAPhysicalManikin);
                                    }
                                    else
                                    {
                                        if (PreStartScenarioCallback != null)
                                            PreStartScenarioCallback();

                                        syncServerTime();
                                        ObsaVex.SessionManager.get().startPatient(autoModeForm.selectedPatient.id, autoModeForm.selectedPatient.useractionFileName, autoModeForm.selectedPatient.mergeProfileFileNames);
                                        bSuccess = true;
                                        simulating = true;
                                    }
                                }
                                else
                                {
                                    // Neither a patient licence nor a practice case: warn and show
                                    // this form again.
                                    System.Windows.Forms.MessageBox.Show(ElteNo.Properties.Resources.NoLicenseToRunThisPatient);
                                }
                            }

                            break;
                        }
                    // Cancel on the manikin form ends the loop as cancelled. Cancel on the task
                    // form also ends it when CloseMeansCloseDialog is set and the form's
                    // QuitWhenClosed is false; otherwise the application thread is told to exit
                    // and false is returned at once. Cancel on either picker goes back to the task
                    // form.
                    case DialogResult.Cancel: //Exit Application
                        {
                            if (currentDialog == getManikinForm)
                            {
                                bCancelled = true;
                            }
                            if (currentDialog == selectTaskForm)
                            {
                                if (CloseMeansCloseDialog && !(currentDialog as SelectTaskForm).QuitWhenClosed)
                                    bCancelled = true;
                                else
                                {
                                    Application.ExitThread();
                                    return false;
                                }
                            }

                            if (currentDialog == instruModeForm)
                            {
                                dialogIndex = dialogOrder.SELECTASKFORM;
                            }
                            if (currentDialog == autoModeForm)
                            {
                                dialogIndex = dialogOrder.SELECTASKFORM;
                            }
                            break;
                        }
                }
            }

            connecting = false;
            if (bCancelled)
            {
                return false;
            }
            else
            {
                return true;
            }

        }

        #region reselect

        /// <summary>
        /// When true, cancelling the task form returns false from performLogin instead of exiting
        /// the application thread, unless the form asks to quit when closed.
        /// </summary>
        public bool CloseMeansCloseDialog = false;

        /// <summary>
        /// Restarts the chain at the task form with its control box shown and no automatic
        /// connection. On success it runs every registered parameter initialiser.
        /// </summary>
        public bool reselectExecutionMode()
        {
            dialogIndex = dialogOrder.SELECTASKFORM;
            selectTaskForm.ControlBox = true;
            bool result = performLogin(false);
            if (result)
            {
                ParameterInitialise();
            }
            return result;
        }

        /// <summary>
        /// Restarts at the manikin form, so OK there connects again before the task form. On
        /// success the registered initialisers run.
        /// </summary>
        public bool reselectManikin()
        {
            dialogIndex = dialogOrder.SELECTMANIKINFORM;
            selectTaskForm.ControlBox = true;
            bool result = performLogin(false);
            if (result)
            {
                ParameterInitialise();
            }
            return result;
        }
        #endregion

        #region reconnect
        /// <summary>
        /// Reconnects to the manikin currently selected in the form's list without showing any
        /// dialog. A null or empty main target means the name could not be resolved, so it logs a
        /// trace and returns false.
        /// </summary>
        public bool reconnect()
        {
            connecting = true;

            selectedManikin = getManikinForm.getSelectedManikinFromList();
            getManikinForm.selectBestChoices(selectedManikin);

            if (getManikinForm.mSelectedMainTarget == null || getManikinForm.mSelectedMainTarget.Length == 0)
            {
                NetDataLib.ClientWarningManager.get().reportTrace(string.Format("Could not resolve IP address of manikin '{0}' because there was no alive reply from server.", selectedManikin));
                connecting = false;
                return false;
            }
            // Set before connecting, whatever the result, so the next getExecutionMode call asks
            // the server again.
            currentExecutionMode = ExecutionMode.ONGOINGSESSIONDETECTED;

            bool retVal = ConnectToServer(getManikinForm.mSelectedMainTarget, getManikinForm.mSelectedDataTarget, NetDataLib.ClientType.VCA, getManikinForm.mSelectedEncoding);

            connecting = false;
            return retVal;

        }
        #endregion

        
        public bool getSkipManikinConnection()
        {
            return skipManikinConnection;
        }

        /// <summary>
        /// True while the manikin form is on screen or a connection attempt is running.
        /// </summary>
        public bool isLoggingIn()
        {
            return getManikinForm.Visible || connecting;
        }

        public bool isSimulating()
        {
            return simulating;
        }

        /// <summary>
        /// Starts the voice conference executable from the configured voice directory, minimised,
        /// with the manikin name as its only argument. It is skipped when the manikin name equals
        /// this machine's host name; the comparison is exact and case-sensitive.
        /// </summary>
        private void StartVoiceConfApp(string manikinName)
        {
            bool differentHost = System.Net.Dns.GetHostName() != manikinName;
            if (differentHost)
            {
                string path = FolderManager.get().getVoiceApplicationDirectory();
                path = Path.Combine(path, "VoiceConferenceApplication.exe");
                ProcessStartInfo info = new ProcessStartInfo(path);
                info.Arguments = manikinName;
                info.WindowStyle = ProcessWindowStyle.Minimized;
                Process.Start(info);
            }
        }

        /// <summary>
        /// Sends the server the current UTC instant, the local wall time and time-zone rules: a
        /// bias in minutes, equal to UTC minus local time, plus the standard and daylight
        /// transitions.
        /// </summary>
        private void syncServerTime()
        {
            DateTime now = DateTime.Now;
            DateTime nowUtc = now.ToUniversalTime();
            TimeZone local = TimeZone.CurrentTimeZone;
            DaylightTime daylight = local.GetDaylightChanges(nowUtc.Year);
            int bias;
            int dsDelta;
            TimeSpan utcOffset = local.GetUtcOffset(now);
            bias = -Convert.ToInt32(utcOffset.TotalMinutes);
            dsDelta = -Convert.ToInt32(daylight.Delta.TotalMinutes);
            // Example: a zone at UTC+1 with a 60-minute daylight shift, in summer, has an offset
            // of 120. That gives bias -120 and dsDelta -60, and subtracting gives -60, the same
            // bias as in winter. The daylight shift is carried separately in dayLightTime.bias.
            if (local.IsDaylightSavingTime(now))
                // Windows double counts bias when clock is in DST.
                bias -= dsDelta;
            DayLightInfo standardTime = new DayLightInfo();
            standardTime.name = local.StandardName;
            // Standard time adds nothing to the main bias; daylight time adds dsDelta.
            standardTime.bias = 0;
            // Standard time begins where daylight time ends, so its rule is taken from
            // daylight.End.
            standardTime.month = daylight.End.Month;
            standardTime.dayOfWeek = (int)daylight.End.DayOfWeek;
            // Converts the day of the month to a week-of-month index. For example, day 27 gives 1
            // + 26/7 = 4.
            standardTime.day = 1 + (daylight.End.Day - 1) / 7;
            standardTime.hour = daylight.End.Hour;
            standardTime.minute = daylight.End.Minute;
            DayLightInfo dayLightTime = new DayLightInfo();
            dayLightTime.name = local.DaylightName;
            dayLightTime.bias = dsDelta;
            // Daylight rule taken from daylight.Start, using the same week-of-month conversion as
            // the standard rule.
            dayLightTime.month = daylight.Start.Month;
            dayLightTime.dayOfWeek = (int)daylight.Start.DayOfWeek;
            dayLightTime.day = 1 + (daylight.Start.Day - 1) / 7;
            dayLightTime.hour = daylight.Start.Hour;
            dayLightTime.minute = daylight.Start.Minute;
            // creating DateTime without offset
            DateTime nowLocalNoOffset = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, now.Millisecond, DateTimeKind.Utc);
            // For example, 14:30 local is sent as 14:30 with Kind Utc in nowLocalNoOffset, while
            // nowUtc holds the true UTC instant.
            NetClientManager.sGet().SetServerTime(nowUtc, nowLocalNoOffset, bias, standardTime, dayLightTime);
        }

		/// <summary>
		/// Hides the default sample package directory only for the manikin type checked here. The
		/// path must end with exactly that suffix, compared case-sensitively, so a trailing
		/// separator or a different case does not match.
		/// </summary>
		public bool IsScenarioDirectoryHidden(string path)
		{
			var manikinType = getManikinForm.mSelectedManikinType;
			if (manikinType == Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimMan3G && path.EndsWith(@"userdata\default\scenarios\Default Sample Package"))
				return true;
			return false;
		}
    }
}
