/*
 * Turns manikin status parameters mirrored from the server into operator warnings about battery
 * temperature, charge and alarm codes, link-box faults, compressor leakage, blood tank level and
 * manikin overheating. SetupParameters creates each parameter, attaches a change listener and then
 * calls that listener once so the current value takes effect at once. Handlers read the parameter
 * fields, so SetupParameters must run before any of them. Handlers share flags: the power-outlet
 * flag suppresses low and empty battery alerts, and the temperature-triggered flag is set by two
 * handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using NetParamLibCS;
using NetClientLib;
using ObsaVex;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using System.Runtime.CompilerServices;

namespace ElteNo
{
    public class WarningManager
    {

        #region Private Variables
        static string ParameterListName = SessionManager.GetApplicationParameterListName( "CL" );
        private readonly LleapEventHubHandlerService _lleapEventHubHandlerService;
        /// <summary>
        /// Records whether the last remaining-minutes reading was the outlet value; only a change
        /// of this flag calls ManikinConnectedToPowerOutletChanged.
        /// </summary>
        bool isConnectedToPowerOutlet;

        ParameterDocEventBool pauseEvent;
        ParameterDocEventBool sessionStart;


        // battery temperature warning
        int BATTERY_TEMPERATURE_HYSTERESIS_LEVEL = 55; //degrees
        /// <summary>
        /// The alert fires at 60 or above and re-arms only at 55 or below, so a reading hovering
        /// around 60 raises one alert rather than one per update.
        /// </summary>
        int BATTERY_TEMPERATURE_TOO_HIGH_LEVEL = 60; //degrees
        /// <summary>
        /// Checked only when the manikin becomes connected to power: a battery at 40 or above at
        /// that moment gets the charging-delayed notice.
        /// </summary>
        int BATTERY_CHARGING_TEMPERATURE_TOO_HIGH_LEVEL = 40; //degrees
        ParameterDocValue<int> batteryTemperature;
        BatteryAlertDialog batteryAlertDialog;
        /// <summary>
        /// Equals 4096, a single bit; the alarm handler compares for equality, so a code with this
        /// bit plus any other bit goes to the generic alarm message instead.
        /// </summary>
        const int OVER_TEMP_ALARM = 0x1 << 12; // bit 13


        /// <summary>
        /// Set when a temperature alert is shown, either by the temperature handler or by the
        /// over-temperature alarm code; cleared by the hysteresis drop or when a session starts.
        /// </summary>
        bool batteryTemperatureHighTriggered;
        /// <summary>
        /// Never cleared, so the charging-delayed notice appears at most once per WarningManager.
        /// </summary>
        bool haveShownBatteryChargingDelayedWarning;

        // battery low warning: TYPE II and beyond
        ParameterDocValue<int> remainingBatteryMinutesDoc;
        ParameterDocValue<bool> batteryLowDoc;
        ParameterDocValue<bool> batteryEmptyDoc;

        // battery alarm: TYPE II and beyond
        BatteryAlertDialog shocklinkAlertDialog;
        ParameterDocValue<bool> shocklinkTempAlarm;
        ParameterDocValue<bool> shocklinkBatteryLowAlarm;
        ParameterDocValue<int> batteryAlarm;
        /// <summary>
        /// MinValue lets the first alarm of each kind pass the time-gap check and show at once.
        /// </summary>
        DateTime shocklinkTempAlarmTriggered = DateTime.MinValue;
        DateTime shocklinkBatteryLowAlarmTriggered = DateTime.MinValue;

        // compressor leakage alarm
        CompressorLeakageAlarmDialog compressorLeakageAlarmDialog;
        ParameterDocValue<bool> compressorLeakageAlarm;

        // Program Bloodloss
        BloodTankPopUp bloodTankPopUp;
        BloodTankLowLevelPopUp bloodTankLowLevelPopUp;
        ParameterDocEvent resetBloodVolume;
        ParameterDocValue<int> accBloodLossDoc;
        /// <summary>
        /// Starts at int.MaxValue so the forced call in SetupParameters can never count as crossing
        /// the 340 threshold, whatever the initial volume.
        /// </summary>
        int curAccBloodLoss = int.MaxValue;
        ParameterDocEventBool emptyBloodTank;      
        ParameterDocValue<bool> lowerBloodPort;
        ParameterDocValue<bool> upperBloodPort;
        ParameterDocValue<bool> overridePowerSaveMode;
        /// <summary>
        /// Set once the low-level pop-up has been shown and reset only in SetupParameters, so that
        /// pop-up appears once per setup.
        /// </summary>
        bool isBloodPopUPShown = false;

        // Manikin temperature too high warning
        private ParameterDocValue<int> manikinTempHigh;

        private Form _parent;
        #endregion // Private Variables

        /// <summary>
        /// The battery and shocklink alerts get separate dialog instances; the blood tank pop-ups
        /// are made later, on first use.
        /// </summary>
        public WarningManager( Form parent, LleapEventHubHandlerService lleapEventHubHandlerService )
        {
            _lleapEventHubHandlerService = lleapEventHubHandlerService;
            this._parent = parent;
            batteryAlertDialog = new BatteryAlertDialog( parent, lleapEventHubHandlerService );
            shocklinkAlertDialog = new BatteryAlertDialog( parent, lleapEventHubHandlerService );
            compressorLeakageAlarmDialog = new CompressorLeakageAlarmDialog( parent, lleapEventHubHandlerService );
        }

        public void SetupParameters()
        {
            ParameterMaker maker = ParameterMaker.sGet();

            // Not listened to here; it is handed to the blood tank low-level pop-up when that is
            // created.
            pauseEvent = ( ParameterDocEventBool )maker.createServerMirrorParameter( ParameterListName, "Pause Simulation", ParameterType.INT, SendBehavior.MULTIPLE_VIEWER );
            sessionStart = ( ParameterDocEventBool )ParameterMaker.sGet().createServerMirrorParameter( ParameterListName, "Started Simulation", ParameterType.INT, SendBehavior.MULTIPLE_VIEWER );
            sessionStart.AddValueListener( new PropertyChangedEventHandler( sessionStarted ) );

            //battery connection
            remainingBatteryMinutesDoc = ( ParameterDocValue<int> )maker.createServerMirrorParameter( ParameterListName, "remainingBatteryMinutes", ParameterType.INT, SendBehavior.MULTIPLE_VIEWER ); //TYPE II and beyond
            remainingBatteryMinutesDoc.AddValueListener( new PropertyChangedEventHandler( BatteryStrengthChangedFromServer ) );
            // This call runs before batteryTemperature, batteryLowDoc and batteryEmptyDoc are
            // created. A first outlet reading reaches ManikinConnectedToPowerOutletChanged, which
            // checks batteryTemperature for null and returns before the other two are used. A
            // first non-outlet reading leaves the flag false and calls nothing.
            BatteryStrengthChangedFromServer( this, null );

            // Battery low
            batteryLowDoc = ( ParameterDocValue<bool> )maker.createServerMirrorParameter( ParameterListName, "LinkBoxBatteryLow", ParameterType.INT, SendBehavior.MULTIPLE_VIEWER ); //TYPE II and beyond
            batteryLowDoc.AddValueListener( new PropertyChangedEventHandler( BatteryLowChangedFromServer ) );
            BatteryLowChangedFromServer( null, null ); // force update

            // Battery empty
            batteryEmptyDoc = ( ParameterDocValue<bool> )maker.createServerMirrorParameter( ParameterListName, "LinkBoxBatteryEmpty", ParameterType.INT, SendBehavior.MULTIPLE_VIEWER ); //TYPE II and beyond
            batteryEmptyDoc.AddValueListener( new PropertyChangedEventHandler( BatteryEmptyChangedFromServer ) );
            BatteryEmptyChangedFromServer( null, null ); // force update

            // Battery alarm
            batteryAlarm = ( ParameterDocValue<int> )maker.createServerMirrorParameter( ParameterListName, "batteryAlarm", ParameterType.INT, SendBehavior.MULTIPLE_VIEWER ); //TYPE II and beyond
            batteryAlarm.AddValueListener( new PropertyChangedEventHandler( BatteryAlarmChangedFromServer ) );
            BatteryAlarmChangedFromServer( null, null ); // force update
            
            // shocklink error
            shocklinkTempAlarm = ( ParameterDocValue<bool> )maker.createServerMirrorParameter( ParameterListName, "shocklinkThermDisconnect", ParameterType.INT, SendBehavior.MULTIPLE_VIEWER ); //TYPE II and beyond
            shocklinkTempAlarm.AddValueListener( new PropertyChangedEventHandler( shocklinkTempAlarmChangedFromServer ) );
            shocklinkTempAlarmChangedFromServer( null, null );

            shocklinkBatteryLowAlarm = ( ParameterDocValue<bool> )maker.createServerMirrorParameter( ParameterListName, "shocklinkLowBattery", ParameterType.INT, SendBehavior.MULTIPLE_VIEWER ); //TYPE II and beyond
            shocklinkBatteryLowAlarm.AddValueListener( new PropertyChangedEventHandler( shocklinkBatteryLowAlarmChangedFromServer ) );
            shocklinkBatteryLowAlarmChangedFromServer( null, null );

            // Battery temperature high
            batteryTemperature = ( ParameterDocValue<int> )maker.createServerMirrorParameter( ParameterListName, "batteryTemperature", ParameterType.INT, SendBehavior.MULTIPLE_VIEWER ); //TYPE II and beyond
            batteryTemperature.AddValueListener( new PropertyChangedEventHandler( BatteryTemperatureChanged ) );
            BatteryTemperatureChanged( null, null ); // force update          

            // Compressor leakage
            compressorLeakageAlarm = ( ParameterDocValue<bool> )maker.createServerMirrorParameter( ParameterListName, "compressorLeakageAlarm", ParameterType.INT, SendBehavior.MULTIPLE_VIEWER );//TYPE II and beyond
            compressorLeakageAlarm.AddValueListener( new PropertyChangedEventHandler( OnCompressorLeakageAlarm ) );
            OnCompressorLeakageAlarm( null, null ); // force update

            // Blood tank empty
            isBloodPopUPShown = false;
            accBloodLossDoc = ( ParameterDocValue<int> )maker.createServerMirrorParameter( ParameterListName, "accumulatedBloodVolume", ParameterType.INT, SendBehavior.MULTIPLE_VIEWER );
            accBloodLossDoc.AddValueListener( new PropertyChangedEventHandler( BloodLossChangedFromServer ) );
            // With curAccBloodLoss still at int.MaxValue, this call only records the current
            // volume; no pop-up can show here.
            BloodLossChangedFromServer( this, null );
            resetBloodVolume = ( ParameterDocEvent )maker.createServerMirrorParameter( ParameterListName, "resetBloodVolume", ParameterType.INT, SendBehavior.MULTIPLE_VIEWER );
            emptyBloodTank = ( ParameterDocEventBool )maker.createServerMirrorParameter( ParameterListName, "blood tank empty (bool)", ParameterType.INT, SendBehavior.MULTIPLE_VIEWER );
            // The tank-empty flag and both port flags share one handler, so a change to any of
            // them re-evaluates the whole condition.
            emptyBloodTank.AddValueListener( new PropertyChangedEventHandler( BloodTankStatusChangedFromServer ) );
            lowerBloodPort = ( ParameterDocValue<bool> )maker.createServerMirrorParameter( ParameterListName, "Zalrevel.Response.Bleeding.LowerPortEnabled", ParameterType.INT, SendBehavior.MULTIPLE_VIEWER );
            lowerBloodPort.AddValueListener( new PropertyChangedEventHandler( BloodTankStatusChangedFromServer ) );
            upperBloodPort = ( ParameterDocValue<bool> )maker.createServerMirrorParameter( ParameterListName, "Zalrevel.Response.Bleeding.UpperPortEnabled", ParameterType.INT, SendBehavior.MULTIPLE_VIEWER );
            upperBloodPort.AddValueListener( new PropertyChangedEventHandler( BloodTankStatusChangedFromServer ) );
            // Not listened to; it is passed to the low-level pop-up when that is created.
            overridePowerSaveMode = ( ParameterDocValue<bool> )maker.createServerMirrorParameter( ParameterListName, "overridePowerSaveMode", ParameterType.INT, SendBehavior.MULTIPLE_VIEWER );
            // Forced once after all the blood docs exist, because the handler reads three of them.
            BloodTankStatusChangedFromServer( null, null );

            // Manikin temp too high
            manikinTempHigh = ( ParameterDocValue<int> )maker.createServerMirrorParameter( ParameterListName, "Manikin temp high", ParameterType.INT, SendBehavior.MULTIPLE_VIEWER );
            manikinTempHigh.AddValueListener( new PropertyChangedEventHandler( ManikinTempHighChanged ) );
            ManikinTempHighChanged( null, null ); // force update
        }

        // --------------- Battery temperature --------------- //
        private void BatteryTemperatureChanged( Object sender, EventArgs args )
        {
            if( batteryTemperatureHighTriggered )
            { // hysterisis restriction
                // Example: after an alert at 61, readings of 58 or 56 do nothing, 55 re-arms the
                // alert, and a later 60 alerts again.
                if( batteryTemperature.paramValue <= BATTERY_TEMPERATURE_HYSTERESIS_LEVEL )
                {
                    batteryTemperatureHighTriggered = false;
                }
            }
            else if( batteryTemperature.paramValue >= BATTERY_TEMPERATURE_TOO_HIGH_LEVEL )
            {
                batteryTemperatureHighTriggered = true;
                batteryAlertDialog.Show( BatteryAlertDialog.BatteryAlertMessage.TEMP_TOO_HIGH );
            }
        }

        #region Battery Strength & Low Battery Warnings

        private void BatteryStrengthChangedFromServer( Object sender, EventArgs args )
        {
            // A remaining-minutes value of 65535 is treated as mains power rather than as a
            // battery estimate.
            const int CONNECTED_TO_POWER_OUTLET = 65535;
            // Only transitions call ManikinConnectedToPowerOutletChanged; repeated readings of the
            // same state do nothing.
            if( remainingBatteryMinutesDoc.paramValue == CONNECTED_TO_POWER_OUTLET )
            {
                if( !isConnectedToPowerOutlet )
                {
                    isConnectedToPowerOutlet = true;
                    ManikinConnectedToPowerOutletChanged();
                }
            }
            else // no power connected
            {
                if( isConnectedToPowerOutlet )
                {
                    isConnectedToPowerOutlet = false;
                    ManikinConnectedToPowerOutletChanged();
                }
            }
        }

        private void BatteryLowChangedFromServer( Object sender, EventArgs args )
        {
            // Alerts only on a true value while on battery; a low flag skipped while plugged in is
            // checked again when the outlet flag drops.
            if( !batteryLowDoc.paramValue )
            { return; }

            if( isConnectedToPowerOutlet )
            { return; }

            batteryAlertDialog.Show( BatteryAlertDialog.BatteryAlertMessage.BATTERY_LOW );
        }

        private void BatteryEmptyChangedFromServer( Object sender, EventArgs args )
        {
            // Same rule as the low alert: a true flag on battery only, and it is re-checked on
            // disconnection from the outlet.
            if( !batteryEmptyDoc.paramValue )
            { return; }

            if( isConnectedToPowerOutlet )
            { return; }

            batteryAlertDialog.Show( BatteryAlertDialog.BatteryAlertMessage.BATTERY_EMPTY );
        }
        #endregion // Battery Strength & Low Battery Warnings

        #region Battery Alarm over-riding
        private void BatteryAlarmChangedFromServer( Object sender, EventArgs args )
        {
            // Zero means no alarm is active.
            if( batteryAlarm.paramValue == 0 )
            { return; }

            // Example: 4096 shows the temperature message unless on mains or already shown; 4097,
            // or any other non-zero code, shows the generic alarm message with the code passed
            // along.
            if( batteryAlarm.paramValue == OVER_TEMP_ALARM )
            {
                if( !isConnectedToPowerOutlet )
                { // only show one time
                    if( batteryTemperatureHighTriggered == false )
                    {
                        batteryAlertDialog.Show( BatteryAlertDialog.BatteryAlertMessage.TEMP_TOO_HIGH );
                        batteryTemperatureHighTriggered = true;
                    }
                }
            }
            else
            {
                batteryAlertDialog.Show( BatteryAlertDialog.BatteryAlertMessage.BATTERY_ALARM, batteryAlarm.paramValue );
            }
        }
        #endregion

        #region SL Error
        //---------------------------------------------------------------------
        private void shocklinkTempAlarmChangedFromServer( Object sender, EventArgs args )
        {
            if( !shocklinkTempAlarm.paramValue ) { return; }

            // A true value within five minutes of the last shown alert is ignored; the timestamp
            // moves only when the dialog is actually shown.
            if( DateTime.Now - shocklinkTempAlarmTriggered > new TimeSpan( 0, 5, 0 ) )
            { // timeout of only showing every 5th minutes
                shocklinkAlertDialog.Show( BatteryAlertDialog.BatteryAlertMessage.SHOCKLINK_TEMP_TOO_HIGH );
                shocklinkTempAlarmTriggered = DateTime.Now;
            }
        }
        //---------------------------------------------------------------------
        private void shocklinkBatteryLowAlarmChangedFromServer( Object sender, EventArgs args )
        {
            if( !shocklinkBatteryLowAlarm.paramValue ) { return; }

            // Same gating as the temperature alarm, with a thirty-minute gap instead.
            if( DateTime.Now - shocklinkBatteryLowAlarmTriggered > new TimeSpan( 0, 30, 0 ) )
            { // timeout of only showing every 30th minutes
                shocklinkAlertDialog.Show( BatteryAlertDialog.BatteryAlertMessage.SHOCKLINK_BATTERY_LOW );
                shocklinkBatteryLowAlarmTriggered = DateTime.Now;
            }
        }
        #endregion //SL Error

        #region Dialog Controls
        private void ManikinConnectedToPowerOutletChanged()
        {
            // On connecting, the only possible alert is the one-time charging-delayed notice, when
            // the battery is already at 40 degrees or more.
            if( isConnectedToPowerOutlet )
            {
                // Still null during the first forced battery-strength call in SetupParameters,
                // because batteryTemperature is created later.
                if( batteryTemperature != null )
                {
                    if( batteryTemperature.paramValue >= this.BATTERY_CHARGING_TEMPERATURE_TOO_HIGH_LEVEL )
                    {
                        if( this.haveShownBatteryChargingDelayedWarning == false )
                        {
                            batteryAlertDialog.Show( BatteryAlertDialog.BatteryAlertMessage.CHARGING_DELAYED );
                            this.haveShownBatteryChargingDelayedWarning = true;
                        }
                    }
                }
                return;
            }

            // On disconnecting, re-run the empty and low handlers so that a flag which stayed set
            // while plugged in now shows its alert.
            this.BatteryEmptyChangedFromServer( null, null ); // force battery empty alert update
            this.BatteryLowChangedFromServer( null, null ); // force battery low alert update
        }
        #endregion // Dialog Controls

        #region Compressor Leakage
        //---------------------------------------------------------------------
        private void OnCompressorLeakageAlarm( Object sender, EventArgs args )
        {
            if( compressorLeakageAlarm.paramValue )
            {   
                bool dialogsShown = false;

                // Seconds since the last high respiratory rate; forced to 0 when a low rate has
                // arrived since then, so the high state counts as ended.
                double diff = ( DateTime.Now - ElteNoWPF.AirwayStatusManager.Instance.LastHighRespRateTime ).TotalSeconds;
                if( ElteNoWPF.AirwayStatusManager.Instance.LastLowRespRateTime >= ElteNoWPF.AirwayStatusManager.Instance.LastHighRespRateTime )
                { // We already received the low respiratory rate
                    diff = 0;
                }

                // The flag is set unless the manikin is Pals_AdultFemale and a high rate has
                // lasted 10 seconds or more. For that manikin, 12 seconds sets nothing, while 4
                // seconds or a later low rate sets the flag. Any other manikin type sets it.
                if( SessionManager.get().ManikinType != Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Pals_AdultFemale )
                { // only check if this manikin have the "high respiration tidal"-state
                    dialogsShown = false;
                }
                else if( ElteNoWPF.AirwayStatusManager.Instance == null )
                { // no sap
                    dialogsShown = false;
                }
                else if( diff >= 10 )
                { // when high respiration tidal was set more than 10 sec ago 
                    dialogsShown = true;
                }

                if( !dialogsShown )
                {
                    // This only records the alarm; nothing is shown until
                    // ShowCompressorLeakageAlarmIfTriggered is called.
                    compressorLeakageAlarmDialog.AlarmTriggered = true;
                }
            }
        }
        //---------------------------------------------------------------------
        public void ShowCompressorLeakageAlarmIfTriggered()
        {
            // Consumes the flag: it is false on return whichever way the message went.
            if( compressorLeakageAlarmDialog.AlarmTriggered == true )
            {
                IDisableableMessage disableableMessage = DisableableMessage.Create( "Compressor Leakage" );
                disableableMessage.Message = ElteNo.Properties.Resources.LeakageBodyText;
                disableableMessage.Title = ElteNo.Properties.Resources.CompressorLeakageWarning_Title;
                disableableMessage.Icon = SystemIcons.Warning;
                disableableMessage.EnableCancel = false;
                // A message the user has disabled short-circuits ShowDialog, so nothing is shown
                // in that case.
                if( ( disableableMessage.IsDisabled || ( disableableMessage.ShowDialog() == true ) ) )
                {
                    compressorLeakageAlarmDialog.AlarmTriggered = false;
                }
            }

            compressorLeakageAlarmDialog.AlarmTriggered = false;
        }
        #endregion // Compressor Leakage

        private void BloodLossChangedFromServer( Object sender, EventArgs args )
        {
            // Fires only on an upward crossing of 340, once per setup. Example: 300 then 350 shows
            // the pop-up; 350 then 400 does not, and no later crossing shows it until
            // SetupParameters resets isBloodPopUPShown.
            if( accBloodLossDoc.paramValue >= 340 && curAccBloodLoss < 340 && !isBloodPopUPShown )
            {
                if( bloodTankLowLevelPopUp is null )
                {
                    // Created on first use and kept; it receives the pause, reset-volume and
                    // power-save parameters.
                    bloodTankLowLevelPopUp = new BloodTankLowLevelPopUp( _parent, pauseEvent, resetBloodVolume, overridePowerSaveMode, _lleapEventHubHandlerService );
                }

                ShowHelper.ShowCenterOwnerFirstTime( bloodTankLowLevelPopUp );
                isBloodPopUPShown = true;
            }
            // Updated on every call so that the next change compares against the latest volume.
            curAccBloodLoss = accBloodLossDoc.paramValue;
        }

        private void BloodTankStatusChangedFromServer( Object sender, EventArgs args )
        {
            // Shown only while the tank reports empty and at least one bleeding port is enabled;
            // each qualifying change calls Show again on the same instance.
            if( emptyBloodTank.paramValue )
            {
                if( lowerBloodPort.paramValue || upperBloodPort.paramValue )
                {
                    if( bloodTankPopUp is null )
                    {
                        bloodTankPopUp = new BloodTankPopUp( _parent, _lleapEventHubHandlerService );
                    }
                    this.bloodTankPopUp.Show();
                }
            }
        }

        #region Manikin Temperature High
        private void ManikinTempHighChanged( Object sender, EventArgs args )
        {
            // -1 means no overheat; any other value shows a modal error box, including on the
            // forced call during setup.
            if( !( manikinTempHigh.paramValue == -1 ) )
            { // the manikin has overheated
                MessageBox.Show( ElteNo.Properties.Resources.ManikinTempHighMessage, ElteNo.Properties.Resources.ManikinTempHighCaption, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }
        #endregion // Manikin Temperature High

        private void sessionStarted( object sender, PropertyChangedEventArgs args )
        {
            // Re-arms the battery temperature alert at each session start, so a hot battery alerts
            // again in the new session even without cooling to 55.
            if( sessionStart.paramValue )
            {
                batteryTemperatureHighTriggered = false;
            }
        }

    }


}
