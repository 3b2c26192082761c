/*
 * Shows, on a panel of popups, which procedures and devices the server reports as active on the
 * manikin, and turns clicks on those popups, on the event menus and in the search box into writes
 * or events on server parameters, or into modal dialogs. The constructor builds the controls,
 * subscribes popups to the drug, intubation and oxygen managers, and records the design-time popup
 * tops. SetupParameters creates the mirrored parameters, attaches one repaint handler per popup
 * group, calls each handler once with null args to paint the current state, and rebuilds the
 * search list. It has to run before any click reaches popupMenuClick. Every popup, menu and button
 * click ends in popupMenuClick, which picks an action from the clicked control's string Tag. Menu
 * texts are rewritten once per process from legacy parameter names to unified event keys through a
 * fixed map, and OnLayout rescales popup tops vertically against the design height.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ObsaVex;
using NetClientLib;
using NetCommonLib;
using NetDataLib;
using System.Xml;
using System.IO;
using System.Xml.Xsl;
using System.Xml.XPath;
using NetParamLibCS;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace ElteNo
{
    /// <summary>
    /// Every parameter field below stays null until SetupParameters runs. The repaint handlers and
    /// most branches of popupMenuClick dereference those fields, so SetupParameters has to run
    /// before server changes or popup clicks reach this control. The popup fields are declared at
    /// the end of the class and created in InitializeComponent.
    /// </summary>
    public class ManikinEventRegistration : GenericUserControl
    {
        /// <summary>
        /// Mirrors of server parameters, created in SetupParameters under the names given there.
        /// The bool event ones are read through paramValue to paint popups and are ended from
        /// popupMenuClick with TriggerEvent. The int and string ones are read or written as plain
        /// values.
        /// </summary>
        private NetParamLibCS.ParameterDocEventBool headTiltDoc;
        private NetParamLibCS.ParameterDocEventBool jawThrustDoc;
        private NetParamLibCS.ParameterDocEventBool cervicalCollarDoc;
        private NetParamLibCS.ParameterDocEventBool inlineStabilisationDoc;
        private NetParamLibCS.ParameterDocEventBool urinaryEventDoc;
        private NetParamLibCS.ParameterDocEventBool cricoidPressureDoc;
        private NetParamLibCS.ParameterDocEventBool chestTubeLeftDoc;
        private NetParamLibCS.ParameterDocEventBool chestTubeRightDoc;
        private NetParamLibCS.ParameterDocEventBool blanketDoc;
        private NetParamLibCS.ParameterDocEventBool warmingBlanketDoc;
        private NetParamLibCS.ParameterDocEventBool coolingBlanketDoc;
        private NetParamLibCS.ParameterDocEventBool oropharyngealAirwayDoc;
        private NetParamLibCS.ParameterDocEventBool nasopharyngealAirwayDoc;
        private NetParamLibCS.ParameterDocEventBool orogastricTubeDoc;
        private NetParamLibCS.ParameterDocEventBool nasogastricTubeDoc;
        private NetParamLibCS.ParameterDocEventBool surgicalCricoDoc;
        private NetParamLibCS.ParameterDocEventBool needleCricoDoc;
        private NetParamLibCS.ParameterDocEventBool needleDecompressionLeftSidedDoc;
        private NetParamLibCS.ParameterDocEventBool needleDecompressionRightSidedDoc;
        /// <summary>
        /// This is the one parameter created read-only. defibChanged acts only when its value
        /// equals 1.
        /// </summary>
        private NetParamLibCS.ParameterVariableEnum defibStateEnum;
        /// <summary>
        /// Mirrors "MM Pacing". Its value drives the pacing entry of the chest popup.
        /// </summary>
        private NetParamLibCS.ParameterDocEventBool pacingRunning;
        /// <summary>
        /// Mirrors "Start compressions". Its value drives the CPR entry of the chest popup.
        /// </summary>
        private NetParamLibCS.ParameterDocEventBool compressionsRunning;
        /// <summary>
        /// Has no listener of its own. Its value is handed to the bandage popup, and on a null-args
        /// refresh it decides which of the upper and lower bandage handlers paints.
        /// </summary>
        private NetParamLibCS.ParameterDocValue<int> bleedingLocations;
        /// <summary>
        /// The four upper and four lower bandage flags feed the two bandage handlers. Each handler
        /// picks one BandageType for its region by a fixed precedence.
        /// </summary>
        private NetParamLibCS.ParameterDocEventBool bandageUpperDressingDoc;
        private NetParamLibCS.ParameterDocEventBool bandageLowerDressingDoc;
        private NetParamLibCS.ParameterDocEventBool bandageUpperPliersDoc;
        private NetParamLibCS.ParameterDocEventBool bandageLowerPliersDoc;
        private NetParamLibCS.ParameterDocEventBool bandageUpperTourniquetDoc;
        private NetParamLibCS.ParameterDocEventBool bandageLowerTourniquetDoc;
        private NetParamLibCS.ParameterDocEventBool bandageUpperPressureDoc;
        private NetParamLibCS.ParameterDocEventBool bandageLowerPressureDoc;
        /// <summary>
        /// Passed unchanged to popup6 on each change.
        /// </summary>
        private NetParamLibCS.ParameterDocValue<int> rfidsInRangeCount;
        /// <summary>
        /// Handed whole to the unknown-RFID popup, which interprets its format.
        /// </summary>
        private NetParamLibCS.ParameterDocValue<string> unidentifiedRfidsInRangeDoc;
        /// <summary>
        /// String of pending tags. Both pendingRfidsChanged and mode 5 of rfidGuiModeChanged treat
        /// an empty string as nothing pending.
        /// </summary>
        private NetParamLibCS.ParameterDocValue<string> pendingRfids;
        /// <summary>
        /// Its listener is rfidGuiModeChanged, so a new bolus volume repaints the RFID popup
        /// through the current mode.
        /// </summary>
        private NetParamLibCS.ParameterDocValue<int> ivBolusVolumeDoc;
        /// <summary>
        /// These four ids have no listeners. RfidSelected writes them from the popup's selection,
        /// and rfidGuiModeChanged and the EditRfidDrug branch read them when the mode or the flag
        /// changes.
        /// </summary>
        private NetParamLibCS.ParameterDocValue<int> pendingRfidDrugId;
        private NetParamLibCS.ParameterDocValue<int> pendingRfidIntubationId;
        private NetParamLibCS.ParameterDocValue<int> pendingRfidVentilationId;
        private NetParamLibCS.ParameterDocValue<int> pendingRfidOtherDeviceId;
        /// <summary>
        /// A positive value means an RFID prompt is active and is also passed on as its timeout.
        /// This control writes negative command codes from -1 to -6 back into it.
        /// </summary>
        private NetParamLibCS.ParameterDocValue<int> rfidControlFlagDoc;
        /// <summary>
        /// Mode for the RFID popup. 128 is added for remove-tag mode, and the remainder selects one
        /// of the cases 0 to 6 in rfidGuiModeChanged.
        /// </summary>
        private NetParamLibCS.ParameterDocValue<int> rfidGuiModeDoc;
        /// <summary>
        /// A positive value asks for the ventilation popup and doubles as its timeout. This control
        /// writes -1 when the mask is confirmed and -2 when the mask editor opens.
        /// </summary>
        private NetParamLibCS.ParameterDocValue<int> ventilationControlFlag;
        /// <summary>
        /// Sensor parameters shown in the sensor popup. SpO2 and ICP are ints where any value above
        /// 0 means present; the others are bools.
        /// </summary>
        private NetParamLibCS.ParameterDocEventBool ecgSensor;
        private NetParamLibCS.ParameterDocValue<int> spO2Sensor;
        private NetParamLibCS.ParameterDocEventBool abpSensor;
        private NetParamLibCS.ParameterDocEventBool papSensor;
        private NetParamLibCS.ParameterDocEventBool co2Sensor;
        private NetParamLibCS.ParameterDocEventBool cvpSensor;
        private NetParamLibCS.ParameterDocValue<int> icpOn;

        /// <summary>
        /// Static, so one flag is shared by every instance in the process, and nothing in this
        /// class sets it back to false. An instance created later skips the menu text conversion.
        /// </summary>
        private static bool thingsToDoOnceAlreadyDone = false;

        /// <summary>
        /// Maps a menu item's ParameterName to the unified event key that replaces its text in
        /// convertLegacyToUnifiedForItems, its only reader. Lookups use the default ordinal,
        /// case-sensitive comparer, so a key must match the ParameterName exactly, including any
        /// "/main" suffix. The collection initializer calls Add for each pair, so an entry whose
        /// key is already present throws when the control is constructed. Items with no matching
        /// key keep their text.
        /// </summary>
        private Dictionary<string, string> paramToUnifiedEventMap = new Dictionary<string, string>{
            {"Abdominal thrust/main", "Zalrevel.Event.Abdominal thrust"},
            {"Arterial blood sample/main", "Zalrevel.Event.Obtain arterial blood sample"},
            {"Ask questions/main", "Zalrevel.Event.Ask questions"},
            {"Attach 12-lead ECG", "Zalrevel.Event.Attach 12-lead ECG"},
            {"Attach 3-lead ECG", "Zalrevel.Event.Attach 3-lead ECG"},
            {"Attach capnometer", "Zalrevel.Event.Attach capnometer"},
            {"Attach shock electrodes", "Zalrevel.Event.Apply pads"},
            {"Auscultate abdomen/main", "Zalrevel.Event.Auscultate abdomen"},
            {"Auscultate carotids/main", "Zalrevel.Event.Auscultate carotids"},
            {"Auscultate heart/main", "Zalrevel.Event.Auscultate heart"},
            {"Auscultate lungs/main", "Zalrevel.Event.Auscultate lungs"},
            {"Blood culture/main", "Zalrevel.Event.Obtain blood culture"},
            {"Call for help/main", "Zalrevel.Event.Call for help"},
            {"Capillary refill time/main", "Zalrevel.Event.Assess capillary refill time"},
            {"Carotid massage/main", "Zalrevel.Event.Carotid sinus massage"},
            {"Check airway patency/main", "Zalrevel.Event.Check airway patency"},
            {"Check breathing/main", "Zalrevel.Event.Check breathing"},
            {"Check carotid pulse", "Zalrevel.Event.Check carotid pulse"},
            {"Check for dangers/main", "Zalrevel.Event.Check for dangers"},
            {"Check peripheral pulse", "Zalrevel.Event.Check peripheral pulse"},
            {"Check pulse femoralis", "Zalrevel.Event.Check femoral pulse"},
            {"Check pulse left PosTib", "Zalrevel.Event.Check left posterior tibial pulse"},
            {"Check pulse left bradialis", "Zalrevel.Event.Check left brachial pulse"},
            {"Check pulse left dorsal", "Zalrevel.Event.Check left pedal pulse"},
            {"Check pulse left femoralis", "Zalrevel.Event.Check left femoral pulse"},
            {"Check pulse left poplietalis", "Zalrevel.Event.Check left popliteal pulse"},
            {"Check pulse right PosTib", "Zalrevel.Event.Check right posterior tibial pulse"},
            {"Check pulse right bradialis", "Zalrevel.Event.Check right brachial pulse"},
            {"Check pulse right dorsal", "Zalrevel.Event.Check right pedal pulse"},
            {"Check pulse right femoralis", "Zalrevel.Event.Check right femoral pulse"},
            {"Check pulse right poplietalis", "Zalrevel.Event.Check right popliteal pulse"},
            {"Check radial left pulse", "Zalrevel.Event.Check left radial pulse"},
            {"Check radial right pulse", "Zalrevel.Event.Check right radial pulse"},
            {"Check skin/main", "Zalrevel.Event.Assess skin"},
            {"Check the ECG electrodes/main", "Zalrevel.Event.Check electrodes"},
            {"Check tube/main", "Zalrevel.Event.Check advanced airway"},
            {"Check urinary output/main", "Zalrevel.Event.Check urinary output"},
            {"Chest tube left sided/main", "Zalrevel.Event.Insert chest tube left side"},
            {"Chest tube right sided/main", "Zalrevel.Event.Insert chest tube right side"},
            {"ComfortPatient/main", "Zalrevel.Event.Comfort patient"},
            {"ConsiderDifferentialDiagnosis/main", "Zalrevel.Event.Consider differential diagnosis"},
            {"Cricoid pressure/main", "Zalrevel.Event.Apply cricoid pressure"},
            {"Discharge", "Zalrevel.Event.Discharge patient"},
            {"Elevate legs", "Zalrevel.Event.Elevate legs"},
            {"EstimateLossOfBlood/main", "Zalrevel.Event.Estimate loss of blood"},
            {"EvaluateResponseToTreatment/main", "Zalrevel.Event.Evaluate response to treatment"},
            {"EventCompression", "Zalrevel.Event.Start compressions"},
            {"EventCpr", "Zalrevel.Event.Start CPR"},
            {"Finger sweep/main", "Zalrevel.Event.Apply finger sweep"},
            {"Flush with Saline", "Zalrevel.Event.Flush IV/IO"},
            {"Give water/main", "Zalrevel.Event.Give water"},
            {"Head-tilt/ chin-lift/main", "Zalrevel.Event.Head tilt chin lift"},
            {"Head-to-toe examination/main", "Zalrevel.Event.Head-to-toe examination"},
            {"In-line stabilisation/main", "Zalrevel.Event.In-line stabilization"},
            {"Incentive spirometer/main", "Zalrevel.Event.Use incentive spirometer"},
            {"Insert IO global", "Zalrevel.Event.Insert IO"},
            {"Insert IV global", "Zalrevel.Event.Insert IV"},
            {"Jaw thrust/main", "Zalrevel.Event.Jaw thrust"},
            {"Zalrevel.Control.CTG.ProbeConnected", "Zalrevel.Event.Attach CTG"},
            {"Zalrevel.Control.CTG.Monitor.Volume", "Zalrevel.Event.CTG.Monitor volume"},
            {"Lay patient down", "Zalrevel.Event.Lay patient down"},
            {"Log roll/main", "Zalrevel.Event.Log roll"},
            {"Lumbar puncture/main", "Zalrevel.Event.Lumbar puncture"},
            {"MM Pacing", "Zalrevel.Event.Start pacing"},
            {"MM PacingCapture", "Zalrevel.Event.Start pacing capture"},
            {"Magill forceps/main", "Zalrevel.Event.Use magill forceps"},
            {"Measure glucose/main", "Zalrevel.Event.Measure bedside glucose"},
            {"Measure peak flow/main", "Zalrevel.Event.Measure peak flow"},
            {"MonitorLayoutName", "Zalrevel.Event.Monitor layout changed"},
            {"Nasogastric tube/main", "Zalrevel.Event.Insert nasogastric tube"},
            {"Nasopharyngeal airway/main", "Zalrevel.Event.Insert nasopharyngeal airway"},
            {"Needle cricothyroidotomy/main", "Zalrevel.Event.Perform needle cricothyrotomy"},
            {"Needle decompression left sided/main", "Zalrevel.Event.Needle decompression left side"},
            {"Needle decompression right sided/main", "Zalrevel.Event.Needle decompression right side"},
            {"Obtain 12-lead ECG", "Zalrevel.Event.Obtain 12-lead ECG"},
            {"Orogastric tube/main", "Zalrevel.Event.Insert orogastric tube"},
            {"Oropharyngeal airway/main", "Zalrevel.Event.Insert oropharyngeal airway"},
            {"Pericardiocentesis/main", "Zalrevel.Event.Perform pericardiocentesis"},
            {"Place blanket", "Zalrevel.Event.Apply blanket"},
            {"Place cervical collar", "Zalrevel.Event.Apply cervical collar"},
            {"Place cooling blanket", "Zalrevel.Event.Apply cooling blanket"},
            {"Place warming blanket", "Zalrevel.Event.Apply warming blanket"},
            {"Precordial thump/main", "Zalrevel.Event.Precordial thump"},
            {"Recovery position", "Zalrevel.Event.Put patient in recovery position"},
            {"Respirator", "Zalrevel.Event.Apply ventilator"},
            {"Rinse patient/main", "Zalrevel.Event.Rinse patient"},
            {"Selected ECG display lead/MonManager", "Zalrevel.Event.Primary ECG lead"},
            {"Start ventilations", "Zalrevel.Event.Start ventilations"},
            {"Sternal rub/main", "Zalrevel.Event.Sternal rub"},
            {"Stomach inflation/main", "Zalrevel.Event.Inflate stomach"},
            {"Surgical cricothyroidotomy/main", "Zalrevel.Event.Perform surgical cricothyrotomy"},
            {"Tap and touch/main", "Zalrevel.Event.Tap and touch"},
            {"Temperature/main", "Zalrevel.Event.Check temperature"},
            {"Troponin test/main", "Zalrevel.Event.Perform troponin test"},
            {"Twist the ear/main", "Zalrevel.Event.Tug the ear"},
            {"Ultrasound hand held/main", "Zalrevel.Event.Perform hand held ultrasound"},
            {"Urinary catheter/main", "Zalrevel.Event.Insert urinary catheter"},
            {"Valsalva maneuver", "Zalrevel.Event.Valsalva maneuver"},
            {"Venous blood sample/main", "Zalrevel.Event.Obtain venous blood sample"},
            {"Withdraw tube/main", "Zalrevel.Event.Adjust tube position"},
            // advanced vital modifiers
            {"abpAlarmOn", "Zalrevel.Event.ABP alarm on"},
            {"abpAlarmSource", "Zalrevel.Event.ABP alarm source"},
            {"abpLowerDiaLimit", "Zalrevel.Event.ABP diastolic alarm low limit"},
            {"abpLowerMeanLimit", "Zalrevel.Event.ABP mean alarm low limit"},
            {"abpLowerScale", "Zalrevel.Event.ABP lower scale"},
            {"abpLowerSysLimit", "Zalrevel.Event.ABP systolic alarm low limit"},
            {"abpOn", "Zalrevel.Event.Monitor ABP on"},
            {"abpSensor", "Zalrevel.Event.Attach ABP sensor"},
            {"abpUpperDiaLimit", "Zalrevel.Event.ABP diastolic alarm high limit"},
            {"abpUpperMeanLimit", "Zalrevel.Event.ABP mean alarm high limit"},
            {"abpUpperScale", "Zalrevel.Event.ABP upper scale"},
            {"abpUpperSysLimit", "Zalrevel.Event.ABP systolic alarm high limit"},
            {"agent Alarm On", "Zalrevel.Event.Agent alarm on"},
            {"agent Label/agentLabel", "Zalrevel.Event.Anesthetic agent label"},
            {"agent On", "Zalrevel.Event.Monitor Agent on"},
            {"agtLowerLimit", "Zalrevel.Event.AGT alarm low limit"},
            {"agtUpperLimit", "Zalrevel.Event.AGT alarm high limit"},
            {"alarmVolume", "Zalrevel.Event.Alarm volume"},
            {"alarmsOn", "Zalrevel.Event.Monitor alarms on"},
            {"attachNIBCuff", "Zalrevel.Event.Attach NIBP"},
            {"checkPupilsManualEvent", "Zalrevel.Event.Examine eyes"},
            {"co2AlarmOn", "Zalrevel.Event.CO2 alarm on"},
            {"co2On", "Zalrevel.Event.Monitor CO2 on"},
            {"co2UpperScale", "Zalrevel.Event.CO2 upper scale"},
            {"coOn", "Zalrevel.Event.Monitor C.O. on"},
            {"currentAdvancedAirway", "Zalrevel.Event.Insert advanced airway"},
            {"currentOxygenDevice", "Zalrevel.Event.Oxygen device"},
            {"currentTubeSecureMethod", "Zalrevel.Event.Secure tube"},
            {"cvpAlarmOn", "Zalrevel.Event.CVP alarm on"},
            {"cvpLowerLimit", "Zalrevel.Event.CVP alarm low limit"},
            {"cvpLowerScale", "Zalrevel.Event.CVP lower scale"},
            {"cvpOn", "Zalrevel.Event.Monitor CVP on"},
            {"cvpSensor", "Zalrevel.Event.Attach CVP sensor"},
            {"cvpUpperLimit", "Zalrevel.Event.CVP alarm high limit"},
            {"cvpUpperScale", "Zalrevel.Event.CVP upper scale"},
            {"debifEnergyMeasured", "Zalrevel.Event.Shock energy level"},
            {"defibWithoutEnergyMeasurePerformed", "Zalrevel.Event.Deliver shock"},
            {"desLowerLimit", "Zalrevel.Event.DES alarm low limit"},
            {"desUpperLimit", "Zalrevel.Event.DES alarm high limit"},
            {"ecg2Lead", "Zalrevel.Event.Secondary ECG lead"},
            {"ecgOn", "Zalrevel.Event.Monitor ECG on"},
            {"enfLowerLimit", "Zalrevel.Event.ENF alarm low limit"},
            {"enfUpperLimit", "Zalrevel.Event.ENF alarm high limit"},
            {"etCo2LowerLimit", "Zalrevel.Event.etCO2 alarm low limit"},
            {"etCo2UpperLimit", "Zalrevel.Event.etCO2 alarm high limit"},
            {"fbao", "Zalrevel.Event.FBAO in place"},
            {"halLowerLimit", "Zalrevel.Event.HAL alarm low limit"},
            {"halUpperLimit", "Zalrevel.Event.HAL alarm high limit"},
            {"hrAlarmOn", "Zalrevel.Event.HR alarm on"},
            {"hrLowerLimit", "Zalrevel.Event.HR alarm low limit"},
            {"hrUpperLimit", "Zalrevel.Event.HR alarm high limit"},
            {"icpAlarmOn", "Zalrevel.Event.ICP alarm on"},
            {"icpLowerLimit", "Zalrevel.Event.ICP alarm low limit"},
            {"icpOn", "Zalrevel.Event.Monitor ICP on"},
            {"icpSensor", "Zalrevel.Event.Enable ICP sensor"},
            {"icpUpperLimit", "Zalrevel.Event.ICP alarm high limit"},
            {"imCo2UpperLimit", "Zalrevel.Event.imCO2 alarm high limit"},
            {"intubationMistakeBool", "Zalrevel.Event.Intubate Right Mainstem"},
            {"isoLowerLimit", "Zalrevel.Event.ISO alarm low limit"},
            {"isoUpperLimit", "Zalrevel.Event.ISO alarm high limit"},
            {"lastCOMeasurement", "Zalrevel.Event.C.O. measured"},
            {"lastNBPMeasurement", "Zalrevel.Event.Measure blood pressure"},
            {"lastPTCMeasurement", "Zalrevel.Event.PTC measured"},
            {"lastTOFMeasurement", "Zalrevel.Event.TOF measured"},
            {"lastWPMeasurement", "Zalrevel.Event.Wedge measured"},
            {"latestTransferAsInt", "Zalrevel.Event.Transfer to"},
            {"monitorAbpZeroingEvent", "Zalrevel.Event.ABP zero"},
            {"monitorCvpZeroingEvent", "Zalrevel.Event.CVP zero"},
            {"monitorPapZeroingEvent", "Zalrevel.Event.PAP zero"},
            {"n2o On", "Zalrevel.Event.Monitor N2O on"},
            {"n2oAlarmOn", "Zalrevel.Event.N2O alarm on"},
            {"n2oUpperLimit", "Zalrevel.Event.N2O alarm high limit"},
            {"nbpAlarmOn", "Zalrevel.Event.NBP alarm on"},
            {"nbpAlarmSource", "Zalrevel.Event.NBP alarm source"},
            {"nbpAutoModus", "Zalrevel.Event.NBP mode = Auto"},
            {"nbpLowerDiaLimit", "Zalrevel.Event.NBP diastolic alarm low limit"},
            {"nbpLowerMeanLimit", "Zalrevel.Event.NBP mean alarm low limit"},
            {"nbpLowerSysLimit", "Zalrevel.Event.NBP systolic alarm low limit"},
            {"nbpOn", "Zalrevel.Event.Monitor NBP on"},
            {"nbpRepetitionTime", "Zalrevel.Event.NBP repetition time"},
            {"nbpUpperDiaLimit", "Zalrevel.Event.NBP diastolic alarm high limit"},
            {"nbpUpperMeanLimit", "Zalrevel.Event.NBP mean alarm high limit"},
            {"nbpUpperSysLimit", "Zalrevel.Event.NBP systolic alarm high limit"},
            {"o2 AlarmOn", "Zalrevel.Event.O2 alarm on"},
            {"o2 On", "Zalrevel.Event.Monitor O2 on"},
            {"o2LowerLimit", "Zalrevel.Event.inO2 alarm low limit"},
            {"o2UpperLimit", "Zalrevel.Event.inO2 alarm high limit"},
            {"orderMedia", "Zalrevel.Event.Order media"},
            {"orderXray", "Zalrevel.Event.Order X-ray"},
            {"oxygenRate", "Zalrevel.Event.Set oxygen rate"},
            {"papAlarmOn", "Zalrevel.Event.PAP alarm on"},
            {"papAlarmSource", "Zalrevel.Event.PAP alarm source"},
            {"papLowerDiaLimit", "Zalrevel.Event.PAP diastolic alarm low limit"},
            {"papLowerMeanLimit", "Zalrevel.Event.PAP mean alarm low limit"},
            {"papLowerScale", "Zalrevel.Event.PAP lower scale"},
            {"papLowerSysLimit", "Zalrevel.Event.PAP systolic alarm low limit"},
            {"papOn", "Zalrevel.Event.Monitor PAP on"},
            {"papSensor", "Zalrevel.Event.Attach PAP sensor"},
            {"papUpperDiaLimit", "Zalrevel.Event.PAP diastolic alarm high limit"},
            {"papUpperMeanLimit", "Zalrevel.Event.PAP mean alarm high limit"},
            {"papUpperScale", "Zalrevel.Event.PAP upper scale"},
            {"papUpperSysLimit", "Zalrevel.Event.PAP systolic alarm high limit"},
            {"phAlarmOn", "Zalrevel.Event.pH alarm on"},
            {"phLowerLimit", "Zalrevel.Event.pH alarm low limit"},
            {"phOn", "Zalrevel.Event.Monitor pH on"},
            {"phUpperLimit", "Zalrevel.Event.pH alarm high limit"},
            {"ptcAutoModus", "Zalrevel.Event.PTC mode = Auto"},
            {"ptcOn", "Zalrevel.Event.Monitor PTC on"},
            {"ptcRepetitionTime", "Zalrevel.Event.PTC repetition time"},
            {"pulseAlarmOn", "Zalrevel.Event.Pulse alarm on"},
            {"pulseLowerLimit", "Zalrevel.Event.Pulse alarm low limit"},
            {"pulseOn", "Zalrevel.Event.Monitor Pulse on"},
            {"pulseSourceDesired", "Zalrevel.Event.System pulse"},
            {"pulseUpperLimit", "Zalrevel.Event.Pulse alarm high limit"},
            {"qrsVolume", "Zalrevel.Event.QRS volume"},
            {"rrAlarmOn", "Zalrevel.Event.RR alarm on"},
            {"rrApneaTime", "Zalrevel.Event.Apnea alarm time"},
            {"rrLowerLimit", "Zalrevel.Event.RR alarm low limit"},
            {"rrOn", "Zalrevel.Event.Monitor RR on"},
            {"rrUpperLimit", "Zalrevel.Event.RR alarm high limit"},
            {"sevLowerLimit", "Zalrevel.Event.SEV alarm low limit"},
            {"sevUpperLimit", "Zalrevel.Event.SEV alarm high limit"},
            {"spo2AlarmOn", "Zalrevel.Event.SpO2 alarm on"},
            {"spo2DesatLimit", "Zalrevel.Event.SpO2 alarm desaturation limit"},
            {"spo2LowerLimit", "Zalrevel.Event.SpO2 alarm low limit"},
            {"spo2On", "Zalrevel.Event.Monitor SpO2 on"},
            {"spo2SensorAttachGui", "Zalrevel.Event.Attach pulse oximeter"},
            {"spo2ToneModulation", "Zalrevel.Event.SpO2 tone modulation on"},
            {"spo2UpperLimit", "Zalrevel.Event.SpO2 alarm high limit"},
            {"tbloodAlarmOn", "Zalrevel.Event.Tblood alarm on"},
            {"tbloodLowerLimit", "Zalrevel.Event.Tblood alarm low limit"},
            {"tbloodOn", "Zalrevel.Event.Monitor Tblood on"},
            {"tbloodUpperLimit", "Zalrevel.Event.Tblood alarm high limit"},
            {"tofAutoModus", "Zalrevel.Event.TOF mode = Auto"},
            {"tofOn", "Zalrevel.Event.Monitor TOF on"},
            {"tofRepetitionTime", "Zalrevel.Event.TOF repetition time"},
            {"tperiAlarmOn", "Zalrevel.Event.Tperi alarm on"},
            {"tperiLowerLimit", "Zalrevel.Event.Tperi alarm low limit"},
            {"tperiOn", "Zalrevel.Event.Monitor Tperi on"},
            {"tperiUpperLimit", "Zalrevel.Event.Tperi alarm high limit"}
        };

        /// <summary>
        /// Construction only builds and wires controls and touches no server parameter. The form is
        /// passed on to the base class.
        /// </summary>
        public ManikinEventRegistration(Form parent) : base(parent)
        {
            // Creates every popup, the menu and the search box. Every later line of this
            // constructor relies on these fields being set.
            InitializeComponent();
            // The dialog gets the event hub service field as it is at this point in construction.
            stopBleedingDialog = new StopBleedingDialog(_lleapEventHubHandlerService);
            // The panel stays hidden until the end of SetupParameters sets it visible, so nothing
            // is shown before the popups have been painted from server values.
            ManikinEventPanel.Visible = false;

            // These popups are made visible for the Init and resize wiring below, then hidden
            // again further down.
            ventDetectedPopup.Visible = true;
            maskPopUp.Visible = true;

            // Attach events for dynamic updating
            IntubationManager.get().intubationEventHandler += intubationChangesFromServer;
            // Both subscriptions name OxygenTherapyChanged. The compiler picks, for each event,
            // the overload whose argument type matches that event's delegate.
            VentilationAndOxygenTherapyManager.get().ventilationAndOxygenTherapyEventHandler += OxygenTherapyChanged;
            VentilationAndOxygenTherapyManager.get().oxygenFlowEventHandler += OxygenTherapyChanged;
            // The popups' own update methods are subscribed, so infusion, nebulizer and dermal
            // changes reach them without passing through this control. SetupParameters later calls
            // each of these methods once with null args to fill the popups before the first event
            // arrives.
            DrugManager.get().InfusionEvent += ivPopUpExpandable.infusionsUpdated;
            DrugManager.get().NebulizerEvent += maskPopUp.nebulizersUpdated;
            DrugManager.get().DermalEvent += dermalPopUp.dermalUpdated;

            // ventDetectedPopup gets its click handler through addEventHandler after Init, rather
            // than through a MenuClick event as most other popups do.
            ventDetectedPopup.Init();
            ventDetectedPopup.addEventHandler(new EventHandler(popupMenuClick));

            maskPopUp.MenuClick += new EventHandler(popupMenuClick);
            ivPopUpExpandable.MenuClick += new EventHandler(popupMenuClick);
            dermalPopUp.MenuClick += new EventHandler(popupMenuClick);
            popup11.MenuClick += new EventHandler(popupMenuClick);
            popup11.Init();
            rfidPopup.MenuClick += new EventHandler(popupMenuClick);
            rfidPopup.Init();
            // popup6, sensorAttachedPopup and intubationPopUp1 get no MenuClick here. Sensor and
            // tube entries are given popupMenuClick one at a time, through addSensor and addTube.
            popup6.Init();
            unknownRfidPopUp.Init();
            // Its "HideUnknownRfid" tag is handled in the length-15 case of popupMenuClick.
            unknownRfidPopUp.MenuClick += new EventHandler(popupMenuClick);
            sensorAttachedPopup.Init();
            intubationPopUp1.Init();
            neckPopup.MenuClick += new EventHandler(popupMenuClick);
            neckPopup.Init();
            chestPopup.MenuClick += new EventHandler(popupMenuClick);
            chestPopup.Init();

            // The RFID popup is kept above the popups it overlaps.
            rfidPopup.BringToFront();

            // Every ResizablePopUp on the panel follows this control's Resize. A popup added later
            // at runtime will not be covered.
            foreach (Control c in ManikinEventPanel.Controls)
            {
                ResizablePopUp rsp = c as ResizablePopUp;

                if (rsp != null)
                {
                    // Only popups that are direct children of the panel at this moment are found;
                    // nested controls are not searched.
                    this.Resize += new EventHandler(rsp.Manikin_Resize);
                }
            }

            // The popups are hidden only after Init and the resize subscription have run while
            // they were visible. dermalPopUp is hidden as well, although it was not made visible
            // above.
            ventDetectedPopup.Visible = false;
            maskPopUp.Visible = false;
            dermalPopUp.Visible = false;

            // This captures the design height and the popup tops used by adjustPopupPositions. It
            // has to happen before initializationFinished is set.
            initialSize = this.Size;
            // Stores each popup's current Top in its Tag while the control is still at its design
            // size, before anything can move the popups.
            recordInitialPopupPositions();


            // From this point on, OnLayout also calls adjustPopupPositions.
            initializationFinished = true;

            GenericEventRegister(OtherEventsButton, new Control[] { actionSearch });
        }

        /// <summary>
        /// Needed when we remove the internal ControlSettings UC, so we can manipulate this Panel
        /// </summary>
        public Panel getManipulatePanel()
        {
            // The panel itself is returned, so the caller can move or re-parent it together with
            // every popup on it.
            return ManikinEventPanel;
        }

        private void clearActionSearchBox()
        {
            // Empties the search box's action list. SetupParameters calls this before loading the
            // menus and drugs again.
            actionSearch.clearActionList();
        }

        public void AddSpacePressedInEmptySearchBoxEventHandler(EventHandler eventHandler)
        {
            // Removing before adding keeps each handler subscribed at most once, however often
            // this is called.
            actionSearch.SpacePressedInEmptySearchBox -= eventHandler; // Remove (if exists) before add => no double entries
            actionSearch.SpacePressedInEmptySearchBox += eventHandler;
        }

        /// <summary>
        /// The strips of manikinEventMenu1 are combined with every ContextMenuStrip in this
        /// control's container and loaded as searchable actions. The two alias lists attach keyword
        /// sets to the tags "OpenIntubationDialog" and "OpenOxygenDialog", which popupMenuClick
        /// handles in its length-20 and length-16 cases.
        /// </summary>
        private void AddMenuEventsToSearchBox()
        {
            // GetOtherMenuItems appends to this same list and returns it, so menus and
            // allMenuItems refer to one list.
            List<ContextMenuStrip> menus = manikinEventMenu1.GetMenuItems();
            List<ContextMenuStrip> allMenuItems = GetOtherMenuItems(menus);

            actionSearch.LoadEventMenu(allMenuItems);

            actionSearch.AddAliasList("OpenIntubationDialog", IntubationDialog.getKeywords());
            actionSearch.AddAliasList("OpenOxygenDialog", VentilationAndOxygenTherapyDialog.getKeywords());
        }

        private void AddDrugEventsToSearchBox()
        {
            // The drug list is cleared first. Each drug then adds entries under its name, under
            // each concentration's display name, and under each alias packed with the name; all of
            // them open the register dialog.
            DrugManager.get().clearDrugList();
            foreach (Drug drug in DrugManager.get().AllDrugs.getDrugs())
            {
                // Each entry gets its own DrugAction carrying the event hub service. Choosing it
                // opens RegisterDrugDialog directly instead of going through popupMenuClick.
                actionSearch.AddAction(drug.getTranslatedName(), new DrugAction(drug, _lleapEventHubHandlerService));
                foreach (Concentration concentration in drug.getConcentrations())
                {
                    actionSearch.AddAction(concentration.getDisplayName(), new DrugAction(concentration, _lleapEventHubHandlerService));
                }
                foreach (var alias in drug.AliasNames)
                {
                    // The alias is packed together with the translated name, so a drug appears
                    // once for each alias in addition to its plain name and its concentrations.
                    actionSearch.AddAction(Drug.PackAliasAndDrugName(drug.getTranslatedName(), alias), new DrugAction(drug, _lleapEventHubHandlerService));
                }
            }
        }

        /// <summary>
        /// Search-box action for one drug concentration. The concentration is fixed when the action
        /// is built, and a click opens RegisterDrugDialog preselected by that concentration's
        /// display name.
        /// </summary>
        public class DrugAction : SAPSToolStripMenuItem
        {
            private readonly LleapEventHubHandlerService _lleapEventHubHandlerService;
            private Concentration concentration;
            /// <summary>
            /// The default concentration is read once here. An action that already exists does not
            /// follow later changes to the drug's default.
            /// </summary>
            public DrugAction(Drug drug, LleapEventHubHandlerService lleapEventHubHandlerService)
            {
                _lleapEventHubHandlerService = lleapEventHubHandlerService;
                // When the entry is for a whole drug, it opens the dialog on that drug's default
                // concentration.
                concentration = drug.getDefaultConcentration();
            }

            /// <summary>
            /// Used for concentration entries, which open the dialog on exactly that concentration.
            /// </summary>
            public DrugAction(Concentration concentration, LleapEventHubHandlerService lleapEventHubHandlerService)
            {
                _lleapEventHubHandlerService = lleapEventHubHandlerService;
                this.concentration = concentration;
            }

            /// <summary>
            /// base.OnClick is not called, so the item's Click event is not raised. Opening the
            /// dialog is the whole action.
            /// </summary>
            protected override void OnClick(EventArgs e)
            {
                RegisterDrugDialog dialog = new RegisterDrugDialog(DrugManager.get().AllDrugs, concentration.getDisplayName(), _lleapEventHubHandlerService);
                // The dialog is modal and its result is not read; any registration takes place
                // inside the dialog.
                dialog.ShowDialog();
            }
        }

        private List<ContextMenuStrip> GetOtherMenuItems(List<ContextMenuStrip> menu)
        {
            // Every ContextMenuStrip owned by this control's container is appended to the given
            // list. The caller's list is changed and returned.
            foreach (Component c in this.components.Components)
            {
                if (c is ContextMenuStrip)
                {
                    // Only ContextMenuStrip components are kept. The container also holds
                    // imageList1 and toolTip1, and these are skipped.
                    menu.Add((ContextMenuStrip)c);
                }
            }

            return menu;
        }

        private void OxygenTherapyChanged(Object sender, VentilationAndOxygenTherapyEventArgs e)
        {
            // The composite from the event args goes to the mask popup first. The trace line, with
            // the mask type, is written afterwards.
            maskPopUp.masksUpdated(e.OxygenTherapyComposite);
            ClientWarningManager.get().reportTrace("OxygenTherapy changed: " + e.OxygenTherapyComposite.MaskType);
        }

        private void OxygenTherapyChanged(Object sender, OxygenFlowEventArgs e)
        {
            // A flow change updates only the popup's flow; the mask type stays as it was.
            maskPopUp.flowUpdated(e.Flow);
            ClientWarningManager.get().reportTrace("OxygenFlow changed: " + e.Flow);
        }

        /// <summary>
        /// Handles ItemClicked from manikinEventMenu1, wired in InitializeComponent. The tag is
        /// copied onto the strip and the strip is passed as sender, so popupMenuClick reads the tag
        /// through its ContextMenuStrip branch rather than the ToolStripItem one.
        /// </summary>
        private void MenuItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ContextMenuStrip csender = sender as ContextMenuStrip;

            // Sometimes the sender can disappear right before the menu item is clicked.
            // Mostly happens when a dialog closes automatically after some period.
            if (csender == null)
            {
                // A throwaway strip is used so that the clicked item's Tag still reaches
                // popupMenuClick through the ContextMenuStrip branch.
                csender = new ContextMenuStrip();
            }

            // The strip's own Tag is overwritten on every click, so it holds the tag of the most
            // recently clicked item.
            csender.Tag = e.ClickedItem.Tag;
            // DrugIndexKey -1 means no drug. Tags that read DrugEventArgs get this value from menu
            // clicks.
            DrugEventArgs emptyArgument = new DrugEventArgs(-1);
            // Passing DrugEventArgs here lets tags such as "EditDrug", "StopDrug" and
            // "OpenDrugsDialog" cast args without throwing.
            popupMenuClick(csender, emptyArgument);
        }

        /// <summary>
        /// Replaces the texts of the legacy event menu items with their unified event names.
        /// </summary>
        private void convertLegacyToUnified()
        {
            // dumpActionsToFile walks the same nine menus. A menu added to one of the two lists
            // has to be added to the other for both to cover it.
            convertLegacyToUnifiedForItems(manikinEventMenu1.OtherEventsMenu.Items);
            convertLegacyToUnifiedForItems(manikinEventMenu1.ArmMenu.Items);
            convertLegacyToUnifiedForItems(manikinEventMenu1.HeadMenu.Items);
            convertLegacyToUnifiedForItems(manikinEventMenu1.MouthMenu.Items);
            convertLegacyToUnifiedForItems(manikinEventMenu1.NeckMenu.Items);
            convertLegacyToUnifiedForItems(manikinEventMenu1.TorsoMenu.Items);
            convertLegacyToUnifiedForItems(manikinEventMenu1.BowelMenu.Items);
            convertLegacyToUnifiedForItems(manikinEventMenu1.PelvisMenu.Items);
            convertLegacyToUnifiedForItems(manikinEventMenu1.ThighMenu.Items);
        }

        /// <summary>
        /// Walks the items depth first and changes Text in place on the live menu items, so the
        /// menus and everything built from them later show the new texts.
        /// </summary>
        private void convertLegacyToUnifiedForItems(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                // Items of any other type, such as separators, are skipped together with any
                // children they have.
                if (item is SAPSToolStripMenuItem)
                {
                    // Items whose drop-down is code-generated ("AutoMenu") keep their text, but
                    // their children are still visited below.
                    if (((SAPSToolStripMenuItem)item).DropDown == null || !((SAPSToolStripMenuItem)item).DropDown.Name.Contains("AutoMenu"))
                    {
                        // non-code generated buttons that are already registered as unified events
                        if (item.Text.StartsWith("Zalrevel.Event"))
                        {
                            // Texts that are already unified event keys are translated in place.
                            // Others are replaced by their map entry when their ParameterName has
                            // one, and left unchanged otherwise.
                            item.Text = SapsCommonResources.Translator.gettextTranslate(item.Text, false);
                        }
                        else if (paramToUnifiedEventMap.ContainsKey(((SAPSToolStripMenuItem)item).ParameterName))
                        {
                            // The map value is the untranslated unified key; it is not passed
                            // through the translator here.
                            item.Text = paramToUnifiedEventMap[((SAPSToolStripMenuItem)item).ParameterName];
                        }
                    }
                    
                    // Children are visited whether or not the parent's text was changed, so items
                    // inside code-generated drop-downs are converted as well.
                    if (((SAPSToolStripMenuItem)item).DropDownItems.Count > 0)
                    {
                        convertLegacyToUnifiedForItems(((SAPSToolStripMenuItem)item).DropDownItems);
                    }
                }
            }
        }

        /// <summary>
        /// Currently not used for anything, but can be useful for e.g. updating an
        /// xml file with all legacy events to the new unified translator format
        /// when the current format has changed.
        /// </summary>
        private void dumpActionsToFile()
        {
            // Builds an XML document with an Action root and one Event element for each distinct
            // tag in the nine menus, then writes it sorted through the stylesheet. Items are read
            // as they are at call time, so after the text conversion the element texts hold
            // unified keys or translations. The catch drops every exception, so a failure returns
            // silently.
            try
            {
                // create xml
                XmlDocument doc = new XmlDocument();
                // The root must be named Action, because the duplicate check's XPath
                // "//Action/Event" depends on that name.
                XmlElement root = doc.CreateElement("Action");
                doc.AppendChild(root);

                // fill xml
                createXMLForItems(manikinEventMenu1.OtherEventsMenu.Items, doc);
                createXMLForItems(manikinEventMenu1.ArmMenu.Items, doc);
                createXMLForItems(manikinEventMenu1.HeadMenu.Items, doc);
                createXMLForItems(manikinEventMenu1.MouthMenu.Items, doc);
                createXMLForItems(manikinEventMenu1.NeckMenu.Items, doc);
                createXMLForItems(manikinEventMenu1.TorsoMenu.Items, doc);
                createXMLForItems(manikinEventMenu1.BowelMenu.Items, doc);
                createXMLForItems(manikinEventMenu1.PelvisMenu.Items, doc);
                createXMLForItems(manikinEventMenu1.ThighMenu.Items, doc);

                XmlDeclaration xmldecl;
                // Declares version 1.0, UTF-8 and standalone "no".
                xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", "no");
                XmlElement doctype = doc.DocumentElement;
                // Inserted before the root element, so the declaration comes first in the
                // document.
                doc.InsertBefore(xmldecl, doctype);

                // The file is written to the temp folder. The writer is handed to sortActions, and
                // nothing in this method closes it.
                XmlTextWriter xw = new XmlTextWriter(System.IO.Path.GetTempPath() + @"\ZalrevelDefaultAction.defaultaction", null);
                // Indented output. The stylesheet result is written through this writer.
                xw.Formatting = Formatting.Indented;

                // sorted xml
                sortActions(doc, xw);
            }
            catch { }
        }

        /// <summary>
        /// Applies SortActionsTemplate.xsl to the whole document and writes the result into the
        /// given writer.
        /// </summary>
        private void sortActions(XmlDocument document, XmlTextWriter writer)
        {
            // The relative file name is tried first, then the same name beside the executable.
            string stylesheet = "SortActionsTemplate.xsl";

            // A relative path is checked against the process's current directory. The fallback
            // path is built from the startup folder and is not checked again before loading.
            if (!File.Exists(stylesheet))
            {
                // Any load or transform error is only printed to the console.
                stylesheet = (System.Windows.Forms.Application.StartupPath + Path.DirectorySeparatorChar + stylesheet);
            }

            try
            {
                // A new transform is compiled on each call.
                XslCompiledTransform xslt = new XslCompiledTransform();
                xslt.Load(stylesheet);

                // The input is a navigator over the whole document, root included.
                xslt.Transform(document.CreateNavigator(), writer);
            }
            catch (System.Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Uses the same traversal and the same AutoMenu skip rule as
        /// convertLegacyToUnifiedForItems, but each qualifying item becomes an Event element
        /// instead of having its text changed.
        /// </summary>
        private void createXMLForItems(ToolStripItemCollection items, XmlDocument document)
        {
            foreach (ToolStripItem item in items)
            {
                if (item is SAPSToolStripMenuItem)
                {
                    if (((SAPSToolStripMenuItem)item).DropDown == null || !((SAPSToolStripMenuItem)item).DropDown.Name.Contains("AutoMenu"))
                    {
                        appendElementForItem((SAPSToolStripMenuItem)item, document);
                    }

                    if (((SAPSToolStripMenuItem)item).DropDownItems.Count > 0)
                    {
                        createXMLForItems(((SAPSToolStripMenuItem)item).DropDownItems, document);
                    }
                }
            }
        }

        private bool getElementWithAttributeValueExists(string namedAttribute, string tag, XmlDocument document)
        {
            // The tag is placed between double quotes, so a tag containing a double quote makes
            // the XPath invalid. That case is logged and reported as absent.
            string xPath = "//Action/Event[@" + namedAttribute + "=\"" + tag + "\"]";

            try
            {
                // SelectSingleNode returns the first match or null, so a single match is enough
                // for true.
                XmlNode node = document.SelectSingleNode(xPath);

                if (node != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Xml.XPath.XPathException ex)
            {
                ClientWarningManager.get().reportException(ex, "ManikinEventRegistration.getElementWithAttributeValueExists: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes one Event element with ten attributes plus the item's text. The order ids are
        /// fixed to "1", and userCategory and toggleEvent are empty, so ordering is left to the
        /// stylesheet.
        /// </summary>
        private void appendElementForItem(SAPSToolStripMenuItem item, XmlDocument document)
        {
            string parameter = item.ParameterName;
            string itemText = item.Text;

            // if its a hidden element then we want to trim off the suffix
            if (itemText.EndsWith("*hidden*"))
            {
                int indexOfHiddenText = itemText.IndexOf("*hidden*");
                itemText = itemText.Substring(0, indexOfHiddenText);
            }

            // A non-string Tag throws here.
            string tag = (string)(item.Tag);
            string toggleEvent = "";
            // ToString on the category gives its member name, for example "Initial".
            string abcCategory = item.ABC_Category.ToString();

            // "Initial" is written as "!" in the ABCCategory attribute.
            if (abcCategory == "Initial")
            {
                abcCategory = "!";
            }

            string one23Category = item.One23_Category.ToString();

            // skip if event with same tag already exists
            if (getElementWithAttributeValueExists("tag", tag, document))
            {
                return;
            }

            string autoEvent = "false";
            // Owner is the strip that holds this item. The caller skips items whose own drop-down
            // is generated, while this flag marks items that sit inside a generated strip.
            if (item.Owner != null && item.Owner.Name.Contains("AutoMenu"))
            {
                autoEvent = "true";
            }

            // fill the xml
            XmlElement eventNode = document.CreateElement("Event");

            XmlAttribute nodeAttributes;

            // AbcCategory
            nodeAttributes = document.CreateAttribute("ABCCategory");
            nodeAttributes.Value = abcCategory;
            eventNode.Attributes.Append(nodeAttributes);

            // AbcOrderId
            nodeAttributes = document.CreateAttribute("ABCOrderId");
            nodeAttributes.Value = "1";
            eventNode.Attributes.Append(nodeAttributes);

            // One23Category
            nodeAttributes = document.CreateAttribute("One23Category");
            nodeAttributes.Value = one23Category;
            eventNode.Attributes.Append(nodeAttributes);

            // One23OrderId
            nodeAttributes = document.CreateAttribute("One23OrderId");
            nodeAttributes.Value = "1";
            eventNode.Attributes.Append(nodeAttributes);

            // userCategory
            nodeAttributes = document.CreateAttribute("userCategory");
            nodeAttributes.Value = "";
            eventNode.Attributes.Append(nodeAttributes);

            // userOrderId
            nodeAttributes = document.CreateAttribute("userOrderId");
            nodeAttributes.Value = "1";
            eventNode.Attributes.Append(nodeAttributes);

            // docParam
            nodeAttributes = document.CreateAttribute("docParam");
            // docParam carries ParameterName, the same key that paramToUnifiedEventMap uses.
            nodeAttributes.Value = parameter;
            eventNode.Attributes.Append(nodeAttributes);

            // tag
            nodeAttributes = document.CreateAttribute("tag");
            nodeAttributes.Value = tag;
            eventNode.Attributes.Append(nodeAttributes);

            // toggleEvent
            nodeAttributes = document.CreateAttribute("toggleEvent");
            nodeAttributes.Value = toggleEvent;
            eventNode.Attributes.Append(nodeAttributes);

            // autoEvent
            nodeAttributes = document.CreateAttribute("autoEvent");
            nodeAttributes.Value = autoEvent;
            eventNode.Attributes.Append(nodeAttributes);

            // text value
            eventNode.InnerText = itemText;

            // add to xml
            document.DocumentElement.AppendChild(eventNode);
        }

        /// <summary>
        /// Every createServerMirrorParameter call in SetupParameters reads this, so the list name
        /// is looked up once for each parameter created.
        /// </summary>
        public static string ParameterListName
        {
            get
            {
                // The list name is resolved on every access and is not cached.
                return ObsaVex.SessionManager.GetApplicationParameterListName("CL");
            }
        }

        /// <summary>
        /// This method is in charge of setting up the all variable changed notifiers in a PluggableControl.  All variables that should be watchable by the control and also
        /// updated in the parameterServer should be registered when this method is called.  We want to asure that we do this in a controlled way as to not allow the fields
        /// to remain null even after onAfterConnect is called.
        /// </summary>
        public override void SetupParameters()
        {
            // The same maker creates every mirrored parameter below.
            NetClientLib.ParameterMaker pm = NetClientLib.ParameterMaker.sGet();

            // The menu is set up before its item texts are converted below, and before its
            // stop-bleeding items are handed to the dialog near the end.
            manikinEventMenu1.SetupParameters();

            // The static flag makes the text conversion run once per process, even when several
            // instances call SetupParameters or it is called again. Menu texts that are already
            // converted would otherwise be translated a second time.
            if (!thingsToDoOnceAlreadyDone)
            {
                // Example of the two passes: an item whose ParameterName is "Jaw thrust/main" gets
                // the raw unified jaw-thrust key on this pass and its translation on the next one.
                convertLegacyToUnified();
                // The conversion runs twice. On the second pass, items renamed from the map now
                // start with "Zalrevel.Event" and get translated.
                convertLegacyToUnified();
                // Set only after both passes. A second call of SetupParameters, from this or any
                // instance, does not touch texts that are already translated.
                thingsToDoOnceAlreadyDone = true;
            }

            // The explicit cast must match the server parameter's actual type; any other type
            // makes the cast throw InvalidCastException here.
            headTiltDoc = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Head-tilt/ chin-lift/main", ParameterType.MIRRORED_WRITE_ONLY);
            // All four neck parameters share popup1ChangesFromServer, which repaints all four
            // actions on any single change.
            headTiltDoc.AddValueListener(popup1ChangesFromServer);

            jawThrustDoc = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Jaw thrust/main", ParameterType.MIRRORED_WRITE_ONLY);
            jawThrustDoc.AddValueListener(popup1ChangesFromServer);

            cervicalCollarDoc = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Place cervical collar", ParameterType.MIRRORED_WRITE_ONLY);
            cervicalCollarDoc.AddValueListener(popup1ChangesFromServer);

            inlineStabilisationDoc = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "In-line stabilisation/main", ParameterType.MIRRORED_WRITE_ONLY);
            inlineStabilisationDoc.AddValueListener(popup1ChangesFromServer);

            // Each block ends by calling its handler with null args. This paints the popup from
            // the current server values without waiting for a change.
            popup1ChangesFromServer(this, null);

            urinaryEventDoc = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Urinary catheter/main", ParameterType.MIRRORED_WRITE_ONLY);
            // While the value is true, popup9 shows the urinary catheter with one stop item.
            urinaryEventDoc.AddValueListener(popup9ChangesFromServer);
            popup9ChangesFromServer(this, null);

            cricoidPressureDoc = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Cricoid pressure/main", ParameterType.MIRRORED_WRITE_ONLY);
            // The cricoid popup is rebuilt on every change and painted once now from the current
            // value.
            cricoidPressureDoc.AddValueListener(cricoidChangesFromServer);
            cricoidChangesFromServer(this, null);

            chestTubeLeftDoc = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Chest tube left sided/main", ParameterType.MIRRORED_WRITE_ONLY);
            // The first chest refresh waits until both needle-decompression parameters exist,
            // because chestPopupChangesFromServer reads all four chest fields.
            chestTubeLeftDoc.AddValueListener(chestPopupChangesFromServer);

            chestTubeRightDoc = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Chest tube right sided/main", ParameterType.MIRRORED_WRITE_ONLY);
            chestTubeRightDoc.AddValueListener(chestPopupChangesFromServer);

            blanketDoc = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Place blanket", ParameterType.MIRRORED_WRITE_ONLY);
            // The three blanket parameters share popup10ChangesFromServer, which shows at most one
            // blanket.
            blanketDoc.AddValueListener(popup10ChangesFromServer);

            warmingBlanketDoc = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Place warming blanket", ParameterType.MIRRORED_WRITE_ONLY);
            warmingBlanketDoc.AddValueListener(popup10ChangesFromServer);

            coolingBlanketDoc = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Place cooling blanket", ParameterType.MIRRORED_WRITE_ONLY);
            coolingBlanketDoc.AddValueListener(popup10ChangesFromServer);
            popup10ChangesFromServer(this, null);

            oropharyngealAirwayDoc = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Oropharyngeal airway/main", ParameterType.MIRRORED_WRITE_ONLY);
            // The six airway and tube parameters share artificialAirwayChanged. Its first call
            // comes near the end of setup, after all six exist.
            oropharyngealAirwayDoc.AddValueListener(artificialAirwayChanged);

            nasopharyngealAirwayDoc = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Nasopharyngeal airway/main", ParameterType.MIRRORED_WRITE_ONLY);
            nasopharyngealAirwayDoc.AddValueListener(artificialAirwayChanged);

            orogastricTubeDoc = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Orogastric tube/main", ParameterType.MIRRORED_WRITE_ONLY);
            orogastricTubeDoc.AddValueListener(artificialAirwayChanged);

            nasogastricTubeDoc = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Nasogastric tube/main", ParameterType.MIRRORED_WRITE_ONLY);
            nasogastricTubeDoc.AddValueListener(artificialAirwayChanged);

            surgicalCricoDoc = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Surgical cricothyroidotomy/main", ParameterType.MIRRORED_WRITE_ONLY);
            surgicalCricoDoc.AddValueListener(artificialAirwayChanged);

            needleCricoDoc = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Needle cricothyroidotomy/main", ParameterType.MIRRORED_WRITE_ONLY);
            needleCricoDoc.AddValueListener(artificialAirwayChanged);

            needleDecompressionLeftSidedDoc = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Needle decompression left sided/main", ParameterType.MIRRORED_WRITE_ONLY);
            needleDecompressionLeftSidedDoc.AddValueListener(chestPopupChangesFromServer);

            needleDecompressionRightSidedDoc = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Needle decompression right sided/main", ParameterType.MIRRORED_WRITE_ONLY);
            needleDecompressionRightSidedDoc.AddValueListener(chestPopupChangesFromServer);

            // Initialize datastructures responsible for infusions and masks before connecting them to the events.
            ivPopUpExpandable.infusionsUpdated(null, null);
            maskPopUp.nebulizersUpdated(null, null);
            dermalPopUp.dermalUpdated(null, null);

            // Make sure the intubation manager is initialized (in case someone else used this before).
            IntubationManager im = IntubationManager.get();

            //defibrillator
            defibStateEnum = (ParameterVariableEnum)pm.createServerMirrorParameter(ParameterListName, "defibState", ParameterType.MIRRORED_READ_ONLY);
            // defibChanged acts only when the state equals 1.
            defibStateEnum.AddValueListener(defibChanged);

            pacingRunning = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "MM Pacing", ParameterType.MIRRORED_WRITE_ONLY);
            pacingRunning.AddValueListener(pacingChangesFromServer);

            compressionsRunning = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Start compressions", ParameterType.MIRRORED_WRITE_ONLY);
            compressionsRunning.AddValueListener(CPRChangesFromServer);

            // The pacing and CPR entries of the chest popup are painted from the current values.
            pacingChangesFromServer(this, null);
            CPRChangesFromServer(this, null);
            defibChanged(this, null);
            // This hides popup7 right away, so a defib state already active on the server at
            // connect does not raise the popup.
            defibTimeout(this, null);//Timeout in order not to show popup when a procedure is started initially, but is already running on the server.

            // Bleeding events
            bleedingLocations = (ParameterDocValue<int>)pm.createServerMirrorParameter(ParameterListName, "bleedingLocations", ParameterType.MIRRORED_WRITE_ONLY);

            // Upper flags report to the upper handler and lower flags to the lower handler. Each
            // handler reads all four of its region's flags on any change.
            bandageUpperDressingDoc = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Stopped upper bleeding with dressing", ParameterType.MIRRORED_WRITE_ONLY);
            bandageUpperDressingDoc.AddValueListener(popup11UpperBandageChangesFromServer);
            bandageLowerDressingDoc = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Stopped lower bleeding with dressing", ParameterType.MIRRORED_WRITE_ONLY);
            bandageLowerDressingDoc.AddValueListener(popup11LowerBandageChangesFromServer);
            bandageUpperPliersDoc = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Stopped upper bleeding with pliers/forceps", ParameterType.MIRRORED_WRITE_ONLY);
            bandageUpperPliersDoc.AddValueListener(popup11UpperBandageChangesFromServer);
            bandageLowerPliersDoc = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Stopped lower bleeding with pliers/forceps", ParameterType.MIRRORED_WRITE_ONLY);
            bandageLowerPliersDoc.AddValueListener(popup11LowerBandageChangesFromServer);
            bandageUpperTourniquetDoc = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Stopped upper bleeding with tourniquet", ParameterType.MIRRORED_WRITE_ONLY);
            bandageUpperTourniquetDoc.AddValueListener(popup11UpperBandageChangesFromServer);
            bandageLowerTourniquetDoc = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Stopped lower bleeding with tourniquet", ParameterType.MIRRORED_WRITE_ONLY);
            bandageLowerTourniquetDoc.AddValueListener(popup11LowerBandageChangesFromServer);
            bandageUpperPressureDoc = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Stopped upper bleeding with direct pressure", ParameterType.MIRRORED_WRITE_ONLY);
            bandageUpperPressureDoc.AddValueListener(popup11UpperBandageChangesFromServer);
            bandageLowerPressureDoc = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Stopped lower bleeding with direct pressure", ParameterType.MIRRORED_WRITE_ONLY);
            bandageLowerPressureDoc.AddValueListener(popup11LowerBandageChangesFromServer);

            // The initial calls below pass null args, so only the half matching the current
            // bleedingLocations repaints.
            popup11.Reset();
            // Example: with bleedingLocations at 0x20 only this upper call paints; with 0x41 only
            // the lower call below paints.
            popup11UpperBandageChangesFromServer(this, null);
            popup11LowerBandageChangesFromServer(this, null);

            // RFIDs.
            // Ventilation/oxygen therapy popup.
            ventilationControlFlag = (ParameterDocValue<int>)pm.createServerMirrorParameter(ParameterListName, "SAPS_VentilationControlFlag", ParameterType.MIRRORED_WRITE_ONLY);
            // No initial call is made for this flag, so the ventilation popup stays hidden, as the
            // constructor left it, until the first change arrives.
            ventilationControlFlag.AddValueListener(ventilationControlFlagChange);

            // Unknown RFIDs.
            unidentifiedRfidsInRangeDoc = (ParameterDocValue<string>)pm.createServerMirrorParameter(ParameterListName, "SAPS_unidentifiedRfidsInRange", ParameterType.MIRRORED_WRITE_ONLY);
            // Each change passes the whole string to the unknown-RFID popup.
            unidentifiedRfidsInRangeDoc.AddValueListener(unknownRfidChanged);

            // Pending popup.
            pendingRfids = (ParameterDocValue<string>)pm.createServerMirrorParameter(ParameterListName, "SAPS_pendingRfids", ParameterType.MIRRORED_WRITE_ONLY);
            // Each non-empty change refreshes the pending list in the RFID popup.
            pendingRfids.AddValueListener(pendingRfidsChanged);

            // Startup popup.
            rfidsInRangeCount = (ParameterDocValue<int>)pm.createServerMirrorParameter(ParameterListName, "SAPS_RfidInRangeCount", ParameterType.MIRRORED_WRITE_ONLY);
            // Each change passes the in-range count to popup6.
            rfidsInRangeCount.AddValueListener(rfidsInRangeChange);

            // RFID.
            ivBolusVolumeDoc = (ParameterDocValue<int>)pm.createServerMirrorParameter(ParameterListName, "SAPS_IVBolusVolumeinMicroL", ParameterType.MIRRORED_WRITE_ONLY);
            // Its listener repaints the RFID popup through rfidGuiModeChanged.
            ivBolusVolumeDoc.AddValueListener(rfidGuiModeChanged);
            pendingRfidDrugId = (ParameterDocValue<int>)pm.createServerMirrorParameter(ParameterListName, "SAPS_PendingRFIDDrugId", ParameterType.MIRRORED_WRITE_ONLY);
            pendingRfidIntubationId = (ParameterDocValue<int>)pm.createServerMirrorParameter(ParameterListName, "SAPS_PendingRFIDIntubationId", ParameterType.MIRRORED_WRITE_ONLY);
            pendingRfidVentilationId = (ParameterDocValue<int>)pm.createServerMirrorParameter(ParameterListName, "SAPS_PendingRFIDVentilationId", ParameterType.MIRRORED_WRITE_ONLY);
            pendingRfidOtherDeviceId = (ParameterDocValue<int>)pm.createServerMirrorParameter(ParameterListName, "SAPS_PendingRFIDOtherDeviceId", ParameterType.MIRRORED_WRITE_ONLY);
            rfidControlFlagDoc = (ParameterDocValue<int>)pm.createServerMirrorParameter(ParameterListName, "SAPS_RFIDControlFlag", ParameterType.MIRRORED_WRITE_ONLY);
            // The control flag and the GUI mode share rfidGuiModeChanged, which reads both along
            // with the pending ids.
            rfidControlFlagDoc.AddValueListener(rfidGuiModeChanged);
            rfidGuiModeDoc = (ParameterDocValue<int>)pm.createServerMirrorParameter(ParameterListName, "SAPS_RFIDGUIMode", ParameterType.MIRRORED_WRITE_ONLY);
            rfidGuiModeDoc.AddValueListener(rfidGuiModeChanged);

            // These initial refreshes come only after all the RFID parameters exist, because
            // rfidGuiModeChanged reads almost all of them.
            pendingRfidsChanged(this, null);
            rfidGuiModeChanged(this, null);

            rfidsInRangeChange(this, null);
            unknownRfidChanged(this, null);

            // Sensors
            ecgSensor = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Attach 3-lead ECG", ParameterType.MIRRORED_WRITE_ONLY);
            // Every sensor parameter shares sensorChangesFromServer, which rebuilds all seven
            // entries on any change.
            ecgSensor.AddValueListener(sensorChangesFromServer);

            spO2Sensor = (ParameterDocValue<int>)pm.createServerMirrorParameter(ParameterListName, "spo2SensorAttachGui", ParameterType.MIRRORED_WRITE_ONLY);
            spO2Sensor.AddValueListener(sensorChangesFromServer);
            // Only the SpO2 parameter also listens for changes of its enabled state.
            spO2Sensor.AddEnabledListener(sensorEnableChangesFromServer);

            abpSensor = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "abpSensor", ParameterType.MIRRORED_WRITE_ONLY);
            abpSensor.AddValueListener(sensorChangesFromServer);

            papSensor = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "papSensor", ParameterType.MIRRORED_WRITE_ONLY);
            papSensor.AddValueListener(sensorChangesFromServer);

            co2Sensor = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Attach capnometer", ParameterType.MIRRORED_WRITE_ONLY);
            co2Sensor.AddValueListener(sensorChangesFromServer);

            cvpSensor = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "cvpSensor", ParameterType.MIRRORED_WRITE_ONLY);
            cvpSensor.AddValueListener(sensorChangesFromServer);

            icpOn = (ParameterDocValue<int>)pm.createServerMirrorParameter(ParameterListName, "icpOn", ParameterType.MIRRORED_WRITE_ONLY);
            icpOn.AddValueListener(sensorChangesFromServer);

            // The sensor, intubation and airway popups are painted from current values.
            // intubationChangesFromServer gets null args and reads the intubation manager instead.
            sensorChangesFromServer(this, null);
            intubationChangesFromServer(this, null);
            artificialAirwayChanged(this, null);

            // The dialog binds to the stop-bleeding menu items. These exist only after
            // manikinEventMenu1.SetupParameters has run at the top of this method.
            stopBleedingDialog.setupParameters(manikinEventMenu1.getStopUpperBleedingMenuItem(), manikinEventMenu1.getStopLowerBleedingMenuItem());

            // Both needle parameters exist by now, so all four chest entries can be read.
            chestPopupChangesFromServer(this, null);

            // The search list is rebuilt from scratch on every setup, so repeated connects do not
            // stack duplicate actions.
            clearActionSearchBox();
            // After clearing, menu events are loaded first and drug entries after them.
            AddMenuEventsToSearchBox();
            AddDrugEventsToSearchBox();

            // Ensure event menu is visible if previously active. (Could have lost visibility when host instance is closed/reopened in the same session)
            ManikinEventPanel.Visible = true;
        }

        /// <summary>
        /// Central click dispatcher for popup items, context menus, buttons and menu clicks. The
        /// action is chosen by the sender's Tag string. The args matter only for the drug tags,
        /// which cast them to DrugEventArgs. Tags backed by parameters use fields assigned in
        /// SetupParameters.
        /// </summary>
        private void popupMenuClick(object sender, EventArgs args)
        {
            DrugEventArgs dArgs;
            RegisterDrugDialog dialog;
            string menutext = "";
            ToolStripItem menuitem = sender as ToolStripItem;
            ContextMenuStrip csender = sender as ContextMenuStrip;
            Button button = sender as Button; ;

            if (menuitem != null)
            {
                // A Tag that is not a string makes this cast throw InvalidCastException. The same
                // holds for the strip and button branches below.
                menutext = (string)menuitem.Tag;
            }
            else if (csender != null)
            {
                menutext = (string)csender.Tag;
            }
            else if (button != null)
            {
                menutext = (string)button.Tag;
            }

            // A sender of any other type, or one whose Tag is null, leaves menutext empty or null.
            // A null tag returns here; an empty one falls through to the default case.
            if (menutext == null)
                return;

            // Dispatch is two-level: first on the tag length, then on one character at a fixed
            // index, and only then on the full string. A new tag must go under the case for its
            // exact length, and the inner index must tell it apart from every other tag of that
            // length, or it is silently ignored.
            switch (menutext.Length)
            {
                // Length 14: the first letters 'I' and 'S' separate "IgnoreHeadTilt" from
                // "StopIntubation".
                case 14:
                    switch (menutext[0])
                    {
                        case 'I': // Ignore Head Tilt.
                            if (menutext == "IgnoreHeadTilt")
                            {
                                // TriggerEvent fires whatever the current value is, unlike the
                                // guarded chest-tube and needle cases.
                                headTiltDoc.TriggerEvent(this, new EventArgs());
                            }
                            break;
                        case 'S': // Stop Intubation (removes all tubes).
                            if (menutext == "StopIntubation")
                            {
                                // The same Extubated registration also ends the endotracheal, LMA,
                                // LMA Fastrach and Combitube tags.
                                IntubationManager.get().registerTube(Intubation.Extubated);
                            }
                            break;
                    }
                    break;
                // Length 15: the first letters 'H', 'I' and 'O' separate the hide-unknown-RFID,
                // ignore-jaw-thrust and open-drugs tags.
                case 15:
                    switch (menutext[0])
                    {
                        case 'H': // Hide (button) for an unknown RFID-tag.
                            if (menutext == "HideUnknownRfid")
                            {
                                // Only the local popup is hidden; nothing is written to the
                                // server.
                                unknownRfidPopUp.Visible = false;
                            }
                            break;
                        case 'I': // Ignore Jaw Thrust.
                            if (menutext == "IgnoreJawThrust")
                            {
                                jawThrustDoc.TriggerEvent(this, new EventArgs());
                            }
                            break;
                        case 'O':
                            if (menutext == "OpenDrugsDialog")
                            { // Open drug dialog.
                                // Only callers that pass DrugEventArgs may use this tag. Any other
                                // EventArgs makes the cast throw.
                                dArgs = (DrugEventArgs)args;
                                // From a menu click the key is -1, which MenuItemClicked marks as
                                // no drug.
                                dialog = new RegisterDrugDialog(DrugManager.get().AllDrugs, dArgs.DrugIndexKey, _lleapEventHubHandlerService);
                                dialog.ShowDialog();
                            }
                            break;
                    }
                    break;
                case 23:
                    // Index 4 separates "StopManualStabilization" ('M') from
                    // "StopIntubationCombitube" ('I'); both are 23 characters long.
                    switch (menutext[4])
                    {
                        case 'M': // Ignore for manual stabilization
                            if (menutext == "StopManualStabilization")
                            {
                                inlineStabilisationDoc.TriggerEvent(this, new EventArgs());
                            }
                            break;
                        case 'I': // Stop Intubation.
                            if (menutext == "StopIntubationCombitube")
                            {
                                IntubationManager.get().registerTube(Intubation.Extubated);
                            }
                            break;
                    }
                    break;
                case 18:
                    // Index 5 separates the three 18-character tags: "StopCervicalCollar" ('e'),
                    // "HideRfidIntubation" ('f') and "StopChestTubeRight" ('h').
                    switch (menutext[5])
                    {
                        case 'e':
                            if (menutext == "StopCervicalCollar")
                            {
                                cervicalCollarDoc.TriggerEvent(this, new EventArgs());
                            }
                            break;
                        case 'f':
                            if (menutext == "HideRfidIntubation")
                            { // Hide Rfid popup (shows only the icon), for intubation window.
                                rfidPopup.Visible = false;
                            }
                            break;
                        case 'h':
                            if (menutext == "StopChestTubeRight")
                            {
                                // These events behave as toggles. Firing while the tube is absent
                                // would insert it instead of removing it, so the event is only
                                // fired when the value is currently true.
                                if (chestTubeRightDoc.paramValue)
                                    chestTubeRightDoc.TriggerEvent(this, new EventArgs());
                            }
                            break;
                    }
                    break;
                case 19:
                    // Index 4 separates "StopCricoidPressure" ('C') from "StopUrinaryCatheter"
                    // ('U').
                    switch (menutext[4])
                    {
                        case 'C':
                            if (menutext == "StopCricoidPressure")
                            {
                                cricoidPressureDoc.TriggerEvent(this, new EventArgs());
                            }
                            break;
                        case 'U':
                            if (menutext == "StopUrinaryCatheter")
                            {
                                urinaryEventDoc.TriggerEvent(this, new EventArgs());
                            }
                            break;
                    }
                    break;
                // Length 8: 'E' is shared by "EditMask" and "EditDrug", so that case compares the
                // full string twice. 'S' is "StopDrug".
                case 8:
                    switch (menutext[0])
                    {
                        case 'E':
                            if (menutext == "EditMask")
                            { // Edit masks.
                                // The write of -2 happens before the dialog opens, whatever the
                                // user then does. The dialog is always seeded with a
                                // non-rebreathing mask at flow 12 rather than with the active
                                // therapy.
                                ventilationControlFlag.paramValue = -2;
                                VentilationAndOxygenTherapyDialog ventilationDialog = new VentilationAndOxygenTherapyDialog(OxygenTherapy.Mask_w_reservoir, 12, _lleapEventHubHandlerService);

                                // On any result other than OK the therapy is left unchanged,
                                // although -2 has already been written.
                                if (ventilationDialog.ShowDialog() == DialogResult.OK)
                                {
                                    VentilationAndOxygenTherapyManager.get().registerOxygenTherapyComposite(new OxygenTherapyComposite(ventilationDialog.getOxygenTherapy(), ventilationDialog.getFlow()));
                                }
                            }
                            else if (menutext == "EditDrug")
                            { // Edit drug.
                                dArgs = (DrugEventArgs)args;
                                dialog = new RegisterDrugDialog(DrugManager.get().AllDrugs, dArgs.DrugIndexKey, _lleapEventHubHandlerService);
                                dialog.ShowDialog();
                            }
                            break;
                        case 'S': // Stop infusion or dermal patch.
                            if (menutext == "StopDrug")
                            {
                                dArgs = (DrugEventArgs)args;
                                // The key from args tells the manager which administration to end.
                                // From a menu click it is -1.
                                DrugManager.get().endDrugAdm(dArgs.DrugIndexKey);
                            }
                            break;
                    }
                    break;
                // Length 10: 'A', 'R' and lowercase 's' separate accept, reject and the SpO2
                // sensor tag.
                case 10:
                    switch (menutext[0])
                    {
                        case 'A':
                            if (menutext == "AcceptRFID")
                            { // "Accept RFID" button handled.
                                // The RFID control flag carries negative command codes back to the
                                // server. -1 accepts and -2 rejects; -3 to -6 are used further
                                // down.
                                rfidControlFlagDoc.paramValue = -1;
                            }
                            break;
                        case 'R':
                            if (menutext == "RejectRFID")
                            { // "Reject RFID" button handled.
                                rfidControlFlagDoc.paramValue = -2;
                            }
                            break;
                        case 's':
                            if (menutext == "spO2Sensor")
                            {
                                // SpO2 is int-valued, so 0 is written. sensorChangesFromServer
                                // treats 0 and below as not attached.
                                spO2Sensor.paramValue = 0;
                            }
                            break;
                    }
                    break;
                // Only one 16-character tag exists, so this case needs no inner switch.
                case 16:
                    if (menutext == "OpenOxygenDialog")
                    { // Edit oxygen.
                        OxygenTherapyComposite otc = VentilationAndOxygenTherapyManager.get().getActiveOxygenTherapyComposite();
                        // Seeded from the active therapy. The int cast drops any fraction, so a
                        // flow of 2.5 opens as 2.
                        VentilationAndOxygenTherapyDialog ventilationDialog = new VentilationAndOxygenTherapyDialog(otc.MaskType, (int)otc.Flow, _lleapEventHubHandlerService);

                        if (ventilationDialog.ShowDialog() == DialogResult.OK)
                        {
                            VentilationAndOxygenTherapyManager.get().registerOxygenTherapyComposite(new OxygenTherapyComposite(ventilationDialog.getOxygenTherapy(), ventilationDialog.getFlow()));
                        }
                    }
                    break;
                case 17:
                    // Index 4 is shared by six 17-character tags. "EditOxygenTherapy" and
                    // "StopOxygenTherapy" both have 'O' there, so that case has to compare the
                    // full string twice.
                    switch (menutext[4])
                    {
                        case 'r':
                            if (menutext == "IgnoreSessionRFID")
                            { // Ignore RFID tag at session start.
                                // -6 is the session-start ignore code, separate from the -2 reject
                                // code.
                                rfidControlFlagDoc.paramValue = -6;
                            }
                            break;
                        case 'I':
                            if (menutext == "StopIntubationLMA")
                            {
                                IntubationManager.get().registerTube(Intubation.Extubated);
                            }
                            break;
                        case 'C':
                            if (menutext == "StopChestTubeLeft")
                            {
                                // Guarded like the right side: the event fires only while the tube
                                // is in.
                                if (chestTubeLeftDoc.paramValue)
                                    chestTubeLeftDoc.TriggerEvent(this, new EventArgs());
                            }
                            break;
                        case 'O':
                            if (menutext == "EditOxygenTherapy")
                            { // Edit oxygen.
                                OxygenTherapyComposite otc = VentilationAndOxygenTherapyManager.get().getActiveOxygenTherapyComposite();
                                VentilationAndOxygenTherapyDialog ventilationDialog = new VentilationAndOxygenTherapyDialog(otc.MaskType, (int)otc.Flow, _lleapEventHubHandlerService);

                                if (ventilationDialog.ShowDialog() == DialogResult.OK)
                                {
                                    VentilationAndOxygenTherapyManager.get().registerOxygenTherapyComposite(new OxygenTherapyComposite(ventilationDialog.getOxygenTherapy(), ventilationDialog.getFlow()));
                                }
                            }
                            else if (menutext == "StopOxygenTherapy")
                            {
                                OxygenTherapyComposite otc = VentilationAndOxygenTherapyManager.get().getActiveOxygenTherapyComposite();
                                // The active composite is changed in place and then registered
                                // again. This clears the mask and sets the flow to 0 without
                                // building a new object.
                                otc.MaskType = OxygenTherapy.MaskNoMask;
                                otc.Flow = 0;

                                // The same composite object is registered back, so any holder of a
                                // reference to it also sees the changed mask and flow.
                                VentilationAndOxygenTherapyManager.get().registerOxygenTherapyComposite(otc);
                            }
                            break;
                        case 'U':
                            if (menutext == "StopUpperBleeding")
                            {
                                // One dialog instance serves both regions. The location is set
                                // before each ShowDialog and stays set afterwards.
                                stopBleedingDialog.setLocation(StopBleedingDialog.BleedingLocation.UPPER);
                                stopBleedingDialog.ShowDialog();
                            }
                            break;
                        case 'L':
                            if (menutext == "StopLowerBleeding")
                            {
                                stopBleedingDialog.setLocation(StopBleedingDialog.BleedingLocation.LOWER);
                                stopBleedingDialog.ShowDialog();
                            }
                            break;
                    }
                    break;
                case 25:
                    // Index 15 is the first position where the three 25-character
                    // "StopIntubation..." tags differ.
                    switch (menutext[15])
                    {
                        case 'M':
                            if (menutext == "StopIntubationLMAFastrach")
                            {
                                IntubationManager.get().registerTube(Intubation.Extubated);
                            }
                            break;
                        case 'a':
                            if (menutext == "StopIntubationNasogastric")
                            {
                                // Although it starts with "StopIntubation", this tag toggles the
                                // nasogastric parameter rather than registering an extubation. The
                                // needle crico, oropharyngeal, surgical crico, nasopharyngeal and
                                // orogastric tags work the same way.
                                nasogastricTubeDoc.TriggerEvent(this, new EventArgs());
                            }
                            break;
                        case 'e':
                            if (menutext == "StopIntubationNeedleCrico")
                            {
                                needleCricoDoc.TriggerEvent(this, new EventArgs());
                            }
                            break;
                    }
                    break;
                case 27:
                    // Index 14 is the first character after the "StopIntubation" prefix, which
                    // separates Oropharyngeal from SurgicalCrico.
                    switch (menutext[14])
                    {
                        case 'O':
                            if (menutext == "StopIntubationOropharyngeal")
                            {
                                oropharyngealAirwayDoc.TriggerEvent(this, new EventArgs());
                            }
                            break;
                        case 'S':
                            if (menutext == "StopIntubationSurgicalCrico")
                            {
                                surgicalCricoDoc.TriggerEvent(this, new EventArgs());
                            }
                            break;
                    }
                    break;
                case 20:
                    // Index 6 separates the four 20-character tags: OpenIn't'ubationDialog,
                    // RemoveNeedleLeftSide ('N'), RemoveWarmingBlanket ('W') and
                    // RemoveCoolingBlanket ('C').
                    switch (menutext[6])
                    {
                        case 't':
                            if (menutext == "OpenIntubationDialog")
                            { // Open intubations.
                                // Seeded with the active tube. Only OK registers the tube chosen
                                // in the dialog.
                                IntubationDialog intubationDialog = new IntubationDialog(IntubationManager.get().getActiveTube(), _lleapEventHubHandlerService);

                                if (intubationDialog.ShowDialog() == DialogResult.OK)
                                {
                                    IntubationManager.get().registerTube(intubationDialog.getIntubation());
                                }
                            }
                            break;
                        case 'N':
                            if (menutext == "RemoveNeedleLeftSide")
                            { // "Remove Needle Decompression Left Sided" button handled.
                                // Guarded like the chest tubes, so a click while no needle is in
                                // does nothing.
                                if (needleDecompressionLeftSidedDoc.paramValue)
                                    needleDecompressionLeftSidedDoc.TriggerEvent(this, new EventArgs());
                            }
                            break;
                        case 'W':
                            if (menutext == "RemoveWarmingBlanket")
                            { // Remove Warming Blanket.
                                // The blanket removals fire without checking the current value.
                                warmingBlanketDoc.TriggerEvent(this, new EventArgs());
                            }
                            break;
                        case 'C':
                            if (menutext == "RemoveCoolingBlanket")
                            { // Remove Cooling Blanket.
                                coolingBlanketDoc.TriggerEvent(this, new EventArgs());
                            }
                            break;
                    }
                    break;
                // Length 12: first letters 'E', 'H', 'I' and 'R'. 'I' holds both "IgnorePopup7"
                // and "IgnorePacing", so the full strings decide there.
                case 12:
                    switch (menutext[0])
                    {
                        case 'E': // Select drug matching the scanned RFID.
                            if (menutext == "EditRfidDrug")
                            {
                                // -3 is sent before the dialog opens. -4 or -5 then reports
                                // whether the dialog ended with OK or with any other result.
                                rfidControlFlagDoc.paramValue = -3;
                                RegisterDrugDialog dd;
                                if (pendingRfidDrugId.paramValue == DrugManager.RFID_NOTAG_TAG_ID)
                                {
                                    // measuredVolume is divided by 1000.0, so 2500 gives 2.5. This
                                    // path skips the concentration lookup, because the no-tag id
                                    // has no concentration.
                                    dd = new RegisterDrugDialog(DrugManager.get().AllDrugs, pendingRfidDrugId.paramValue, (netClient.getCurrentRFIDTag().measuredVolume / 1000.0), _lleapEventHubHandlerService);
                                }
                                else
                                {
                                    // For a real tag, the concentration is looked up by the
                                    // pending drug id, and its route decides how the amount is
                                    // prefilled.
                                    Concentration c = DrugManager.get().AllDrugs.getConcentration(pendingRfidDrugId.paramValue);
                                    // Infusions and IV drips take the measured volume, converted
                                    // by the concentration. Every other route falls back to the
                                    // concentration's default amount.
                                    if (c.getRoute() == AdminType.INFUSION || c.getRoute() == AdminType.IV_DRIP)
                                    {
                                        // The conversion from microlitres is left to the
                                        // concentration.
                                        double amount = c.convertAmountFromMicroL(netClient.getCurrentRFIDTag().measuredVolume);
                                        dd = new RegisterDrugDialog(DrugManager.get().AllDrugs, pendingRfidDrugId.paramValue, amount, _lleapEventHubHandlerService);
                                    }
                                    else
                                    {
                                        dd = new RegisterDrugDialog(DrugManager.get().AllDrugs, pendingRfidDrugId.paramValue, c.getDefaultAmount(), _lleapEventHubHandlerService);
                                    }
                                }
                                // Set before the dialog is shown, so the dialog knows from the
                                // start that an RFID scan opened it.
                                dd.ActivatedByRFID = true;
                                if (dd.ShowDialog() == DialogResult.OK)
                                {
                                    rfidControlFlagDoc.paramValue = -4;
                                }
                                else
                                {
                                    rfidControlFlagDoc.paramValue = -5;
                                }
                            }
                            break;
                        case 'H':
                            if (menutext == "HideRfidDrug")
                            { // Hide Rfid popup (shows only the icon), for RFID drug popup window.
                                rfidPopup.Visible = false;
                            }
                            break;
                        case 'I':
                            if (menutext == "IgnorePopup7")
                            { // Ignore Popup7 and close popup.
                                // Hides popup7 but, unlike defibTimeout, leaves its menu items in
                                // place. defibChanged clears them the next time it shows the
                                // popup.
                                popup7.show(false);
                            }
                            else if (menutext == "IgnorePacing")
                            {
                                // Only the local chest popup entry is cleared and pacingRunning is
                                // left alone, so the next pacing change repaints the entry from
                                // the server value.
                                chestPopup.updateAction(ChestAction.Pacing, false);
                            }
                            break;
                        case 'R':
                            if (menutext == "RfidSelected")
                            { // An RFID-tag has been chosen.
                                string selected = rfidPopup.GetSelected();
                                // This break leaves the inner switch, so an empty selection
                                // changes no id.
                                if ((selected == null) || (selected.Length == 0))
                                    break;
                                // The selection string is a one-letter kind followed by an integer
                                // id, e.g. "D12" sets the drug id to 12. An unknown prefix is
                                // ignored. A non-numeric suffix makes Int32.Parse throw.
                                switch (selected[0])
                                {
                                    case 'D': // Set Rfid drug to be used in pending popup.
                                        pendingRfidDrugId.paramValue = System.Int32.Parse(selected.Substring(1));
                                        break;
                                    case 'I': // Set Rfid intubation device to be used in pending popup.
                                        pendingRfidIntubationId.paramValue = System.Int32.Parse(selected.Substring(1));
                                        break;
                                    case 'V': // Set Rfid ventilation device to be used in pending popup.
                                        pendingRfidVentilationId.paramValue = System.Int32.Parse(selected.Substring(1));
                                        break;
                                    case 'O': // Set Rfid other device to be used in pending popup.
                                        pendingRfidOtherDeviceId.paramValue = System.Int32.Parse(selected.Substring(1));
                                        break;
                                }
                            }
                            break;
                    }
                    break;
                case 9:
                    // Index 1 separates the 9-character tags. This works because each sensor name
                    // and "IgnoreCPR" has a different second letter.
                    switch (menutext[1])
                    {
                        case 'a':
                            if (menutext == "papSensor")
                            { // Pap sensor attached.
                                // The bool sensors are detached by writing false. Their listener
                                // then removes the entry.
                                papSensor.paramValue = false;
                            }
                            break;
                        case 'b':
                            if (menutext == "abpSensor")
                            { // Abp sensor attached.
                                abpSensor.paramValue = false;
                            }
                            break;
                        case 'c':
                            if (menutext == "ecgSensor")
                            { // Ecg sensor attached.
                                // ECG is toggled through TriggerEvent. The other sensors are
                                // cleared by writing false, or 0 for the int-valued ones.
                                ecgSensor.TriggerEvent(null, null);
                            }
                            break;
                        case 'g':
                            if (menutext == "IgnoreCPR")
                            { // Ignore CPR.
                                // As with pacing, only the chest popup entry is cleared; the
                                // compressions parameter is left alone.
                                chestPopup.updateAction(ChestAction.CPR, false);
                            }
                            break;
                        case 'o':
                            if (menutext == "co2Sensor")
                            { // Co2 sensor attached.
                                co2Sensor.paramValue = false;
                            }
                            break;
                        case 'v':
                            if (menutext == "cvpSensor")
                            { // Cvp sensor attached.
                                cvpSensor.paramValue = false;
                            }
                            break;
                    }
                    break;
                // Length 5: "icpOn" is int-valued, so writing 0 removes the ICP entry.
                case 5:
                    if (menutext == "icpOn")
                    {
                        icpOn.paramValue = 0;
                    }
                    break;
                case 11:
                    if (menutext == "ConfirmMask")
                    {
                        // -1 confirms the detected ventilation; -2 is written when the mask editor
                        // opens.
                        ventilationControlFlag.paramValue = -1;
                    }
                    break;
                // Length 26: the endotracheal tube ends with the same Extubated registration as
                // the other tubes.
                case 26:
                    if (menutext == "StopIntubationEndotracheal")
                    {
                        IntubationManager.get().registerTube(Intubation.Extubated);
                    }
                    break;
                case 28:
                    if (menutext == "StopIntubationNasopharyngeal")
                    {
                        nasopharyngealAirwayDoc.TriggerEvent(this, new EventArgs());
                    }
                    break;
                case 24:
                    if (menutext == "StopIntubationOrogastric")
                    {
                        orogastricTubeDoc.TriggerEvent(this, new EventArgs());
                    }
                    break;
                // Length 21: guarded like the left side, so it fires only while the needle is in.
                case 21:
                    if (menutext == "RemoveNeedleRightSide")
                    { // "Remove Needle Decompression Right Sided" button handled.
                        if (needleDecompressionRightSidedDoc.paramValue)
                            needleDecompressionRightSidedDoc.TriggerEvent(this, new EventArgs());
                    }
                    break;
                case 13:
                    if (menutext == "RemoveBlanket")
                    {
                        blanketDoc.TriggerEvent(this, new EventArgs());
                    }
                    break;
                // Any other length, including 0 for an empty tag, does nothing.
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs only on changes of ventilationControlFlag. It reads rfidGuiModeDoc and
        /// rfidControlFlagDoc without subscribing to them.
        /// </summary>
        private void ventilationControlFlagChange(object sender, EventArgs args)
        {
            // A positive flag is also passed on as the popup timeout. Zero or negative hides it.
            if (ventilationControlFlag.paramValue > 0)
            {
                bool oxygenInUse = false; // Show popup only if NO other therapy is used.
                // The range test relies on the enum's numeric order. Every value declared between
                // MaskVenturi24 and MaskVenturi60 counts as oxygen in use, so reordering the enum
                // changes the result.
                OxygenTherapy o = VentilationAndOxygenTherapyManager.get().getActiveOxygenTherapyComposite().MaskType;
                if ((o == OxygenTherapy.Mask_w_reservoir) || (o >= OxygenTherapy.MaskVenturi24 && o <= OxygenTherapy.MaskVenturi60) || (o == OxygenTherapy.MaskNasal))
                { oxygenInUse = true; }

                // An RFID airway device still waiting (mode 4 with a positive control flag) also
                // suppresses the popup, unless the popup is already showing.
                bool bagInUse = ((rfidGuiModeDoc.paramValue == 4 /*GUI_MODE_RFID_READY_OTHERDEVICE*/) && (rfidControlFlagDoc.paramValue > 0) && (!ventDetectedPopup.Visible));

                // When suppressed, the popup is not hidden either; it stays as it was.
                if (!oxygenInUse && !bagInUse)
                { // Only show popup if no other Therapy is being used.
                    ventDetectedPopup.show(true);
                    // The timeout is set after showing, from the same positive flag.
                    ventDetectedPopup.UpdateTimeout(ventilationControlFlag.paramValue);
                }
            }
            else
            {
                ventDetectedPopup.show(false);
            }
        }

        private void rfidsInRangeChange(object sender, EventArgs args)
        {
            // Passed straight through; zero is forwarded like any other count.
            popup6.UpdateRFIDCount(rfidsInRangeCount.paramValue);
        }

        private void pendingRfidsChanged(object sender, EventArgs args)
        {
            // An empty string leaves the popup's list as it was instead of clearing it.
            if (pendingRfids.paramValue != "")
            {
                rfidPopup.UpdatePendingRfids(pendingRfids.paramValue);
            }
        }

        private void unknownRfidChanged(object sender, EventArgs args)
        {
            // Forwarded as is, including an empty string.
            unknownRfidPopUp.UpdateRfids(unidentifiedRfidsInRangeDoc.paramValue);
        }

        private void rfidGuiModeChanged(object sender, EventArgs args)
        {
            // Values of 128 and above set remove-tag mode; the low part gives the action, e.g. 131
            // is a removal with action 3.
            bool removeTag = (rfidGuiModeDoc.paramValue >= 128);
            int actionType = removeTag ? rfidGuiModeDoc.paramValue - 128 : rfidGuiModeDoc.paramValue;

            // Applied before the switch, so even unmatched action values update the remove-tag
            // state.
            rfidPopup.SetRemoveTagMode(removeTag);
            switch (actionType)
            {
                case 6: // RFID remove device.
                    // In the device cases the popup shows only while the flag is positive, and the
                    // same flag is the timeout.
                    rfidPopup.show(rfidControlFlagDoc.paramValue > 0);
                    // The stored int is used directly as an OtherDevice value, so the server's ids
                    // must follow that enum's numbering.
                    rfidPopup.UpdateOtherDeviceData((OtherDevice)pendingRfidOtherDeviceId.paramValue);
                    rfidPopup.UpdateTimeout(rfidControlFlagDoc.paramValue);
                    break;
                case 5: // RFID pending popup.
                    // Mode 5 shows the popup only when something is pending, then refreshes the
                    // list from the same string.
                    rfidPopup.show(pendingRfids.paramValue != "");
                    rfidPopup.UpdatePendingRfids(pendingRfids.paramValue);
                    break;
                case 4: // RFID with airway device.
                    // If the control flag is zero or negative the user has ignored the tag, so
                    // only the icon stays. When the ventilation popup holds the spot, the RFID
                    // popup's visibility is left unchanged.
                    if (rfidControlFlagDoc.paramValue <= 0)
                    { // Hide popup (show only as small icon) if user has ignored it.
                        rfidPopup.show(false);
                    }
                    else if (!ventDetectedPopup.Visible)
                    { // If no other Therapy is using Mask.
                        rfidPopup.show(true);
                    }
                    // The stored int is used directly as an OxygenTherapy value, so the server's
                    // ids must follow that enum's numbering.
                    rfidPopup.UpdateAirwayDeviceData((OxygenTherapy)pendingRfidVentilationId.paramValue);
                    rfidPopup.UpdateTimeout(rfidControlFlagDoc.paramValue);
                    break;
                case 3: // RFID intubation device.
                    rfidPopup.show(rfidControlFlagDoc.paramValue > 0);
                    rfidPopup.UpdateIntubationData((Intubation)pendingRfidIntubationId.paramValue);
                    rfidPopup.UpdateTimeout(rfidControlFlagDoc.paramValue);
                    break;
                case 2: // RFID action with drug.
                    {
                        rfidPopup.show(rfidControlFlagDoc.paramValue > 0);
                        // measuredVolume is taken as microlitres and shown in millilitres, e.g.
                        // 5000 gives 5.0.
                        double amount = (netClient.getCurrentRFIDTag().measuredVolume / 1000.0);
                        // Drug mode passes the drug id together with the volume converted to
                        // millilitres.
                        rfidPopup.UpdateDrugData(pendingRfidDrugId.paramValue, amount);
                        rfidPopup.UpdateTimeout(rfidControlFlagDoc.paramValue);
                    }
                    break;
                case 1: // Unknown RFID action.
                    // Mode 1 shows the popup whatever the flag is and leaves the timeout alone.
                    // The overload without an amount is used.
                    rfidPopup.show(true);
                    rfidPopup.UpdateDrugData(pendingRfidDrugId.paramValue);
                    break;
                case 0: // Hide popup.
                    rfidPopup.show(false);
                    break;
                // Action values 7 to 127, and 135 and above with the remove bit set, leave the
                // popup's visibility as it was.
                default:
                    break;
            }
        }

        /// <summary>
        /// Each entry is set from the parameter's current value rather than from the args, so a
        /// null-args call repaints correctly.
        /// </summary>
        private void chestPopupChangesFromServer(object sender, EventArgs args)
        {
            chestPopup.updateAction(ChestAction.ChestTubeLeft, chestTubeLeftDoc.paramValue);
            chestPopup.updateAction(ChestAction.ChestTubeRight, chestTubeRightDoc.paramValue);
            chestPopup.updateAction(ChestAction.NeedleInsertedLeft, needleDecompressionLeftSidedDoc.paramValue);
            chestPopup.updateAction(ChestAction.NeedleInsertedRight, needleDecompressionRightSidedDoc.paramValue);
        }

        private void pacingChangesFromServer(object sender, EventArgs args)
        {
            // Reads the current pacing value, so the null-args call from setup paints correctly.
            chestPopup.updateAction(ChestAction.Pacing, pacingRunning.paramValue);
        }

        private void CPRChangesFromServer(object sender, EventArgs args)
        {
            chestPopup.updateAction(ChestAction.CPR, compressionsRunning.paramValue);
        }

        /// <summary>
        /// Sets all four neck actions from current values, whichever parameter changed.
        /// </summary>
        private void popup1ChangesFromServer(object sender, EventArgs args)
        {
            neckPopup.updateAction(NeckAction.HeadTilt, headTiltDoc.paramValue);
            neckPopup.updateAction(NeckAction.JawThrust, jawThrustDoc.paramValue);
            neckPopup.updateAction(NeckAction.ManualStab, inlineStabilisationDoc.paramValue);
            neckPopup.updateAction(NeckAction.CervicalCollar, cervicalCollarDoc.paramValue);
        }

        /// <summary>
        /// The menu items are cleared in both branches, and on true a single stop item is rebuilt
        /// each time.
        /// </summary>
        private void cricoidChangesFromServer(object sender, EventArgs args)
        {
            if (!cricoidPressureDoc.paramValue)
            {
                cricoidPopup.show(false);
                cricoidPopup.clearMenuItems();
            }
            else
            {
                // This check always holds in the else branch.
                if (cricoidPressureDoc.paramValue)
                {
                    cricoidPopup.show(true);
                    cricoidPopup.clearMenuItems();
                    cricoidPopup.ChangeHeaderAndImage(Properties.Resources.CricoidString, Properties.Resources.CricoidPressure);
                    // The tag is handled in the length-19 case of popupMenuClick.
                    cricoidPopup.addMenuItem(Properties.Resources.StopString, "StopCricoidPressure", new EventHandler(popupMenuClick));
                }
            }
        }

        /// <summary>
        /// The args are not read; the active tube comes from the manager. That is why
        /// SetupParameters can pass null.
        /// </summary>
        private void intubationChangesFromServer(object sender, IntubationEventArgs e)
        {
            Intubation intub = IntubationManager.get().getActiveTube();

            // At most one of these tubes can be active, so all others are removed on every change.
            // These handlers add and remove only their own tube types.
            if (intub == Intubation.Endotracheal)
            {
                // addTube receives popupMenuClick, so the tube's stop item dispatches its tag
                // there.
                intubationPopUp1.addTube(Intubation.Endotracheal, popupMenuClick);
            }
            else
            {
                intubationPopUp1.removeTube(Intubation.Endotracheal);
            }

            if (intub == Intubation.LMAFastrach)
            {
                intubationPopUp1.addTube(Intubation.LMAFastrach, popupMenuClick);
            }
            else
            {
                intubationPopUp1.removeTube(Intubation.LMAFastrach);
            }

            if (intub == Intubation.LMA)
            {
                intubationPopUp1.addTube(Intubation.LMA, popupMenuClick);
            }
            else
            {
                intubationPopUp1.removeTube(Intubation.LMA);
            }

            if (intub == Intubation.Combitube)
            {
                intubationPopUp1.addTube(Intubation.Combitube, popupMenuClick);
            }
            else
            {
                intubationPopUp1.removeTube(Intubation.Combitube);
            }

            // This relayouts the popup after its tube list has changed size.
            intubationPopUp1.Manikin_Resize(null, null);
        }

        /// <summary>
        /// Unlike the intubation tubes, these six are independent flags, so several entries can
        /// show at once.
        /// </summary>
        private void artificialAirwayChanged(object sender, EventArgs args)
        {
            if (oropharyngealAirwayDoc.paramValue)
            {
                intubationPopUp1.addTube(Intubation.Oropharyngeal, popupMenuClick);
            }
            else
            {
                intubationPopUp1.removeTube(Intubation.Oropharyngeal);
            }

            if (nasopharyngealAirwayDoc.paramValue)
            {
                intubationPopUp1.addTube(Intubation.Nasopharyngeal, popupMenuClick);
            }
            else
            {
                intubationPopUp1.removeTube(Intubation.Nasopharyngeal);
            }

            if (orogastricTubeDoc.paramValue)
            {
                intubationPopUp1.addTube(Intubation.Orogastric, popupMenuClick);
            }
            else
            {
                intubationPopUp1.removeTube(Intubation.Orogastric);
            }

            if (nasogastricTubeDoc.paramValue)
            {
                intubationPopUp1.addTube(Intubation.Nasogastric, popupMenuClick);
            }
            else
            {
                intubationPopUp1.removeTube(Intubation.Nasogastric);
            }

            if (surgicalCricoDoc.paramValue)
            {
                intubationPopUp1.addTube(Intubation.SurgicalCrico, popupMenuClick);
            }
            else
            {
                intubationPopUp1.removeTube(Intubation.SurgicalCrico);
            }

            if (needleCricoDoc.paramValue)
            {
                intubationPopUp1.addTube(Intubation.NeedleCrico, popupMenuClick);
            }
            else
            {
                intubationPopUp1.removeTube(Intubation.NeedleCrico);
            }

            // Relays out the popup after entries have been added or removed.
            intubationPopUp1.Manikin_Resize(null, null);
        }

        /// <summary>
        /// Any value other than 1 does nothing here. The popup is hidden later by the timeout or by
        /// IgnorePopup7.
        /// </summary>
        private void defibChanged(object sender, EventArgs args)
        {
            if(defibStateEnum.paramValue == 1)
            {
                popup7.show(true);
                popup7.clearMenuItems();
                popup7.ChangeHeaderAndImage(Properties.Resources.DefibString, Properties.Resources.Defib);
                // "IgnorePopup7" is handled in the length-12 case of popupMenuClick.
                popup7.addMenuItem(Properties.Resources.IgnoreString, "IgnorePopup7", new EventHandler(popupMenuClick));
                // A handler is added on every rising edge without being removed, so defibTimeout
                // may run once per earlier trigger.
                popup7.OnShowForMillisecondsTimeout += new EventHandler(defibTimeout);
                // The popup hides itself after 10 seconds through defibTimeout.
                popup7.ShowForMilliseconds(10000);
                popup7.Manikin_Resize(this, null);
            }
        }

        /// <summary>
        /// Also called directly from SetupParameters to hide popup7 at connect. It clears the menu
        /// items and relays out the popup as well as hiding it.
        /// </summary>
        private void defibTimeout(object sender, EventArgs args)
        {
                popup7.show(false);
                popup7.clearMenuItems();
                popup7.Manikin_Resize(this, null);
        }

        /// <summary>
        /// On false the popup is only hidden; its old menu item stays until the next show clears
        /// it.
        /// </summary>
        private void popup9ChangesFromServer(object sender, EventArgs args)
        {
            if (!urinaryEventDoc.paramValue)
            {
                popup9.show(false);
            }
            else
            {
                popup9.show(true);
                popup9.clearMenuItems();
                popup9.ChangeHeaderAndImage(Properties.Resources.UrinaryCatheterString, Properties.Resources.UrinaryCatheter);
                // The stop tag is handled in the length-19 case of popupMenuClick.
                popup9.addMenuItem(Properties.Resources.StopUrinaryString, "StopUrinaryCatheter", new EventHandler(popupMenuClick));
            }
        }

        private void popup10ChangesFromServer(object sender, EventArgs args)
        {
            // The popup is visible when any of the three blankets is on.
            bool someItem = blanketDoc.paramValue || warmingBlanketDoc.paramValue || coolingBlanketDoc.paramValue;
            popup10.show(someItem);

            if (someItem)
            {
                // Cleared so that only one remove item exists, and its tag matches the blanket
                // that is shown.
                popup10.clearMenuItems();

                // Only one blanket is shown. If several are on, the plain blanket wins, then
                // cooling, then warming.
                if (blanketDoc.paramValue)
                {
                    popup10.ChangeHeaderAndImage(Properties.Resources.BlanketString, Properties.Resources.Blanket);
                    popup10.addMenuItem(Properties.Resources.StopString, "RemoveBlanket", new EventHandler(popupMenuClick));
                }
                else if (coolingBlanketDoc.paramValue)
                {
                    popup10.ChangeHeaderAndImage(Properties.Resources.CoolingBlanketString, Properties.Resources.CoolingBlanket);
                    popup10.addMenuItem(Properties.Resources.StopString, "RemoveCoolingBlanket", new EventHandler(popupMenuClick));
                }
                else if (warmingBlanketDoc.paramValue)
                {
                    popup10.ChangeHeaderAndImage(Properties.Resources.WarmingBlanketString, Properties.Resources.WarmingBlanket);
                    popup10.addMenuItem(Properties.Resources.StopString, "RemoveWarmingBlanket", new EventHandler(popupMenuClick));
                }
            }
        }

        private void popup11UpperBandageChangesFromServer(object sender, EventArgs args)
        {
            // bleedingLocations above 0x40 marks the lower region. A null-args refresh returns
            // here, so only the lower handler paints. The lower handler uses the opposite test, so
            // an initial refresh paints exactly once.
            if ((args == null) && (bleedingLocations.paramValue > 0x40))
                return; // Or we will get two updates from same event.

            // When none of the four upper flags is on, None is passed to the popup along with the
            // location.
            BandageType emergencyBandageType = BandageType.None;
            // Upper precedence is dressing, then tourniquet, then pliers, then direct pressure.
            // The lower handler checks pliers before tourniquet.
            if (bandageUpperDressingDoc.paramValue)
            {
                emergencyBandageType = BandageType.Dressing;
            }
            else if (bandageUpperTourniquetDoc.paramValue)
            {
                emergencyBandageType = BandageType.Tourniquet;
            }
            else if (bandageUpperPliersDoc.paramValue)
            {
                emergencyBandageType = BandageType.Pliers;
            }
            else if (bandageUpperPressureDoc.paramValue)
            {
                emergencyBandageType = BandageType.DirectPressure;
            }

            // The raw location value is passed on, and the popup interprets it.
            popup11.updateBandage(bleedingLocations.paramValue, emergencyBandageType);
        }

        private void popup11LowerBandageChangesFromServer(object sender, EventArgs args)
        {
            // The boundary value 0x40 counts as upper. At 64 only the upper handler paints on a
            // null-args refresh; at 65 only this lower one does.
            if ((args == null) && (bleedingLocations.paramValue <= 0x40))
                return; // Or we will get two updates from same event.

            BandageType emergencyBandageType = BandageType.None;
            if (bandageLowerDressingDoc.paramValue)
            {
                emergencyBandageType = BandageType.Dressing;
            }
            else if (bandageLowerPliersDoc.paramValue)
            {
                emergencyBandageType = BandageType.Pliers;
            }
            else if (bandageLowerTourniquetDoc.paramValue)
            {
                emergencyBandageType = BandageType.Tourniquet;
            }
            else if (bandageLowerPressureDoc.paramValue)
            {
                emergencyBandageType = BandageType.DirectPressure;
            }

            popup11.updateBandage(bleedingLocations.paramValue, emergencyBandageType);
        }

        /// <summary>
        /// Only SpO2 has an enabled listener. The enabled state is applied to its entry by the tag
        /// "spO2Sensor".
        /// </summary>
        private void sensorEnableChangesFromServer(object sender, EventArgs args)
        {
            sensorAttachedPopup.sensorChangedEnable("spO2Sensor", spO2Sensor.Enabled);
        }

        /// <summary>
        /// Every change rebuilds all seven entries from current values. Each entry's tag is the
        /// name that popupMenuClick checks in its length-9, length-10 or length-5 case.
        /// </summary>
        private void sensorChangesFromServer(object sender, EventArgs args)
        {
            // SpO2 and ICP are ints where any positive value means attached or enabled. The others
            // are booleans.
            if (spO2Sensor.paramValue > 0)
            {
                // Labels are translated each time the entry is added.
                sensorAttachedPopup.addSensor(
                    SapsCommonResources.Translator.gettextTranslate("Pulseox. att.", false),
                    SapsCommonResources.Translator.gettextTranslate("Remove", false),
                    "spO2Sensor", new EventHandler(popupMenuClick));
                // The enabled state is reapplied after adding, because a newly added entry does
                // not carry it.
                sensorAttachedPopup.sensorChangedEnable("spO2Sensor", spO2Sensor.Enabled);
            }
            else
            {
                sensorAttachedPopup.removeSensor("spO2Sensor");
            }

            if (abpSensor.paramValue)
            {
                sensorAttachedPopup.addSensor(
                    SapsCommonResources.Translator.gettextTranslate("ABP att.", false),
                    SapsCommonResources.Translator.gettextTranslate("Remove", false),
                    "abpSensor", new EventHandler(popupMenuClick));
            }
            else
            {
                sensorAttachedPopup.removeSensor("abpSensor");
            }

            if (ecgSensor.paramValue)
            {
                sensorAttachedPopup.addSensor(
                    SapsCommonResources.Translator.gettextTranslate("3-lead att.", false),
                    SapsCommonResources.Translator.gettextTranslate("Remove", false),
                    "ecgSensor", new EventHandler(popupMenuClick));
            }
            else
            {
                sensorAttachedPopup.removeSensor("ecgSensor");
            }

            if (papSensor.paramValue)
            {
                sensorAttachedPopup.addSensor(
                    SapsCommonResources.Translator.gettextTranslate("PAP att.", false),
                    SapsCommonResources.Translator.gettextTranslate("Remove", false),
                    "papSensor", new EventHandler(popupMenuClick));
            }
            else
            {
                sensorAttachedPopup.removeSensor("papSensor");
            }

            if (co2Sensor.paramValue)
            {
                sensorAttachedPopup.addSensor(
                    SapsCommonResources.Translator.gettextTranslate("Capnogr. att.", false),
                    SapsCommonResources.Translator.gettextTranslate("Remove", false),
                    "co2Sensor", new EventHandler(popupMenuClick));
            }
            else
            {
                sensorAttachedPopup.removeSensor("co2Sensor");
            }

            if (cvpSensor.paramValue)
            {
                sensorAttachedPopup.addSensor(
                    SapsCommonResources.Translator.gettextTranslate("CVP att.", false),
                    SapsCommonResources.Translator.gettextTranslate("Remove", false),
                    "cvpSensor", new EventHandler(popupMenuClick));
            }
            else
            {
                sensorAttachedPopup.removeSensor("cvpSensor");
            }

            if (icpOn.paramValue > 0)
            {
                sensorAttachedPopup.addSensor(
                    SapsCommonResources.Translator.gettextTranslate("ICP enabled", false),
                    SapsCommonResources.Translator.gettextTranslate("Remove", false),
                    "icpOn", new EventHandler(popupMenuClick));
            }
            else
            {
                sensorAttachedPopup.removeSensor("icpOn");
            }

            // Relays out the popup after its entry list has changed.
            sensorAttachedPopup.Manikin_Resize(null, null);
        }

        /// <summary>
        /// Opens the general actions menu from the button.
        /// </summary>
        private void OtherEventsButton_Click(object sender, EventArgs e)
        {
            // The menu opens at the top-right corner of the button, in screen coordinates.
            manikinEventMenu1.showGeneralActionsMenu(OtherEventsButton.PointToScreen(new Point(OtherEventsButton.Bounds.Width, 0)));
        }

        /// <summary>
        /// The base layout runs first, then visible popups are resized, then their tops are
        /// rescaled.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            // This runs only when this control itself becomes visible. Popups that were visible
            // while it was hidden are resized then.
            if ((e.AffectedControl is ManikinEventRegistration) && (e.AffectedProperty == "Visible")) // The control should be displayed (first or again) now.
            {
                foreach (Control co in ManikinEventPanel.Controls)
                {
                    if (((co is ResizablePopUp)) && (co.Visible))
                    {
                        ((ResizablePopUp)co).Manikin_Resize(null, null);
                    }
                }
            }

            // Before the constructor finishes, Tags do not yet hold the original tops and
            // initialSize is unset, so rescaling is skipped.
            if (initializationFinished)
                adjustPopupPositions();
        }

        /// <summary>
        /// Runs once, from the constructor, while the control is at its design size.
        /// </summary>
        private void recordInitialPopupPositions()
        {
            foreach (Control c in ManikinEventPanel.Controls)
            {
                if (c is ResizablePopUp)
                {
                    // Tag is used to store the popup's top at design size. adjustPopupPositions
                    // casts it back to int, so no other code may put anything else in these Tags.
                    c.Tag = c.Top;
                }
            }
        }

        private void adjustPopupPositions()
        {
            Size currSize = this.Size;
            // The scaling is vertical only. A height of 600 against a design height of 400 gives
            // 1.5, so a top of 100 moves to 150. A zero design height would make the factor
            // infinite.
            double scaleFactor = (double)currSize.Height / (double)initialSize.Height;

            foreach (Control c in ManikinEventPanel.Controls)
            {
                if (c is ResizablePopUp)
                {
                    // The product is truncated by the int cast: a top of 101 at factor 1.5 gives
                    // 151.5 and becomes 151. The stored design top is used each time, so repeated
                    // resizes do not add up rounding.
                    c.Top = (int)((int)c.Tag * scaleFactor);
                }
            }
        }

        /// <summary>
        /// Needed to reset the control.
        /// </summary>
        public void ResetControl()
        {
            // Only the search text is cleared. The action list and the popups are left as they
            // are.
            actionSearch.ClearText();
        }

        protected override void OnPausedChanged(bool paused)
        {
            base.OnPausedChanged(paused);
            // The pause state is passed on so the menu can react to it as well.
            manikinEventMenu1.OnPausedChanged(paused);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container disposes imageList1 and toolTip1, which were created with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManikinEventRegistration));
            this.ManikinEventPanel = new System.Windows.Forms.Panel();
            this.popup7 = new ElteNo.ResizablePopUp();
            this.chestPopup = new ElteNo.ChestPopUp();
            this.rfidPopup = new ElteNo.RfidDrugPopup();
            this.ventDetectedPopup = new ElteNo.VentilationsPopup();
            this.ivPopUpExpandable = new ElteNo.IVPopUpExpandable();
            this.maskPopUp = new ElteNo.MaskPopUp();
            this.dermalPopUp = new ElteNo.DermalPopUp();
            this.intubationPopUp1 = new ElteNo.IntubationPopUp();
            this.sensorAttachedPopup = new ElteNo.SensorAttachedPopup();
            this.unknownRfidPopUp = new ElteNo.UnknownRfidPopUp();
            this.popup6 = new ElteNo.RFIDDetectedPopUp();
            this.neckPopup = new ElteNo.NeckPopUp();
            this.popup10 = new ElteNo.ResizablePopUp();
            this.popup9 = new ElteNo.ResizablePopUp();
            this.popup11 = new ElteNo.BandagePopup();
            this.cricoidPopup = new ElteNo.ResizablePopUp();
            this.manikinEventMenu1 = new ElteNo.ManikinEventMenu();
            this.pauseLabel = new ElteNo.PauseLabel();
            this.GeneralActionsPanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.actionSearch = new ElteNo.ActionSearchBox();
            this.ActionSearchLbt = new System.Windows.Forms.Label();
            this.OtherEventsButton = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.topExtensionPanel.SuspendLayout();
            this.ManikinEventPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popup7.MainCurvedPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chestPopup.MainCurvedPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rfidPopup.MainCurvedPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ventDetectedPopup.MainCurvedPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ivPopUpExpandable.MainCurvedPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maskPopUp.MainCurvedPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dermalPopUp.MainCurvedPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.intubationPopUp1.MainCurvedPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sensorAttachedPopup.MainCurvedPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unknownRfidPopUp.MainCurvedPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popup6.MainCurvedPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.neckPopup.MainCurvedPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popup10.MainCurvedPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popup9.MainCurvedPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popup11.MainCurvedPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cricoidPopup.MainCurvedPanel)).BeginInit();
            this.GeneralActionsPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // topExtensionPanel
            // 
            this.topExtensionPanel.Controls.Add(this.GeneralActionsPanel);
            this.topExtensionPanel.Controls.Add(this.ManikinEventPanel);
            resources.ApplyResources(this.topExtensionPanel, "topExtensionPanel");
            // 
            // ManikinEventPanel
            // 
            resources.ApplyResources(this.ManikinEventPanel, "ManikinEventPanel");
            this.ManikinEventPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.ManikinEventPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ManikinEventPanel.Controls.Add(this.popup7);
            this.ManikinEventPanel.Controls.Add(this.chestPopup);
            this.ManikinEventPanel.Controls.Add(this.rfidPopup);
            this.ManikinEventPanel.Controls.Add(this.ventDetectedPopup);
            this.ManikinEventPanel.Controls.Add(this.ivPopUpExpandable);
            this.ManikinEventPanel.Controls.Add(this.maskPopUp);
            this.ManikinEventPanel.Controls.Add(this.dermalPopUp);
            this.ManikinEventPanel.Controls.Add(this.intubationPopUp1);
            this.ManikinEventPanel.Controls.Add(this.sensorAttachedPopup);
            this.ManikinEventPanel.Controls.Add(this.unknownRfidPopUp);
            this.ManikinEventPanel.Controls.Add(this.popup6);
            this.ManikinEventPanel.Controls.Add(this.neckPopup);
            this.ManikinEventPanel.Controls.Add(this.popup10);
            this.ManikinEventPanel.Controls.Add(this.popup9);
            this.ManikinEventPanel.Controls.Add(this.popup11);
            this.ManikinEventPanel.Controls.Add(this.cricoidPopup);
            this.ManikinEventPanel.Controls.Add(this.manikinEventMenu1);
            this.ManikinEventPanel.Controls.Add(this.pauseLabel);
            this.ManikinEventPanel.Name = "ManikinEventPanel";
            // 
            // popup7
            // 
            resources.ApplyResources(this.popup7, "popup7");
            this.popup7.BackColor = System.Drawing.Color.Transparent;
            this.popup7.ChangeFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(199)))), ((int)(((byte)(64)))));
            this.popup7.ChangeForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(141)))), ((int)(((byte)(0)))));
            this.popup7.DisabledFillColor = System.Drawing.Color.White;
            this.popup7.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.popup7.HeaderString = "defibrillation";
            this.popup7.Icon = null;
            // 
            // popup7.MainCurvedPanel
            // 
            this.popup7.MainCurvedPanel.AddToFormRegion = true;
            this.popup7.MainCurvedPanel.BackColor = System.Drawing.Color.Transparent;
            this.popup7.MainCurvedPanel.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("resource.BackgroundImageLayout")));
            this.popup7.MainCurvedPanel.BottomMargin = 6;
            this.popup7.MainCurvedPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resource.Dock")));
            this.popup7.MainCurvedPanel.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.popup7.MainCurvedPanel.FillTransparency = 1;
            this.popup7.MainCurvedPanel.ForeColor = System.Drawing.Color.Gold;
            this.popup7.MainCurvedPanel.LeftMargin = 6;
            this.popup7.MainCurvedPanel.Location = ((System.Drawing.Point)(resources.GetObject("resource.Location")));
            this.popup7.MainCurvedPanel.LowerLeftCornerRadius = 10;
            this.popup7.MainCurvedPanel.LowerRightCornerRadius = 10;
            this.popup7.MainCurvedPanel.Name = "mainCurvedPanel";
            this.popup7.MainCurvedPanel.RightMargin = 6;
            this.popup7.MainCurvedPanel.SideArrowOffset = 0;
            this.popup7.MainCurvedPanel.SideArrowSize = 10;
            this.popup7.MainCurvedPanel.SideArrowWidth = 15;
            this.popup7.MainCurvedPanel.Size = ((System.Drawing.Size)(resources.GetObject("resource.Size")));
            this.popup7.MainCurvedPanel.TabIndex = ((int)(resources.GetObject("resource.TabIndex")));
            this.popup7.MainCurvedPanel.Text = resources.GetString("resource.Text");
            this.popup7.MainCurvedPanel.TopMargin = 6;
            this.popup7.MainCurvedPanel.UpperLeftCornerRadius = 10;
            this.popup7.MainCurvedPanel.UpperLeftCornerType = Microsoft.Samples.CornerTypes.Softened;
            this.popup7.MainCurvedPanel.UpperRightCornerRadius = 10;
            this.popup7.Name = "popup7";
            this.popup7.NoChangeFillColor = System.Drawing.Color.White;
            this.popup7.NoChangeForeColor = System.Drawing.Color.Black;
            this.popup7.ShowImage = true;
            // 
            // chestPopup
            // 
            resources.ApplyResources(this.chestPopup, "chestPopup");
            this.chestPopup.BackColor = System.Drawing.Color.Transparent;
            this.chestPopup.ChangeFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(199)))), ((int)(((byte)(64)))));
            this.chestPopup.ChangeForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(141)))), ((int)(((byte)(0)))));
            this.chestPopup.DisabledFillColor = System.Drawing.Color.White;
            this.chestPopup.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.chestPopup.HeaderString = "Chest popup";
            this.chestPopup.Icon = null;
            // 
            // chestPopup.MainCurvedPanel
            // 
            this.chestPopup.MainCurvedPanel.AddToFormRegion = true;
            this.chestPopup.MainCurvedPanel.BackColor = System.Drawing.Color.Transparent;
            this.chestPopup.MainCurvedPanel.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("resource.BackgroundImageLayout1")));
            this.chestPopup.MainCurvedPanel.BottomMargin = 6;
            this.chestPopup.MainCurvedPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resource.Dock1")));
            this.chestPopup.MainCurvedPanel.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.chestPopup.MainCurvedPanel.FillTransparency = 1;
            this.chestPopup.MainCurvedPanel.ForeColor = System.Drawing.Color.Gold;
            this.chestPopup.MainCurvedPanel.LeftMargin = 6;
            this.chestPopup.MainCurvedPanel.Location = ((System.Drawing.Point)(resources.GetObject("resource.Location1")));
            this.chestPopup.MainCurvedPanel.LowerLeftCornerRadius = 10;
            this.chestPopup.MainCurvedPanel.LowerRightCornerRadius = 10;
            this.chestPopup.MainCurvedPanel.Name = "mainCurvedPanel";
            this.chestPopup.MainCurvedPanel.RightMargin = 6;
            this.chestPopup.MainCurvedPanel.SideArrowOffset = 15;
            this.chestPopup.MainCurvedPanel.SideArrowSize = 20;
            this.chestPopup.MainCurvedPanel.SideArrowWidth = 15;
            this.chestPopup.MainCurvedPanel.Size = ((System.Drawing.Size)(resources.GetObject("resource.Size1")));
            this.chestPopup.MainCurvedPanel.TabIndex = ((int)(resources.GetObject("resource.TabIndex1")));
            this.chestPopup.MainCurvedPanel.Text = resources.GetString("resource.Text1");
            this.chestPopup.MainCurvedPanel.TopMargin = 6;
            this.chestPopup.MainCurvedPanel.UpperLeftCornerRadius = 10;
            this.chestPopup.MainCurvedPanel.UpperLeftCornerType = Microsoft.Samples.CornerTypes.Softened;
            this.chestPopup.MainCurvedPanel.UpperRightCornerRadius = 10;
            this.chestPopup.Name = "chestPopup";
            this.chestPopup.NoChangeFillColor = System.Drawing.Color.White;
            this.chestPopup.NoChangeForeColor = System.Drawing.Color.Black;
            this.chestPopup.ShowImage = true;
            // 
            // rfidPopup
            // 
            resources.ApplyResources(this.rfidPopup, "rfidPopup");
            this.rfidPopup.BackColor = System.Drawing.Color.Transparent;
            this.rfidPopup.ChangeFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(199)))), ((int)(((byte)(64)))));
            this.rfidPopup.ChangeForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(141)))), ((int)(((byte)(0)))));
            this.rfidPopup.DisabledFillColor = System.Drawing.Color.White;
            this.rfidPopup.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.rfidPopup.HeaderString = "Drug detected in manikin:";
            this.rfidPopup.Icon = null;
            // 
            // rfidPopup.MainCurvedPanel
            // 
            this.rfidPopup.MainCurvedPanel.AddToFormRegion = true;
            this.rfidPopup.MainCurvedPanel.BackColor = System.Drawing.Color.Transparent;
            this.rfidPopup.MainCurvedPanel.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("resource.BackgroundImageLayout2")));
            this.rfidPopup.MainCurvedPanel.BottomMargin = 6;
            this.rfidPopup.MainCurvedPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resource.Dock2")));
            this.rfidPopup.MainCurvedPanel.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.rfidPopup.MainCurvedPanel.FillTransparency = 1;
            this.rfidPopup.MainCurvedPanel.ForeColor = System.Drawing.Color.Gold;
            this.rfidPopup.MainCurvedPanel.LeftMargin = 6;
            this.rfidPopup.MainCurvedPanel.Location = ((System.Drawing.Point)(resources.GetObject("resource.Location2")));
            this.rfidPopup.MainCurvedPanel.LowerLeftCornerRadius = 10;
            this.rfidPopup.MainCurvedPanel.LowerLeftCornerType = Microsoft.Samples.CornerTypes.Sided;
            this.rfidPopup.MainCurvedPanel.LowerRightCornerRadius = 10;
            this.rfidPopup.MainCurvedPanel.Name = "mainCurvedPanel";
            this.rfidPopup.MainCurvedPanel.RightMargin = 6;
            this.rfidPopup.MainCurvedPanel.SideArrowOffset = -110;
            this.rfidPopup.MainCurvedPanel.SideArrowSize = 20;
            this.rfidPopup.MainCurvedPanel.SideArrowWidth = 15;
            this.rfidPopup.MainCurvedPanel.Size = ((System.Drawing.Size)(resources.GetObject("resource.Size2")));
            this.rfidPopup.MainCurvedPanel.TabIndex = ((int)(resources.GetObject("resource.TabIndex2")));
            this.rfidPopup.MainCurvedPanel.Text = resources.GetString("resource.Text2");
            this.rfidPopup.MainCurvedPanel.TopMargin = 6;
            this.rfidPopup.MainCurvedPanel.UpperLeftCornerRadius = 10;
            this.rfidPopup.MainCurvedPanel.UpperRightCornerRadius = 10;
            this.rfidPopup.Name = "rfidPopup";
            this.rfidPopup.NoChangeFillColor = System.Drawing.Color.White;
            this.rfidPopup.NoChangeForeColor = System.Drawing.Color.Black;
            this.rfidPopup.ShowImage = true;
            // 
            // ventDetectedPopup
            // 
            resources.ApplyResources(this.ventDetectedPopup, "ventDetectedPopup");
            this.ventDetectedPopup.BackColor = System.Drawing.Color.Transparent;
            this.ventDetectedPopup.ChangeFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(199)))), ((int)(((byte)(64)))));
            this.ventDetectedPopup.ChangeForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(141)))), ((int)(((byte)(0)))));
            this.ventDetectedPopup.DisabledFillColor = System.Drawing.Color.White;
            this.ventDetectedPopup.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.ventDetectedPopup.HeaderString = "ventilations detected";
            this.ventDetectedPopup.Icon = null;
            // 
            // ventDetectedPopup.MainCurvedPanel
            // 
            this.ventDetectedPopup.MainCurvedPanel.AddToFormRegion = true;
            this.ventDetectedPopup.MainCurvedPanel.BackColor = System.Drawing.Color.Transparent;
            this.ventDetectedPopup.MainCurvedPanel.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("resource.BackgroundImageLayout3")));
            this.ventDetectedPopup.MainCurvedPanel.BottomMargin = 6;
            this.ventDetectedPopup.MainCurvedPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resource.Dock3")));
            this.ventDetectedPopup.MainCurvedPanel.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ventDetectedPopup.MainCurvedPanel.FillTransparency = 1;
            this.ventDetectedPopup.MainCurvedPanel.ForeColor = System.Drawing.Color.Gold;
            this.ventDetectedPopup.MainCurvedPanel.LeftMargin = 6;
            this.ventDetectedPopup.MainCurvedPanel.Location = ((System.Drawing.Point)(resources.GetObject("resource.Location3")));
            this.ventDetectedPopup.MainCurvedPanel.LowerLeftCornerRadius = 10;
            this.ventDetectedPopup.MainCurvedPanel.LowerRightCornerRadius = 10;
            this.ventDetectedPopup.MainCurvedPanel.Name = "mainCurvedPanel";
            this.ventDetectedPopup.MainCurvedPanel.RightMargin = 6;
            this.ventDetectedPopup.MainCurvedPanel.SideArrowOffset = -65;
            this.ventDetectedPopup.MainCurvedPanel.SideArrowSize = 20;
            this.ventDetectedPopup.MainCurvedPanel.SideArrowWidth = 15;
            this.ventDetectedPopup.MainCurvedPanel.Size = ((System.Drawing.Size)(resources.GetObject("resource.Size3")));
            this.ventDetectedPopup.MainCurvedPanel.TabIndex = ((int)(resources.GetObject("resource.TabIndex3")));
            this.ventDetectedPopup.MainCurvedPanel.Text = resources.GetString("resource.Text3");
            this.ventDetectedPopup.MainCurvedPanel.TopMargin = 6;
            this.ventDetectedPopup.MainCurvedPanel.UpperLeftCornerRadius = 10;
            this.ventDetectedPopup.MainCurvedPanel.UpperRightCornerRadius = 10;
            this.ventDetectedPopup.MainCurvedPanel.UpperRightCornerType = Microsoft.Samples.CornerTypes.Sided;
            this.ventDetectedPopup.Name = "ventDetectedPopup";
            this.ventDetectedPopup.NoChangeFillColor = System.Drawing.Color.White;
            this.ventDetectedPopup.NoChangeForeColor = System.Drawing.Color.Black;
            this.ventDetectedPopup.ShowImage = true;
            // 
            // ivPopUpExpandable
            // 
            resources.ApplyResources(this.ivPopUpExpandable, "ivPopUpExpandable");
            this.ivPopUpExpandable.BackColor = System.Drawing.Color.Transparent;
            this.ivPopUpExpandable.ChangeFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(199)))), ((int)(((byte)(64)))));
            this.ivPopUpExpandable.ChangeForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(141)))), ((int)(((byte)(0)))));
            this.ivPopUpExpandable.DisabledFillColor = System.Drawing.Color.White;
            this.ivPopUpExpandable.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.ivPopUpExpandable.HeaderString = "ivPopUpExpandable";
            this.ivPopUpExpandable.Icon = ((System.Drawing.Image)(resources.GetObject("ivPopUpExpandable.Icon")));
            // 
            // ivPopUpExpandable.MainCurvedPanel
            // 
            this.ivPopUpExpandable.MainCurvedPanel.AddToFormRegion = true;
            this.ivPopUpExpandable.MainCurvedPanel.BackColor = System.Drawing.Color.Transparent;
            this.ivPopUpExpandable.MainCurvedPanel.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("resource.BackgroundImageLayout4")));
            this.ivPopUpExpandable.MainCurvedPanel.BottomMargin = 6;
            this.ivPopUpExpandable.MainCurvedPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resource.Dock4")));
            this.ivPopUpExpandable.MainCurvedPanel.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ivPopUpExpandable.MainCurvedPanel.FillTransparency = 1;
            this.ivPopUpExpandable.MainCurvedPanel.ForeColor = System.Drawing.Color.Gold;
            this.ivPopUpExpandable.MainCurvedPanel.LeftMargin = 6;
            this.ivPopUpExpandable.MainCurvedPanel.Location = ((System.Drawing.Point)(resources.GetObject("resource.Location4")));
            this.ivPopUpExpandable.MainCurvedPanel.LowerLeftCornerRadius = 10;
            this.ivPopUpExpandable.MainCurvedPanel.LowerRightCornerRadius = 10;
            this.ivPopUpExpandable.MainCurvedPanel.LowerRightCornerType = Microsoft.Samples.CornerTypes.Sided;
            this.ivPopUpExpandable.MainCurvedPanel.Name = "mainCurvedPanel";
            this.ivPopUpExpandable.MainCurvedPanel.RightMargin = 6;
            this.ivPopUpExpandable.MainCurvedPanel.SideArrowOffset = -10;
            this.ivPopUpExpandable.MainCurvedPanel.SideArrowSize = 20;
            this.ivPopUpExpandable.MainCurvedPanel.SideArrowWidth = 15;
            this.ivPopUpExpandable.MainCurvedPanel.Size = ((System.Drawing.Size)(resources.GetObject("resource.Size4")));
            this.ivPopUpExpandable.MainCurvedPanel.TabIndex = ((int)(resources.GetObject("resource.TabIndex4")));
            this.ivPopUpExpandable.MainCurvedPanel.Text = resources.GetString("resource.Text4");
            this.ivPopUpExpandable.MainCurvedPanel.TopMargin = 6;
            this.ivPopUpExpandable.MainCurvedPanel.UpperLeftCornerRadius = 10;
            this.ivPopUpExpandable.MainCurvedPanel.UpperRightCornerRadius = 10;
            this.ivPopUpExpandable.Name = "ivPopUpExpandable";
            this.ivPopUpExpandable.NoChangeFillColor = System.Drawing.Color.White;
            this.ivPopUpExpandable.NoChangeForeColor = System.Drawing.Color.Black;
            this.ivPopUpExpandable.ShowImage = true;
            // 
            // maskPopUp
            // 
            resources.ApplyResources(this.maskPopUp, "maskPopUp");
            this.maskPopUp.BackColor = System.Drawing.Color.Transparent;
            this.maskPopUp.ChangeFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(199)))), ((int)(((byte)(64)))));
            this.maskPopUp.ChangeForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(141)))), ((int)(((byte)(0)))));
            this.maskPopUp.DisabledFillColor = System.Drawing.Color.White;
            this.maskPopUp.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.maskPopUp.HeaderString = "maskPopUp";
            this.maskPopUp.Icon = null;
            // 
            // maskPopUp.MainCurvedPanel
            // 
            this.maskPopUp.MainCurvedPanel.AddToFormRegion = true;
            this.maskPopUp.MainCurvedPanel.BackColor = System.Drawing.Color.Transparent;
            this.maskPopUp.MainCurvedPanel.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("resource.BackgroundImageLayout5")));
            this.maskPopUp.MainCurvedPanel.BottomMargin = 6;
            this.maskPopUp.MainCurvedPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resource.Dock5")));
            this.maskPopUp.MainCurvedPanel.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.maskPopUp.MainCurvedPanel.FillTransparency = 1;
            this.maskPopUp.MainCurvedPanel.ForeColor = System.Drawing.Color.Gold;
            this.maskPopUp.MainCurvedPanel.LeftMargin = 6;
            this.maskPopUp.MainCurvedPanel.Location = ((System.Drawing.Point)(resources.GetObject("resource.Location5")));
            this.maskPopUp.MainCurvedPanel.LowerLeftCornerRadius = 10;
            this.maskPopUp.MainCurvedPanel.LowerRightCornerRadius = 10;
            this.maskPopUp.MainCurvedPanel.Name = "mainCurvedPanel";
            this.maskPopUp.MainCurvedPanel.RightMargin = 6;
            this.maskPopUp.MainCurvedPanel.SideArrowOffset = 45;
            this.maskPopUp.MainCurvedPanel.SideArrowSize = 20;
            this.maskPopUp.MainCurvedPanel.SideArrowWidth = 15;
            this.maskPopUp.MainCurvedPanel.Size = ((System.Drawing.Size)(resources.GetObject("resource.Size5")));
            this.maskPopUp.MainCurvedPanel.TabIndex = ((int)(resources.GetObject("resource.TabIndex5")));
            this.maskPopUp.MainCurvedPanel.Text = resources.GetString("resource.Text5");
            this.maskPopUp.MainCurvedPanel.TopMargin = 6;
            this.maskPopUp.MainCurvedPanel.UpperLeftCornerRadius = 10;
            this.maskPopUp.MainCurvedPanel.UpperLeftCornerType = Microsoft.Samples.CornerTypes.Sided;
            this.maskPopUp.MainCurvedPanel.UpperRightCornerRadius = 10;
            this.maskPopUp.Name = "maskPopUp";
            this.maskPopUp.NoChangeFillColor = System.Drawing.Color.White;
            this.maskPopUp.NoChangeForeColor = System.Drawing.Color.Black;
            this.maskPopUp.ShowImage = true;
            // 
            // dermalPopUp
            // 
            resources.ApplyResources(this.dermalPopUp, "dermalPopUp");
            this.dermalPopUp.BackColor = System.Drawing.Color.Transparent;
            this.dermalPopUp.ChangeFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(199)))), ((int)(((byte)(64)))));
            this.dermalPopUp.ChangeForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(141)))), ((int)(((byte)(0)))));
            this.dermalPopUp.DisabledFillColor = System.Drawing.Color.White;
            this.dermalPopUp.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.dermalPopUp.HeaderString = "dermal";
            this.dermalPopUp.Icon = null;
            // 
            // dermalPopUp.MainCurvedPanel
            // 
            this.dermalPopUp.MainCurvedPanel.AddToFormRegion = true;
            this.dermalPopUp.MainCurvedPanel.BackColor = System.Drawing.Color.Transparent;
            this.dermalPopUp.MainCurvedPanel.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("resource.BackgroundImageLayout6")));
            this.dermalPopUp.MainCurvedPanel.BottomMargin = 6;
            this.dermalPopUp.MainCurvedPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resource.Dock6")));
            this.dermalPopUp.MainCurvedPanel.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dermalPopUp.MainCurvedPanel.FillTransparency = 1;
            this.dermalPopUp.MainCurvedPanel.ForeColor = System.Drawing.Color.Gold;
            this.dermalPopUp.MainCurvedPanel.LeftMargin = 6;
            this.dermalPopUp.MainCurvedPanel.Location = ((System.Drawing.Point)(resources.GetObject("resource.Location6")));
            this.dermalPopUp.MainCurvedPanel.LowerLeftCornerRadius = 10;
            this.dermalPopUp.MainCurvedPanel.LowerRightCornerRadius = 10;
            this.dermalPopUp.MainCurvedPanel.LowerRightCornerType = Microsoft.Samples.CornerTypes.Sided;
            this.dermalPopUp.MainCurvedPanel.Name = "mainCurvedPanel";
            this.dermalPopUp.MainCurvedPanel.RightMargin = 6;
            this.dermalPopUp.MainCurvedPanel.ShowFormBehaviorGlyph = false;
            this.dermalPopUp.MainCurvedPanel.SideArrowOffset = 20;
            this.dermalPopUp.MainCurvedPanel.SideArrowSize = 20;
            this.dermalPopUp.MainCurvedPanel.SideArrowWidth = 15;
            this.dermalPopUp.MainCurvedPanel.Size = ((System.Drawing.Size)(resources.GetObject("resource.Size6")));
            this.dermalPopUp.MainCurvedPanel.TabIndex = ((int)(resources.GetObject("resource.TabIndex6")));
            this.dermalPopUp.MainCurvedPanel.Text = resources.GetString("resource.Text6");
            this.dermalPopUp.MainCurvedPanel.TopMargin = 6;
            this.dermalPopUp.MainCurvedPanel.UpperLeftCornerRadius = 10;
            this.dermalPopUp.MainCurvedPanel.UpperRightCornerRadius = 10;
            this.dermalPopUp.Name = "dermalPopUp";
            this.dermalPopUp.NoChangeFillColor = System.Drawing.Color.White;
            this.dermalPopUp.NoChangeForeColor = System.Drawing.Color.Black;
            this.dermalPopUp.ShowImage = true;
            // 
            // intubationPopUp1
            // 
            resources.ApplyResources(this.intubationPopUp1, "intubationPopUp1");
            this.intubationPopUp1.BackColor = System.Drawing.Color.Transparent;
            this.intubationPopUp1.ChangeFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(199)))), ((int)(((byte)(64)))));
            this.intubationPopUp1.ChangeForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(141)))), ((int)(((byte)(0)))));
            this.intubationPopUp1.DisabledFillColor = System.Drawing.Color.White;
            this.intubationPopUp1.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.intubationPopUp1.HeaderString = "Intubation";
            this.intubationPopUp1.Icon = null;
            // 
            // intubationPopUp1.MainCurvedPanel
            // 
            this.intubationPopUp1.MainCurvedPanel.AddToFormRegion = true;
            this.intubationPopUp1.MainCurvedPanel.BackColor = System.Drawing.Color.Transparent;
            this.intubationPopUp1.MainCurvedPanel.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("resource.BackgroundImageLayout7")));
            this.intubationPopUp1.MainCurvedPanel.BottomMargin = 6;
            this.intubationPopUp1.MainCurvedPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resource.Dock7")));
            this.intubationPopUp1.MainCurvedPanel.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.intubationPopUp1.MainCurvedPanel.FillTransparency = 1;
            this.intubationPopUp1.MainCurvedPanel.ForeColor = System.Drawing.Color.Gold;
            this.intubationPopUp1.MainCurvedPanel.LeftMargin = 6;
            this.intubationPopUp1.MainCurvedPanel.Location = ((System.Drawing.Point)(resources.GetObject("resource.Location7")));
            this.intubationPopUp1.MainCurvedPanel.LowerLeftCornerRadius = 10;
            this.intubationPopUp1.MainCurvedPanel.LowerLeftCornerType = Microsoft.Samples.CornerTypes.Softened;
            this.intubationPopUp1.MainCurvedPanel.LowerRightCornerRadius = 10;
            this.intubationPopUp1.MainCurvedPanel.Name = "mainCurvedPanel";
            this.intubationPopUp1.MainCurvedPanel.RightMargin = 6;
            this.intubationPopUp1.MainCurvedPanel.SideArrowOffset = 50;
            this.intubationPopUp1.MainCurvedPanel.SideArrowSize = 20;
            this.intubationPopUp1.MainCurvedPanel.SideArrowWidth = 15;
            this.intubationPopUp1.MainCurvedPanel.Size = ((System.Drawing.Size)(resources.GetObject("resource.Size7")));
            this.intubationPopUp1.MainCurvedPanel.TabIndex = ((int)(resources.GetObject("resource.TabIndex7")));
            this.intubationPopUp1.MainCurvedPanel.Text = resources.GetString("resource.Text7");
            this.intubationPopUp1.MainCurvedPanel.TopMargin = 6;
            this.intubationPopUp1.MainCurvedPanel.UpperLeftCornerRadius = 10;
            this.intubationPopUp1.MainCurvedPanel.UpperRightCornerRadius = 10;
            this.intubationPopUp1.Name = "intubationPopUp1";
            this.intubationPopUp1.NoChangeFillColor = System.Drawing.Color.White;
            this.intubationPopUp1.NoChangeForeColor = System.Drawing.Color.Black;
            this.intubationPopUp1.ShowImage = true;
            // 
            // sensorAttachedPopup
            // 
            resources.ApplyResources(this.sensorAttachedPopup, "sensorAttachedPopup");
            this.sensorAttachedPopup.BackColor = System.Drawing.Color.Transparent;
            this.sensorAttachedPopup.ChangeFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(199)))), ((int)(((byte)(64)))));
            this.sensorAttachedPopup.ChangeForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(141)))), ((int)(((byte)(0)))));
            this.sensorAttachedPopup.DisabledFillColor = System.Drawing.Color.White;
            this.sensorAttachedPopup.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.sensorAttachedPopup.HeaderString = "sensor attached";
            this.sensorAttachedPopup.Icon = null;
            // 
            // sensorAttachedPopup.MainCurvedPanel
            // 
            this.sensorAttachedPopup.MainCurvedPanel.AddToFormRegion = true;
            this.sensorAttachedPopup.MainCurvedPanel.BackColor = System.Drawing.Color.Transparent;
            this.sensorAttachedPopup.MainCurvedPanel.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("resource.BackgroundImageLayout8")));
            this.sensorAttachedPopup.MainCurvedPanel.BottomMargin = 6;
            this.sensorAttachedPopup.MainCurvedPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resource.Dock8")));
            this.sensorAttachedPopup.MainCurvedPanel.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.sensorAttachedPopup.MainCurvedPanel.FillTransparency = 1;
            this.sensorAttachedPopup.MainCurvedPanel.ForeColor = System.Drawing.Color.Gold;
            this.sensorAttachedPopup.MainCurvedPanel.LeftMargin = 6;
            this.sensorAttachedPopup.MainCurvedPanel.Location = ((System.Drawing.Point)(resources.GetObject("resource.Location8")));
            this.sensorAttachedPopup.MainCurvedPanel.LowerLeftCornerRadius = 10;
            this.sensorAttachedPopup.MainCurvedPanel.LowerRightCornerRadius = 10;
            this.sensorAttachedPopup.MainCurvedPanel.Name = "mainCurvedPanel";
            this.sensorAttachedPopup.MainCurvedPanel.RightMargin = 6;
            this.sensorAttachedPopup.MainCurvedPanel.SideArrowOffset = 50;
            this.sensorAttachedPopup.MainCurvedPanel.SideArrowSize = 20;
            this.sensorAttachedPopup.MainCurvedPanel.SideArrowWidth = 15;
            this.sensorAttachedPopup.MainCurvedPanel.Size = ((System.Drawing.Size)(resources.GetObject("resource.Size8")));
            this.sensorAttachedPopup.MainCurvedPanel.TabIndex = ((int)(resources.GetObject("resource.TabIndex8")));
            this.sensorAttachedPopup.MainCurvedPanel.Text = resources.GetString("resource.Text8");
            this.sensorAttachedPopup.MainCurvedPanel.TopMargin = 6;
            this.sensorAttachedPopup.MainCurvedPanel.UpperLeftCornerRadius = 10;
            this.sensorAttachedPopup.MainCurvedPanel.UpperRightCornerRadius = 10;
            this.sensorAttachedPopup.MainCurvedPanel.UpperRightCornerType = Microsoft.Samples.CornerTypes.Softened;
            this.sensorAttachedPopup.Name = "sensorAttachedPopup";
            this.sensorAttachedPopup.NoChangeFillColor = System.Drawing.Color.White;
            this.sensorAttachedPopup.NoChangeForeColor = System.Drawing.Color.Black;
            this.sensorAttachedPopup.ShowImage = true;
            // 
            // unknownRfidPopUp
            // 
            resources.ApplyResources(this.unknownRfidPopUp, "unknownRfidPopUp");
            this.unknownRfidPopUp.BackColor = System.Drawing.Color.Transparent;
            this.unknownRfidPopUp.ChangeFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(199)))), ((int)(((byte)(64)))));
            this.unknownRfidPopUp.ChangeForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(141)))), ((int)(((byte)(0)))));
            this.unknownRfidPopUp.DisabledFillColor = System.Drawing.Color.White;
            this.unknownRfidPopUp.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.unknownRfidPopUp.HeaderString = "unknownRfidPopUp";
            this.unknownRfidPopUp.Icon = null;
            // 
            // unknownRfidPopUp.MainCurvedPanel
            // 
            this.unknownRfidPopUp.MainCurvedPanel.AddToFormRegion = true;
            this.unknownRfidPopUp.MainCurvedPanel.BackColor = System.Drawing.Color.Transparent;
            this.unknownRfidPopUp.MainCurvedPanel.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("resource.BackgroundImageLayout9")));
            this.unknownRfidPopUp.MainCurvedPanel.BottomMargin = 6;
            this.unknownRfidPopUp.MainCurvedPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resource.Dock9")));
            this.unknownRfidPopUp.MainCurvedPanel.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.unknownRfidPopUp.MainCurvedPanel.FillTransparency = 1;
            this.unknownRfidPopUp.MainCurvedPanel.ForeColor = System.Drawing.Color.Gold;
            this.unknownRfidPopUp.MainCurvedPanel.LeftMargin = 6;
            this.unknownRfidPopUp.MainCurvedPanel.Location = ((System.Drawing.Point)(resources.GetObject("resource.Location9")));
            this.unknownRfidPopUp.MainCurvedPanel.LowerLeftCornerRadius = 10;
            this.unknownRfidPopUp.MainCurvedPanel.LowerLeftCornerType = Microsoft.Samples.CornerTypes.Softened;
            this.unknownRfidPopUp.MainCurvedPanel.LowerRightCornerRadius = 10;
            this.unknownRfidPopUp.MainCurvedPanel.Name = "mainCurvedPanel";
            this.unknownRfidPopUp.MainCurvedPanel.RightMargin = 6;
            this.unknownRfidPopUp.MainCurvedPanel.SideArrowOffset = 0;
            this.unknownRfidPopUp.MainCurvedPanel.SideArrowSize = 10;
            this.unknownRfidPopUp.MainCurvedPanel.SideArrowWidth = 15;
            this.unknownRfidPopUp.MainCurvedPanel.Size = ((System.Drawing.Size)(resources.GetObject("resource.Size9")));
            this.unknownRfidPopUp.MainCurvedPanel.TabIndex = ((int)(resources.GetObject("resource.TabIndex9")));
            this.unknownRfidPopUp.MainCurvedPanel.Text = resources.GetString("resource.Text9");
            this.unknownRfidPopUp.MainCurvedPanel.TopMargin = 6;
            this.unknownRfidPopUp.MainCurvedPanel.UpperLeftCornerRadius = 10;
            this.unknownRfidPopUp.MainCurvedPanel.UpperRightCornerRadius = 10;
            this.unknownRfidPopUp.Name = "unknownRfidPopUp";
            this.unknownRfidPopUp.NoChangeFillColor = System.Drawing.Color.White;
            this.unknownRfidPopUp.NoChangeForeColor = System.Drawing.Color.Black;
            this.unknownRfidPopUp.ShowImage = true;
            // 
            // popup6
            // 
            this.popup6.BackColor = System.Drawing.Color.Transparent;
            this.popup6.ChangeFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(199)))), ((int)(((byte)(64)))));
            this.popup6.ChangeForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(141)))), ((int)(((byte)(0)))));
            this.popup6.DisabledFillColor = System.Drawing.Color.White;
            this.popup6.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.popup6.HeaderString = "rfid detected";
            this.popup6.Icon = null;
            resources.ApplyResources(this.popup6, "popup6");
            // 
            // popup6.MainCurvedPanel
            // 
            this.popup6.MainCurvedPanel.AddToFormRegion = true;
            this.popup6.MainCurvedPanel.BackColor = System.Drawing.Color.Transparent;
            this.popup6.MainCurvedPanel.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("resource.BackgroundImageLayout10")));
            this.popup6.MainCurvedPanel.BottomMargin = 6;
            this.popup6.MainCurvedPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resource.Dock10")));
            this.popup6.MainCurvedPanel.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.popup6.MainCurvedPanel.FillTransparency = 1;
            this.popup6.MainCurvedPanel.ForeColor = System.Drawing.Color.Gold;
            this.popup6.MainCurvedPanel.LeftMargin = 6;
            this.popup6.MainCurvedPanel.Location = ((System.Drawing.Point)(resources.GetObject("resource.Location10")));
            this.popup6.MainCurvedPanel.LowerLeftCornerRadius = 10;
            this.popup6.MainCurvedPanel.LowerRightCornerRadius = 10;
            this.popup6.MainCurvedPanel.Name = "mainCurvedPanel";
            this.popup6.MainCurvedPanel.RightMargin = 6;
            this.popup6.MainCurvedPanel.SideArrowOffset = 20;
            this.popup6.MainCurvedPanel.SideArrowSize = 20;
            this.popup6.MainCurvedPanel.SideArrowWidth = 15;
            this.popup6.MainCurvedPanel.Size = ((System.Drawing.Size)(resources.GetObject("resource.Size10")));
            this.popup6.MainCurvedPanel.TabIndex = ((int)(resources.GetObject("resource.TabIndex10")));
            this.popup6.MainCurvedPanel.Text = resources.GetString("resource.Text10");
            this.popup6.MainCurvedPanel.TopMargin = 6;
            this.popup6.MainCurvedPanel.UpperLeftCornerRadius = 10;
            this.popup6.MainCurvedPanel.UpperRightCornerRadius = 10;
            this.popup6.MainCurvedPanel.UpperRightCornerType = Microsoft.Samples.CornerTypes.Sided;
            this.popup6.Name = "popup6";
            this.popup6.NoChangeFillColor = System.Drawing.Color.White;
            this.popup6.NoChangeForeColor = System.Drawing.Color.Black;
            this.popup6.ShowImage = true;
            // 
            // neckPopup
            // 
            this.neckPopup.BackColor = System.Drawing.Color.Transparent;
            this.neckPopup.ChangeFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(199)))), ((int)(((byte)(64)))));
            this.neckPopup.ChangeForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(141)))), ((int)(((byte)(0)))));
            this.neckPopup.DisabledFillColor = System.Drawing.Color.White;
            this.neckPopup.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.neckPopup.HeaderString = "head tilt";
            this.neckPopup.Icon = null;
            resources.ApplyResources(this.neckPopup, "neckPopup");
            // 
            // neckPopup.MainCurvedPanel
            // 
            this.neckPopup.MainCurvedPanel.AddToFormRegion = true;
            this.neckPopup.MainCurvedPanel.BackColor = System.Drawing.Color.Transparent;
            this.neckPopup.MainCurvedPanel.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("resource.BackgroundImageLayout11")));
            this.neckPopup.MainCurvedPanel.BottomMargin = 6;
            this.neckPopup.MainCurvedPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resource.Dock11")));
            this.neckPopup.MainCurvedPanel.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.neckPopup.MainCurvedPanel.FillTransparency = 1;
            this.neckPopup.MainCurvedPanel.ForeColor = System.Drawing.Color.Gold;
            this.neckPopup.MainCurvedPanel.LeftMargin = 6;
            this.neckPopup.MainCurvedPanel.Location = ((System.Drawing.Point)(resources.GetObject("resource.Location11")));
            this.neckPopup.MainCurvedPanel.LowerLeftCornerRadius = 10;
            this.neckPopup.MainCurvedPanel.LowerRightCornerRadius = 10;
            this.neckPopup.MainCurvedPanel.LowerRightCornerType = Microsoft.Samples.CornerTypes.Softened;
            this.neckPopup.MainCurvedPanel.Name = "mainCurvedPanel";
            this.neckPopup.MainCurvedPanel.RightMargin = 6;
            this.neckPopup.MainCurvedPanel.SideArrowOffset = 50;
            this.neckPopup.MainCurvedPanel.SideArrowSize = 10;
            this.neckPopup.MainCurvedPanel.SideArrowWidth = 15;
            this.neckPopup.MainCurvedPanel.Size = ((System.Drawing.Size)(resources.GetObject("resource.Size11")));
            this.neckPopup.MainCurvedPanel.TabIndex = ((int)(resources.GetObject("resource.TabIndex11")));
            this.neckPopup.MainCurvedPanel.Text = resources.GetString("resource.Text11");
            this.neckPopup.MainCurvedPanel.TopMargin = 6;
            this.neckPopup.MainCurvedPanel.UpperLeftCornerRadius = 10;
            this.neckPopup.MainCurvedPanel.UpperRightCornerRadius = 10;
            this.neckPopup.Name = "neckPopup";
            this.neckPopup.NoChangeFillColor = System.Drawing.Color.White;
            this.neckPopup.NoChangeForeColor = System.Drawing.Color.Black;
            this.neckPopup.ShowImage = true;
            // 
            // popup10
            // 
            this.popup10.BackColor = System.Drawing.Color.Transparent;
            this.popup10.ChangeFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(199)))), ((int)(((byte)(64)))));
            this.popup10.ChangeForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(141)))), ((int)(((byte)(0)))));
            this.popup10.DisabledFillColor = System.Drawing.Color.White;
            this.popup10.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.popup10.HeaderString = "blanket";
            this.popup10.Icon = null;
            resources.ApplyResources(this.popup10, "popup10");
            // 
            // popup10.MainCurvedPanel
            // 
            this.popup10.MainCurvedPanel.AddToFormRegion = true;
            this.popup10.MainCurvedPanel.BackColor = System.Drawing.Color.Transparent;
            this.popup10.MainCurvedPanel.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("resource.BackgroundImageLayout12")));
            this.popup10.MainCurvedPanel.BottomMargin = 6;
            this.popup10.MainCurvedPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resource.Dock12")));
            this.popup10.MainCurvedPanel.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.popup10.MainCurvedPanel.FillTransparency = 1;
            this.popup10.MainCurvedPanel.ForeColor = System.Drawing.Color.Gold;
            this.popup10.MainCurvedPanel.LeftMargin = 6;
            this.popup10.MainCurvedPanel.Location = ((System.Drawing.Point)(resources.GetObject("resource.Location12")));
            this.popup10.MainCurvedPanel.LowerLeftCornerRadius = 10;
            this.popup10.MainCurvedPanel.LowerRightCornerRadius = 10;
            this.popup10.MainCurvedPanel.Name = "mainCurvedPanel";
            this.popup10.MainCurvedPanel.RightMargin = 6;
            this.popup10.MainCurvedPanel.SideArrowOffset = 0;
            this.popup10.MainCurvedPanel.SideArrowSize = 10;
            this.popup10.MainCurvedPanel.SideArrowWidth = 15;
            this.popup10.MainCurvedPanel.Size = ((System.Drawing.Size)(resources.GetObject("resource.Size12")));
            this.popup10.MainCurvedPanel.TabIndex = ((int)(resources.GetObject("resource.TabIndex12")));
            this.popup10.MainCurvedPanel.Text = resources.GetString("resource.Text12");
            this.popup10.MainCurvedPanel.TopMargin = 6;
            this.popup10.MainCurvedPanel.UpperLeftCornerRadius = 10;
            this.popup10.MainCurvedPanel.UpperRightCornerRadius = 10;
            this.popup10.MainCurvedPanel.UpperRightCornerType = Microsoft.Samples.CornerTypes.Softened;
            this.popup10.Name = "popup10";
            this.popup10.NoChangeFillColor = System.Drawing.Color.White;
            this.popup10.NoChangeForeColor = System.Drawing.Color.Black;
            this.popup10.ShowImage = true;
            // 
            // popup9
            // 
            resources.ApplyResources(this.popup9, "popup9");
            this.popup9.BackColor = System.Drawing.Color.Transparent;
            this.popup9.ChangeFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(199)))), ((int)(((byte)(64)))));
            this.popup9.ChangeForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(141)))), ((int)(((byte)(0)))));
            this.popup9.DisabledFillColor = System.Drawing.Color.White;
            this.popup9.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.popup9.HeaderString = "urinary catheter";
            this.popup9.Icon = null;
            // 
            // popup9.MainCurvedPanel
            // 
            this.popup9.MainCurvedPanel.AddToFormRegion = true;
            this.popup9.MainCurvedPanel.BackColor = System.Drawing.Color.Transparent;
            this.popup9.MainCurvedPanel.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("resource.BackgroundImageLayout13")));
            this.popup9.MainCurvedPanel.BottomMargin = 6;
            this.popup9.MainCurvedPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resource.Dock13")));
            this.popup9.MainCurvedPanel.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.popup9.MainCurvedPanel.FillTransparency = 1;
            this.popup9.MainCurvedPanel.ForeColor = System.Drawing.Color.Gold;
            this.popup9.MainCurvedPanel.LeftMargin = 6;
            this.popup9.MainCurvedPanel.Location = ((System.Drawing.Point)(resources.GetObject("resource.Location13")));
            this.popup9.MainCurvedPanel.LowerLeftCornerRadius = 10;
            this.popup9.MainCurvedPanel.LowerRightCornerRadius = 10;
            this.popup9.MainCurvedPanel.Name = "mainCurvedPanel";
            this.popup9.MainCurvedPanel.RightMargin = 6;
            this.popup9.MainCurvedPanel.SideArrowOffset = 15;
            this.popup9.MainCurvedPanel.SideArrowSize = 20;
            this.popup9.MainCurvedPanel.SideArrowWidth = 15;
            this.popup9.MainCurvedPanel.Size = ((System.Drawing.Size)(resources.GetObject("resource.Size13")));
            this.popup9.MainCurvedPanel.TabIndex = ((int)(resources.GetObject("resource.TabIndex13")));
            this.popup9.MainCurvedPanel.Text = resources.GetString("resource.Text13");
            this.popup9.MainCurvedPanel.TopMargin = 6;
            this.popup9.MainCurvedPanel.UpperLeftCornerRadius = 10;
            this.popup9.MainCurvedPanel.UpperLeftCornerType = Microsoft.Samples.CornerTypes.Softened;
            this.popup9.MainCurvedPanel.UpperRightCornerRadius = 10;
            this.popup9.Name = "popup9";
            this.popup9.NoChangeFillColor = System.Drawing.Color.White;
            this.popup9.NoChangeForeColor = System.Drawing.Color.Black;
            this.popup9.ShowImage = true;
            // 
            // popup11
            // 
            resources.ApplyResources(this.popup11, "popup11");
            this.popup11.BackColor = System.Drawing.Color.Transparent;
            this.popup11.ChangeFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(199)))), ((int)(((byte)(64)))));
            this.popup11.ChangeForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(141)))), ((int)(((byte)(0)))));
            this.popup11.DisabledFillColor = System.Drawing.Color.White;
            this.popup11.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.popup11.HeaderString = "bandages";
            this.popup11.Icon = null;
            // 
            // popup11.MainCurvedPanel
            // 
            this.popup11.MainCurvedPanel.AddToFormRegion = true;
            this.popup11.MainCurvedPanel.BackColor = System.Drawing.Color.Transparent;
            this.popup11.MainCurvedPanel.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("resource.BackgroundImageLayout14")));
            this.popup11.MainCurvedPanel.BottomMargin = 6;
            this.popup11.MainCurvedPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resource.Dock14")));
            this.popup11.MainCurvedPanel.FillColor = System.Drawing.Color.White;
            this.popup11.MainCurvedPanel.FillTransparency = 1;
            this.popup11.MainCurvedPanel.ForeColor = System.Drawing.Color.Black;
            this.popup11.MainCurvedPanel.LeftMargin = 6;
            this.popup11.MainCurvedPanel.Location = ((System.Drawing.Point)(resources.GetObject("resource.Location14")));
            this.popup11.MainCurvedPanel.LowerLeftCornerRadius = 10;
            this.popup11.MainCurvedPanel.LowerRightCornerRadius = 10;
            this.popup11.MainCurvedPanel.Name = "mainCurvedPanel";
            this.popup11.MainCurvedPanel.RightMargin = 6;
            this.popup11.MainCurvedPanel.SideArrowOffset = 0;
            this.popup11.MainCurvedPanel.SideArrowSize = 10;
            this.popup11.MainCurvedPanel.SideArrowWidth = 15;
            this.popup11.MainCurvedPanel.Size = ((System.Drawing.Size)(resources.GetObject("resource.Size14")));
            this.popup11.MainCurvedPanel.TabIndex = ((int)(resources.GetObject("resource.TabIndex14")));
            this.popup11.MainCurvedPanel.Text = resources.GetString("resource.Text14");
            this.popup11.MainCurvedPanel.TopMargin = 6;
            this.popup11.MainCurvedPanel.UpperLeftCornerRadius = 10;
            this.popup11.MainCurvedPanel.UpperLeftCornerType = Microsoft.Samples.CornerTypes.Softened;
            this.popup11.MainCurvedPanel.UpperRightCornerRadius = 10;
            this.popup11.Name = "popup11";
            this.popup11.NoChangeFillColor = System.Drawing.Color.White;
            this.popup11.NoChangeForeColor = System.Drawing.Color.Black;
            this.popup11.ShowImage = true;
            // 
            // cricoidPopup
            // 
            resources.ApplyResources(this.cricoidPopup, "cricoidPopup");
            this.cricoidPopup.BackColor = System.Drawing.Color.Transparent;
            this.cricoidPopup.ChangeFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(199)))), ((int)(((byte)(64)))));
            this.cricoidPopup.ChangeForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(141)))), ((int)(((byte)(0)))));
            this.cricoidPopup.DisabledFillColor = System.Drawing.Color.White;
            this.cricoidPopup.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.cricoidPopup.HeaderString = "cricoid";
            this.cricoidPopup.Icon = null;
            // 
            // cricoidPopup.MainCurvedPanel
            // 
            this.cricoidPopup.MainCurvedPanel.AddToFormRegion = true;
            this.cricoidPopup.MainCurvedPanel.BackColor = System.Drawing.Color.Transparent;
            this.cricoidPopup.MainCurvedPanel.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("resource.BackgroundImageLayout15")));
            this.cricoidPopup.MainCurvedPanel.BottomMargin = 6;
            this.cricoidPopup.MainCurvedPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resource.Dock15")));
            this.cricoidPopup.MainCurvedPanel.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.cricoidPopup.MainCurvedPanel.FillTransparency = 1;
            this.cricoidPopup.MainCurvedPanel.ForeColor = System.Drawing.Color.Gold;
            this.cricoidPopup.MainCurvedPanel.LeftMargin = 6;
            this.cricoidPopup.MainCurvedPanel.Location = ((System.Drawing.Point)(resources.GetObject("resource.Location15")));
            this.cricoidPopup.MainCurvedPanel.LowerLeftCornerRadius = 10;
            this.cricoidPopup.MainCurvedPanel.LowerRightCornerRadius = 10;
            this.cricoidPopup.MainCurvedPanel.LowerRightCornerType = Microsoft.Samples.CornerTypes.Sided;
            this.cricoidPopup.MainCurvedPanel.Name = "mainCurvedPanel";
            this.cricoidPopup.MainCurvedPanel.RightMargin = 6;
            this.cricoidPopup.MainCurvedPanel.SideArrowOffset = -60;
            this.cricoidPopup.MainCurvedPanel.SideArrowSize = 16;
            this.cricoidPopup.MainCurvedPanel.SideArrowWidth = 15;
            this.cricoidPopup.MainCurvedPanel.Size = ((System.Drawing.Size)(resources.GetObject("resource.Size15")));
            this.cricoidPopup.MainCurvedPanel.TabIndex = ((int)(resources.GetObject("resource.TabIndex15")));
            this.cricoidPopup.MainCurvedPanel.Text = resources.GetString("resource.Text15");
            this.cricoidPopup.MainCurvedPanel.TopMargin = 6;
            this.cricoidPopup.MainCurvedPanel.UpperLeftCornerRadius = 10;
            this.cricoidPopup.MainCurvedPanel.UpperRightCornerRadius = 10;
            this.cricoidPopup.Name = "cricoidPopup";
            this.cricoidPopup.NoChangeFillColor = System.Drawing.Color.White;
            this.cricoidPopup.NoChangeForeColor = System.Drawing.Color.Black;
            this.cricoidPopup.ShowImage = true;
            // 
            // manikinEventMenu1
            // 
            resources.ApplyResources(this.manikinEventMenu1, "manikinEventMenu1");
            this.manikinEventMenu1.Name = "manikinEventMenu1";
            this.manikinEventMenu1.TabStop = false;
            this.manikinEventMenu1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MenuItemClicked);
            // 
            // pauseLabel
            // 
            this.pauseLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pauseLabel, "pauseLabel");
            this.pauseLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.pauseLabel.Name = "pauseLabel";
            // 
            // GeneralActionsPanel
            // 
            resources.ApplyResources(this.GeneralActionsPanel, "GeneralActionsPanel");
            this.GeneralActionsPanel.BackColor = System.Drawing.Color.Transparent;
            this.GeneralActionsPanel.Controls.Add(this.tableLayoutPanel1);
            this.GeneralActionsPanel.Controls.Add(this.OtherEventsButton);
            this.GeneralActionsPanel.Name = "GeneralActionsPanel";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.actionSearch, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ActionSearchLbt, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // actionSearch
            // 
            resources.ApplyResources(this.actionSearch, "actionSearch");
            this.actionSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.actionSearch.Name = "actionSearch";
            // 
            // ActionSearchLbt
            // 
            resources.ApplyResources(this.ActionSearchLbt, "ActionSearchLbt");
            this.ActionSearchLbt.Name = "ActionSearchLbt";
            this.ActionSearchLbt.UseCompatibleTextRendering = true;
            // 
            // OtherEventsButton
            // 
            resources.ApplyResources(this.OtherEventsButton, "OtherEventsButton");
            this.OtherEventsButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.OtherEventsButton.Name = "OtherEventsButton";
            this.toolTip1.SetToolTip(this.OtherEventsButton, resources.GetString("OtherEventsButton.ToolTip"));
            this.toolTipImproved1.SetToolTip(this.OtherEventsButton, resources.GetString("OtherEventsButton.ToolTip1"));
            this.OtherEventsButton.UseCompatibleTextRendering = true;
            this.OtherEventsButton.UseVisualStyleBackColor = true;
            this.OtherEventsButton.Click += new System.EventHandler(this.OtherEventsButton_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.White;
            this.imageList1.Images.SetKeyName(0, "");
            // 
            // ManikinEventRegistration
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.Transparent;
            this.DisplayName = "All learner events";
            this.MinimumSize = new System.Drawing.Size(400, 400);
            this.Name = "ManikinEventRegistration";
            this.topExtensionPanel.ResumeLayout(false);
            this.ManikinEventPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popup7.MainCurvedPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chestPopup.MainCurvedPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rfidPopup.MainCurvedPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ventDetectedPopup.MainCurvedPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ivPopUpExpandable.MainCurvedPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maskPopUp.MainCurvedPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dermalPopUp.MainCurvedPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.intubationPopUp1.MainCurvedPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sensorAttachedPopup.MainCurvedPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unknownRfidPopUp.MainCurvedPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popup6.MainCurvedPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.neckPopup.MainCurvedPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popup10.MainCurvedPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popup9.MainCurvedPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popup11.MainCurvedPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cricoidPopup.MainCurvedPanel)).EndInit();
            this.GeneralActionsPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Container for designer components. GetOtherMenuItems scans it for context menus, and
        /// Dispose disposes it.
        /// </summary>
        private IContainer components;
        private ImageList imageList1;
        /// <summary>
        /// Parent of every popup. The resize, layout and position loops iterate its direct
        /// Controls.
        /// </summary>
        private Panel ManikinEventPanel;
        private Button OtherEventsButton;

        /// <summary>
        /// Created once in the constructor and reused for both bleeding regions.
        /// </summary>
        private StopBleedingDialog stopBleedingDialog;

        /// <summary>
        /// Set at the end of the constructor. Until then OnLayout skips rescaling.
        /// </summary>
        private bool initializationFinished = false;
        /// <summary>
        /// Only its Height is used, as the divisor in adjustPopupPositions.
        /// </summary>
        private Size initialSize;
        /// <summary>
        /// Protected, so subclasses can reach the search box.
        /// </summary>
        protected ActionSearchBox actionSearch;
        private Label ActionSearchLbt;
        /// <summary>
        /// Source of the nine event menus and of the stop-bleeding items. Its ItemClicked goes to
        /// MenuItemClicked.
        /// </summary>
        private ManikinEventMenu manikinEventMenu1;
        private ResizablePopUp cricoidPopup;
        private IVPopUpExpandable ivPopUpExpandable;
        /// <summary>
        /// Shown by defibChanged and hidden by defibTimeout or by the IgnorePopup7 tag.
        /// </summary>
        private ResizablePopUp popup7;
        /// <summary>
        /// Painted by popup9ChangesFromServer from the urinary catheter parameter.
        /// </summary>
        private ResizablePopUp popup9;
        /// <summary>
        /// Painted by popup10ChangesFromServer from the three blanket parameters.
        /// </summary>
        private ResizablePopUp popup10;
        /// <summary>
        /// Reset in setup and updated by the upper and lower bandage handlers.
        /// </summary>
        private BandagePopup popup11;
        private NeckPopUp neckPopup;
        private MaskPopUp maskPopUp;
        private Panel GeneralActionsPanel;
        /// <summary>
        /// Shows RFID prompts for modes 1 to 6 and the pending tags. The constructor brings it to
        /// the front.
        /// </summary>
        private RfidDrugPopup rfidPopup;
        /// <summary>
        /// Shows the count of RFIDs in range.
        /// </summary>
        private RFIDDetectedPopUp popup6;
        private UnknownRfidPopUp unknownRfidPopUp;
        /// <summary>
        /// Shown when ventilations are detected and no other therapy holds the spot. Its clicks
        /// reach popupMenuClick through addEventHandler.
        /// </summary>
        private VentilationsPopup ventDetectedPopup;
        private SensorAttachedPopup sensorAttachedPopup;
        private ToolTip toolTip1;
        /// <summary>
        /// Holds entries from two handlers, intubationChangesFromServer and
        /// artificialAirwayChanged, each adding and removing its own tube types.
        /// </summary>
        private IntubationPopUp intubationPopUp1;
        private PauseLabel pauseLabel;
        private DermalPopUp dermalPopUp;
        private ChestPopUp chestPopup;
        private TableLayoutPanel tableLayoutPanel1;
    }
}
