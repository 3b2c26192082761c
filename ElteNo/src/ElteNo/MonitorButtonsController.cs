/*
 * Mirrors a set of server-side simulation parameters onto a panel of monitor toggle buttons, alarm
 * controls and volume spinners, and writes user clicks back to those same parameters. The
 * constructor builds the list of layout-driven buttons and hooks the layout parser and the alarm
 * pause timer. SetupParameters must then run to create each mirror parameter and attach its value
 * listener; until it has run, the parameter fields are null. Each listener recomputes one button's
 * checked or visible state from the current parameter values, and updateButtons replays most of
 * them at once after setup or a layout change. Clicks are routed by the sender's Tag string
 * through handleButtonClick, which only writes parameters and leaves button state to the
 * listeners. Alarm pausing keeps a local countdown in alarmPausedSeconds, driven by
 * alarmPauseTimer and halted while the session pause parameter is set.
 */
using Zalrevel.ManikinCapabilitiesHelper;
using static Zalrevel.ScenarioFileLib.Enumerations;
using ObsaVex;
using NetParamLibCS;
using SapsCommonResources;
using Translator = SapsCommonResources.Translator;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElteNo
{
    public partial class MonitorButtonsController : Lleap.Ui.Base.Bases.UserControls.LleapBaseWinFormsUserControl
    {
        /// <summary>
        /// Interval in milliseconds for the first tick after alarms are paused. It is also the
        /// timer's starting interval in its field initializer. AlarmPauseTimer_Tick drops it to
        /// TIMERDELAY on that first tick.
        /// </summary>
        private const int INITIALTIMERDELAY = 1550;
        /// <summary>
        /// One-second interval used for every tick after the first, so each decrement of
        /// alarmPausedSeconds matches one real second.
        /// </summary>
        private const int TIMERDELAY = 1000;

        /// <summary>
        /// A static initializer runs once for the type before the first instance is built, so every
        /// controller reads and writes parameters in the same list.
        /// </summary>
        private static string ParameterListName = SessionManager.GetApplicationParameterListName("CL");

        /// <summary>
        /// The delegate is kept and later called with a pane title whenever the layout index
        /// changes. No parameters are created here, so SetupParameters has to be called before
        /// anything reads them.
        /// </summary>
        public MonitorButtonsController(Action<string> anAlterTitleDelegate)
        {
            // This must run first, because the button fields added to monitorButtons below are
            // only assigned inside InitializeComponent; otherwise the list would hold nulls.
            InitializeComponent();
            alterTitleDelegate = anAlterTitleDelegate;

            // Whenever the parser reports a new layout, OnLayoutChanged re-filters which buttons
            // are shown.
            buttonLayout.layoutEvent += new MonitorLayoutEvent(OnLayoutChanged);

            // Only these ten CheckBoxButtons are hidden and shown by layout name. ECG2button is
            // left out, so its visibility comes from actualLayoutIndexChanged, and NBPbutton is
            // handled as a special case.
            monitorButtons = new ArrayList();
            monitorButtons.Add(ECGbutton);
            monitorButtons.Add(padsButton);
            monitorButtons.Add(SPO2button);
            monitorButtons.Add(ABPbutton);
            monitorButtons.Add(PAPbutton);
            monitorButtons.Add(CO2button);
            monitorButtons.Add(CVPbutton);
            monitorButtons.Add(CTGbutton);
            monitorButtons.Add(TperiButton);
            monitorButtons.Add(TbloodButton);
            // For the "zh" locale, the captions applied from resources in InitializeComponent are
            // overwritten with fixed Latin abbreviations. padsButton is not in this set and keeps
            // its resource text.
            if (Translator.Locale == "zh")
            {
                ECGbutton.Text = "ECG";
                SPO2button.Text = "SpO₂";
                ABPbutton.Text = "ABP";
                PAPbutton.Text = "PAP";
                CO2button.Text = "CO₂";
                CVPbutton.Text = "CVP";
                CTGbutton.Text = "CTG";
                TperiButton.Text = "Tperi";
                TbloodButton.Text = "Tblood";
            }

            // The handler is attached once here. The timer itself starts disabled and is only
            // enabled by the alarm pause paths.
            alarmPauseTimer.Tick += AlarmPauseTimer_Tick;

            GenericEventRegister(NBPbutton, new Control[] { SilenceAlarmsbutton, PauseAlarmsbutton, alarmVolumeUpDown, ClosePMPopups, EFMToggleButton, PowerButton, MetronomeButton, PMCPRFeedbackButton });
        }

        /// <summary>
        /// Counts the pause down one second per tick. With a 120 second timeout, the first tick
        /// arrives after 1550 ms and shows 1:59; later ticks come every 1000 ms. When the count
        /// reaches 0 the button shows plain "Pause", and the next tick lands in the else branch and
        /// stops the timer.
        /// </summary>
        private void AlarmPauseTimer_Tick(object sender, EventArgs e)
        {
            if (alarmPausedSeconds > 0)
            {
                if (alarmPauseTimer.Interval > TIMERDELAY)
                {
                    // Disabling and re-enabling restarts the timer, so the new one-second interval
                    // counts from this tick and not from the earlier start.
                    alarmPauseTimer.Enabled = false;
                    alarmPauseTimer.Interval = TIMERDELAY; //reset interval to full second
                    alarmPauseTimer.Enabled = true;
                }
                alarmPausedSeconds--;
                UpdateAlarmsPausedButton();
            }
            else
            {
                // Resetting to 0 also clamps a negative starting value, since any count not above
                // zero ends here.
                alarmPauseTimer.Enabled = false;
                alarmPausedSeconds = 0;
                UpdateAlarmsPausedButton();
            }
        }

        /// <summary>
        /// Formats the remaining time as minutes and zero-padded seconds. For example, 125 seconds
        /// gives TotalMinutes 2.08, which is cast to 2, and Seconds 5, so the text is "Pause 2:05".
        /// Because hours are folded into TotalMinutes, 3725 seconds shows as "Pause 62:05".
        /// </summary>
        private void UpdateAlarmsPausedButton()
        {
            if (alarmPausedSeconds > 0)
            {
                // The hours/minutes/seconds constructor normalises seconds above 59 into minutes,
                // so passing the raw count is enough.
                TimeSpan span = new TimeSpan(0, 0, alarmPausedSeconds);

                PauseAlarmsbutton.Text = string.Format("Pause {0}:{1}", (int)span.TotalMinutes, span.Seconds.ToString("00"));
            }
            else
            {
                PauseAlarmsbutton.Text = string.Format("Pause");
            }
        }


        /// <summary>
        /// Creates each mirror parameter in the shared list and registers the listeners that drive
        /// button state. Every field that updateButtons reads must exist before the calls at the
        /// end of this method. Parameters without a listener (pmShowVitals, the NBP set,
        /// alarmsSilenced, popupsOnPMControl) are only read or written from click handlers.
        /// </summary>
        public void SetupParameters()
        {
            NetClientLib.ParameterMaker parameterMaker = NetClientLib.ParameterMaker.sGet();

            // The factory result is cast to the concrete type each handler expects; if the
            // parameter has a different type, the explicit cast throws InvalidCastException.
            spo2On = (ParameterDocValue<int>)parameterMaker.createServerMirrorParameter(ParameterListName, "spo2On", ParameterType.NON_SESSION);
            spo2On.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.spo2SensorOnChanged));

            spo2SensorAttachGui = (ParameterDocValue<int>)parameterMaker.createServerMirrorParameter(ParameterListName, "spo2SensorAttachGui", ParameterType.NON_SESSION);
            // Both the GUI attach flag and the probe flag feed the same handler, because the SpO2
            // button's checked state depends on either being set.
            spo2SensorAttachGui.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.spo2SensorChanged));

            spo2ProbeAttached = (ParameterDocEventBool)parameterMaker.createServerMirrorParameter(ParameterListName, "SpO2 probe attached", ParameterType.NON_SESSION);
            spo2ProbeAttached.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.spo2SensorChanged));

            ecgSensor = (ParameterDocEventBool)parameterMaker.createServerMirrorParameter(ParameterListName, "Attach 3-lead ECG", ParameterType.NON_SESSION);
            ecgSensor.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.ecgSensorChanged));

            ecgOn = (ParameterDocValue<int>)parameterMaker.createServerMirrorParameter(ParameterListName, "ecgOn", ParameterType.NON_SESSION);
            ecgOn.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.ecgSensorOnChanged));

            ecgSensor = (ParameterDocEventBool)parameterMaker.createServerMirrorParameter(ParameterListName, "Attach 3-lead ECG", ParameterType.NON_SESSION);
            ecgSensor.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.ecgSensorChanged));

            ecgPadsOn = (ParameterDocValue<int>)parameterMaker.createServerMirrorParameter(ParameterListName, "ecgPadsOn", ParameterType.NON_SESSION);
            // Both pads parameters go straight to ecgPadsSensorChanged, since the checked state
            // needs both values together.
            ecgPadsOn.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.ecgPadsSensorChanged));

            ecgPadsSensor = (ParameterDocEventBool)parameterMaker.createServerMirrorParameter(ParameterListName, "Attach shock electrodes", ParameterType.NON_SESSION);
            ecgPadsSensor.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.ecgPadsSensorChanged));

            artificialShow12LeadECG = (ParameterDocEventBool)parameterMaker.createServerMirrorParameter(ParameterListName, "artificialShow12LeadECG", ParameterType.NON_SESSION);
            artificialShow12LeadECG.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.artificialShow12LeadECGChanged));

            // When this value changes, pmShow12LeadEcgChanged copies it into
            // artificialShow12LeadECG and the ECG2 button.
            pmShow12LeadEcg = (ParameterDocValue<int>)parameterMaker.createServerMirrorParameter(ParameterListName, "SAPS_lead12MonitorDialogLogger", ParameterType.NON_SESSION);
            pmShow12LeadEcg.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.pmShow12LeadEcgOnChanged));

            alarmVolume = (ParameterDocValue<int>)parameterMaker.createServerMirrorParameter(ParameterListName, "alarmVolume", ParameterType.NON_SESSION);
            alarmVolume.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.alarmVolumeOnChanged));

            abpSensor = (ParameterDocEventBool)parameterMaker.createServerMirrorParameter(ParameterListName, "abpSensor", ParameterType.NON_SESSION);
            abpSensor.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.abpSensorChanged));

            abpOn = (ParameterDocValue<int>)parameterMaker.createServerMirrorParameter(ParameterListName, "abpOn", ParameterType.NON_SESSION);
            abpOn.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.abpSensorOnChanged));

            cvpSensor = (ParameterDocEventBool)parameterMaker.createServerMirrorParameter(ParameterListName, "cvpSensor", ParameterType.NON_SESSION);
            cvpSensor.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.cvpSensorChanged));

            cvpOn = (ParameterDocValue<int>)parameterMaker.createServerMirrorParameter(ParameterListName, "cvpOn", ParameterType.NON_SESSION);
            cvpOn.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.cvpSensorOnChanged));

            // The CTG parameters are bool-typed, unlike the int 0/1 On flags of the other
            // channels. Both ctgOn and ctgSensor recompute CTGbutton.
            ctgOn = (ParameterDocValue<bool>)parameterMaker.createServerMirrorParameter(ParameterListName, "Zalrevel.Control.CTG.ShowCtg", ParameterType.NON_SESSION);
            ctgOn.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.ctgSensorOnChanged));

            // This one has no listener; only EFMToggleButton_Click reads and writes it, together
            // with ctgOn.
            pmShowVitals = (ParameterDocValue<bool>)parameterMaker.createServerMirrorParameter(ParameterListName, "Zalrevel.Control.CTG.ShowVitals", ParameterType.NON_SESSION);

            ctgSensor = (ParameterDocValue<bool>)parameterMaker.createServerMirrorParameter(ParameterListName, "Zalrevel.Control.CTG.ProbeConnected", ParameterType.NON_SESSION);
            ctgSensor.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.ctgSensorChanged));

            papSensor = (ParameterDocEventBool)parameterMaker.createServerMirrorParameter(ParameterListName, "papSensor", ParameterType.NON_SESSION);
            papSensor.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.papSensorChanged));

            papOn = (ParameterDocValue<int>)parameterMaker.createServerMirrorParameter(ParameterListName, "papOn", ParameterType.NON_SESSION);
            papOn.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.papSensorOnChanged));

            co2Sensor = (ParameterDocEventBool)parameterMaker.createServerMirrorParameter(ParameterListName, "Attach capnometer", ParameterType.NON_SESSION);
            co2Sensor.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.co2SensorChanged));

            co2On = (ParameterDocValue<int>)parameterMaker.createServerMirrorParameter(ParameterListName, "co2On", ParameterType.NON_SESSION);
            co2On.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.co2SensorOnChanged));

            tPeriOn = (ParameterDocValue<int>)parameterMaker.createServerMirrorParameter(ParameterListName, "tperiOn", ParameterType.NON_SESSION);
            tPeriOn.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.tPeriOnChanged));

            tBloodOn = (ParameterDocValue<int>)parameterMaker.createServerMirrorParameter(ParameterListName, "tbloodOn", ParameterType.NON_SESSION);
            tBloodOn.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.tBloodOnChanged));

            // The NBP parameters have no listeners. NBPbutton is a plain Button whose effect comes
            // entirely from nbpButton_MouseClick.
            nbpMeasuring = (ParameterDocValue<int>)parameterMaker.createServerMirrorParameter(ParameterListName, "nbpMeasuring", ParameterType.NON_SESSION);

            attachNIBPCuff = (ParameterDocEventBool)parameterMaker.createServerMirrorParameter(ParameterListName, "attachNIBCuff", ParameterType.NON_SESSION);

            nbpOn = (ParameterDocValue<int>)parameterMaker.createServerMirrorParameter(ParameterListName, "nbpOn", ParameterType.NON_SESSION);

            nbpStat = (ParameterDocValue<int>)parameterMaker.createServerMirrorParameter(ParameterListName, "nbpStat", ParameterType.NON_SESSION);

            nbpEndMeasuring = (ParameterDocValue<int>)parameterMaker.createServerMirrorParameter(ParameterListName, "nbpEndMeasuring", ParameterType.NON_SESSION);

            // The listener starts or clears the local countdown whenever alarmsOn changes,
            // whichever side changed it.
            alarmsOn = (ParameterDocValue<int>)parameterMaker.createServerMirrorParameter(ParameterListName, "alarmsOn", ParameterType.NON_SESSION);
            alarmsOn.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.alarmsOnChanged));

            alarmsSilenced = (ParameterDocValue<int>)parameterMaker.createServerMirrorParameter(ParameterListName, "alarmsSilenced", ParameterType.NON_SESSION);

            popupsOnPMControl = (ParameterDocValue<int>)parameterMaker.createServerMirrorParameter(ParameterListName, "popupsOnPMControl", ParameterType.NON_SESSION);

            // If either creation throws, metronome or defibMonitorVolume stays null.
            // OnMetronomeChanged, actualLayoutIndexChanged and defibVolumeUpDown_ValueChanged
            // check for that null before using them.
            try
            {
                metronome = (ParameterDocValue<int>)parameterMaker.createServerMirrorParameter(ParameterListName, "metronome", ParameterType.NON_SESSION);
                metronome.AddValueListener(OnMetronomeChanged);

                defibMonitorVolume = (ParameterDocValue<int>)parameterMaker.createServerMirrorParameter(ParameterListName, "defibMonitorVolume", ParameterType.NON_SESSION);
                // Copies the server volume into the spinner. Setting Value raises the spinner's
                // ValueChanged, which writes the same value back. A value outside the spinner's
                // range (maximum 10) throws ArgumentOutOfRangeException, and the catch below
                // swallows it.
                defibMonitorVolume.AddValueListener((o, e) =>
                {
                    try
                    {
                        this.defibVolumeUpDown.Value = (decimal)defibMonitorVolume.paramValue;
                    } catch
                    {
                        //ignored
                    }
                });
                defibMonitorVolume.AddValueListener((s,e) => LocalClickEventHandler(s, e));
            } catch
            {
                //this will throw exceptions when not connected to server
            }

            //Subscribe to CPRFeedback DOC only if not connected through SimPad LinkBox
            try
            {
                // When the LinkBox connection applies, pmCPRFeedbackShown stays null;
                // OnPMCPRFeedbackShownChanged returns early in that case, and
                // IsPMCPRFeedbackPossible hides the button.
                if (!Zalrevel.Startup.StartupLib.IsConnectedDirectlyToSimPadLinkBox)
                {
                    pmCPRFeedbackShown = (ParameterDocValue<bool>)parameterMaker.createServerMirrorParameter(ParameterListName, "PM_QCPRFeedbackShown", ParameterType.NON_SESSION);
                    if (pmCPRFeedbackShown != null)
                    {
                        pmCPRFeedbackShown.AddValueListener((s, e) => OnPMCPRFeedbackShownChanged(s, e));
                    }
                }
            } catch
            {
                ElteNoPublic.Tools.Log.Info("Error subscribing to CPRFeedback DOC");
            }

            // IsPaused reads this to block alarm and popup clicks, and its listener freezes or
            // resumes the alarm countdown.
            sessionPause = (ParameterDocEventBool)parameterMaker.createServerMirrorParameter(ParameterListName, "Pause Simulation", ParameterType.NON_SESSION);
            sessionPause.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.sessionPaused));

            powerOn = (ParameterDocValue<bool>)parameterMaker.createServerMirrorParameter(ParameterListName, "PM_PowerMode", ParameterType.NON_SESSION);
            powerOn.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.powerChanged));

            actualLayoutIndex = (ParameterDocValue<int>)parameterMaker.createServerMirrorParameter(ParameterListName, "PM_actualLayoutIndex", ParameterType.NON_SESSION);
            actualLayoutIndex.AddValueListener(new System.ComponentModel.PropertyChangedEventHandler(this.actualLayoutIndexChanged));

            // The layout parser is set up after all of this control's parameters exist, so
            // OnLayoutChanged and updateButtons can read them if it reports a layout.
            buttonLayout.SetupParameters();

            // Syncs every button with the values present right now instead of waiting for the next
            // change.
            updateButtons();
            // The handlers ignore their arguments, so null senders are enough to force a refresh
            // of the metronome and feedback button texts.
            OnMetronomeChanged(null, null);
            OnPMCPRFeedbackShownChanged(null, null);
        }

        /// <summary>
        /// Re-evaluates each sensor-driven button plus the power and layout-index rules. The
        /// temperature, alarm volume, alarms-on and 12-lead PM handlers are not replayed here and
        /// update only when their own listeners fire. OnLayoutChanged calls this after its name
        /// filter, so the visibility rules in ctgSensorChanged and actualLayoutIndexChanged win
        /// over the layout list.
        /// </summary>
        private void updateButtons()
        {
            this.ecgSensorChanged(null, null);
            this.ecgPadsSensorChanged(null, null);
            this.artificialShow12LeadECGChanged(null, null);
            this.abpSensorChanged(null, null);
            this.spo2SensorChanged(null, null);
            this.cvpSensorChanged(null, null);
            this.ctgSensorChanged(null, null);
            this.papSensorChanged(null, null);
            this.co2SensorChanged(null, null);
            this.powerChanged(null, null);
            this.actualLayoutIndexChanged(null, null);
            try
            {
                // The catch covers both a defibMonitorVolume left null by SetupParameters and a
                // value outside the spinner's range.
                this.defibVolumeUpDown.Value = (decimal)defibMonitorVolume.paramValue;
            } catch
            {
                //ignored
            }
        }

        /// <summary>
        /// CTGbutton is shown only when the manikin has the heartbeat sensor feature and ctgOn is
        /// true, whatever the layout list said; while shown, its checked state mirrors ctgSensor.
        /// While it is hidden, its checked state is left unchanged. The EFM toggle depends on the
        /// feature alone.
        /// </summary>
        private void ctgSensorChanged(object sender, EventArgs e)
        {
            ManikinCapabilitiesModel caps = ManikinCapabilitiesModel.get();
            if (caps.HasFeature(AllResponsesEnum.F_HEARTBEAT_SENSOR, SessionManager.get().ManikinType))
            {
                this.CTGbutton.Visible = true;
                if (ctgOn.paramValue)
                {
                    this.CTGbutton.Visible = true;
                    if (ctgSensor.paramValue)
                    {
                        this.CTGbutton.Checked = true;
                    }
                    else
                    {
                        this.CTGbutton.Checked = false;
                    }
                }
                else
                {
                    this.CTGbutton.Visible = false;
                }
            }
            else
            {
                this.CTGbutton.Visible = false;
            }

            EFMToggleButton.Visible = caps.HasFeature(AllResponsesEnum.F_HEARTBEAT_SENSOR, SessionManager.get().ManikinType);
        }

        private void ctgSensorOnChanged(object sender, EventArgs e)
        {
            this.ctgSensorChanged(null, null);
        }

        private void cvpSensorOnChanged(object sender, EventArgs e)
        {
            this.cvpSensorChanged(null, null);
        }

        /// <summary>
        /// The button is checked only when the sensor is attached and cvpOn is exactly 1. Any other
        /// integer, such as 2, counts as off.
        /// </summary>
        private void cvpSensorChanged(object sender, EventArgs e)
        {
            if (cvpSensor.paramValue && cvpOn.paramValue == 1)
            {
                this.CVPbutton.Checked = true;
            }
            else
            {
                this.CVPbutton.Checked = false;
            }
        }

        private void spo2SensorOnChanged(object sender, EventArgs e)
        {
            this.spo2SensorChanged(null, null);
        }

        /// <summary>
        /// The button is checked only when spo2On is 1 and either the probe flag or the GUI attach
        /// flag is set. The early return keeps the final line from unchecking it.
        /// </summary>
        private void spo2SensorChanged(object sender, EventArgs e)
        {            
            // per OSS-1425 - this control also deals with attempts to attach the spo2 probe - make it do the old PM style 
            // spo2On is 0|1 attachment state (case 11687/11688/11689)
            // spo2SensorAttachGui is 0|1 attachment state (case 11687/11688/11689)
            if (spo2ProbeAttached.paramValue || spo2SensorAttachGui.paramValue == 1)
            {
                if (spo2On.paramValue == 1)
                {
                    this.SPO2button.Checked = true;
                    return;
                }
            }
            this.SPO2button.Checked = false;
        }

        private void ecgSensorOnChanged(object sender, EventArgs e)
        {
            this.ecgSensorChanged(null, null);
        }

        private void ecgSensorChanged(object sender, EventArgs args)
        {
            if (ecgSensor.paramValue && ecgOn.paramValue == 1)
            {
                this.ECGbutton.Checked = true;
            }
            else
            {
                this.ECGbutton.Checked = false;
            }
        }

        private void ecgPadsSensorChanged(object sender, EventArgs args)
        {
            if (ecgPadsSensor.paramValue && ecgPadsOn.paramValue == 1)
            {
                this.padsButton.Checked = true;
            }
            else
            {
                this.padsButton.Checked = false;
            }
        }

        /// <summary>
        /// Unlike the other channels, ECG2 has no separate On flag; its checked state is the bool
        /// value itself.
        /// </summary>
        private void artificialShow12LeadECGChanged(object sender, EventArgs args)
        {
            if (!artificialShow12LeadECG.paramValue)
            {
                this.ECG2button.Checked = false;
            }
            else
            {
                this.ECG2button.Checked = true;
            }
        }

        private void pmShow12LeadEcgOnChanged(object sender, EventArgs e)
        {
            pmShow12LeadEcgChanged(null, null);
        }

        /// <summary>
        /// Forces the 12-lead flag to agree with the PM value: 1 means shown, and any other value,
        /// such as 2, means hidden. It writes the flag only when it differs, so an unchanged value
        /// is never written again.
        /// </summary>
        private void pmShow12LeadEcgChanged(object sender, EventArgs args)
        {
            if (pmShow12LeadEcg.paramValue == 1)
            {
                if (!artificialShow12LeadECG.paramValue)
                {
                    artificialShow12LeadECG.paramValue = true;
                }

                this.ECG2button.Checked = true;
            }
            else
            {
                if (artificialShow12LeadECG.paramValue)
                {
                    artificialShow12LeadECG.paramValue = false;
                }
                this.ECG2button.Checked = false;
            }
        }

        /// <summary>
        /// An alarmsOn value of 0 means paused. The countdown starts from the current
        /// pauseAlarmsTimeout setting, read fresh on every pause. Any nonzero value clears the
        /// countdown and stops the timer.
        /// </summary>
        private void alarmsOnChanged(object sender, EventArgs args)
        {
            if (alarmsOn.paramValue == 0)
            {
                alarmPausedSeconds = NetClientLib.NetClientManager.sGet().easyGetInt("pauseAlarmsTimeout", string.Empty);
                // initial interval is longer to counteract the delay in receiving the value from the DOC and displaying it for the users
                alarmPauseTimer.Interval = INITIALTIMERDELAY;
                alarmPauseTimer.Enabled = true;
            }
            else
            {
                alarmPausedSeconds = 0;
                alarmPauseTimer.Enabled = false;
            }
            UpdateAlarmsPausedButton();
        }

        private void alarmVolumeOnChanged(object sender, EventArgs args)
        {
            this.alarmVolumeChanged(null, null);
        }

        private void alarmVolumeChanged(object sender, EventArgs args)
        {
            // Assigning Value raises the spinner's ValueChanged, which writes the same number back
            // to alarmVolume.
            alarmVolumeUpDown.Value = alarmVolume.paramValue;
        }

        private void abpSensorOnChanged(object sender, EventArgs args)
        {
            this.abpSensorChanged(null, null);
        }

        private void abpSensorChanged(object sender, EventArgs args)
        {
            if (abpSensor.paramValue && abpOn.paramValue == 1)
            {
                this.ABPbutton.Checked = true;
            }
            else
            {
                this.ABPbutton.Checked = false;
            }
        }

        private void papSensorOnChanged(object sender, EventArgs args)
        {
            this.papSensorChanged(null, null);
        }

        private void papSensorChanged(object sender, EventArgs args)
        {
            if (papSensor.paramValue && papOn.paramValue == 1)
            {
                this.PAPbutton.Checked = true;
            }
            else
            {
                this.PAPbutton.Checked = false;
            }
        }

        private void co2SensorOnChanged(object sender, EventArgs args)
        {
            this.co2SensorChanged(null, null);
        }

        private void co2SensorChanged(object sender, EventArgs args)
        {
            if (co2Sensor.paramValue && co2On.paramValue == 1)
            {
                this.CO2button.Checked = true;
            }
            else
            {
                this.CO2button.Checked = false;
            }
        }

        /// <summary>
        /// Temperature channels have no sensor parameter, so the checked state depends only on the
        /// On flag being exactly 1.
        /// </summary>
        private void tPeriOnChanged(object sender, EventArgs args)
        {
            if (tPeriOn.paramValue == 1)
            {
                this.TperiButton.Checked = true;
            }
            else
            {
                this.TperiButton.Checked = false;
            }
        }

        private void tBloodOnChanged(object sender, EventArgs args)
        {
            if (tBloodOn.paramValue == 1)
            {
                this.TbloodButton.Checked = true;
            }
            else
            {
                this.TbloodButton.Checked = false;
            }
        }


        /// <summary>
        /// Makes sure the cuff is attached and NBP is on, then either starts a measurement when
        /// idle and not in stat mode, or requests an end when one is running. The stat flag is
        /// cleared on every click. For example, with measuring 0 and stat 1, nothing starts and
        /// stat becomes 0, so the next click starts a measurement.
        /// </summary>
        private void nbpButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (!attachNIBPCuff.paramValue)
            {
                attachNIBPCuff.paramValue = true;
            }
              
            if (nbpOn.paramValue == 0)
            {
                nbpOn.paramValue = 1;
            }
            if (nbpMeasuring.paramValue == 0 && nbpStat.paramValue == 0)
            {
                nbpMeasuring.paramValue = 1;
            }
            else if (nbpMeasuring.paramValue == 1)
            {
                nbpEndMeasuring.paramValue = 1;
            }
            if (nbpStat.paramValue == 1)
            {
                nbpStat.paramValue = 0;
            }
        }

        /// <summary>
        /// spo2On being non-null is used as a sign that SetupParameters has run. OnLayoutChanged
        /// reaches updateButtons, which reads the parameters.
        /// </summary>
        private void MonitorButtonsController_VisibleChanged(object sender, EventArgs e)
        {
            if (spo2On != null)
            {
                OnLayoutChanged(null, null);
            }
        }

        /// <summary>
        /// Hides every layout-driven button and NBPbutton, then shows each one whose Tag exactly
        /// matches a name in the parser's list. The comparison is case-sensitive, so a list entry
        /// "SPO2" would not match the tag "SpO2".
        /// </summary>
        private void OnLayoutChanged(object sender, EventArgs e)
        {
            List<string> test = buttonLayout.getButtonStringList();
            nrOfButtons = test.Count - 1;

            foreach (CheckBoxButton button in monitorButtons)
            {
                button.Visible = false;
            }
            NBPbutton.Visible = false;

            foreach (string name in test)
            {
                //Deal with the special case of NBP - it's not a traditional monitor button
                if (name.Equals("NBP"))
                {
                    NBPbutton.Visible = true;
                }


                foreach (CheckBoxButton button in monitorButtons)
                {
                    if (button.Tag.ToString() == name)
                    {
                        button.Visible = true;
                    }
                }

            }
            // This runs after the filter, so the CTG rule and the layout-index rule can override
            // the list result. For non-defib layouts, NBPbutton and ECG2button end up visible even
            // if the list omitted them.
            this.updateButtons();
        }


        #region Button_Click handlers
        /// <summary>
        /// Dispatches a click by the button's Tag. Tags with no case are ignored, since there is no
        /// default branch. Each case only writes parameters; the checked states then follow from
        /// the parameter listeners.
        /// </summary>
        private void handleButtonClick(string buttonName)
        {
            switch (buttonName)
            {
                // For ABP, a first click turns the channel on and attaches the sensor; later
                // clicks only toggle the sensor, and abpOn never returns to 0 from here. Trace:
                // with abpOn 0 and the sensor off, one click gives 1 and true (checked); the next
                // click gives 1 and false (unchecked). CO2, CVP and PAP below follow the same
                // pattern.
                case "ABP":
                    {
                        if (abpOn.paramValue == 0)
                        {
                            abpOn.paramValue = 1;
                            if (!abpSensor.paramValue)
                            {
                                abpSensor.paramValue = true;
                            }
                        }
                        else
                        {
                            if (!abpSensor.paramValue)
                            {
                                abpSensor.paramValue = true;
                            }
                            else
                            {
                                abpSensor.paramValue = false;
                            }
                        }
                    }
                    break;
                case "CO2":
                    {
                        if (co2On.paramValue == 0)
                        {
                            co2On.paramValue = 1;
                            if (!co2Sensor.paramValue)
                            {
                                co2Sensor.paramValue = true;
                            }
                        }
                        else
                        {
                            if (!co2Sensor.paramValue)
                            {
                                co2Sensor.paramValue = true;
                            }
                            else
                            {
                                co2Sensor.paramValue = false;
                            }
                        }
                    }
                    break;
                case "CVP":
                    if (cvpOn.paramValue == 0)
                    {
                        cvpOn.paramValue = 1;
                        if (!cvpSensor.paramValue)
                        {
                            cvpSensor.paramValue = true;
                        }
                    }
                    else
                    {
                        if (!cvpSensor.paramValue)
                        {
                            cvpSensor.paramValue = true;
                        }
                        else
                        {
                            cvpSensor.paramValue = false;
                        }
                    }
                    break;
                // CTG clicks toggle only the probe connection. ctgOn, which controls whether the
                // button is visible, is changed by EFMToggleButton_Click.
                case "CTG":
                    {
                        if (!ctgSensor.paramValue)
                        {
                            ctgSensor.paramValue = true;
                        }
                        else
                        {
                            ctgSensor.paramValue = false;
                        }
                    }
                    break;
                // Any nonzero value, not just 1, is switched back to 0.
                case "Tperi":
                    if (tPeriOn.paramValue == 0)
                    {
                        tPeriOn.paramValue = 1;
                    }
                    else
                    {
                        tPeriOn.paramValue = 0;
                    }
                    break;
                case "Tblood":
                    if (tBloodOn.paramValue == 0)
                    {
                        tBloodOn.paramValue = 1;
                    }
                    else
                    {
                        tBloodOn.paramValue = 0;
                    }
                    break;
                case "PAP":
                    {
                        if (papOn.paramValue == 0)
                        {
                            papOn.paramValue = 1;
                            if (!papSensor.paramValue)
                            {
                                papSensor.paramValue = true;
                            }
                        }
                        else
                        {
                            if (!papSensor.paramValue)
                            {
                                papSensor.paramValue = true;
                            }
                            else
                            {
                                papSensor.paramValue = false;
                            }
                        }
                    }
                    break;
                // The first click turns SpO2 on and sets the GUI attach flag, then returns without
                // further toggling. Later clicks toggle the GUI flag when no probe is attached;
                // when the probe flag is set, true is written to it again.
                case "SpO2":
                    {
                        // per OSS-1425 - this control also deals with attempts to attach the spo2 probe - make it do the old PM style 
                        // spo2On is 0|1 attachment state (case 11687/11688/11689)
                        // spo2SensorAttachGui is 0|1 attachment state (case 11687/11688/11689)
                        if (spo2On.paramValue == 0)
                        {
                            spo2On.paramValue = 1;
                            spo2SensorAttachGui.paramValue = 1;
                            return;
                        }
                        if (!spo2ProbeAttached.paramValue)
                        {
                            if (spo2SensorAttachGui.paramValue == 1)
                            {
                                spo2SensorAttachGui.paramValue = 0;
                            }
                            else
                            {
                                spo2SensorAttachGui.paramValue = 1;
                            }
                        }
                        else
                        {
                            this.spo2ProbeAttached.paramValue = true;
                        }
                    }
                    break;
                // ECG and Pads call TriggerEvent on the sensor parameter instead of assigning
                // paramValue as the ABP-style cases do. When ECG was off and the sensor already
                // set, only ecgOn changes.
                case "ECG":
                    {
                        if (ecgOn.paramValue == 0)
                        {
                            ecgOn.paramValue = 1;
                            if (!ecgSensor.paramValue)
                            {
                                ecgSensor.TriggerEvent(null, null);
                            }
                        }
                        else
                        {
                            ecgSensor.TriggerEvent(null, null);
                        }
                    }
                    break;
                case "Pads":
                    {
                        if (ecgPadsOn.paramValue == 0)
                        {
                            ecgPadsOn.paramValue = 1;
                            if (!ecgPadsSensor.paramValue)
                            {
                                ecgPadsSensor.TriggerEvent(null, null);
                            }
                        }
                        else
                        {
                            ecgPadsSensor.TriggerEvent(null, null);
                        }
                    }
                    break;
                case "ECG2":
                    {
                        artificialShow12LeadECG.TriggerEvent(null, null);
                    }
                    break;
                // While the session is paused, the break leaves the alarm state untouched.
                case "PauseAlarms":
                    {
                        if (IsPaused())
                        {
                            break;
                        }

                        if (alarmsOn.paramValue == 0)
                            alarmsOn.paramValue = 1;
                        else
                            alarmsOn.paramValue = 0;
                    }
                    break;
                case "SilenceAlarms":
                    {
                        if (IsPaused())
                        {
                            break;
                        }
                        if (alarmsSilenced.paramValue == 0)
                            alarmsSilenced.paramValue = 1;
                        else
                            alarmsSilenced.paramValue = 0;
                    }
                    break;
                // Writes the fixed value 2 to popupsOnPMControl, except while the session is
                // paused.
                case "ClosePMPopups":
                    {
                        if (!IsPaused())
                        {
                            popupsOnPMControl.paramValue = 2;
                        }
                    }
                    break;
            }
        }
         
        /// <summary>
        /// The sender must be a CheckBoxButton; any other type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        private void CheckBoxButton_MouseClick(object sender, MouseEventArgs e)
        {
            handleButtonClick(((CheckBoxButton)sender).Tag.ToString());
        }

        /// <summary>
        /// Toggles alarmsOn and starts or clears the local countdown directly, and does nothing
        /// while the session is paused. If the alarmsOn listener fires for this write, it reloads
        /// the same timeout and applies the longer first interval.
        /// </summary>
        private void alarmPauseMouseClick(object sender, MouseEventArgs e)
        {
            if (IsPaused())
            {
                return;
            }
            if (alarmsOn.paramValue == 1)
            {
                // Sound is on
                alarmsOn.paramValue = 0;
                alarmPausedSeconds = NetClientLib.NetClientManager.sGet().easyGetInt("pauseAlarmsTimeout", string.Empty);
                alarmPauseTimer.Enabled = true;
            }
            else
            {
                // Sound is paused
                alarmPausedSeconds = 0;
                alarmPauseTimer.Enabled = false;
                alarmsOn.paramValue = 1;
            }
            UpdateAlarmsPausedButton();
        }

        /// <summary>
        /// Gates the alarm pause, silence and popup actions on the simulation pause parameter.
        /// </summary>
        private bool IsPaused() => sessionPause.paramValue;

        private void Button_MouseClick(object sender, MouseEventArgs e)
        {
            handleButtonClick(((Button)sender).Tag.ToString());
        }


        /// <summary>
        /// The explicit cast truncates a fractional spinner value, so 3.7 would be sent as 3.
        /// </summary>
        private void alarmVolumeUpDown_ValueChanged(object sender, EventArgs e)
        {
            alarmVolume.paramValue = (int)alarmVolumeUpDown.Value;
        }

        /// <summary>
        /// The null check covers the case where defibMonitorVolume could not be created.
        /// decimal.ToInt32 truncates toward zero.
        /// </summary>
        private void defibVolumeUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (defibMonitorVolume != null)
            {
                defibMonitorVolume.paramValue = decimal.ToInt32(defibVolumeUpDown.Value);
            }
        }
        #endregion

        /// <summary>
        /// Freezes the alarm countdown while the simulation is paused and resumes it afterwards if
        /// seconds remain. Stopping the timer keeps alarmPausedSeconds, so the count resumes where
        /// it stopped.
        /// </summary>
        private void sessionPaused(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            if (!sessionPause.paramValue)
            {
                if (alarmPausedSeconds > 0 && !alarmPauseTimer.Enabled)
                {
                    alarmPauseTimer.Enabled = true;
                }
            }
            else
            {
                if (alarmPauseTimer.Enabled)
                {
                    alarmPauseTimer.Enabled = false;
                }
            }
        }

        /// <summary>
        /// The caption names the action a click will take, so a powered-on monitor shows the
        /// PowerOff text.
        /// </summary>
        private void powerChanged(object sender, EventArgs e)
        {
            if (powerOn.paramValue)
            {
                PowerButton.Text = ElteNo.Properties.Resources.PowerOff;
            }
            else
            {
                PowerButton.Text = ElteNo.Properties.Resources.PowerOn;
            }
        }

        /// <summary>
        /// All three conditions are re-evaluated on every read, so the button's visibility follows
        /// the current manikin type and layout each time the layout index changes.
        /// </summary>
        private bool IsPMCPRFeedbackPossible =>
            !Zalrevel.Startup.StartupLib.IsConnectedDirectlyToSimPadLinkBox
            && ManikinCapabilitiesModel.get().HasFeature(AllResponsesEnum.F_QCPR_FEEDBACK, SessionManager.get().ManikinType)
            && buttonLayout.IsDefibMonitor;

        /// <summary>
        /// Applies per-layout visibility. The power button shows when the index is 5 or above, or
        /// when power is off; with index 3 it is hidden while powered and shown once power is off.
        /// Index 6 (isDefib) hides the NBP, 12-lead and alarm controls and shows the defib volume.
        /// Index 5 or 6 shows the metronome if its parameter exists.
        /// </summary>
        private void actualLayoutIndexChanged(object sender, EventArgs e)
        {
            PowerButton.Visible = actualLayoutIndex.paramValue >=5 || !powerOn.paramValue;

            bool isDefib = (actualLayoutIndex.paramValue == 6);
            bool isAED = (actualLayoutIndex.paramValue == 5);

            ECG2button.Visible = !isDefib;
            NBPbutton.Visible = !isDefib;
            AlarmsLabel.Visible = !isDefib;
            SilenceAlarmsbutton.Visible = !isDefib;
            PauseAlarmsbutton.Visible = !isDefib;
            alarmVolumeUpDown.Visible = !isDefib;
            defibVolumeUpDown.Visible = isDefib;

            MetronomeButton.Visible = (isDefib || isAED) && metronome != null;

            PMCPRFeedbackButton.Visible = IsPMCPRFeedbackPossible;

            // The title chosen here is passed to the delegate from the constructor: index 6
            // selects PaneName_AEDMonitorButtons, index 5 PaneName_DefibMonitorButtons, and any
            // other index the generic title.
            if (isDefib)
            {
                alterTitleDelegate(ElteNo.Properties.Resources.PaneName_AEDMonitorButtons);
            } else if (isAED)
            {
                alterTitleDelegate(ElteNo.Properties.Resources.PaneName_DefibMonitorButtons);
            } else
            {
                alterTitleDelegate(ElteNo.Properties.Resources.PaneName_MonitorButtons);
            }
        }

        /// <summary>
        /// Only the parameter is flipped; the caption changes when the powerChanged listener runs.
        /// </summary>
        private void PowerButton_Click(object sender, EventArgs e)
        {
            powerOn.paramValue = !powerOn.paramValue;
        }

        /// <summary>
        /// Cycles through three states of (pmShowVitals, ctgOn). From (false, anything) it goes to
        /// (true, true), then to (true, false), then to (false, true), and the next click returns
        /// to (true, true).
        /// </summary>
        private void EFMToggleButton_Click(object sender, EventArgs e)
        {
            if (pmShowVitals.paramValue)
            {
                if (ctgOn.paramValue)
                    ctgOn.paramValue = false;
                else
                {
                    ctgOn.paramValue = true;
                    pmShowVitals.paramValue = false;
                }
            }
            else
            {
                ctgOn.paramValue = true;
                pmShowVitals.paramValue = true;
            }
        }

        /// <summary>
        /// Any nonzero metronome value is treated as on and set back to 0.
        /// </summary>
        private void MetronomeButton_Click(object sender, EventArgs e)
        {
            if (metronome.paramValue == 0)
            {
                metronome.paramValue = 1;
            }
            else
            {
                metronome.paramValue = 0;
            }
        }

        /// <summary>
        /// The button is only visible when IsPMCPRFeedbackPossible holds, which excludes the
        /// LinkBox case where this parameter is never created.
        /// </summary>
        private void PMCPRFeedbackCheckbox_Click(object sender, EventArgs e)
        {
            pmCPRFeedbackShown.paramValue = !pmCPRFeedbackShown.paramValue;
        }

        /// <summary>
        /// SetupParameters calls this with null arguments for the first sync. The caption names the
        /// opposite action to the current state.
        /// </summary>
        protected void OnPMCPRFeedbackShownChanged(object sender, EventArgs e)
        {
            if (pmCPRFeedbackShown == null) return;

            PMCPRFeedbackButton.Text = pmCPRFeedbackShown.paramValue ?
                ElteNo.Properties.Resources.PMCPRFeedbackOff :
                ElteNo.Properties.Resources.PMCPRFeedbackOn;
        }

        /// <summary>
        /// A missing metronome parameter hides the button here and in actualLayoutIndexChanged, so
        /// it never shows a caption for a value it cannot read.
        /// </summary>
        protected void OnMetronomeChanged(object sender, EventArgs e)
        {
            if (metronome != null)
            {
                MetronomeButton.Text = metronome.paramValue == 0 ?
                    ElteNo.Properties.Resources.Metronome_on :
                    ElteNo.Properties.Resources.Metronome_off;
            }
            else
            {
                MetronomeButton.Visible = false;
            }
        }

        /// <summary>
        /// The int "On" flags in this block act as 0/1 switches compared against 1; the bool sensor
        /// parameters hold attachment state.
        /// </summary>
        private ParameterDocValue<int> ecgOn;
        private ParameterDocEventBool ecgSensor;
        private ParameterDocValue<int> ecgPadsOn;
        private ParameterDocEventBool ecgPadsSensor;
        private ParameterDocValue<int> co2On;
        private ParameterDocEventBool co2Sensor;
        private ParameterDocEventBool abpSensor;
        private ParameterDocValue<int> abpOn;
        private ParameterDocEventBool papSensor;
        private ParameterDocValue<int> papOn;
        private ParameterDocValue<int> spo2On;
        private ParameterDocValue<int> spo2SensorAttachGui;
        private ParameterDocEventBool spo2ProbeAttached;
        private ParameterDocEventBool cvpSensor;
        private ParameterDocValue<int> cvpOn;
        private ParameterDocValue<bool> ctgSensor;
        private ParameterDocValue<bool> ctgOn;
        private ParameterDocValue<bool> pmShowVitals;
        private ParameterDocValue<int> tPeriOn;
        private ParameterDocValue<int> tBloodOn;
        private ParameterDocEventBool attachNIBPCuff;
        private ParameterDocValue<int> nbpMeasuring;
        private ParameterDocValue<int> nbpOn;
        private ParameterDocValue<int> nbpStat;
        private ParameterDocValue<int> nbpEndMeasuring;
        private ParameterDocValue<int> alarmsOn;
        private ParameterDocValue<int> alarmsSilenced;
        private ParameterDocValue<int> alarmVolume;
        private ParameterDocValue<int> popupsOnPMControl;
        private ParameterDocEventBool sessionPause;
        /// <summary>
        /// Field initializers run before the constructor body, so the parser already exists when
        /// the constructor subscribes to its layout event.
        /// </summary>
        private MonitorLayoutParser buttonLayout = new MonitorLayoutParser();
        private ParameterDocValue<int> metronome;
        private ParameterDocValue<int> defibMonitorVolume;
        private ParameterDocValue<bool> pmCPRFeedbackShown;
        private ParameterDocValue<bool> powerOn;
        private ParameterDocValue<int> actualLayoutIndex;
        private ParameterDocEventBool artificialShow12LeadECG;
        private ParameterDocValue<int> pmShow12LeadEcg;
        /// <summary>
        /// This is a non-generic list; each foreach casts its items to CheckBoxButton, so only
        /// those may be added.
        /// </summary>
        private ArrayList monitorButtons;
        private int nrOfButtons;
        /// <summary>
        /// Remaining pause time in whole seconds. It is set from the pause timeout, decremented by
        /// the timer, and drawn by UpdateAlarmsPausedButton.
        /// </summary>
        private int alarmPausedSeconds;
        /// <summary>
        /// Called on every layout index change, so it must be non-null when the control is
        /// constructed.
        /// </summary>
        private Action<string> alterTitleDelegate;
    }
}
