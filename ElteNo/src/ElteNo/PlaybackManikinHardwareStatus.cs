/*
 * Shows a top-most dialog while a recorded session is restored for playback, then compares the
 * manikin's recorded state with its current state. SetupParameters gets every parameter from
 * ParameterMaker under one list name, registers change listeners and runs each handler once so the
 * form matches values already present. A restore first shows a progress bar driven by the two
 * position values. Once a recorded status string arrives, checkStatus parses the recorded and
 * current strings into key/value pairs and lists every difference, and a 500 ms timer keeps asking
 * for fresh status until the states match or Resume is pressed. A separate TransparentPanel fills
 * itself with a partly transparent colour.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NetParamLibCS;
using NetClientLib;
using ObsaVex;

namespace ElteNo
{
    public partial class PlaybackManikinHardwareStatus : Form
    {
        /// <summary>
        /// Recorded manikin state as a key=value string; an empty value means no comparison is
        /// pending, and every handler that shows the status checks for that.
        /// </summary>
        private ParameterDocValue<string> restoredManikinStatus;
        /// <summary>
        /// Current manikin state in the same key=value format as the recorded one; checkStatus
        /// compares the two.
        /// </summary>
        private ParameterDocValue<string> currentManikinStatus;
        private ParameterDocEvent triggerManikinStatus;
        private ParameterDocEventBool pauseEvent;
        private ParameterDocEventBool startEvent;
        private ParameterDocEventBool startedByIADoc;
        private ParameterDocEventBool restoreSessionStarted;
        private ParameterDocValue<int> playbackPosition;
        /// <summary>
        /// Compared directly against the progress bar's Maximum, which is playbackPosition times
        /// 100.
        /// </summary>
        private ParameterDocValue<int> restoredPosition;

        /// <summary>
        /// Single shared form, created lazily by sGet.
        /// </summary>
        private static PlaybackManikinHardwareStatus instance;
        /// <summary>
        /// False only between the start of a restore session and the first showManikinStatus call
        /// that follows. While false, position updates move the progress bar, and a matching status
        /// does not hide the form.
        /// </summary>
        private bool restoreFinished = true;
        /// <summary>
        /// List name passed for every parameter this form creates.
        /// </summary>
        public const string ParameterListName = "PBML";

        public PlaybackManikinHardwareStatus()
        {
            InitializeComponent();
            // Keeps the dialog above other windows, so it stays visible over the main form.
            TopMost = true;
        }

        /// <summary>
        /// Creates the form on first call and makes the main form its owner; later calls return the
        /// same object.
        /// </summary>
        public static PlaybackManikinHardwareStatus sGet()
        {
            if (PlaybackManikinHardwareStatus.instance == null)
            {
                instance = new PlaybackManikinHardwareStatus();
                PlaybackManikinHardwareStatus.instance.Owner = ObsaVex.Util.MainForm;
            }
            return instance;
        }

        /// <summary>
        /// Must run before any handler, timer tick or button click. Those all dereference the
        /// parameter fields, which stay null until this method runs. Each result is cast to a
        /// different wrapper type, so a parameter of another type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public void SetupParameters()
        {
            restoredManikinStatus = (ParameterDocValue<string>)ParameterMaker.sGet().createServerMirrorParameter(
                PlaybackManikinHardwareStatus.ParameterListName, "SAPS_restoredManikinStatus", NetParamLibCS.ParameterType.NPTstring,
                NetParamLibCS.SendBehavior.SEND_WHEN_CHANGING);
            currentManikinStatus = (ParameterDocValue<string>)ParameterMaker.sGet().createServerMirrorParameter(
                PlaybackManikinHardwareStatus.ParameterListName, "SAPS_currentManikinStatus", NetParamLibCS.ParameterType.NPTstring,
                NetParamLibCS.SendBehavior.SEND_WHEN_CHANGING);
            triggerManikinStatus = (ParameterDocEvent)ParameterMaker.sGet().createServerMirrorParameter(
                PlaybackManikinHardwareStatus.ParameterListName, "SAPS_triggerManikinStatus", NetParamLibCS.ParameterType.NPTstring,
                NetParamLibCS.SendBehavior.SEND_WHEN_CHANGING);
            pauseEvent = (ParameterDocEventBool)ParameterMaker.sGet().createServerMirrorParameter(PlaybackManikinHardwareStatus.ParameterListName,
                "Pause Simulation", ParameterType.NPTstring, SendBehavior.SEND_WHEN_CHANGING);
            startEvent = (ParameterDocEventBool)ParameterMaker.sGet().createServerMirrorParameter(PlaybackManikinHardwareStatus.ParameterListName,
                "Start Simulation", ParameterType.NPTstring, SendBehavior.SEND_WHEN_CHANGING);
            startedByIADoc = (ParameterDocEventBool)ParameterMaker.sGet().createServerMirrorParameter(PlaybackManikinHardwareStatus.ParameterListName,
                "Started By IA", ParameterType.NPTstring, SendBehavior.SEND_WHEN_CHANGING);
            restoreSessionStarted = (ParameterDocEventBool)ParameterMaker.sGet().createServerMirrorParameter(
                PlaybackManikinHardwareStatus.ParameterListName, "SAPS restore session started", NetParamLibCS.ParameterType.NPTstring,
                NetParamLibCS.SendBehavior.SEND_WHEN_CHANGING);
            restoredPosition = (ParameterDocValue<int>)ParameterMaker.sGet().createServerMirrorParameter(
                PlaybackManikinHardwareStatus.ParameterListName, "SAPS restore restored position", NetParamLibCS.ParameterType.NPTstring,
                NetParamLibCS.SendBehavior.SEND_WHEN_CHANGING);
            playbackPosition = (ParameterDocValue<int>)ParameterMaker.sGet().createServerMirrorParameter(
                PlaybackManikinHardwareStatus.ParameterListName, "SAPS restore playback position", NetParamLibCS.ParameterType.NPTstring,
                NetParamLibCS.SendBehavior.SEND_WHEN_CHANGING);

            // A restore counts as finished at startup unless recorded status text is already
            // present.
            restoreFinished = (restoredManikinStatus.ToString() == "");
            restoredManikinStatus.AddValueListener(onRestoredManikinStatusChanged);
            currentManikinStatus.AddValueListener(onCurrentManikinStatusChanged);
            restoreSessionStarted.AddEventListener(onSessionStartedStatusChanged);
            restoredPosition.AddValueListener(onRestoredPositionChanged);
            playbackPosition.AddValueListener(onPlaybackPositionChanged);
            startEvent.AddEventListener(onStart);

            // Sets the waiting layout first; the handler calls below may then replace it with the
            // comparison view.
            setInWait();
            // The handlers ignore their arguments, so calling them with nulls syncs the form with
            // current parameter values. Restored status goes first so that showManikinStatus can
            // run before the session-started check.
            onRestoredManikinStatusChanged(null, null);
            onSessionStartedStatusChanged(null, null);
            onCurrentManikinStatusChanged(null, null);
            onPlaybackPositionChanged(null, null);
            onRestoredPositionChanged(null, null);
        }

        /// <summary>
        /// Returns false until SetupParameters has created the parameter, so it can be called
        /// safely earlier.
        /// </summary>
        public bool isPerformingPlayback()
        {
            if (restoreSessionStarted == null)
            {
                return false;
            }
            return restoreSessionStarted.paramValue;
        }

        /// <summary>
        /// The Start Simulation event closes the dialog, the same way Resume does when the
        /// simulation is paused.
        /// </summary>
        private void onStart(object o, PropertyChangedEventArgs e)
        {
            hideManikinStatus();
        }

        private void onPlaybackPositionChanged(object o, PropertyChangedEventArgs e)
        {
            // Scales the playback position by 100; for example, 30 gives a Maximum of 3000.
            restoreProgress.Maximum = playbackPosition.paramValue * 100;
        }

        private void onRestoredPositionChanged(object o, PropertyChangedEventArgs e)
        {
            // Values above Maximum are dropped, not clamped, because ProgressBar.Value throws when
            // set above Maximum. Updates are also ignored once the restore phase is over.
            if (restoredPosition.paramValue <= restoreProgress.Maximum && !restoreFinished)
            {
                restoreProgress.Value = restoredPosition.paramValue;
                // Shows the form through ShowHelper on the first progress update, so the bar
                // becomes visible during the restore.
                ShowHelper.ShowCenterOwnerFirstTime(this);
                restoreProgress.Refresh();
            }
        }

        private void onRestoredManikinStatusChanged(object o, PropertyChangedEventArgs e)
        {
            // A non-empty recorded status ends the progress phase and switches to the comparison
            // view.
            if (restoredManikinStatus.paramValue != "")
            {
                showManikinStatus();
            }
        }

        private void onCurrentManikinStatusChanged(object o, PropertyChangedEventArgs e)
        {
            // Calls showManikinStatus only while the poll timer is off; that call can start the
            // timer for the first time.
            if (restoredManikinStatus.paramValue != "" && !statusPollTimer.Enabled)
            {
                showManikinStatus();
            }
            // Re-compares on every current-status change, so the list refreshes after each poll
            // reply.
            if (restoredManikinStatus.paramValue != "")
            {
                checkStatus();
            }
        }

        private void onSessionStartedStatusChanged(object o, PropertyChangedEventArgs e)
        {
            // A session start counts as a restore only while no recorded status has arrived yet.
            if (restoreSessionStarted.paramValue && restoredManikinStatus.paramValue == "")
            {
                // Opens the progress phase, which onRestoredPositionChanged needs before it moves
                // the bar.
                restoreFinished = false;
                setInWait();
                ShowHelper.ShowCenterOwnerFirstTime(this);
            }
        }

        /// <summary>
        /// Resets the layout to the restore-progress view: progress bar visible and at zero, list
        /// and Resume button hidden.
        /// </summary>
        private void setInWait()
        {
            statusLabel.Text = CultureConverter.translate("Session is being restored.");
            helpLabel.Text = CultureConverter.translate("Please wait...");
            statusListBox.Visible = false;
            resumeButton.Visible = false;
            restoreProgress.Value = 0;
            restoreProgress.Minimum = 0;
            restoreProgress.Visible = true;
        }

        /// <summary>
        /// The first call after a restore (timer off, restoreFinished false) marks the restore
        /// finished, compares once and starts polling. If nothing differed, that comparison has
        /// already hidden the form.
        /// </summary>
        public void showManikinStatus()
        {
            // When restoreFinished was already true, for example at setup, the timer is not
            // started here.
            if (!statusPollTimer.Enabled && !restoreFinished)
            {
                restoreFinished = true;
                checkStatus();
                statusPollTimer.Enabled = true;
            }
            resumeButton.Visible = true;
            restoreProgress.Visible = false;
            // Shows the form only when differences remain; a match has already hidden it inside
            // checkStatus.
            if (!checkStatus())
            {
                ShowHelper.ShowCenterOwnerFirstTime(this);
            }
        }

        /// <summary>
        /// Stops polling and clears the recorded status. The status handlers skip their work for an
        /// empty value, so later current-status changes cannot show the form again.
        /// </summary>
        public void hideManikinStatus()
        {
            statusPollTimer.Enabled = false;
            restoredManikinStatus.paramValue = "";
            Hide();
            // Asks NetClientManager to resend all parameters after the dialog closes.
            NetClientManager.sGet().resendAllParameters();
            if (ObsaVex.Util.MainForm != null)
            {
                ObsaVex.Util.MainForm.Activate();
            }
        }

        /// <summary>
        /// Compares the two parsed lists by position, not by key, and stops at the shorter list.
        /// Returns true when every compared pair matches, which includes an empty list. Example:
        /// recorded (headTilt,1),(jawThrust,0) and current (headTilt,1),(jawThrust,1) differ at
        /// index 1 and give "Jaw thrust should not be in use."
        /// </summary>
        private bool checkStatus()
        {
            bool retVal = true;
            List<string> wrongStuff = new List<string>();
            List<KeyValuePair<string, string>> stored = getAllParameters(restoredManikinStatus.paramValue.ToString());
            List<KeyValuePair<string, string>> current = getAllParameters(currentManikinStatus.paramValue.ToString());
            for (int n = 0; n < stored.Count; n++)
            {
                if (n >= current.Count)
                {
                    break;
                }
                if (stored[n].Value != current[n].Value)
                {
                    retVal = false;
                    // The RFID value is a list joined with "|", and each entry gets its own
                    // message. For "A|B", the first pass cuts at index 1 and reports A; the second
                    // finds no "|" and reports B, then stops.
                    if (stored[n].Key == "SAPS_rfidsInRange")
                    {
                        string tmp = stored[n].Value;
                        bool more = true;
                        while (tmp.Length > 0)
                        {
                            int point = tmp.IndexOf("|");
                            string tmpString = tmp;
                            // A "|" at index 0 is not treated as a separator, so the whole
                            // remaining text becomes one entry.
                            if (point > 0)
                            {
                                tmp = tmp.Substring(point + 1);
                                tmpString = tmpString.Substring(0, point);
                            } else
                            {
                                more = false;
                            }
                            string statusString = CultureConverter.translate("{0} should be in use.");
                            wrongStuff.Add(String.Format(statusString, tmpString));
                            if (! more)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        wrongStuff.Add(getStatusMessage(stored[n].Key, stored[n].Value));
                    }
                }
            }
            // The list is rebuilt on every call, so fixed items disappear after the next poll
            // reply.
            statusListBox.Items.Clear();
            foreach (string item in wrongStuff)
            {
                statusListBox.Items.Add(item);
            }
            if (retVal)
            {
                // A match hides the dialog only after the restore phase has ended; during progress
                // the form stays open.
                if (restoreFinished)
                {
                    hideManikinStatus();
                }
            } else
            {
                statusLabel.Text = CultureConverter.translate("Manikin status is not correct.");
                helpLabel.Text = CultureConverter.translate("The status of the manikin is not the same as when the session was recorded.\nAdjust the things listed below and press 'Resume' when you are ready to continue the session.");
                statusListBox.Visible = true;
            }
            return retVal;
        }

        /// <summary>
        /// Turns a key into a translated label and picks a message template from the wanted value.
        /// Keys without a case keep their raw name as the label.
        /// </summary>
        public string getStatusMessage(string param, string wantedValue)
        {
            string what = param;
            switch (param)
            {
                case "headTilt":
                    what = CultureConverter.translate("Head tilt");
                    break;
                case "jawThrust":
                    what = CultureConverter.translate("Jaw thrust");
                    break;
                case "Intubate":
                    what = CultureConverter.translate("Intubation");
                    break;
                case "inLineStab":
                    what = CultureConverter.translate("Inline stab");
                    break;
                case "carotidMassage":
                    what = CultureConverter.translate("Carotid massage");
                    break;
                case "cricoidPressure":
                    what = CultureConverter.translate("Cricoid pressure");
                    break;
                case "placeChestTubeLeft":
                    what = CultureConverter.translate("Left chest tube");
                    break;
                case "placeChestTubeRight":
                    what = CultureConverter.translate("Right chest tube");
                    break;
                case "warmingBlanket":
                    what = CultureConverter.translate("Warming blanket");
                    break;
                case "coolingBlanket":
                    what = CultureConverter.translate("Cooling blanket");
                    break;
                case "Attach 3-lead ECG":
                    what = CultureConverter.translate("3-lead ECG");
                    break;
                case "spo2SensorAttachGui":
                    what = CultureConverter.translate("SpO2 sensor");
                    break;
                case "abpSensor":
                    what = CultureConverter.translate("ABP sensor");
                    break;
                case "papSensor":
                    what = CultureConverter.translate("PAP sensor");
                    break;
                case "Attach capnometer":
                    what = CultureConverter.translate("Capnometer");
                    break;
                case "headDressing":
                    what = CultureConverter.translate("Head dressing");
                    break;
                case "neckDressing":
                    what = CultureConverter.translate("Neck dressing");
                    break;
                case "thoraxDressing":
                    what = CultureConverter.translate("Thorax dressing");
                    break;
                case "abdomenDressing":
                    what = CultureConverter.translate("Abdomen dressing");
                    break;
                case "pelvisDressing":
                    what = CultureConverter.translate("Pelvis dressing");
                    break;
                case "upperArmDressing":
                    what = CultureConverter.translate("Upper arm dressing");
                    break;
                case "lowerArmDressing":
                    what = CultureConverter.translate("Lower arm dressing");
                    break;
                case "handDressing":
                    what = CultureConverter.translate("Hand dressing");
                    break;
                case "femurDressing":
                    what = CultureConverter.translate("Femur dressing");
                    break;
                case "lowerLegDressing":
                    what = CultureConverter.translate("Lower leg dressing");
                    break;
                case "footDressing":
                    what = CultureConverter.translate("Foot dressing");
                    break;
                case "SAPS_IVBolusVolumeinMicroL":
                    what = CultureConverter.translate("IV Bolus volume (mL)");
                    break;
            }
            string retVal = "";
            // For the bolus key, "0" means no drugs and any other value means drugs; neither
            // template has a placeholder.
            if (param == "SAPS_IVBolusVolumeinMicroL")
            {
                if (wantedValue == "0")
                {
                    retVal = CultureConverter.translate("No drugs should be administered.");
                } else
                {
                    retVal = CultureConverter.translate("Drugs should be administered.");
                }
            }
            else
            {
                // A wanted value outside the listed ones leaves the template empty, so the method
                // returns an empty string, and that empty line is still added to the list.
                if (wantedValue == "1")
                {
                    retVal = CultureConverter.translate("{0} should be in use.");
                }
                else if (wantedValue == "0")
                {
                    retVal = CultureConverter.translate("{0} should not be in use.");
                }
                else if (wantedValue == "none")
                {
                    retVal = CultureConverter.translate("{0} should not be in use.");
                }
                else if (wantedValue == "bandage")
                {
                    retVal = CultureConverter.translate("{0} should be a bandage.");
                }
                else if (wantedValue == "pressure")
                {
                    retVal = CultureConverter.translate("{0} should be a pressure dressing.");
                }
                else if (wantedValue == "dressing")
                {
                    retVal = CultureConverter.translate("{0} should be in use.");
                }
            }
            return String.Format(retVal, what);
        }

        /// <summary>
        /// Parses text of the form key=value, separator, key=value, and so on, into ordered pairs.
        /// Empty input, or a segment with no '=', ends parsing and keeps only the pairs found so
        /// far.
        /// </summary>
        private List<KeyValuePair<String, String>> getAllParameters(string s)
        {
            List<KeyValuePair<String, String>> retVal = new List<KeyValuePair<String, String>>();
            bool fortsett = true;
            while (fortsett)
            {
                string n = s;
                int dollar = n.IndexOf(ManikinCapabilitiesNames.PARAMETER_SEPARATOR);
                // A separator at index 0 does not count, so the rest of the string is taken as the
                // last segment.
                if (dollar > 0)
                {
                    n = n.Substring(0, dollar);
                } else
                {
                    fortsett = false;
                }
                int equal = n.IndexOf("=");
                if (equal < 0)
                {
                    // Corrupt data received
                    break;
                }
                string left = n.Substring(0, equal);
                string right = n.Substring(equal + 1);
                // Trims the value when the segment was not cut at a separator, for example when
                // the separator came first.
                if (right.IndexOf(ManikinCapabilitiesNames.PARAMETER_SEPARATOR) >= 0)
                {
                    right = right.Substring(0, right.IndexOf(ManikinCapabilitiesNames.PARAMETER_SEPARATOR));
                }
                KeyValuePair<string, string> kvp = new KeyValuePair<string, string>(left, right);
                retVal.Add(kvp);
                try
                {
                    // Skips the key, the value and two more characters: the '=' and one separator
                    // character. Example with a one-character separator: "a=1" + separator +
                    // "bb=0" skips 4 characters to leave "bb=0"; then 2+0+2 is not below 4, so
                    // parsing stops with two pairs.
                    if ((left.Length + right.Length + 2) < s.Length)
                    {
                        s = s.Substring(left.Length + right.Length + 2);
                    }
                    else
                    {
                        s = "";
                        fortsett = false;
                    }
                }
                catch (System.Exception e)
                {
                    // Any exception here is reported to ClientWarningManager, and the loop carries
                    // on.
                    NetDataLib.ClientWarningManager.get().reportException(e, "PlaybackManikinHardwareStatus.getAllParameters: " + e.Message);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Finds a parameter by substring search of the recorded status and takes the first
        /// occurrence, even when it sits inside a longer key. Throws "Parameter not found" when the
        /// name is absent or is not followed by '=' inside its segment.
        /// </summary>
        private string getStoredParameter(string parameterName)
        {
            int pointer = restoredManikinStatus.paramValue.IndexOf(parameterName);
            if (pointer < 0)
            {
                throw new Exception("Parameter not found");
            }
            string tmp = restoredManikinStatus.paramValue.Substring(pointer);
            int dollar = tmp.IndexOf(ManikinCapabilitiesNames.PARAMETER_SEPARATOR);
            if (dollar > 0)
            {
                tmp = tmp.Substring(0, dollar);
            }
            string s = tmp;
            if (!tmp.Contains(parameterName + "="))
            {
                throw new Exception("Parameter not found");
            }
            // Skips one character past the name's start, then takes the text after the next '=';
            // for "headTilt=1" this gives "eadTilt=1" and then "1".
            string retVal = s.Substring(s.IndexOf(parameterName) + 1);
            retVal = retVal.Substring(retVal.IndexOf("=") + 1);
            if (retVal.IndexOf(ManikinCapabilitiesNames.PARAMETER_SEPARATOR) >= 0)
            {
                retVal = retVal.Substring(0, retVal.IndexOf(ManikinCapabilitiesNames.PARAMETER_SEPARATOR));
            }
            return retVal;
        }

        private void resumeButton_Click(object sender, EventArgs e)
        {
            // When the simulation is paused, Resume fires Start Simulation, whose listener onStart
            // hides this form, and records that the start came from this dialog. Otherwise the
            // form is hidden directly.
            if (pauseEvent.paramValue == true)
            {
                startEvent.TriggerEvent(null, null);
                startedByIADoc.paramValue = true;
            } else
            {
                hideManikinStatus();
            }
        }

        private void statusPollTimer_Tick(object sender, EventArgs e)
        {
            // Reports this tick to ObsaVex.Profiler.
            ObsaVex.Profiler.Report("PlaybackHwStatus");
            // Requests a fresh manikin status only while no restore session is running. Each reply
            // reaches onCurrentManikinStatusChanged and is compared again.
            if (!restoreSessionStarted.paramValue)
            {
                triggerManikinStatus.TriggerEvent(null, null);
            }
            // Keeps the dialog in front and the Resume button focused on every tick.
            BringToFront();
            resumeButton.Focus();
        }

        private void PlaybackManikinHardwareStatus_Paint(object sender, PaintEventArgs e)
        {
            // Width and Height minus 1 keep the rectangle inside the form's drawable area.
            Rectangle bounds = new Rectangle(0, 0, Width - 1, Height - 1);
            Brush backgroundBrush = CommonStyles.getDialogBrush(bounds);
            e.Graphics.FillRectangle(backgroundBrush, bounds);
        }
    }

    /// <summary>
    /// Panel that draws its BackColor with an adjustable alpha instead of the normal opaque
    /// background.
    /// </summary>
    public class TransparentPanel : Panel
    {
        /// <summary>
        /// Percent value used as the fill colour's alpha; 100 means fully opaque.
        /// </summary>
        private UInt16 _transparency = 50;

        public TransparentPanel()
        {

        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x20;  // Turn on WS_EX_TRANSPARENT
                return cp;
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            // Resets the clip so the fill covers the whole client rectangle.
            pe.Graphics.ResetClip();
            // Maps the percent to an alpha from 0 to 255; the default 50 gives 0.5 × 255 = 127.5,
            // which the cast truncates to 127.
            pe.Graphics.FillRectangle(new SolidBrush(Color.FromArgb((int)((_transparency / (float)100) * 255), this.BackColor)), this.ClientRectangle);
        }

        /// <summary>
        /// Left empty so the default background erase does not paint over what lies behind the
        /// panel.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        [Description("Transparency of background in %")]
        public UInt16 Transparency
        {
            get
            {
                return _transparency;
            }
            set
            {
                // Values above 100 are clamped to 100; the unsigned type rules out negative
                // values.
                if (value > 100)
                {
                    _transparency = 100;
                }
                else
                {
                    _transparency = value;
                }

                // Repaints at once so the new alpha shows.
                this.Refresh();
            }
        }

    }
}
