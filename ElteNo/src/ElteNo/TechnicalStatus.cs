/*
 * Shows the live technical state of a connected manikin in a WinForms panel: battery, accumulated
 * blood loss, WLAN, video recording and the voice channels. Values arrive as server-mirrored
 * parameters from the "CL" list. The constructor builds the controls and image tables and attaches
 * to a shared named mic event. SetupParameters must run next: it creates each parameter, attaches
 * listeners that swap icons or open alert dialogs, calls several of those listeners once to seed
 * the display, and starts a background thread that polls named wait handles every 200 ms and
 * marshals changes onto the UI thread with Invoke. The rest of the class collapses or expands the
 * panel inside a parent SplitContainer and handles docking; StopUpdate ends the polling.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ElteNo.Properties;
using ObsaVex;
using NetClientLib;
using NetCommonLib;
using NetDataLib;
using NetParamLibCS;
using ManikinCapabilitiesHelperCsNet;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace ElteNo
{
    /// <summary>
    /// Builds on GenericUserControl and uses its TitleToolStrip, TopExtensionPanel,
    /// DisplayNameWidth, Undocked and docking hooks. Every parameter field stays null until
    /// SetupParameters runs, so listeners and paint handlers that read them depend on that call
    /// having happened.
    /// </summary>
    public class TechnicalStatus : GenericUserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenuStrip mTankDrainContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem resetFlowMeasurementToolStripMenuItem;
        private RoundedPanel roundedPanel1;
        private System.Windows.Forms.Button resizeButton;
        private System.Windows.Forms.CheckBox SpeakButton;
        private System.Windows.Forms.Panel middleBottomPanel;
        private System.Windows.Forms.PictureBox pictureBxBloodloss;
        private System.Windows.Forms.Label tankDrain;
        private System.Windows.Forms.Panel middleTopPanel;
        private System.Windows.Forms.PictureBox pictureBxWlan;
        private System.Windows.Forms.Label wlan;
        private System.Windows.Forms.PictureBox ManikinPicture;
        private System.Windows.Forms.Panel rightPanel;
        private System.Windows.Forms.PictureBox pictureRecBox;
        private System.Windows.Forms.PictureBox pictureBxRec;
        private System.Windows.Forms.Panel leftPanel;
        private System.Windows.Forms.Label powerSaveModeLabel;
        private System.Windows.Forms.PictureBox pictureBxBattery;
        private System.Windows.Forms.PictureBox technicalMessageButton;

        /// <summary>
        /// The polling thread reads this on each pass, so it must exist before that thread starts.
        /// SetupParameters creates it before starting the thread, and the low-level blood tank
        /// popup also receives it.
        /// </summary>
        private ParameterDocEventBool pauseEvent;
        private ParameterDocEvent resetBloodVolume;
        private ParameterDocValue<Int32> accBloodLossDoc;
        private ParameterDocValue<Int32> remainingBatteryMinutesDoc;
        private ParameterDocValue<Int32> remainingBatteryPercentDoc;
        private ParameterDocEventBool batteryLowDoc;
        private ParameterDocEventBool batteryEmptyDoc;
        private ParameterDocValue<Int32> batteryAlarm;
        private ParameterDocEvent manikinTempHigh;
        /// <summary>
        /// Set while remainingBatteryMinutes holds the value 65535, which
        /// BatteryStrengthChangedFromServer treats as running on AC. While set, the
        /// over-temperature battery alarm is not shown.
        /// </summary>
        private bool isConnectedToPowerOutlet = false;
        /// <summary>
        /// No code here clears this flag, so the charging-delayed warning appears at most once for
        /// each instance of the control.
        /// </summary>
        private bool haveShownBatteryChargingDelayedWarning = false;
        private ParameterDocValue<Int32> batteryTemperature;
        private BatteryAlertDialog batteryAlertDialog;
        /// <summary>
        /// A latch shared by BatteryTemperatureChanged and BatteryAlarmChangedFromServer. After
        /// either one has shown TEMP_TOO_HIGH, the dialog stays quiet until
        /// BatteryTemperatureChanged sees the temperature at or below the hysteresis level.
        /// </summary>
        private bool batteryTemperatureHighTriggered = false;
        /// <summary>
        /// Hysteresis example: a reading of 60 shows the dialog and sets the latch. Readings of 58
        /// or 57 keep the latch set. A reading of 55 clears it, so a later reading of 60 shows the
        /// dialog again.
        /// </summary>
        private const int BATTERY_TEMPERATURE_HYSTERESIS_LEVEL = 55;
        private const int BATTERY_TEMPERATURE_TOO_HIGH_LEVEL = 60;
        private const int BATTERY_CHARGING_TEMPERATURE_TOO_HIGH_LEVEL = 40;
        /// <summary>
        /// The alarm value is compared with this constant for exact equality, not as a bit mask.
        /// Any other nonzero value goes to the generic BATTERY_ALARM branch.
        /// </summary>
        private const int OVER_TEMP_ALARM = 0x1000;
        /// <summary>
        /// Starts at Int32.MaxValue so the upward-crossing test in BloodLossChangedFromServer fails
        /// on the first reading. A volume already at or above 340 when first seen opens no popup.
        /// </summary>
        private int curAccBloodLoss = Int32.MaxValue;
        /// <summary>
        /// Height in pixels left below the splitter when the panel is collapsed.
        /// </summary>
        private const int MIN_RESIZE = 29;
        private ParameterDocValue<bool> conditionVideoRecordOnOffDoc;
        private ParameterDocEvent videoRecordingFailed;
        private ParameterDocEventBool emptyBloodTank;
        private ParameterDocValue<bool> lowerBloodPort;
        private ParameterDocValue<bool> upperBloodPort;
        private ParameterDocEventBool runningOnSOM;

        /// <summary>
        /// A named event that is created, or opened, under the selected manikin's name. It is
        /// replaced on every SetupParameters call and closed by StopUpdate.
        /// </summary>
        private System.Threading.EventWaitHandle connectedManikin = null;
        /// <summary>
        /// The per-manikin speak event. The polling thread closes and reopens it on every pass, and
        /// it is null while no process holds an event of that name. Reads and writes happen under
        /// the lock on soundRecordingEvent.
        /// </summary>
        private System.Threading.EventWaitHandle speakOnOffEvent = null;
        /// <summary>
        /// Written by SetupParameters and read by the polling thread, both under the lock on
        /// soundRecordingEvent.
        /// </summary>
        private string vcaManikinEventName = "";

        /// <summary>
        /// Besides reporting the mic state, this object is the lock that guards speakOnOffEvent and
        /// vcaManikinEventName.
        /// </summary>
        private System.Threading.EventWaitHandle soundRecordingEvent = null;

        /// <summary>
        /// The three last-state fields give edge detection: the polling thread only calls Invoke
        /// when a polled value differs from the stored one. SetupParameters resets them before it
        /// starts a thread.
        /// </summary>
        private bool lastSpeakManikinOnOffState = false;
        private bool lastSpeakManikinEnableState = false;
        private bool lastSpeakOnOffState = false;

        /// <summary>
        /// Each table maps a lower bound to an image file name. Keys must stay in ascending order,
        /// because the lookup scans from the end and takes the first key that is less than or equal
        /// to the value.
        /// </summary>
        private List<KeyValuePair<int, string>> batteryPicturesNames = new List<KeyValuePair<int, string>>();
        private List<KeyValuePair<double, string>> wlanPicturesNames = new List<KeyValuePair<double, string>>();
        private List<KeyValuePair<double, string>> bloodLossPicturesNames = new List<KeyValuePair<double, string>>();
        private string[] channelPicturesNames = new string[2];
        private string[] recordPicturesNames = new string[2];

        private System.Threading.Thread thread = null;
        /// <summary>
        /// The loop condition for soundRecordingUpdateGUIThread. The thread sets it to true itself,
        /// and StopUpdate clears it.
        /// </summary>
        private bool threadRunning = false;
        public const string ParameterListName = "CL";

        private BloodTankPopUp bloodTankPopUp = null;
        private BloodTankLowLevelPopUp bloodTankLowLevelPopUp = null;
        /// <summary>
        /// Height in pixels of the expanded panel below the splitter. It starts as the designer
        /// height and is refreshed whenever a collapse saves the current height.
        /// </summary>
        private int max_resize;
        private bool isMinimized = false;
        private bool isCompactMode = false;

        private ParameterDocEvent compressorLeakageAlarm;
        private CompressorLeakageAlarmDialog compressorLeakageAlarmDialog;
        private ParameterDocEventBool powerSaveMode;
        private ParameterDocEventBool wlanAPMode;
        private ParameterDocEventBool wlanRemoteAP;
        private ParameterDocValue<Int32> wlanStrength;

        /// <summary>
        /// In design mode the constructor returns right after layout, so no dialogs, image tables
        /// or wait handles exist there. max_resize is read after InitializeComponent so it holds
        /// the designer height.
        /// </summary>
        public TechnicalStatus( Form parent )
            : base( parent )
        {
            InitializeComponent();
            if ( Global.IsDesignMode )
            {
                return;
            }
            batteryAlertDialog = new BatteryAlertDialog( parent, LleapEventHubHandlerService.Instance() );
            compressorLeakageAlarmDialog = new CompressorLeakageAlarmDialog( parent, LleapEventHubHandlerService.Instance() );
            fillPictureNames();
            max_resize = Size.Height;
            try
            {
                // Opens the mic event if another process already created it. Otherwise the control
                // creates a manual-reset, initially unsignaled event with the same name, so both
                // sides end up sharing one kernel object.
                soundRecordingEvent = EventWaitHandle.OpenExisting( "INSTRUCTORVOICEAPPLICATIONSPEAKEVENT" );
            }
            catch ( WaitHandleCannotBeOpenedException )
            {
                soundRecordingEvent = new EventWaitHandle( false, EventResetMode.ManualReset,
                    "INSTRUCTORVOICEAPPLICATIONSPEAKEVENT" );
            }
            resizeButton.Hide();
            pictureBxBattery.Paint += new PaintEventHandler( pictureBxBattery_Paint );
            pictureBxBloodloss.Paint += new PaintEventHandler( pictureBxBloodloss_Paint );
            pictureRecBox.Paint += new PaintEventHandler( pictureRecBox_Paint );
            pictureBxWlan.Paint += new PaintEventHandler( pictureBxWlan_Paint );
            leftPanel.Paint += new PaintEventHandler( virtualManikin_Paint );
            powerSaveModeLabel.Click += powerSaveModeLabel_Click;
            // Keeps the message and resize buttons just right of the title text whenever the title
            // strip resizes.
            this.TitleToolStrip.Resize += DisplayNameChanged;
            toolTipImproved1.SetToolTip( technicalMessageButton, Resources.techMsgTooltip );
            // Warnings can be raised on any thread, which is why OnWarningEvent goes through
            // Invoke.
            ClientWarningManager.get().WarningEvent += OnWarningEvent;
        }

        /// <summary>
        /// Places technicalMessageButton 3 px right of the title text and resizeButton after it.
        /// Example: with the strip at X=10, DisplayNameWidth 100 and a visible 20 px message
        /// button, the message button goes to 113 and the resize button to 133. With the message
        /// button hidden, the resize button goes to 113.
        /// </summary>
        private void DisplayNameChanged( object sender, EventArgs e )
        {
            int warningButtonWidth = technicalMessageButton.Visible ? technicalMessageButton.Width : 0;
            resizeButton.Location = new Point( TitleToolStrip.Location.X + DisplayNameWidth + 3 + warningButtonWidth,
                resizeButton.Location.Y );
            technicalMessageButton.Location = new Point( TitleToolStrip.Location.X + DisplayNameWidth + 3,
                resizeButton.Location.Y );
        }

        /// <summary>
        /// Writes false into the mirrored powerSaveMode parameter. The label's own visibility is
        /// driven by that parameter's value listener.
        /// </summary>
        private void powerSaveModeLabel_Click( object sender, EventArgs e )
        {
            powerSaveMode.paramValue = false;
        }

        /// <summary>
        /// Setting true shows the resize button and hides the top extension panel, then clears
        /// isMinimized and calls resizeButton_Click with a boxed false. That collapses the panel
        /// without overwriting max_resize. Setting false clears both flags, hides the resize button
        /// and shows the panel, but leaves the splitter untouched.
        /// </summary>
        public bool CompactMode
        {
            set
            {
                isCompactMode = value;
                isMinimized = value;

                resizeButton.Visible = value;
                TopExtensionPanel.Visible = !value;

                if ( value )
                {
                    isMinimized = false;
                    this.resizeButton_Click( false, null );
                }
            }
            get { return isCompactMode; }
        }

        /// <summary>
        /// Waits up to 500 ms for the thread to notice the cleared flag. One pass can take a 200 ms
        /// sleep plus any pending Invoke calls. If the thread has not finished by then, it is
        /// aborted. Afterwards the manikin handle is closed.
        /// </summary>
        public void StopUpdate()
        {
            threadRunning = false;
            if ( thread != null )
            {
                if ( !thread.Join( 500 ) ) //500 ms
                {
                    thread.Abort();
                }
            }
            if ( connectedManikin != null )
            {
                connectedManikin.Close();
                connectedManikin = null;
            }
        }

        /// <summary>
        /// Scans from the last entry downward and returns the first name whose key is less than or
        /// equal to the value. A value below every key falls back to the first entry. Example with
        /// the WLAN table (keys 0, 20 … 100): a strength of 73 stops at key 60 and returns
        /// "wlan3.png", and -5 returns "wlan0.png".
        /// </summary>
        private string getPictureName( double threshold, List<KeyValuePair<double, string>> nameList )
        {
            ClientWarningManager.get().reportAssert( nameList.Count > 0, "TechnicalStatus.getPictureName" );

            for ( int i = nameList.Count - 1; i >= 0; i-- )
            {
                if ( threshold >= nameList[ i ].Key )
                {
                    return nameList[ i ].Value;
                }
            }
            return nameList[ 0 ].Value;
        }

        /// <summary>
        /// The same lookup with integer keys, used for the battery table. Example: 30 percent stops
        /// at key 20 and gives "battery 25.png". 0 percent is below the lowest key of 1 and falls
        /// back to "battery 00.png".
        /// </summary>
        private string getPictureName2( int threshold, List<KeyValuePair<int, string>> nameList )
        {
            ClientWarningManager.get().reportAssert( nameList.Count > 0, "TechnicalStatus.getPictureName2" );

            for ( int i = nameList.Count - 1; i >= 0; i-- )
            {
                if ( threshold >= nameList[ i ].Key )
                {
                    return nameList[ i ].Value;
                }
            }
            return nameList[ 0 ].Value;
        }



        /// <summary>
        /// Each pass, while the control is created and not disposed, does four things. It reopens
        /// the per-manikin speak event to learn whether speaking is enabled. It reads that event's
        /// on/off state. It reads the shared mic event. Then it sleeps 200 ms. Every UI change goes
        /// through Invoke, which blocks this thread until the UI thread has run the delegate.
        /// </summary>
        private void soundRecordingUpdateGUIThread()
        {
            threadRunning = true;
            while ( threadRunning )
            {
                if ( !IsDisposed && !Disposing && Created )
                {
                    // The handle is closed and reopened under the lock, so SpeakButton_Click
                    // cannot Set or Reset a handle while it is being replaced.
                    lock ( soundRecordingEvent )
                    {
                        if ( speakOnOffEvent != null )
                        {
                            speakOnOffEvent.Close();
                            speakOnOffEvent = null;
                        }

                        try
                        {
                            // OpenExisting succeeds only while some process holds an event with
                            // this name. Reopening on each pass lets the thread notice when the
                            // event appears or disappears.
                            speakOnOffEvent = System.Threading.EventWaitHandle.OpenExisting( vcaManikinEventName );
                        }
                        catch ( System.Threading.WaitHandleCannotBeOpenedException )
                        {
                            speakOnOffEvent = null;
                        }
                    }

                    var speakManikinEnabled = ( speakOnOffEvent != null );
                    if ( speakManikinEnabled != lastSpeakManikinEnableState )
                    {
                        // While the simulation is paused the enable change is neither applied nor
                        // recorded, so it is retried on every pass until the pause ends.
                        if ( !pauseEvent.paramValue )
                        {
                            if ( speakManikinEnabled )
                            {
                                Invoke( new MethodInvoker( SetSpeakEnable ) );
                            }
                            else
                            {
                                Invoke( new MethodInvoker( SetSpeakDisable ) );
                            }

                            lastSpeakManikinEnableState = speakManikinEnabled;
                        }
                    }
                    if ( speakManikinEnabled )
                    {
                        // WaitOne(0) reads the signaled state without blocking. A manual-reset
                        // event stays signaled until someone resets it, so this reflects the
                        // current on/off state.
                        var speakManikinOnOffState = speakOnOffEvent.WaitOne( 0 );
                        if ( speakManikinOnOffState != lastSpeakManikinOnOffState )
                        {
                            if ( speakManikinOnOffState )
                            {
                                Invoke( new MethodInvoker( SetSpeakOn ) );
                            }
                            else
                            {
                                Invoke( new MethodInvoker( SetSpeakOff ) );
                            }
                        }

                        lastSpeakManikinOnOffState = speakManikinOnOffState;
                    }
                    else
                    {
                        // When the per-manikin event disappears, the speak checkbox is unchecked
                        // once and the stored state is cleared so this does not repeat.
                        if ( lastSpeakManikinOnOffState )
                        {
                            Invoke( new MethodInvoker( SetSpeakOff ) );
                            lastSpeakManikinOnOffState = false;
                        }
                    }

                    // Mic state comes from the shared event opened in the constructor. The
                    // recording icon is switched only on a change.
                    var speakOnOffState = soundRecordingEvent.WaitOne( 0 );
                    if ( speakOnOffState != lastSpeakOnOffState )
                    {
                        if ( speakOnOffState )
                        {
                            Invoke( new MethodInvoker( SetMicOn ) );
                        }
                        else
                        {
                            Invoke( new MethodInvoker( SetMicOff ) );
                        }
                    }

                    lastSpeakOnOffState = speakOnOffState;

                    System.Threading.Thread.Sleep( 200 );
                }
            }
        }

        private void SetMicOn()
        {
            pictureRecBox.Image = getImageByName( channelPicturesNames[ 1 ] );
        }

        private void SetMicOff()
        {
            pictureRecBox.Image = getImageByName( channelPicturesNames[ 0 ] );
        }

        private void SetSpeakOn()
        {
            SpeakButton.Checked = true;
        }

        private void SetSpeakOff()
        {
            SpeakButton.Checked = false;
        }

        private void SetSpeakEnable()
        {
            SpeakButton.Enabled = true;
        }

        private void SetSpeakDisable()
        {
            SpeakButton.Enabled = false;
        }

        /// <summary>
        /// Builds the three lookup tables. WLAN keys run 0 to 100 in steps of 20 (wlan0 to wlan5).
        /// Blood loss keys run 0 to 360 in steps of 40, followed by 400, 440 and 480: for example
        /// 420 ml shows "blood lossfull.png" and 500 ml shows "blood loss over2.png". Two battery
        /// keys take their values from the temperature constants (40 and 55), so changing those
        /// constants also moves the battery image thresholds.
        /// </summary>
        private void fillPictureNames()
        {
            for ( int i = 0; i < 6; i++ )
            {
                wlanPicturesNames.Add( new KeyValuePair<double, string>( i * 20, "wlan" + i.ToString() + ".png" ) );
            }

            batteryPicturesNames.Add( new KeyValuePair<int, string>( 1, "battery 00.png" ) );
            batteryPicturesNames.Add( new KeyValuePair<int, string>( 5, "battery 12.png" ) );
            batteryPicturesNames.Add( new KeyValuePair<int, string>( 20, "battery 25.png" ) );
            batteryPicturesNames.Add( new KeyValuePair<int, string>( BATTERY_CHARGING_TEMPERATURE_TOO_HIGH_LEVEL,
                "battery 37.png" ) );
            batteryPicturesNames.Add( new KeyValuePair<int, string>( BATTERY_TEMPERATURE_HYSTERESIS_LEVEL,
                "battery 50.png" ) );
            batteryPicturesNames.Add( new KeyValuePair<int, string>( 62, "battery 62.png" ) );
            batteryPicturesNames.Add( new KeyValuePair<int, string>( 75, "battery 75.png" ) );
            batteryPicturesNames.Add( new KeyValuePair<int, string>( 85, "battery 87.png" ) );
            batteryPicturesNames.Add( new KeyValuePair<int, string>( 95, "battery FULL.png" ) );

            for ( int i = 0; i < 10; i++ )
            {
                bloodLossPicturesNames.Add( new KeyValuePair<double, string>( i * 40, "blood loss" + i.ToString() +
                                                                                     ".png" ) );
            }
            bloodLossPicturesNames.Add( new KeyValuePair<double, string>( 400, "blood lossfull.png" ) );
            bloodLossPicturesNames.Add( new KeyValuePair<double, string>( 440, "blood loss over1.png" ) );
            bloodLossPicturesNames.Add( new KeyValuePair<double, string>( 480, "blood loss over2.png" ) );

            channelPicturesNames[ 0 ] = "channel off.png";
            channelPicturesNames[ 1 ] = "channel on.png";
            recordPicturesNames[ 0 ] = "rec off.png";
            recordPicturesNames[ 1 ] = "rec on.png";
        }

        /// <summary>
        /// Shows the WLAN icon only when AP mode is off, a remote access point is reported and the
        /// code runs on the SOM. When shown, the blood-loss panel moves down to half the rounded
        /// panel's height; otherwise it moves back to the top. Any exception is written to the
        /// console.
        /// </summary>
        private void UpdateWLANIcon()
        {
            try
            {
                // SetupParameters creates the three WLAN parameters one by one and calls each
                // listener right after. The first two calls return here, and the third one draws
                // the icon.
                if ( wlanAPMode == null || wlanRemoteAP == null || wlanStrength == null )
                {
                    return;
                }

                // runningOnSOM is created earlier in SetupParameters than the WLAN parameters, so
                // it exists whenever the check above passes.
                var isOnSOM = runningOnSOM.paramValue;

                if ( ( !wlanAPMode.paramValue ) && ( wlanRemoteAP.paramValue ) && isOnSOM )
                {
                    pictureBxWlan.Image = getImageByName( getPictureName( wlanStrength.paramValue, wlanPicturesNames ) );
                    middleTopPanel.Visible = true;
                    middleBottomPanel.Top = roundedPanel1.Height/2;
                }
                else
                {
                    middleTopPanel.Visible = false;
                    middleBottomPanel.Top = 0;
                }
            }
            catch ( Exception ex )
            {
                Console.WriteLine( ex.ToString() );
            }
        }

        /// <summary>
        /// Does four things in order. It collapses the panel when in compact mode. It creates each
        /// mirrored parameter and attaches its listener, seeding some displays by calling the
        /// listener at once. It points the polling thread at the current manikin's event and starts
        /// the thread. Finally it creates the WLAN parameters. The battery icon is refreshed only
        /// through the minutes listener; remainingBatteryPercent has no listener of its own.
        /// </summary>
        public override void SetupParameters()
        {
            if ( isCompactMode )
            {
                var parent = this.Parent.Parent as SplitContainer;

                if ( parent != null )
                {
                    // Example: a parent 600 px high with a 4 px splitter gives SplitterDistance
                    // 600 - (4 + 29) = 567, leaving 29 px for this panel. max_resize is not
                    // updated on this path.
                    parent.SplitterDistance = parent.Height - ( parent.SplitterWidth + MIN_RESIZE );
                    TopExtensionPanel.Hide();
                    isMinimized = true;
                    resizeButton.Text = ">>";
                }
            }

            ParameterMaker pm = ParameterMaker.sGet();

            conditionVideoRecordOnOffDoc =
                (ParameterDocValue<bool>)pm.createServerMirrorParameter( ParameterListName, "Video Recording started",
                    ParameterType.BOOL, SendBehavior.ON_CHANGE );

            conditionVideoRecordOnOffDoc.AddValueListener( VideoRecStatusChangedFromServer );

            // Seeds the recording icon with the current value, since the listener fires only on
            // later changes.
            VideoRecStatusChangedFromServer( this, null );

            videoRecordingFailed =
                (ParameterDocEvent)pm.createServerMirrorParameter( ParameterListName, "SAPS Video Recording failed",
                    ParameterType.BOOL, SendBehavior.ON_CHANGE );
            videoRecordingFailed.AddEventListener( OnVideoRecordingFailed );

            remainingBatteryPercentDoc =
                (ParameterDocValue<Int32>)pm.createServerMirrorParameter( ParameterListName, "remainingBatteryPercent",
                    ParameterType.BOOL, SendBehavior.ON_CHANGE );

            remainingBatteryMinutesDoc =
                (ParameterDocValue<Int32>)pm.createServerMirrorParameter( ParameterListName, "remainingBatteryMinutes",
                    ParameterType.BOOL, SendBehavior.ON_CHANGE );
            remainingBatteryMinutesDoc.AddValueListener( BatteryStrengthChangedFromServer );
            BatteryStrengthChangedFromServer( this, null );

            batteryLowDoc =
                (ParameterDocEventBool)pm.createServerMirrorParameter( ParameterListName, "LinkBoxBatteryLow",
                    ParameterType.BOOL, SendBehavior.ON_CHANGE );
            batteryLowDoc.AddValueListener( BatteryLowChangedFromServer );

            batteryEmptyDoc =
                (ParameterDocEventBool)pm.createServerMirrorParameter( ParameterListName, "LinkBoxBatteryEmpty",
                    ParameterType.BOOL, SendBehavior.ON_CHANGE );
            batteryEmptyDoc.AddValueListener( BatteryEmptyChangedFromServer );

            batteryAlarm =
                (ParameterDocValue<Int32>)pm.createServerMirrorParameter( ParameterListName, "batteryAlarm",
                    ParameterType.BOOL, SendBehavior.ON_CHANGE );
            batteryAlarm.AddValueListener( BatteryAlarmChangedFromServer );

            accBloodLossDoc =
                (ParameterDocValue<Int32>)pm.createServerMirrorParameter( ParameterListName, "accumulatedBloodVolume"
                    , ParameterType.BOOL, SendBehavior.ON_CHANGE );
            accBloodLossDoc.AddValueListener( BloodLossChangedFromServer );
            // Seeds the blood-loss icon. Because curAccBloodLoss is still Int32.MaxValue, this
            // first call cannot open the low-level popup.
            BloodLossChangedFromServer( this, null );

            resetBloodVolume =
                (ParameterDocEvent)pm.createServerMirrorParameter( ParameterListName, "resetBloodVolume",
                    ParameterType.BOOL, SendBehavior.ON_CHANGE );

            batteryTemperature =
                (ParameterDocValue<Int32>)pm.createServerMirrorParameter( ParameterListName, "batteryTemperature",
                    ParameterType.BOOL, SendBehavior.ON_CHANGE );

            manikinTempHigh =
                (ParameterDocEvent)pm.createServerMirrorParameter( ParameterListName, "Manikin temp high",
                    ParameterType.BOOL, SendBehavior.ON_CHANGE );
            manikinTempHigh.AddEventListener( ManikinTempHighChanged );

            compressorLeakageAlarm =
                (ParameterDocEvent)pm.createServerMirrorParameter(ParameterListName, "compressorLeakageAlarm",
                    ParameterType.BOOL, SendBehavior.ON_CHANGE);
            compressorLeakageAlarm.AddEventListener(OnCompressorLeakageAlarm);

            pauseEvent =
                (ParameterDocEventBool)pm.createServerMirrorParameter( ParameterListName, "Pause Simulation",
                    ParameterType.BOOL, SendBehavior.ON_CHANGE );

            emptyBloodTank =
                (ParameterDocEventBool)pm.createServerMirrorParameter( ParameterListName, "blood tank empty (bool)",
                    ParameterType.BOOL, SendBehavior.ON_CHANGE );
            emptyBloodTank.AddValueListener( BloodTankStatusChangedFromServer );

            lowerBloodPort =
                (ParameterDocValue<bool>)pm.createServerMirrorParameter( ParameterListName, "enable lower port blood valve (bool)",
                    ParameterType.BOOL, SendBehavior.ON_CHANGE );
            lowerBloodPort.AddValueListener( BloodTankStatusChangedFromServer );

            upperBloodPort =
                (ParameterDocValue<bool>)pm.createServerMirrorParameter( ParameterListName, "enable upper port blood valve (bool)",
                    ParameterType.BOOL, SendBehavior.ON_CHANGE );
            upperBloodPort.AddValueListener( BloodTankStatusChangedFromServer );

            powerSaveMode =
                (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "powerSaveMode",
                    ParameterType.BOOL, SendBehavior.ON_CHANGE);
            powerSaveMode.AddValueListener(PowerSaveModeChangedFromServer);

            runningOnSOM =
                (ParameterDocEventBool)pm.createServerMirrorParameter( ParameterListName, "runningOnSOM",
                    ParameterType.BOOL, SendBehavior.ON_CHANGE );
            runningOnSOM.AddValueListener( RunningOnSOMChangedFromServer );
            RunningOnSOMChangedFromServer( this, null );

           
            // The thread may already be running and reading vcaManikinEventName, so the name is
            // rebuilt under the same lock it uses.
            string manikinName = ClientLoginManager.get().selectedManikin;
            lock ( soundRecordingEvent )
            {
                vcaManikinEventName = "INSTRUCTORVOICEAPPLICATION_SPEAK_ON_OFF_EVENT_" + manikinName;
            }
            if ( connectedManikin != null )
            {
                connectedManikin.Close();
                connectedManikin = null;
            }
            try
            {
                // Any failure to create the named event is ignored, which leaves connectedManikin
                // null.
                connectedManikin = new EventWaitHandle( false, EventResetMode.ManualReset, manikinName );
            }
            catch ( Exception ) {}

            // A thread is started only if none is running. The last-state fields are reset to
            // false so the first pass applies whichever states are currently on.
            if ( !threadRunning )
            {
                lastSpeakOnOffState = false;
                lastSpeakManikinOnOffState = false;
                lastSpeakManikinEnableState = false;
                thread = new System.Threading.Thread( soundRecordingUpdateGUIThread );
                thread.IsBackground = true;
                thread.Start();
            }

            wlanAPMode =
                (ParameterDocEventBool)pm.createServerMirrorParameter( ParameterListName, "wlanAPMode",
                    ParameterType.BOOL, SendBehavior.ON_CHANGE );
            wlanAPMode.AddValueListener( WlanAPModeChangedFromServer );
            WlanAPModeChangedFromServer( this, null );

            wlanRemoteAP =
                (ParameterDocEventBool)pm.createServerMirrorParameter( ParameterListName, "wlanRemoteAP",
                    ParameterType.BOOL, SendBehavior.ON_CHANGE );
            wlanRemoteAP.AddValueListener( WlanRemoteAPChangedFromServer );
            WlanRemoteAPChangedFromServer( this, null );

            wlanStrength =
                (ParameterDocValue<Int32>)pm.createServerMirrorParameter( ParameterListName, "wlanStrength",
                    ParameterType.BOOL, SendBehavior.ON_CHANGE );
            wlanStrength.AddValueListener( WlanStrengthChangedFromServer );
            WlanStrengthChangedFromServer( this, null );
        }

        private void WlanAPModeChangedFromServer( object sender, EventArgs args )
        {
            UpdateWLANIcon();
        }

        private void WlanRemoteAPChangedFromServer( object sender, EventArgs args )
        {
            UpdateWLANIcon();
        }

        private void WlanStrengthChangedFromServer( object sender, EventArgs args )
        {
            UpdateWLANIcon();
        }

        /// <summary>
        /// Hysteresis between the two temperature constants: it shows TEMP_TOO_HIGH at 60 or above,
        /// then waits for 55 or below before showing it again.
        /// </summary>
        private void BatteryTemperatureChanged( object sender, EventArgs args )
        {
            if ( batteryTemperatureHighTriggered )
            {
                if ( batteryTemperature.paramValue <= BATTERY_TEMPERATURE_HYSTERESIS_LEVEL )
                {
                    // Back in OK temperature, we can trigger another message if necessary
                    batteryTemperatureHighTriggered = false;
                }
            }
            else
            {
                if ( batteryTemperature.paramValue >= BATTERY_TEMPERATURE_TOO_HIGH_LEVEL )
                {
                    batteryTemperatureHighTriggered = true;
                    batteryAlertDialog.Show( BatteryAlertDialog.BatteryAlertMessage.TEMP_TOO_HIGH );
                }
            }
        }

        private void ManikinTempHighChanged( object sender, EventArgs args )
        {
            MessageBox.Show( Resources.ManikinTempHighMessage, Resources.ManikinTempHighCaption,
                MessageBoxButtons.OK, MessageBoxIcon.Stop );
        }

        private void OnCompressorLeakageAlarm(object sender, EventArgs args)
        {
            compressorLeakageAlarmDialog.Show();
        }

        /// <summary>
        /// Runs only when the AC state flips. Example: plugging in with a battery at 42 shows
        /// CHARGING_DELAYED once. Plugging in at 38 shows nothing, and the temperature is not
        /// checked again until the next flip.
        /// </summary>
        private void ManikinConnectedToPowerOutletChanged()
        {
            if ( isConnectedToPowerOutlet && ( batteryTemperature != null ) &&
                 ( batteryTemperature.paramValue >= BATTERY_CHARGING_TEMPERATURE_TOO_HIGH_LEVEL ) &&
                 ( !haveShownBatteryChargingDelayedWarning ) )
            {
                batteryAlertDialog.Show( BatteryAlertDialog.BatteryAlertMessage.CHARGING_DELAYED );
                haveShownBatteryChargingDelayedWarning = true;
            }
        }
        /// <summary>
        /// The minutes value 65535 is treated as running on AC: the AC icon and a translated
        /// tooltip are shown, and the power-outlet flag is raised. Any other value picks the icon
        /// from the percent table and restores the designer tooltip through a fresh
        /// ComponentResourceManager. The minutes text overlay is drawn separately by
        /// pictureBxBattery_Paint.
        /// </summary>
        private void BatteryStrengthChangedFromServer( object sender, EventArgs args )
        {
            ComponentResourceManager resources = new ComponentResourceManager( typeof ( TechnicalStatus ) );
            if ( remainingBatteryMinutesDoc.paramValue == 65535 )
            {
                if ( !isConnectedToPowerOutlet )
                {
                    isConnectedToPowerOutlet = true;
                    ManikinConnectedToPowerOutletChanged();
                }
                pictureBxBattery.Image = getImageByName( "battery AC.png" );
                toolTipImproved1.SetToolTip( pictureBxBattery,
                    CultureConverter.translate( "Running on AC" ) );
            }
            else
            {
                if ( isConnectedToPowerOutlet )
                {
                    isConnectedToPowerOutlet = false;
                    ManikinConnectedToPowerOutletChanged();
                }
                pictureBxBattery.Image = getImageByName( getPictureName2( remainingBatteryPercentDoc.paramValue,
                    batteryPicturesNames ) );
                toolTipImproved1.SetToolTip( pictureBxBattery, resources.GetString( "pictureBxBattery.ToolTip" ) );
            }
        }

        /// <summary>
        /// The alert opens only when the flag turns true. A change back to false closes nothing
        /// here.
        /// </summary>
        private void BatteryLowChangedFromServer( object sender, EventArgs args )
        {
            if ( batteryLowDoc.paramValue )
            {
                batteryAlertDialog.Show( BatteryAlertDialog.BatteryAlertMessage.BATTERY_LOW );
            }
        }

        private void BatteryEmptyChangedFromServer( object sender, EventArgs args )
        {
            if ( batteryEmptyDoc.paramValue )
            {
                batteryAlertDialog.Show( BatteryAlertDialog.BatteryAlertMessage.BATTERY_EMPTY );
            }
        }

        /// <summary>
        /// 0 shows nothing. A value of exactly OVER_TEMP_ALARM shows TEMP_TOO_HIGH once through the
        /// shared latch, and is skipped entirely while on AC. Any other value opens the generic
        /// alarm dialog and passes the raw code along.
        /// </summary>
        private void BatteryAlarmChangedFromServer( object sender, EventArgs args )
        {
            if ( batteryAlarm.paramValue == 0 )
            {
            }
            else if ( batteryAlarm.paramValue == OVER_TEMP_ALARM )
            {
                if ( isConnectedToPowerOutlet )
                {
                    return;
                }
                if ( !batteryTemperatureHighTriggered )
                {
                    batteryAlertDialog.Show( BatteryAlertDialog.BatteryAlertMessage.TEMP_TOO_HIGH );
                    batteryTemperatureHighTriggered = true;
                }
            }
            else
            {
                batteryAlertDialog.Show( BatteryAlertDialog.BatteryAlertMessage.BATTERY_ALARM,
                    batteryAlarm.paramValue );
            }
        }

        /// <summary>
        /// Updates the icon, then opens the low-level popup only on an upward crossing of 340.
        /// Example: going from 300 to 350 opens it; going from 350 to 380 does not; after a reset
        /// to 0, reaching 345 opens it again. The popup is created once and reused, and it receives
        /// its own mirrored overridePowerSaveMode parameter.
        /// </summary>
        private void BloodLossChangedFromServer( object sender, EventArgs args )
        {
            pictureBxBloodloss.Image = getImageByName( getPictureName( accBloodLossDoc.paramValue,
                bloodLossPicturesNames ) );

            if ( ( 340 <= accBloodLossDoc.paramValue ) && ( 340 > curAccBloodLoss ) )
            {
                if ( null == bloodTankLowLevelPopUp )
                {
                    bloodTankLowLevelPopUp = new BloodTankLowLevelPopUp( ParentForm, pauseEvent, resetBloodVolume,
                        ( ParameterDocValue<bool> )ParameterMaker.sGet().createServerMirrorParameter( ParameterListName, "overridePowerSaveMode", ParameterType.INT, SendBehavior.MULTIPLE_VIEWER ), LleapEventHubHandlerService.Instance() );
                }

                ShowHelper.ShowCenterOwnerFirstTime( bloodTankLowLevelPopUp );
            }

            curAccBloodLoss = accBloodLossDoc.paramValue;
        }

        /// <summary>
        /// Listens to three parameters. The popup appears only when the tank is empty and at least
        /// one port valve is enabled. It is created once and shown again on every matching change.
        /// </summary>
        private void BloodTankStatusChangedFromServer( object sender, EventArgs args )
        {
            if ( emptyBloodTank.paramValue )
            {
                if ( lowerBloodPort.paramValue || upperBloodPort.paramValue )
                {
                    if ( null == bloodTankPopUp )
                    {
                        bloodTankPopUp = new BloodTankPopUp( this.ParentForm, LleapEventHubHandlerService.Instance() );
                    }

                    bloodTankPopUp.Show();
                }
            }
        }

        private void VideoRecStatusChangedFromServer( object sender, EventArgs args )
        {
            if ( conditionVideoRecordOnOffDoc.paramValue )
            {
                pictureBxRec.Image = getImageByName( recordPicturesNames[ 1 ] );
            }
            else
            {
                pictureBxRec.Image = getImageByName( recordPicturesNames[ 0 ] );
            }
        }

        /// <summary>
        /// Reads the recording type from the client manager and shows a warning for the camera or
        /// recorder type only. Any other type produces no message.
        /// </summary>
        private void OnVideoRecordingFailed( object sender, EventArgs args )
        {
            var recordingType = NetClientManager.sGet().easyGetInt( "recordingType", "" );

            if ( ( int )RecordingType.RECORDING_TYPE_CAMERA == recordingType )
            {
                MessageBox.Show( Resources.WebCameraRecordingFailed, Resources.VideoRecordingFailureCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }
            else if ( ( int )RecordingType.RECORDING_TYPE_SAPSRECORDER == recordingType )
            {
                MessageBox.Show( Resources.AVSRecordingFailed, Resources.VideoRecordingFailureCaption, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning );
            }
        }

		private void PowerSaveModeChangedFromServer( object sender, EventArgs args )
		{
		    powerSaveModeLabel.Visible = powerSaveMode.paramValue;
		}
			
        /// <summary>
        /// Off the SOM, the battery, blood loss, tank and manikin items are hidden and the left
        /// panel widens from 108 to 150 px. The power-save label needs both SOM mode and an active
        /// power-save flag.
        /// </summary>
        private void RunningOnSOMChangedFromServer( object sender, EventArgs args )
        {
            var visibility = runningOnSOM.paramValue;
            pictureBxBloodloss.Visible = visibility;
            pictureBxBattery.Visible = visibility;
            tankDrain.Visible = visibility;
            powerSaveModeLabel.Visible = ( powerSaveMode != null ) && ( visibility ) && ( powerSaveMode.paramValue );
            ManikinPicture.Visible = visibility;

            leftPanel.Width = visibility ? 108 : 150;

            middleBottomPanel.Visible = visibility;
        }

        /// <summary>
        /// Draws the "Virtual manikin" caption at (5, 5) on the left panel. This happens only when
        /// SOM mode is not reported as on and the tank label is hidden. Before SetupParameters
        /// runs, runningOnSOM is null, so the caption can be drawn then.
        /// </summary>
        private void virtualManikin_Paint( object sender, PaintEventArgs e )
        {
            if ( ( runningOnSOM != null ) && ( runningOnSOM.paramValue ) )
            {
                // runningOnSOM is received asynchronously, so this can be reached before its value listener has run
                return;
            }

            if ( tankDrain.Visible )
            {
                return;
            }
            Graphics g = e.Graphics;
            string title = CultureConverter.translate( "Virtual manikin" );
            Font tFont = new Font( "Tahoma", 9, FontStyle.Bold );
            TextRenderer.MeasureText( title, tFont );
            Point textoffset = new Point( 5, 5 );
            g.TextContrast = 0;
            g.DrawString( title, tFont, Brushes.White, textoffset );
        }

        /// <summary>
        /// Draws an empty title centred on the WLAN icon. Any exception in painting is swallowed.
        /// </summary>
        private void pictureBxWlan_Paint( object sender, PaintEventArgs e )
        {
            try
            {
                Graphics g = e.Graphics;
                int fontsize = 9;
                string title = "";
                Font tFont = new Font( "Tahoma", fontsize, FontStyle.Bold );
                Size tSize = TextRenderer.MeasureText( title, tFont );
                Point textoffset = new Point( pictureBxWlan.Width / 2 - tSize.Width / 2, pictureBxWlan.Height / 2 -
                                                                                         tSize.Height / 2 );
                g.TextContrast = 0;
                g.DrawString( title, tFont, Brushes.White, textoffset );
            }
            catch {}
        }

        /// <summary>
        /// Overlays the remaining minutes, centred on the icon. 65535 (AC) draws no text, and
        /// values above 99 drop the font to 7 pt. Example: 120 draws "120 min" at 7 pt. The offset
        /// is half the box size minus half the measured text size.
        /// </summary>
        private void pictureBxBattery_Paint( object sender, PaintEventArgs e )
        {
            Graphics g = e.Graphics;
            string title;
            Int32 remaining_time = remainingBatteryMinutesDoc.paramValue;
            int fontsize = 9;

            if ( remaining_time == 65535 )
            {
                title = "";
            }
            else
            {
                title = remaining_time.ToString() + " min";
                if ( remaining_time > 99 )
                    fontsize = 7;
            }

            Font tFont = new Font( "Tahoma", fontsize, FontStyle.Bold );

            Size tSize = TextRenderer.MeasureText( title, tFont );
            Point textoffset = new Point( pictureBxBattery.Width / 2 - tSize.Width / 2, pictureBxBattery.Height / 2 -
                                                                                        tSize.Height / 2 );
            g.TextContrast = 0;
            g.DrawString( title, tFont, Brushes.White, textoffset );
        }

        /// <summary>
        /// Centres the accumulated volume as "&lt;n&gt; ml" over the blood-loss icon. This repaint
        /// is separate from the icon swap done in BloodLossChangedFromServer.
        /// </summary>
        private void pictureBxBloodloss_Paint( object sender, PaintEventArgs e )
        {
            Graphics g = e.Graphics;
            string title = accBloodLossDoc.paramValue + " ml";
            Font tFont = new Font( "Tahoma", 9, FontStyle.Bold );
            Size tSize = TextRenderer.MeasureText( title, tFont );
            Point textoffset = new Point( pictureBxBloodloss.Width / 2 - tSize.Width / 2, pictureBxBloodloss.Height / 2 -
                                                                                          tSize.Height / 2 );
            g.TextContrast = 0;
            g.DrawString( title, tFont, Brushes.White, textoffset );
        }

        private void pictureRecBox_Paint( object sender, PaintEventArgs e )
        {
        }

        /// <summary>
        /// Loads an embedded resource named "ElteNo.Resources." plus the file name; for example
        /// "wlan3.png" becomes "ElteNo.Resources.wlan3.png". If no such resource exists, the result
        /// is null and the PictureBox shows no image.
        /// </summary>
        private Image getImageByName( string imageName )
        {
            imageName = "ElteNo.Resources." + imageName;
            Stream imageStream = this.GetType().Module.Assembly.GetManifestResourceStream( imageName );
            Image img = null;
            if ( imageStream != null )
            {
                img = Image.FromStream( imageStream );
            }

            return img;
        }

        /// <summary>
        /// Opens the tank context menu at the click position inside the picture box. The cast
        /// expects the click to come with MouseEventArgs.
        /// </summary>
        private void pictureBxBloodloss_Click( object sender, EventArgs e )
        {
            MouseEventArgs mouseEvent = ( MouseEventArgs )e;

            pictureBxBloodloss.ContextMenuStrip.Show( pictureBxBloodloss, mouseEvent.X, mouseEvent.Y );
        }

        /// <summary>
        /// Fires the mirrored reset event. The volume shown is updated only when the server sends a
        /// new accumulatedBloodVolume.
        /// </summary>
        private void resetFlowMeasurementToolStripMenuItem_Click( object sender, EventArgs e )
        {
            resetBloodVolume.TriggerEvent( this, null );
        }

        /// <summary>
        /// Toggles between expanded and collapsed inside the parent SplitContainer and flips
        /// isMinimized only when both the splitter and its neighbor are found. A real button click
        /// or a null sender saves the current height into max_resize before collapsing; a boxed
        /// false does not. Example: parent 600, splitter 4, distance 400 gives max_resize 196 and a
        /// collapse to 567. Expanding later restores 600 - (4 + 196) = 400.
        /// </summary>
        private void resizeButton_Click( object sender, EventArgs e )
        {
            SplitContainer parent = this.Parent.Parent as SplitContainer;

            ContainerControl control = null;

            if ( parent != null )
            {
                if ( ( parent.Panel1 == null ) || ( parent.Panel1.Controls.Count == 0 ) )
                {
                    // The control is not part of the GUI yet, so we can't show anything...
                    return;
                }

                // The neighbor is the first control in Panel1. Collapsing docks it to fill Panel1;
                // expanding undocks it and anchors it to the top so the splitter can move.
                control = parent.Panel1.Controls[ 0 ] as ContainerControl;
            }

            if ( ( parent != null ) && ( control != null ) )
            {
                if ( isMinimized )
                {
                    control.Dock = DockStyle.None;
                    control.Size = parent.Panel1.ClientSize;
                    control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    parent.SplitterDistance = parent.Height - ( parent.SplitterWidth + max_resize );
                    TopExtensionPanel.Show();
                    resizeButton.Text = "<<";
                }
                else
                {
                    var resizeButtonPressed = sender as bool?;
                    if ( resizeButtonPressed == null || resizeButtonPressed == true )
                    {
                        max_resize = parent.Height - ( parent.SplitterWidth + parent.SplitterDistance );
                    }
                    parent.SplitterDistance = parent.Height - ( parent.SplitterWidth + MIN_RESIZE );
                    TopExtensionPanel.Hide();
                    resizeButton.Text = ">>";
                    control.Anchor = AnchorStyles.None;
                    control.Dock = DockStyle.Fill;
                }
                isMinimized = !isMinimized;
            }
            else
            {
                ClientWarningManager.get().reportException( new Exception(),
                    "TechnicalStatus.resizeButton_Click: Can not find control" );
            }
        }

        /// <summary>
        /// In compact mode the panel is expanded first, so the splitter returns to its saved
        /// position before undocking. Then the neighbor is set to fill, and the resize button is
        /// hidden. After the base undock, the floating form grows by the speak button's height and
        /// the button is repositioned.
        /// </summary>
        protected override void UndockControl()
        {
            if ( isCompactMode )
            {
                // Restore splitter distance and resize neighbor to fill in freed space
                if ( isMinimized )
                {
                    resizeButton_Click( null, null );
                }
                var parent = this.Parent.Parent as SplitContainer;

                ContainerControl control = null;

                if ( parent != null )
                {
                    control = parent.Panel1.Controls[ 0 ] as ContainerControl;
                }

                if ( control != null )
                {
                    control.Anchor = AnchorStyles.None;
                    control.Dock = DockStyle.Fill;
                }
                else
                {
                    ClientWarningManager.get().reportException( new Exception(),
                        "TechnicalStatus.resizeButton_Click: Can not find control" );
                }

                resizeButton.Hide();
            }

            base.UndockControl();

            if ( undockedControlForm != null )
            {
                undockedControlForm.Height += this.SpeakButton.Height;
            }
             
            AdjustSpeakButton();
        }

        /// <summary>
        /// After the base dock in compact mode, an expanded panel is collapsed again. The null
        /// sender makes that collapse save the current height into max_resize.
        /// </summary>
        protected override void DockControl()
        {
            base.DockControl();
            if ( isCompactMode )
            {
                // Restore splitter distance and resize neighbor to fill in freed space
                if ( !isMinimized )
                {
                    resizeButton_Click( null, null );
                }

                resizeButton.Show();
            }
            AdjustSpeakButton();
        }

        /// <summary>
        /// The speak button is repositioned only when the value actually changes.
        /// </summary>
        public override bool AllowUndock
        {
            get { return base.AllowUndock; }
            set
            {
                var allowUndockChanged = base.AllowUndock != value;
                base.AllowUndock = value;
                if ( allowUndockChanged )
                {
                    AdjustSpeakButton();
                }
            }
        }

        /// <summary>
        /// Right-aligns the speak button in the top extension panel. Example: panel at X 0 and 300
        /// px wide, with a 60 px button, gives 240; while docked with undocking allowed it moves to
        /// 220.
        /// </summary>
        private void AdjustSpeakButton()
        {
            // Position the SpeakButton
            int left = topExtensionPanel.Location.X + topExtensionPanel.Width - SpeakButton.Width;

            if ( !Undocked && AllowUndock )
            {
                // Move away from icon
                left -= 20;
            }

            SpeakButton.Location = new System.Drawing.Point(left, SpeakButton.Location.Y);
        }


        private void SpeakButton_CheckedChanged( object sender, EventArgs e )
        {
			// Green while checked, transparent otherwise; this also follows changes made by the
			// polling thread through SetSpeakOn and SetSpeakOff.
			SpeakButton.BackColor = SpeakButton.Checked ? System.Drawing.Color.LightGreen : System.Drawing.Color.Transparent;
        }

        /// <summary>
        /// Copies the checkbox state into the per-manikin event under the lock. With the default
        /// AutoCheck, Checked already holds the new state when Click fires. The polling thread then
        /// reads the same state and makes no further change. If no event is open, the click sends
        /// nothing.
        /// </summary>
        private void SpeakButton_Click( object sender, EventArgs e )
        {
            lock ( soundRecordingEvent )
            {
                if ( speakOnOffEvent != null )
                {
                    if ( SpeakButton.Checked )
                    {
                        speakOnOffEvent.Set();
                    }
                    else
                    {
                        speakOnOffEvent.Reset();
                    }
                }
            }
        }

        /// <summary>
        /// Recolors the panels for the pause state. Flipping the stored enable state makes the
        /// polling thread see a mismatch on its next pass, so once the simulation is not paused it
        /// applies the speak button's enable state again.
        /// </summary>
        protected override void OnPausedChanged( bool paused )
        {
            base.OnPausedChanged( paused );

            var color = paused ? CommonStyles.PauseBackgroundColor : CommonStyles.DefaultBackgroundColor;
            roundedPanel1.BackColor = color;
            roundedPanel1.BackColor2 = color;
            middleBottomPanel.BackColor = color;
            middleTopPanel.BackColor = color;

            leftPanel.BackColor = color;
            rightPanel.BackColor = color;

            //Force the speak button state to be updated
            lastSpeakManikinEnableState = !lastSpeakManikinEnableState;

            Invalidate();
        }

        private void pictureBxRec_Click( object sender, EventArgs e )
        {
        }

        /// <summary>
        /// Shows the first warning form, if one exists, then hides the button and recomputes
        /// positions so the resize button moves left into the freed space.
        /// </summary>
        private void technicalMessageButton_Click( object sender, EventArgs e )
        {
            var form = DisplayClientWarning.GetFirstForm();
            if ( form != null )
            {
                form.Show();
            }

            technicalMessageButton.Visible = false;
            DisplayNameChanged( null, null );
        }

        /// <summary>
        /// Only Production-priority warnings reveal the button. Invoke moves the change onto the UI
        /// thread, since warnings may be raised elsewhere.
        /// </summary>
        private void OnWarningEvent( object sender, ClientWarningManager.WarningEventArgs e )
        {
            if ( e.Prio == ExceptionData.prio_enum.Production )
            {
                Invoke( ( Action )ShowTechnicalMessageButton );
            }
        }

        private void ShowTechnicalMessageButton()
        {
            technicalMessageButton.Visible = true;
            DisplayNameChanged( null, null );
        }

        /// <summary>
        /// Disposes the designer container, which owns the context menu strip. The remaining child
        /// controls are left to the base class.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout: most sizes and texts come from the resource file through
        /// ApplyResources. roundedPanel1 sits inside the inherited topExtensionPanel and holds the
        /// left, middle and right panels. The closing SetChildIndex calls each move a control to
        /// index 0, so the last one, technicalMessageButton, ends up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager( typeof( TechnicalStatus ) );
            this.mTankDrainContextMenuStrip = new System.Windows.Forms.ContextMenuStrip( this.components );
            this.resetFlowMeasurementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.roundedPanel1 = new RoundedPanel();
            this.middleBottomPanel = new System.Windows.Forms.Panel();
            this.pictureBxBloodloss = new System.Windows.Forms.PictureBox();
            this.tankDrain = new System.Windows.Forms.Label();
            this.middleTopPanel = new System.Windows.Forms.Panel();
            this.pictureBxWlan = new System.Windows.Forms.PictureBox();
            this.wlan = new System.Windows.Forms.Label();
            this.ManikinPicture = new System.Windows.Forms.PictureBox();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.pictureRecBox = new System.Windows.Forms.PictureBox();
            this.pictureBxRec = new System.Windows.Forms.PictureBox();
            this.leftPanel = new System.Windows.Forms.Panel();
            this.powerSaveModeLabel = new System.Windows.Forms.Label();
            this.pictureBxBattery = new System.Windows.Forms.PictureBox();
            this.resizeButton = new System.Windows.Forms.Button();
            this.SpeakButton = new System.Windows.Forms.CheckBox();
            this.technicalMessageButton = new System.Windows.Forms.PictureBox();
            this.topExtensionPanel.SuspendLayout();
            this.mTankDrainContextMenuStrip.SuspendLayout();
            this.roundedPanel1.SuspendLayout();
            this.middleBottomPanel.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.pictureBxBloodloss ) ).BeginInit();
            this.middleTopPanel.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.pictureBxWlan ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.ManikinPicture ) ).BeginInit();
            this.rightPanel.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.pictureRecBox ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.pictureBxRec ) ).BeginInit();
            this.leftPanel.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.pictureBxBattery ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.technicalMessageButton ) ).BeginInit();
            this.SuspendLayout();
            // 
            // topExtensionPanel
            // 
            resources.ApplyResources( this.topExtensionPanel, "topExtensionPanel" );
            this.topExtensionPanel.Controls.Add( this.roundedPanel1 );
            // 
            // mTankDrainContextMenuStrip
            // 
            this.mTankDrainContextMenuStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
                this.resetFlowMeasurementToolStripMenuItem } );
            this.mTankDrainContextMenuStrip.Name = "contextMenuStrip1";
            this.mTankDrainContextMenuStrip.ShowImageMargin = false;
            resources.ApplyResources( this.mTankDrainContextMenuStrip, "mTankDrainContextMenuStrip" );
            // 
            // resetFlowMeasurementToolStripMenuItem
            // 
            resources.ApplyResources( this.resetFlowMeasurementToolStripMenuItem, "resetFlowMeasurementToolStripMenuItem" );
            this.resetFlowMeasurementToolStripMenuItem.Name = "resetFlowMeasurementToolStripMenuItem";
            this.resetFlowMeasurementToolStripMenuItem.Click +=
                new System.EventHandler( this.resetFlowMeasurementToolStripMenuItem_Click );
            // 
            // roundedPanel1
            // 
            this.roundedPanel1.BackColor = System.Drawing.Color.FromArgb( 6, 5, 29 );
            this.roundedPanel1.Controls.Add( this.middleBottomPanel );
            this.roundedPanel1.Controls.Add( this.middleTopPanel );
            this.roundedPanel1.Controls.Add( this.rightPanel );
            this.roundedPanel1.Controls.Add( this.leftPanel );
            this.roundedPanel1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.roundedPanel1.Curvature = 4;
            resources.ApplyResources( this.roundedPanel1, "roundedPanel1" );
            this.roundedPanel1.Name = "roundedPanel1";
            this.roundedPanel1.PaintBevel = false;
            // 
            // middleBottomPanel
            // 
            resources.ApplyResources( this.middleBottomPanel, "middleBottomPanel" );
            this.middleBottomPanel.Controls.Add( this.pictureBxBloodloss );
            this.middleBottomPanel.Controls.Add( this.tankDrain );
            this.middleBottomPanel.Name = "middleBottomPanel";
            // 
            // pictureBxBloodloss
            // 
            resources.ApplyResources( this.pictureBxBloodloss, "pictureBxBloodloss" );
            this.pictureBxBloodloss.ContextMenuStrip = this.mTankDrainContextMenuStrip;
            this.pictureBxBloodloss.Name = "pictureBxBloodloss";
            this.pictureBxBloodloss.TabStop = false;
            this.toolTipImproved1.SetToolTip( this.pictureBxBloodloss, resources.GetString( "pictureBxBloodloss.ToolTip" ) );
            // 
            // tankDrain
            // 
            resources.ApplyResources( this.tankDrain, "tankDrain" );
            this.tankDrain.ForeColor = System.Drawing.Color.White;
            this.tankDrain.Name = "tankDrain";
            // 
            // middleTopPanel
            // 
            this.middleTopPanel.Controls.Add( this.pictureBxWlan );
            this.middleTopPanel.Controls.Add( this.wlan );
            this.middleTopPanel.Controls.Add( this.ManikinPicture );
            resources.ApplyResources( this.middleTopPanel, "middleTopPanel" );
            this.middleTopPanel.Name = "middleTopPanel";
            // 
            // pictureBxWlan
            // 
            resources.ApplyResources( this.pictureBxWlan, "pictureBxWlan" );
            this.pictureBxWlan.Name = "pictureBxWlan";
            this.pictureBxWlan.TabStop = false;
            this.toolTipImproved1.SetToolTip( this.pictureBxWlan, resources.GetString( "pictureBxWlan.ToolTip" ) );
            // 
            // wlan
            // 
            resources.ApplyResources( this.wlan, "wlan" );
            this.wlan.ForeColor = System.Drawing.Color.White;
            this.wlan.Name = "wlan";
            // 
            // ManikinPicture
            // 
            resources.ApplyResources( this.ManikinPicture, "ManikinPicture" );
            this.ManikinPicture.Name = "ManikinPicture";
            this.ManikinPicture.TabStop = false;
            // 
            // rightPanel
            // 
            this.rightPanel.Controls.Add( this.pictureRecBox );
            this.rightPanel.Controls.Add( this.pictureBxRec );
            resources.ApplyResources( this.rightPanel, "rightPanel" );
            this.rightPanel.Name = "rightPanel";
            // 
            // pictureRecBox
            // 
            resources.ApplyResources( this.pictureRecBox, "pictureRecBox" );
            this.pictureRecBox.Name = "pictureRecBox";
            this.pictureRecBox.TabStop = false;
            this.toolTipImproved1.SetToolTip( this.pictureRecBox, resources.GetString( "pictureRecBox.ToolTip" ) );
            // 
            // pictureBxRec
            // 
            resources.ApplyResources( this.pictureBxRec, "pictureBxRec" );
            this.pictureBxRec.Name = "pictureBxRec";
            this.pictureBxRec.TabStop = false;
            this.toolTipImproved1.SetToolTip( this.pictureBxRec, resources.GetString( "pictureBxRec.ToolTip" ) );
            this.pictureBxRec.Click += new System.EventHandler( this.pictureBxRec_Click );
            // 
            // leftPanel
            // 
            this.leftPanel.Controls.Add( this.powerSaveModeLabel );
            this.leftPanel.Controls.Add( this.pictureBxBattery );
            resources.ApplyResources( this.leftPanel, "leftPanel" );
            this.leftPanel.Name = "leftPanel";
            // 
            // powerSaveModeLabel
            // 
            resources.ApplyResources( this.powerSaveModeLabel, "powerSaveModeLabel" );
            this.powerSaveModeLabel.ForeColor = System.Drawing.Color.White;
            this.powerSaveModeLabel.Name = "powerSaveModeLabel";
            this.toolTipImproved1.SetToolTip( this.powerSaveModeLabel, resources.GetString( "powerSaveModeLabel.ToolTip" ) );
            // 
            // pictureBxBattery
            // 
            resources.ApplyResources( this.pictureBxBattery, "pictureBxBattery" );
            this.pictureBxBattery.MaximumSize = new System.Drawing.Size( 93, 28 );
            this.pictureBxBattery.Name = "pictureBxBattery";
            this.pictureBxBattery.TabStop = false;
            this.toolTipImproved1.SetToolTip( this.pictureBxBattery, resources.GetString( "pictureBxBattery.ToolTip" ) );
            // 
            // resizeButton
            // 
            resources.ApplyResources( this.resizeButton, "resizeButton" );
            this.resizeButton.Name = "resizeButton";
            this.resizeButton.UseVisualStyleBackColor = true;
            this.resizeButton.Click += new System.EventHandler( this.resizeButton_Click );
            // 
            // SpeakButton
            // 
            resources.ApplyResources( this.SpeakButton, "SpeakButton" );
            this.SpeakButton.BackColor = System.Drawing.Color.Transparent;
            this.SpeakButton.Name = "SpeakButton";
            this.toolTipImproved1.SetToolTip( this.SpeakButton, resources.GetString( "SpeakButton.ToolTip" ) );
            this.SpeakButton.UseVisualStyleBackColor = true;
            this.SpeakButton.Click += new System.EventHandler( this.SpeakButton_Click );
            this.SpeakButton.CheckedChanged += new System.EventHandler( this.SpeakButton_CheckedChanged );
            // 
            // technicalMessageButton
            // 
            resources.ApplyResources( this.technicalMessageButton, "technicalMessageButton" );
            this.technicalMessageButton.Name = "technicalMessageButton";
            this.technicalMessageButton.TabStop = false;
            this.technicalMessageButton.Click += new System.EventHandler( this.technicalMessageButton_Click );
            // 
            // TechnicalStatus
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add( this.technicalMessageButton );
            this.Controls.Add( this.resizeButton );
            this.Controls.Add( this.SpeakButton );
            this.DisplayName = "Technical status";
            this.GradientColorEnd = System.Drawing.Color.FromArgb( 88, 110, 89 );
            this.GradientColorStart = System.Drawing.Color.FromArgb( 152, 174, 151 );
            this.Name = "TechnicalStatus";
            this.Controls.SetChildIndex( this.SpeakButton, 0 );
            this.Controls.SetChildIndex( this.resizeButton, 0 );
            this.Controls.SetChildIndex( this.topExtensionPanel, 0 );
            this.Controls.SetChildIndex( this.technicalMessageButton, 0 );
            this.topExtensionPanel.ResumeLayout( false );
            this.mTankDrainContextMenuStrip.ResumeLayout( false );
            this.roundedPanel1.ResumeLayout( false );
            this.middleBottomPanel.ResumeLayout( false );
            this.middleBottomPanel.PerformLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.pictureBxBloodloss ) ).EndInit();
            this.middleTopPanel.ResumeLayout( false );
            this.middleTopPanel.PerformLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.pictureBxWlan ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.ManikinPicture ) ).EndInit();
            this.rightPanel.ResumeLayout( false );
            ( ( System.ComponentModel.ISupportInitialize )( this.pictureRecBox ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.pictureBxRec ) ).EndInit();
            this.leftPanel.ResumeLayout( false );
            this.leftPanel.PerformLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.pictureBxBattery ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.technicalMessageButton ) ).EndInit();
            this.ResumeLayout( false );
        }
    }
}
