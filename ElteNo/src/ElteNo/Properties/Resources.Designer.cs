using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace ElteNo.Properties
{
    /// <summary>
    /// Strongly typed access to the localized strings and images of this library
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    public class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("ElteNo.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static Bitmap _100BigPupilsLeft
        {
            get { return (Bitmap)ResourceManager.GetObject("_100BigPupilsLeft", resourceCulture); }
        }

        public static Bitmap _100BigPupilsRight
        {
            get { return (Bitmap)ResourceManager.GetObject("_100BigPupilsRight", resourceCulture); }
        }

        public static Bitmap _100MediumLeft
        {
            get { return (Bitmap)ResourceManager.GetObject("_100MediumLeft", resourceCulture); }
        }

        public static Bitmap _100MediumRight
        {
            get { return (Bitmap)ResourceManager.GetObject("_100MediumRight", resourceCulture); }
        }

        public static Bitmap _100SmallLeft
        {
            get { return (Bitmap)ResourceManager.GetObject("_100SmallLeft", resourceCulture); }
        }

        public static Bitmap _100SmallRight
        {
            get { return (Bitmap)ResourceManager.GetObject("_100SmallRight", resourceCulture); }
        }

        public static Bitmap _25SmallLeft
        {
            get { return (Bitmap)ResourceManager.GetObject("_25SmallLeft", resourceCulture); }
        }

        public static Bitmap _25SmallRight
        {
            get { return (Bitmap)ResourceManager.GetObject("_25SmallRight", resourceCulture); }
        }

        public static Bitmap _75BigLeft
        {
            get { return (Bitmap)ResourceManager.GetObject("_75BigLeft", resourceCulture); }
        }

        public static Bitmap _75BigRight
        {
            get { return (Bitmap)ResourceManager.GetObject("_75BigRight", resourceCulture); }
        }

        public static Bitmap _75MediumLeft
        {
            get { return (Bitmap)ResourceManager.GetObject("_75MediumLeft", resourceCulture); }
        }

        public static Bitmap _75MediumRight
        {
            get { return (Bitmap)ResourceManager.GetObject("_75MediumRight", resourceCulture); }
        }

        public static Bitmap _75SmallLeft
        {
            get { return (Bitmap)ResourceManager.GetObject("_75SmallLeft", resourceCulture); }
        }

        public static Bitmap _75SmallRight
        {
            get { return (Bitmap)ResourceManager.GetObject("_75SmallRight", resourceCulture); }
        }

        public static string AbdomenString
        {
            get { return ResourceManager.GetString("AbdomenString", resourceCulture); }
        }

        public static string AboutDialogText
        {
            get { return ResourceManager.GetString("AboutDialogText", resourceCulture); }
        }

        public static string AddressNotResolved
        {
            get { return ResourceManager.GetString("AddressNotResolved", resourceCulture); }
        }

        public static string AirwayDeviceRfidDetectedString
        {
            get { return ResourceManager.GetString("AirwayDeviceRfidDetectedString", resourceCulture); }
        }

        public static string AllDrugs
        {
            get { return ResourceManager.GetString("AllDrugs", resourceCulture); }
        }

        public static string AllPackages
        {
            get { return ResourceManager.GetString("AllPackages", resourceCulture); }
        }

        public static string AppConfigLost
        {
            get { return ResourceManager.GetString("AppConfigLost", resourceCulture); }
        }

        public static string AppConfigLostMessage
        {
            get { return ResourceManager.GetString("AppConfigLostMessage", resourceCulture); }
        }

        public static string auscultationFocus
        {
            get { return ResourceManager.GetString("auscultationFocus", resourceCulture); }
        }

        public static string auscultationFocusShort
        {
            get { return ResourceManager.GetString("auscultationFocusShort", resourceCulture); }
        }

        public static string AutomaticDeliverySubTitle
        {
            get { return ResourceManager.GetString("AutomaticDeliverySubTitle", resourceCulture); }
        }

        public static string AutomaticDeliveryTooltip
        {
            get { return ResourceManager.GetString("AutomaticDeliveryTooltip", resourceCulture); }
        }

        public static string AutoModePatientCase
        {
            get { return ResourceManager.GetString("AutoModePatientCase", resourceCulture); }
        }

        public static string AVSRecordingFailed
        {
            get { return ResourceManager.GetString("AVSRecordingFailed", resourceCulture); }
        }

        public static string Back
        {
            get { return ResourceManager.GetString("Back", resourceCulture); }
        }

        public static Bitmap Bandage
        {
            get { return (Bitmap)ResourceManager.GetObject("Bandage", resourceCulture); }
        }

        public static string BandageString
        {
            get { return ResourceManager.GetString("BandageString", resourceCulture); }
        }

        public static Bitmap Blanket
        {
            get { return (Bitmap)ResourceManager.GetObject("Blanket", resourceCulture); }
        }

        public static string BlanketString
        {
            get { return ResourceManager.GetString("BlanketString", resourceCulture); }
        }

        public static Bitmap bleeding_both
        {
            get { return (Bitmap)ResourceManager.GetObject("bleeding_both", resourceCulture); }
        }

        public static Bitmap bleeding_lower
        {
            get { return (Bitmap)ResourceManager.GetObject("bleeding_lower", resourceCulture); }
        }

        public static Bitmap bleeding_upper
        {
            get { return (Bitmap)ResourceManager.GetObject("bleeding_upper", resourceCulture); }
        }

        public static string BleedingBothArterial
        {
            get { return ResourceManager.GetString("BleedingBothArterial", resourceCulture); }
        }

        public static string BleedingBothMixed
        {
            get { return ResourceManager.GetString("BleedingBothMixed", resourceCulture); }
        }

        public static string BleedingBothVenous
        {
            get { return ResourceManager.GetString("BleedingBothVenous", resourceCulture); }
        }

        public static string BleedingLowerArterial
        {
            get { return ResourceManager.GetString("BleedingLowerArterial", resourceCulture); }
        }

        public static string BleedingLowerVenous
        {
            get { return ResourceManager.GetString("BleedingLowerVenous", resourceCulture); }
        }

        public static string BleedingUpperArterial
        {
            get { return ResourceManager.GetString("BleedingUpperArterial", resourceCulture); }
        }

        public static string BleedingUpperVenous
        {
            get { return ResourceManager.GetString("BleedingUpperVenous", resourceCulture); }
        }

        public static Bitmap blinking
        {
            get { return (Bitmap)ResourceManager.GetObject("blinking", resourceCulture); }
        }

        public static Bitmap blinking1
        {
            get { return (Bitmap)ResourceManager.GetObject("blinking1", resourceCulture); }
        }

        public static Bitmap blinking2
        {
            get { return (Bitmap)ResourceManager.GetObject("blinking2", resourceCulture); }
        }

        public static Bitmap blinking3
        {
            get { return (Bitmap)ResourceManager.GetObject("blinking3", resourceCulture); }
        }

        public static Bitmap brokenLink
        {
            get { return (Bitmap)ResourceManager.GetObject("brokenLink", resourceCulture); }
        }

        public static Bitmap buttonPanel
        {
            get { return (Bitmap)ResourceManager.GetObject("buttonPanel", resourceCulture); }
        }

        public static Bitmap ButtonPlayActive
        {
            get { return (Bitmap)ResourceManager.GetObject("ButtonPlayActive", resourceCulture); }
        }

        public static Bitmap ButtonPlayActiveDown
        {
            get { return (Bitmap)ResourceManager.GetObject("ButtonPlayActiveDown", resourceCulture); }
        }

        public static Bitmap ButtonPlayActiveMouseOver
        {
            get { return (Bitmap)ResourceManager.GetObject("ButtonPlayActiveMouseOver", resourceCulture); }
        }

        public static Bitmap ButtonPlayInactive
        {
            get { return (Bitmap)ResourceManager.GetObject("ButtonPlayInactive", resourceCulture); }
        }

        public static Bitmap ButtonPlayInactiveDown
        {
            get { return (Bitmap)ResourceManager.GetObject("ButtonPlayInactiveDown", resourceCulture); }
        }

        public static Bitmap ButtonPlayInactiveMouseOver
        {
            get { return (Bitmap)ResourceManager.GetObject("ButtonPlayInactiveMouseOver", resourceCulture); }
        }

        public static Bitmap ButtonRepeatActive
        {
            get { return (Bitmap)ResourceManager.GetObject("ButtonRepeatActive", resourceCulture); }
        }

        public static Bitmap ButtonRepeatActiveDown
        {
            get { return (Bitmap)ResourceManager.GetObject("ButtonRepeatActiveDown", resourceCulture); }
        }

        public static Bitmap ButtonRepeatActiveMouseOver
        {
            get { return (Bitmap)ResourceManager.GetObject("ButtonRepeatActiveMouseOver", resourceCulture); }
        }

        public static Bitmap ButtonRepeatInactive
        {
            get { return (Bitmap)ResourceManager.GetObject("ButtonRepeatInactive", resourceCulture); }
        }

        public static Bitmap ButtonRepeatInactiveDown
        {
            get { return (Bitmap)ResourceManager.GetObject("ButtonRepeatInactiveDown", resourceCulture); }
        }

        public static Bitmap ButtonRepeatInactiveMouseOver
        {
            get { return (Bitmap)ResourceManager.GetObject("ButtonRepeatInactiveMouseOver", resourceCulture); }
        }

        public static Bitmap ButtonRewind
        {
            get { return (Bitmap)ResourceManager.GetObject("ButtonRewind", resourceCulture); }
        }

        public static Bitmap ButtonRewindDown
        {
            get { return (Bitmap)ResourceManager.GetObject("ButtonRewindDown", resourceCulture); }
        }

        public static Bitmap ButtonRewindMouseOver
        {
            get { return (Bitmap)ResourceManager.GetObject("ButtonRewindMouseOver", resourceCulture); }
        }

        public static Bitmap ButtonStop
        {
            get { return (Bitmap)ResourceManager.GetObject("ButtonStop", resourceCulture); }
        }

        public static Bitmap ButtonStopDown
        {
            get { return (Bitmap)ResourceManager.GetObject("ButtonStopDown", resourceCulture); }
        }

        public static Bitmap ButtonStopMouseOver
        {
            get { return (Bitmap)ResourceManager.GetObject("ButtonStopMouseOver", resourceCulture); }
        }

        public static string CancelString
        {
            get { return ResourceManager.GetString("CancelString", resourceCulture); }
        }

        public static Bitmap CarotidMassage
        {
            get { return (Bitmap)ResourceManager.GetObject("CarotidMassage", resourceCulture); }
        }

        public static string CarotidString
        {
            get { return ResourceManager.GetString("CarotidString", resourceCulture); }
        }

        public static Bitmap CervicalCollar
        {
            get { return (Bitmap)ResourceManager.GetObject("CervicalCollar", resourceCulture); }
        }

        public static string CervicalCollarString
        {
            get { return ResourceManager.GetString("CervicalCollarString", resourceCulture); }
        }

        public static Bitmap checkbox
        {
            get { return (Bitmap)ResourceManager.GetObject("checkbox", resourceCulture); }
        }

        public static Bitmap checkbox_checked
        {
            get { return (Bitmap)ResourceManager.GetObject("checkbox_checked", resourceCulture); }
        }

        public static string ChestCompOnlyString
        {
            get { return ResourceManager.GetString("ChestCompOnlyString", resourceCulture); }
        }

        public static Bitmap ChestTube
        {
            get { return (Bitmap)ResourceManager.GetObject("ChestTube", resourceCulture); }
        }

        public static string ChestTubeLeftSideString
        {
            get { return ResourceManager.GetString("ChestTubeLeftSideString", resourceCulture); }
        }

        public static string ChestTubeRightSideString
        {
            get { return ResourceManager.GetString("ChestTubeRightSideString", resourceCulture); }
        }

        public static string ChestTubeString
        {
            get { return ResourceManager.GetString("ChestTubeString", resourceCulture); }
        }

        public static Bitmap closeButton
        {
            get { return (Bitmap)ResourceManager.GetObject("closeButton", resourceCulture); }
        }

        public static Bitmap ClosedEyesLeft
        {
            get { return (Bitmap)ResourceManager.GetObject("ClosedEyesLeft", resourceCulture); }
        }

        public static Bitmap ClosedEyesRight
        {
            get { return (Bitmap)ResourceManager.GetObject("ClosedEyesRight", resourceCulture); }
        }

        public static Bitmap common_events_icon_chronological
        {
            get { return (Bitmap)ResourceManager.GetObject("common_events_icon_chronological", resourceCulture); }
        }

        public static Bitmap common_events_icon_drugs
        {
            get { return (Bitmap)ResourceManager.GetObject("common_events_icon_drugs", resourceCulture); }
        }

        public static Bitmap common_events_icon_edit
        {
            get { return (Bitmap)ResourceManager.GetObject("common_events_icon_edit", resourceCulture); }
        }

        public static Bitmap common_events_icon_out_of_site
        {
            get { return (Bitmap)ResourceManager.GetObject("common_events_icon_out_of_site", resourceCulture); }
        }

        public static string ContCompWithVent
        {
            get { return ResourceManager.GetString("ContCompWithVent", resourceCulture); }
        }

        public static Bitmap CoolingBlanket
        {
            get { return (Bitmap)ResourceManager.GetObject("CoolingBlanket", resourceCulture); }
        }

        public static string CoolingBlanketString
        {
            get { return ResourceManager.GetString("CoolingBlanketString", resourceCulture); }
        }

        public static string couldNotBeOpenedFormat
        {
            get { return ResourceManager.GetString("couldNotBeOpenedFormat", resourceCulture); }
        }

        public static Bitmap CPR
        {
            get { return (Bitmap)ResourceManager.GetObject("CPR", resourceCulture); }
        }

        public static Bitmap CPR_background
        {
            get { return (Bitmap)ResourceManager.GetObject("CPR_background", resourceCulture); }
        }

        public static Bitmap CPR_background_disabled
        {
            get { return (Bitmap)ResourceManager.GetObject("CPR_background_disabled", resourceCulture); }
        }

        public static string CPRBackgroundLabel
        {
            get { return ResourceManager.GetString("CPRBackgroundLabel", resourceCulture); }
        }

        public static string CprString
        {
            get { return ResourceManager.GetString("CprString", resourceCulture); }
        }

        public static Bitmap CricoidPressure
        {
            get { return (Bitmap)ResourceManager.GetObject("CricoidPressure", resourceCulture); }
        }

        public static string CricoidString
        {
            get { return ResourceManager.GetString("CricoidString", resourceCulture); }
        }

        public static string CustomMessageDialog_AssumeYes
        {
            get { return ResourceManager.GetString("CustomMessageDialog_AssumeYes", resourceCulture); }
        }

        public static string CustomMessageDialog_Cancel
        {
            get { return ResourceManager.GetString("CustomMessageDialog_Cancel", resourceCulture); }
        }

        public static string CustomMessageDialog_Ok
        {
            get { return ResourceManager.GetString("CustomMessageDialog_Ok", resourceCulture); }
        }

        public static string CustomMessageDialog_OngoingSession
        {
            get { return ResourceManager.GetString("CustomMessageDialog_OngoingSession", resourceCulture); }
        }

        public static string CustomMessageDialog_QuitApplication
        {
            get { return ResourceManager.GetString("CustomMessageDialog_QuitApplication", resourceCulture); }
        }

        public static string CustomMessageDialog_SaveChoice
        {
            get { return ResourceManager.GetString("CustomMessageDialog_SaveChoice", resourceCulture); }
        }

        public static string DebriefingSystemBusy
        {
            get { return ResourceManager.GetString("DebriefingSystemBusy", resourceCulture); }
        }

        public static string DebriefingSystemOnTheNetwork
        {
            get { return ResourceManager.GetString("DebriefingSystemOnTheNetwork", resourceCulture); }
        }

        public static string DebriefingSystemOnThisComputer
        {
            get { return ResourceManager.GetString("DebriefingSystemOnThisComputer", resourceCulture); }
        }

        public static string DebriefingWaitingForConnection
        {
            get { return ResourceManager.GetString("DebriefingWaitingForConnection", resourceCulture); }
        }

        public static string DebriefingWaitingForInitialization
        {
            get { return ResourceManager.GetString("DebriefingWaitingForInitialization", resourceCulture); }
        }

        public static string DebriefInterfaceIsToNewFormat
        {
            get { return ResourceManager.GetString("DebriefInterfaceIsToNewFormat", resourceCulture); }
        }

        public static string DebriefSystemIsOldFormat
        {
            get { return ResourceManager.GetString("DebriefSystemIsOldFormat", resourceCulture); }
        }

        public static Bitmap Defib
        {
            get { return (Bitmap)ResourceManager.GetObject("Defib", resourceCulture); }
        }

        public static string DefibString
        {
            get { return ResourceManager.GetString("DefibString", resourceCulture); }
        }

        public static string DETAIL_AppStartupFailed
        {
            get { return ResourceManager.GetString("DETAIL_AppStartupFailed", resourceCulture); }
        }

        public static string DETAIL_AppStartupSucceeded
        {
            get { return ResourceManager.GetString("DETAIL_AppStartupSucceeded", resourceCulture); }
        }

        public static Bitmap DialogBackground
        {
            get { return (Bitmap)ResourceManager.GetObject("DialogBackground", resourceCulture); }
        }

        public static string DisableableMessage_Cancel
        {
            get { return ResourceManager.GetString("DisableableMessage_Cancel", resourceCulture); }
        }

        public static string DisableableMessage_Ok
        {
            get { return ResourceManager.GetString("DisableableMessage_Ok", resourceCulture); }
        }

        public static string DisableableMessage_OngoingSession
        {
            get { return ResourceManager.GetString("DisableableMessage_OngoingSession", resourceCulture); }
        }

        public static string DisableableMessage_QuitApplication
        {
            get { return ResourceManager.GetString("DisableableMessage_QuitApplication", resourceCulture); }
        }

        public static string DisableableMessage_SaveChoice
        {
            get { return ResourceManager.GetString("DisableableMessage_SaveChoice", resourceCulture); }
        }

        public static string DiskSpaceWarningText
        {
            get { return ResourceManager.GetString("DiskSpaceWarningText", resourceCulture); }
        }

        public static string DiskSpaceWarningTitle
        {
            get { return ResourceManager.GetString("DiskSpaceWarningTitle", resourceCulture); }
        }

        public static string DotNotShowThisMessageAgain
        {
            get { return ResourceManager.GetString("DotNotShowThisMessageAgain", resourceCulture); }
        }

        public static string DressingTypeString
        {
            get { return ResourceManager.GetString("DressingTypeString", resourceCulture); }
        }

        public static string DrugAliasFileDoesNotExist
        {
            get { return ResourceManager.GetString("DrugAliasFileDoesNotExist", resourceCulture); }
        }

        public static string DrugLabelString
        {
            get { return ResourceManager.GetString("DrugLabelString", resourceCulture); }
        }

        public static string DrugRfidCalculatingDose
        {
            get { return ResourceManager.GetString("DrugRfidCalculatingDose", resourceCulture); }
        }

        public static string DrugRfidDetectedString
        {
            get { return ResourceManager.GetString("DrugRfidDetectedString", resourceCulture); }
        }

        public static string EcoHubComError_Text
        {
            get { return ResourceManager.GetString("EcoHubComError_Text", resourceCulture); }
        }

        public static string EcoHubComError_Title
        {
            get { return ResourceManager.GetString("EcoHubComError_Title", resourceCulture); }
        }

        public static string EcoHubTimeoutError_Text
        {
            get { return ResourceManager.GetString("EcoHubTimeoutError_Text", resourceCulture); }
        }

        public static string EcoTimeoutError_Title
        {
            get { return ResourceManager.GetString("EcoTimeoutError_Title", resourceCulture); }
        }

        public static string EditString
        {
            get { return ResourceManager.GetString("EditString", resourceCulture); }
        }

        public static string EmptyCommaSeparatedWordsOnLine
        {
            get { return ResourceManager.GetString("EmptyCommaSeparatedWordsOnLine", resourceCulture); }
        }

        public static string ERROR_FAILED_TO_START_TEXT
        {
            get { return ResourceManager.GetString("ERROR_FAILED_TO_START_TEXT", resourceCulture); }
        }

        public static string ERROR_FAILED_TO_START_TITLE
        {
            get { return ResourceManager.GetString("ERROR_FAILED_TO_START_TITLE", resourceCulture); }
        }

        public static string Error_FileAlreadyExistsFormat
        {
            get { return ResourceManager.GetString("Error_FileAlreadyExistsFormat", resourceCulture); }
        }

        public static string ERROR_FILENOTFOUND
        {
            get { return ResourceManager.GetString("ERROR_FILENOTFOUND", resourceCulture); }
        }

        public static string ERROR_HEALTHYPATIENT_NOT_FOUND
        {
            get { return ResourceManager.GetString("ERROR_HEALTHYPATIENT_NOT_FOUND", resourceCulture); }
        }

        public static string ERROR_HEALTHYPATIENT_NOT_FOUND_TITLE
        {
            get { return ResourceManager.GetString("ERROR_HEALTHYPATIENT_NOT_FOUND_TITLE", resourceCulture); }
        }

        public static string ERROR_INVALID_XML
        {
            get { return ResourceManager.GetString("ERROR_INVALID_XML", resourceCulture); }
        }

        public static string ERROR_MANIKIN_DOES_NOT_ACCEPT_SCENARIO
        {
            get { return ResourceManager.GetString("ERROR_MANIKIN_DOES_NOT_ACCEPT_SCENARIO", resourceCulture); }
        }

        public static string ERROR_MANIKIN_DOES_NOT_ACCEPT_SCENARIO_TITLE
        {
            get { return ResourceManager.GetString("ERROR_MANIKIN_DOES_NOT_ACCEPT_SCENARIO_TITLE", resourceCulture); }
        }

        public static string ERROR_MANIKIN_DOES_NOT_ACCEPT_SCENARIO_WANT_TO_UPGRADE
        {
            get { return ResourceManager.GetString("ERROR_MANIKIN_DOES_NOT_ACCEPT_SCENARIO_WANT_TO_UPGRADE", resourceCulture); }
        }

        public static string ERROR_MANIKIN_VERSION_TOO_LOW
        {
            get { return ResourceManager.GetString("ERROR_MANIKIN_VERSION_TOO_LOW", resourceCulture); }
        }

        public static string Error_ThemeNameMustExist
        {
            get { return ResourceManager.GetString("Error_ThemeNameMustExist", resourceCulture); }
        }

        public static string FemurString
        {
            get { return ResourceManager.GetString("FemurString", resourceCulture); }
        }

        public static Bitmap FFpil
        {
            get { return (Bitmap)ResourceManager.GetObject("FFpil", resourceCulture); }
        }

        public static string FilterChangeDescription
        {
            get { return ResourceManager.GetString("FilterChangeDescription", resourceCulture); }
        }

        public static string FilterChangeHeader
        {
            get { return ResourceManager.GetString("FilterChangeHeader", resourceCulture); }
        }

        public static string FilterChangeManualDescription
        {
            get { return ResourceManager.GetString("FilterChangeManualDescription", resourceCulture); }
        }

        public static string FilterChangeManualWarning
        {
            get { return ResourceManager.GetString("FilterChangeManualWarning", resourceCulture); }
        }

        public static string FilterChangeRemindMeLaterString
        {
            get { return ResourceManager.GetString("FilterChangeRemindMeLaterString", resourceCulture); }
        }

        public static string FilterChangeResetCounterString
        {
            get { return ResourceManager.GetString("FilterChangeResetCounterString", resourceCulture); }
        }

        public static string FilterChangeWarning
        {
            get { return ResourceManager.GetString("FilterChangeWarning", resourceCulture); }
        }

        public static string FootString
        {
            get { return ResourceManager.GetString("FootString", resourceCulture); }
        }

        public static string Format_FeatureInstallationNotFound
        {
            get { return ResourceManager.GetString("Format_FeatureInstallationNotFound", resourceCulture); }
        }

        public static string Format_LatestAppVersionFoundHere
        {
            get { return ResourceManager.GetString("Format_LatestAppVersionFoundHere", resourceCulture); }
        }

        public static string Format_LinkBoxRequiresUpdate
        {
            get { return ResourceManager.GetString("Format_LinkBoxRequiresUpdate", resourceCulture); }
        }

        public static string Format_SimulatorRequiresUpdate
        {
            get { return ResourceManager.GetString("Format_SimulatorRequiresUpdate", resourceCulture); }
        }

        public static string Format_ThisAppNeedsUpdating
        {
            get { return ResourceManager.GetString("Format_ThisAppNeedsUpdating", resourceCulture); }
        }

        public static string GeneralLearningObjectives
        {
            get { return ResourceManager.GetString("GeneralLearningObjectives", resourceCulture); }
        }

        public static string GeneralMessageBox_Button_Cancel
        {
            get { return ResourceManager.GetString("GeneralMessageBox_Button_Cancel", resourceCulture); }
        }

        public static string GeneralMessageBox_Button_No
        {
            get { return ResourceManager.GetString("GeneralMessageBox_Button_No", resourceCulture); }
        }

        public static string GeneralMessageBox_Button_Ok
        {
            get { return ResourceManager.GetString("GeneralMessageBox_Button_Ok", resourceCulture); }
        }

        public static string GeneralMessageBox_Button_Yes
        {
            get { return ResourceManager.GetString("GeneralMessageBox_Button_Yes", resourceCulture); }
        }

        public static string HandString
        {
            get { return ResourceManager.GetString("HandString", resourceCulture); }
        }

        public static string HeadString
        {
            get { return ResourceManager.GetString("HeadString", resourceCulture); }
        }

        public static Bitmap HeadTilt
        {
            get { return (Bitmap)ResourceManager.GetObject("HeadTilt", resourceCulture); }
        }

        public static string HeadTiltString
        {
            get { return ResourceManager.GetString("HeadTiltString", resourceCulture); }
        }

        public static string HelpTitleAutoModeString
        {
            get { return ResourceManager.GetString("HelpTitleAutoModeString", resourceCulture); }
        }

        public static string HelpTitleInstructorModeString
        {
            get { return ResourceManager.GetString("HelpTitleInstructorModeString", resourceCulture); }
        }

        public static string HelpTitleMonitorClientString
        {
            get { return ResourceManager.GetString("HelpTitleMonitorClientString", resourceCulture); }
        }

        public static string HelpTitleOfflineModeString
        {
            get { return ResourceManager.GetString("HelpTitleOfflineModeString", resourceCulture); }
        }

        public static string HelpTitleWlanSetupString
        {
            get { return ResourceManager.GetString("HelpTitleWlanSetupString", resourceCulture); }
        }

        public static string HideString
        {
            get { return ResourceManager.GetString("HideString", resourceCulture); }
        }

        public static Bitmap ico_stop
        {
            get { return (Bitmap)ResourceManager.GetObject("ico_stop", resourceCulture); }
        }

        public static Bitmap ico00002
        {
            get { return (Bitmap)ResourceManager.GetObject("ico00002", resourceCulture); }
        }

        public static Bitmap ico00003
        {
            get { return (Bitmap)ResourceManager.GetObject("ico00003", resourceCulture); }
        }

        public static Bitmap IconHandlerActive
        {
            get { return (Bitmap)ResourceManager.GetObject("IconHandlerActive", resourceCulture); }
        }

        public static Bitmap IconHandlerInactive
        {
            get { return (Bitmap)ResourceManager.GetObject("IconHandlerInactive", resourceCulture); }
        }

        public static Bitmap IconRemove
        {
            get { return (Bitmap)ResourceManager.GetObject("IconRemove", resourceCulture); }
        }

        public static Bitmap IconRemoveDown
        {
            get { return (Bitmap)ResourceManager.GetObject("IconRemoveDown", resourceCulture); }
        }

        public static Bitmap IconRemoveOver
        {
            get { return (Bitmap)ResourceManager.GetObject("IconRemoveOver", resourceCulture); }
        }

        public static Bitmap IconTrendActive
        {
            get { return (Bitmap)ResourceManager.GetObject("IconTrendActive", resourceCulture); }
        }

        public static Bitmap IconTrendInactive
        {
            get { return (Bitmap)ResourceManager.GetObject("IconTrendInactive", resourceCulture); }
        }

        public static string IgnoreNeckString
        {
            get { return ResourceManager.GetString("IgnoreNeckString", resourceCulture); }
        }

        public static string IgnoreString
        {
            get { return ResourceManager.GetString("IgnoreString", resourceCulture); }
        }

        public static string Image_files
        {
            get { return ResourceManager.GetString("Image files", resourceCulture); }
        }

        public static Bitmap info
        {
            get { return (Bitmap)ResourceManager.GetObject("info", resourceCulture); }
        }

        public static Bitmap INFO2
        {
            get { return (Bitmap)ResourceManager.GetObject("INFO2", resourceCulture); }
        }

        public static string InfusionLabelString
        {
            get { return ResourceManager.GetString("InfusionLabelString", resourceCulture); }
        }

        public static Bitmap InlineStabilization
        {
            get { return (Bitmap)ResourceManager.GetObject("InlineStabilization", resourceCulture); }
        }

        public static Icon InstructorApplication
        {
            get { return (Icon)ResourceManager.GetObject("InstructorApplication", resourceCulture); }
        }

        public static string InstructorModeScenario
        {
            get { return ResourceManager.GetString("InstructorModeScenario", resourceCulture); }
        }

        public static string IntubationRfidDetectedString
        {
            get { return ResourceManager.GetString("IntubationRfidDetectedString", resourceCulture); }
        }

        public static string IntubationString
        {
            get { return ResourceManager.GetString("IntubationString", resourceCulture); }
        }

        public static string InvalidLicense
        {
            get { return ResourceManager.GetString("InvalidLicense", resourceCulture); }
        }

        public static string InvalidLicenseForSession
        {
            get { return ResourceManager.GetString("InvalidLicenseForSession", resourceCulture); }
        }

        public static string IVLineString
        {
            get { return ResourceManager.GetString("IVLineString", resourceCulture); }
        }

        public static string JawThrustString
        {
            get { return ResourceManager.GetString("JawThrustString", resourceCulture); }
        }

        public static Bitmap keyboard
        {
            get { return (Bitmap)ResourceManager.GetObject("keyboard", resourceCulture); }
        }

        public static string Lab_results
        {
            get { return ResourceManager.GetString("Lab results", resourceCulture); }
        }

        public static Icon labresults_files
        {
            get { return (Icon)ResourceManager.GetObject("labresults_files", resourceCulture); }
        }

        public static string ZalrevelConnectionManagerIsNotInstalled
        {
            get { return ResourceManager.GetString("ZalrevelConnectionManagerIsNotInstalled", resourceCulture); }
        }

        public static string LAN_Connected
        {
            get { return ResourceManager.GetString("LAN_Connected", resourceCulture); }
        }

        public static string LAN_NotAvailable
        {
            get { return ResourceManager.GetString("LAN_NotAvailable", resourceCulture); }
        }

        public static string LAN_NotConnected
        {
            get { return ResourceManager.GetString("LAN_NotConnected", resourceCulture); }
        }

        public static string LastSynchronizedLabel
        {
            get { return ResourceManager.GetString("LastSynchronizedLabel", resourceCulture); }
        }

        public static string LicenseManager
        {
            get { return ResourceManager.GetString("LicenseManager", resourceCulture); }
        }

        public static string LicensesCouldNotBeStored
        {
            get { return ResourceManager.GetString("LicensesCouldNotBeStored", resourceCulture); }
        }

        public static Bitmap link
        {
            get { return (Bitmap)ResourceManager.GetObject("link", resourceCulture); }
        }

        public static Bitmap link_closed_medium
        {
            get { return (Bitmap)ResourceManager.GetObject("link_closed_medium", resourceCulture); }
        }

        public static Bitmap link_open_medium
        {
            get { return (Bitmap)ResourceManager.GetObject("link_open_medium", resourceCulture); }
        }

        public static Bitmap Link1
        {
            get { return (Bitmap)ResourceManager.GetObject("Link1", resourceCulture); }
        }

        public static string LinkBoxVS2ListItemToolTip
        {
            get { return ResourceManager.GetString("LinkBoxVS2ListItemToolTip", resourceCulture); }
        }

        public static Bitmap LinkDown
        {
            get { return (Bitmap)ResourceManager.GetObject("LinkDown", resourceCulture); }
        }

        public static Bitmap LinkOver
        {
            get { return (Bitmap)ResourceManager.GetObject("LinkOver", resourceCulture); }
        }

        public static string LoadDrugAliasFileFailed
        {
            get { return ResourceManager.GetString("LoadDrugAliasFileFailed", resourceCulture); }
        }

        public static string LogMarkerWordingAbsolute
        {
            get { return ResourceManager.GetString("LogMarkerWordingAbsolute", resourceCulture); }
        }

        public static string LogMarkerWordingRelative
        {
            get { return ResourceManager.GetString("LogMarkerWordingRelative", resourceCulture); }
        }

        public static string LowerArmString
        {
            get { return ResourceManager.GetString("LowerArmString", resourceCulture); }
        }

        public static string LowerLegString
        {
            get { return ResourceManager.GetString("LowerLegString", resourceCulture); }
        }

        public static string LungCalibrationDialog_CancelButton_Text
        {
            get { return ResourceManager.GetString("LungCalibrationDialog_CancelButton_Text", resourceCulture); }
        }

        public static string LungCalibrationDialog_infoText_Text
        {
            get { return ResourceManager.GetString("LungCalibrationDialog_infoText_Text", resourceCulture); }
        }

        public static string LungCalibrationDialog_leftLabel_Text
        {
            get { return ResourceManager.GetString("LungCalibrationDialog_leftLabel_Text", resourceCulture); }
        }

        public static string LungCalibrationDialog_OKButton_Text
        {
            get { return ResourceManager.GetString("LungCalibrationDialog_OKButton_Text", resourceCulture); }
        }

        public static string LungCalibrationDialog_rightLabel_Text
        {
            get { return ResourceManager.GetString("LungCalibrationDialog_rightLabel_Text", resourceCulture); }
        }

        public static string LungCalibrationDialog_Text
        {
            get { return ResourceManager.GetString("LungCalibrationDialog_Text", resourceCulture); }
        }

        public static string ManikinConnectionNotAllowed
        {
            get { return ResourceManager.GetString("ManikinConnectionNotAllowed", resourceCulture); }
        }

        public static string ManikinConnectionNotAllowedTitle
        {
            get { return ResourceManager.GetString("ManikinConnectionNotAllowedTitle", resourceCulture); }
        }

        public static Bitmap ManikinImage
        {
            get { return (Bitmap)ResourceManager.GetObject("ManikinImage", resourceCulture); }
        }

        public static Bitmap ManikinImageDisabled
        {
            get { return (Bitmap)ResourceManager.GetObject("ManikinImageDisabled", resourceCulture); }
        }

        public static string ManualDeliverySubTitle
        {
            get { return ResourceManager.GetString("ManualDeliverySubTitle", resourceCulture); }
        }

        public static string ManualDeliveryTooltip
        {
            get { return ResourceManager.GetString("ManualDeliveryTooltip", resourceCulture); }
        }

        public static string ManuallyOpenLicenseManagerQuestion
        {
            get { return ResourceManager.GetString("ManuallyOpenLicenseManagerQuestion", resourceCulture); }
        }

        public static string ManualStabilizationString
        {
            get { return ResourceManager.GetString("ManualStabilizationString", resourceCulture); }
        }

        public static Bitmap marker_correct_step
        {
            get { return (Bitmap)ResourceManager.GetObject("marker_correct_step", resourceCulture); }
        }

        public static Bitmap marker_incorrect_step
        {
            get { return (Bitmap)ResourceManager.GetObject("marker_incorrect_step", resourceCulture); }
        }

        public static Bitmap marker_negative
        {
            get { return (Bitmap)ResourceManager.GetObject("marker_negative", resourceCulture); }
        }

        public static Bitmap marker_neutral
        {
            get { return (Bitmap)ResourceManager.GetObject("marker_neutral", resourceCulture); }
        }

        public static Bitmap marker_notapplicable
        {
            get { return (Bitmap)ResourceManager.GetObject("marker_notapplicable", resourceCulture); }
        }

        public static Bitmap marker_positive
        {
            get { return (Bitmap)ResourceManager.GetObject("marker_positive", resourceCulture); }
        }

        public static string Media_files
        {
            get { return ResourceManager.GetString("Media files", resourceCulture); }
        }

        public static string Metronome_off
        {
            get { return ResourceManager.GetString("Metronome_off", resourceCulture); }
        }

        public static string Metronome_on
        {
            get { return ResourceManager.GetString("Metronome_on", resourceCulture); }
        }

        public static string Multimedia
        {
            get { return ResourceManager.GetString("Multimedia", resourceCulture); }
        }

        public static Icon multimedia_files
        {
            get { return (Icon)ResourceManager.GetObject("multimedia_files", resourceCulture); }
        }

        public static string NeckString
        {
            get { return ResourceManager.GetString("NeckString", resourceCulture); }
        }

        public static string NeedAdministratorRightsToStoreLicense
        {
            get { return ResourceManager.GetString("NeedAdministratorRightsToStoreLicense", resourceCulture); }
        }

        public static string NeedZalrevelPatientMonitorLicenseToConnectToSimPadLinkBox
        {
            get { return ResourceManager.GetString("NeedZalrevelPatientMonitorLicenseToConnectToSimPadLinkBox", resourceCulture); }
        }

        public static string NeedleDecompressionLeftSideString
        {
            get { return ResourceManager.GetString("NeedleDecompressionLeftSideString", resourceCulture); }
        }

        public static string NeedleDecompressionRightSideString
        {
            get { return ResourceManager.GetString("NeedleDecompressionRightSideString", resourceCulture); }
        }

        public static string NeedleDecompressionString
        {
            get { return ResourceManager.GetString("NeedleDecompressionString", resourceCulture); }
        }

        public static string NeedPackageMergeButNotAdminUser
        {
            get { return ResourceManager.GetString("NeedPackageMergeButNotAdminUser", resourceCulture); }
        }

        public static string NeedsLicenseCaption
        {
            get { return ResourceManager.GetString("NeedsLicenseCaption", resourceCulture); }
        }

        public static string NoLicenseToRunThisPatient
        {
            get { return ResourceManager.GetString("NoLicenseToRunThisPatient", resourceCulture); }
        }

        public static string NoPreviewAvailable
        {
            get { return ResourceManager.GetString("NoPreviewAvailable", resourceCulture); }
        }

        public static string NoSimCapturePluginText_NotFound
        {
            get { return ResourceManager.GetString("NoSimCapturePluginText_NotFound", resourceCulture); }
        }

        public static string NoSimCapturePluginText_NotInstalled
        {
            get { return ResourceManager.GetString("NoSimCapturePluginText_NotInstalled", resourceCulture); }
        }

        public static string NotEnoughCommaSeparatedWordsOnLine
        {
            get { return ResourceManager.GetString("NotEnoughCommaSeparatedWordsOnLine", resourceCulture); }
        }

        public static string NotSynchronizedLabel
        {
            get { return ResourceManager.GetString("NotSynchronizedLabel", resourceCulture); }
        }

        public static string NoValidLicenseLLEAPToLinkBoxTextFormat
        {
            get { return ResourceManager.GetString("NoValidLicenseLLEAPToLinkBoxTextFormat", resourceCulture); }
        }

        public static string OkString
        {
            get { return ResourceManager.GetString("OkString", resourceCulture); }
        }

        public static string OpenLicenseManagerQuestion
        {
            get { return ResourceManager.GetString("OpenLicenseManagerQuestion", resourceCulture); }
        }

        public static string OtherDeviceForeignBody
        {
            get { return ResourceManager.GetString("OtherDeviceForeignBody", resourceCulture); }
        }

        public static string OtherDeviceIncentiveSpirometer
        {
            get { return ResourceManager.GetString("OtherDeviceIncentiveSpirometer", resourceCulture); }
        }

        public static string OtherDeviceMagillForceps
        {
            get { return ResourceManager.GetString("OtherDeviceMagillForceps", resourceCulture); }
        }

        public static string OtherDeviceNasogastricTube
        {
            get { return ResourceManager.GetString("OtherDeviceNasogastricTube", resourceCulture); }
        }

        public static string OtherDeviceOrogastricTube
        {
            get { return ResourceManager.GetString("OtherDeviceOrogastricTube", resourceCulture); }
        }

        public static string OtherDeviceRfidDetectedString
        {
            get { return ResourceManager.GetString("OtherDeviceRfidDetectedString", resourceCulture); }
        }

        public static string OtherDeviceSuction
        {
            get { return ResourceManager.GetString("OtherDeviceSuction", resourceCulture); }
        }

        public static string OtherDeviceTubeHolder
        {
            get { return ResourceManager.GetString("OtherDeviceTubeHolder", resourceCulture); }
        }

        public static Bitmap Pacer
        {
            get { return (Bitmap)ResourceManager.GetObject("Pacer", resourceCulture); }
        }

        public static string PacerString
        {
            get { return ResourceManager.GetString("PacerString", resourceCulture); }
        }

        public static string PaneName_AEDMonitorButtons
        {
            get { return ResourceManager.GetString("PaneName_AEDMonitorButtons", resourceCulture); }
        }

        public static string PaneName_DefibMonitorButtons
        {
            get { return ResourceManager.GetString("PaneName_DefibMonitorButtons", resourceCulture); }
        }

        public static string PaneName_MonitorButtons
        {
            get { return ResourceManager.GetString("PaneName_MonitorButtons", resourceCulture); }
        }

        public static string PatientSpecificProfileAdjustments
        {
            get { return ResourceManager.GetString("PatientSpecificProfileAdjustments", resourceCulture); }
        }

        public static string PelvisString
        {
            get { return ResourceManager.GetString("PelvisString", resourceCulture); }
        }

        public static string PleaseSelectScenario
        {
            get { return ResourceManager.GetString("PleaseSelectScenario", resourceCulture); }
        }

        public static string PleaseSelectTheme
        {
            get { return ResourceManager.GetString("PleaseSelectTheme", resourceCulture); }
        }

        public static string PleaseWaitWhileStartingSimulationEngine
        {
            get { return ResourceManager.GetString("PleaseWaitWhileStartingSimulationEngine", resourceCulture); }
        }

        public static string PleaseWaitWhileStartingVirtualManikin
        {
            get { return ResourceManager.GetString("PleaseWaitWhileStartingVirtualManikin", resourceCulture); }
        }

        public static string PliersTypeString
        {
            get { return ResourceManager.GetString("PliersTypeString", resourceCulture); }
        }

        public static string PMCPRFeedbackOff
        {
            get { return ResourceManager.GetString("PMCPRFeedbackOff", resourceCulture); }
        }

        public static string PMCPRFeedbackOn
        {
            get { return ResourceManager.GetString("PMCPRFeedbackOn", resourceCulture); }
        }

        public static string PowerOff
        {
            get { return ResourceManager.GetString("PowerOff", resourceCulture); }
        }

        public static string PowerOn
        {
            get { return ResourceManager.GetString("PowerOn", resourceCulture); }
        }

        public static string Practice
        {
            get { return ResourceManager.GetString("Practice", resourceCulture); }
        }

        public static string PracticeScenariosCannotBeRunOnAPhysicalManikin
        {
            get { return ResourceManager.GetString("PracticeScenariosCannotBeRunOnAPhysicalManikin", resourceCulture); }
        }

        public static string PressureDressingString
        {
            get { return ResourceManager.GetString("PressureDressingString", resourceCulture); }
        }

        public static Bitmap pupil_large
        {
            get { return (Bitmap)ResourceManager.GetObject("pupil_large", resourceCulture); }
        }

        public static Bitmap pupil_medium
        {
            get { return (Bitmap)ResourceManager.GetObject("pupil_medium", resourceCulture); }
        }

        public static Bitmap pupil_response
        {
            get { return (Bitmap)ResourceManager.GetObject("pupil_response", resourceCulture); }
        }

        public static Bitmap pupil_response1
        {
            get { return (Bitmap)ResourceManager.GetObject("pupil_response1", resourceCulture); }
        }

        public static Bitmap pupil_response2
        {
            get { return (Bitmap)ResourceManager.GetObject("pupil_response2", resourceCulture); }
        }

        public static Bitmap pupil_response3
        {
            get { return (Bitmap)ResourceManager.GetObject("pupil_response3", resourceCulture); }
        }

        public static Bitmap pupil_small
        {
            get { return (Bitmap)ResourceManager.GetObject("pupil_small", resourceCulture); }
        }

        public static Bitmap QCPR_by_Zalrevel
        {
            get { return (Bitmap)ResourceManager.GetObject("QCPR_by_Zalrevel", resourceCulture); }
        }

        public static string Radiology
        {
            get { return ResourceManager.GetString("Radiology", resourceCulture); }
        }

        public static Icon radiology_files
        {
            get { return (Icon)ResourceManager.GetObject("radiology_files", resourceCulture); }
        }

        public static string RecNotStartedTickLabel
        {
            get { return ResourceManager.GetString("RecNotStartedTickLabel", resourceCulture); }
        }

        public static string RecStartedTickLabel1
        {
            get { return ResourceManager.GetString("RecStartedTickLabel1", resourceCulture); }
        }

        public static string RecStartedTickLabel2
        {
            get { return ResourceManager.GetString("RecStartedTickLabel2", resourceCulture); }
        }

        public static string RemoveNeedleLeftSide
        {
            get { return ResourceManager.GetString("RemoveNeedleLeftSide", resourceCulture); }
        }

        public static string RemoveNeedleRightSide
        {
            get { return ResourceManager.GetString("RemoveNeedleRightSide", resourceCulture); }
        }

        public static string RemoveString
        {
            get { return ResourceManager.GetString("RemoveString", resourceCulture); }
        }

        public static Bitmap RfidDetected
        {
            get { return (Bitmap)ResourceManager.GetObject("RfidDetected", resourceCulture); }
        }

        public static string RfidInRangePostCount
        {
            get { return ResourceManager.GetString("RfidInRangePostCount", resourceCulture); }
        }

        public static string RfidPostCountDownString
        {
            get { return ResourceManager.GetString("RfidPostCountDownString", resourceCulture); }
        }

        public static string RfidPreCountDownString
        {
            get { return ResourceManager.GetString("RfidPreCountDownString", resourceCulture); }
        }

        public static string RfidSelectFromMultiple
        {
            get { return ResourceManager.GetString("RfidSelectFromMultiple", resourceCulture); }
        }

        public static string SEDidShutDown
        {
            get { return ResourceManager.GetString("SEDidShutDown", resourceCulture); }
        }

        public static string Selected_birthing_position
        {
            get { return ResourceManager.GetString("Selected birthing position", resourceCulture); }
        }

        public static string SEStartedNewSession
        {
            get { return ResourceManager.GetString("SEStartedNewSession", resourceCulture); }
        }

        public static string ShowOnlyCompatibleScenario
        {
            get { return ResourceManager.GetString("ShowOnlyCompatibleScenario", resourceCulture); }
        }

        public static string ShowOnlyCompatibleThemes
        {
            get { return ResourceManager.GetString("ShowOnlyCompatibleThemes", resourceCulture); }
        }

        public static string SimCaptureDevelopment
        {
            get { return ResourceManager.GetString("SimCaptureDevelopment", resourceCulture); }
        }

        public static string SimCaptureProdAmerica
        {
            get { return ResourceManager.GetString("SimCaptureProdAmerica", resourceCulture); }
        }

        public static string SimCaptureProdAustralia
        {
            get { return ResourceManager.GetString("SimCaptureProdAustralia", resourceCulture); }
        }

        public static string SimCaptureProdCanada
        {
            get { return ResourceManager.GetString("SimCaptureProdCanada", resourceCulture); }
        }

        public static string SimCaptureProdGermany
        {
            get { return ResourceManager.GetString("SimCaptureProdGermany", resourceCulture); }
        }

        public static string SimCaptureProdKorea
        {
            get { return ResourceManager.GetString("SimCaptureProdKorea", resourceCulture); }
        }

        public static string SimCaptureSalesEast
        {
            get { return ResourceManager.GetString("SimCaptureSalesEast", resourceCulture); }
        }

        public static string SimCaptureSalesWest
        {
            get { return ResourceManager.GetString("SimCaptureSalesWest", resourceCulture); }
        }

        public static string SimCaptureStaging
        {
            get { return ResourceManager.GetString("SimCaptureStaging", resourceCulture); }
        }

        public static Bitmap simman3gfooter
        {
            get { return (Bitmap)ResourceManager.GetObject("simman3gfooter", resourceCulture); }
        }

        public static string SimStore
        {
            get { return ResourceManager.GetString("SimStore", resourceCulture); }
        }

        public static string SimStore2020_SyncNever
        {
            get { return ResourceManager.GetString("SimStore2020_SyncNever", resourceCulture); }
        }

        public static string SimStore2020_SyncOutOfDisk
        {
            get { return ResourceManager.GetString("SimStore2020_SyncOutOfDisk", resourceCulture); }
        }

        public static string SimStore2020AccessDenied
        {
            get { return ResourceManager.GetString("SimStore2020AccessDenied", resourceCulture); }
        }

        public static string SimStoreInstitutionLabel
        {
            get { return ResourceManager.GetString("SimStoreInstitutionLabel", resourceCulture); }
        }

        public static string SimStoreInstitutionPleaseSelect
        {
            get { return ResourceManager.GetString("SimStoreInstitutionPleaseSelect", resourceCulture); }
        }

        public static string SimStorePassword
        {
            get { return ResourceManager.GetString("SimStorePassword", resourceCulture); }
        }

        public static string SimStorePleaseLoginText
        {
            get { return ResourceManager.GetString("SimStorePleaseLoginText", resourceCulture); }
        }

        public static string SimStoreRememberPassword
        {
            get { return ResourceManager.GetString("SimStoreRememberPassword", resourceCulture); }
        }

        public static string SimStoreRememberUsername
        {
            get { return ResourceManager.GetString("SimStoreRememberUsername", resourceCulture); }
        }

        public static string SimStoreStatusLabel
        {
            get { return ResourceManager.GetString("SimStoreStatusLabel", resourceCulture); }
        }

        public static string SimStoreUsername
        {
            get { return ResourceManager.GetString("SimStoreUsername", resourceCulture); }
        }

        public static Bitmap SoundControlVolumeOff
        {
            get { return (Bitmap)ResourceManager.GetObject("SoundControlVolumeOff", resourceCulture); }
        }

        public static Bitmap SoundControlVolumeUp
        {
            get { return (Bitmap)ResourceManager.GetObject("SoundControlVolumeUp", resourceCulture); }
        }

        public static Bitmap SoundControlVolumeUpTeal
        {
            get { return (Bitmap)ResourceManager.GetObject("SoundControlVolumeUpTeal", resourceCulture); }
        }

        public static string SpecificLearningObjectives
        {
            get { return ResourceManager.GetString("SpecificLearningObjectives", resourceCulture); }
        }

        public static string StopLeftSidedChestTube
        {
            get { return ResourceManager.GetString("StopLeftSidedChestTube", resourceCulture); }
        }

        public static string StopRightSidedChestTube
        {
            get { return ResourceManager.GetString("StopRightSidedChestTube", resourceCulture); }
        }

        public static string StopString
        {
            get { return ResourceManager.GetString("StopString", resourceCulture); }
        }

        public static string StopUrinaryString
        {
            get { return ResourceManager.GetString("StopUrinaryString", resourceCulture); }
        }

        public static string SubTitle_AddLicenseToConnect
        {
            get { return ResourceManager.GetString("SubTitle_AddLicenseToConnect", resourceCulture); }
        }

        public static string SubTitle_VersionDiffersRequiresUpgrade
        {
            get { return ResourceManager.GetString("SubTitle_VersionDiffersRequiresUpgrade", resourceCulture); }
        }

        public static string techMsgTooltip
        {
            get { return ResourceManager.GetString("techMsgTooltip", resourceCulture); }
        }

        public static string Text_files
        {
            get { return ResourceManager.GetString("Text files", resourceCulture); }
        }

        public static string ThoraxString
        {
            get { return ResourceManager.GetString("ThoraxString", resourceCulture); }
        }

        public static string timeLeftFormat
        {
            get { return ResourceManager.GetString("timeLeftFormat", resourceCulture); }
        }

        public static string Title_SelectScenario
        {
            get { return ResourceManager.GetString("Title_SelectScenario", resourceCulture); }
        }

        public static string Title_SelectSimulator
        {
            get { return ResourceManager.GetString("Title_SelectSimulator", resourceCulture); }
        }

        public static string Title_SelectSimulator_Long_Format
        {
            get { return ResourceManager.GetString("Title_SelectSimulator_Long_Format", resourceCulture); }
        }

        public static string Title_SelectTheme
        {
            get { return ResourceManager.GetString("Title_SelectTheme", resourceCulture); }
        }

        public static string Title_WaitingOnSimulator
        {
            get { return ResourceManager.GetString("Title_WaitingOnSimulator", resourceCulture); }
        }

        public static string TitleLoading
        {
            get { return ResourceManager.GetString("TitleLoading", resourceCulture); }
        }

        public static string TitleWaitingForTaskSelection
        {
            get { return ResourceManager.GetString("TitleWaitingForTaskSelection", resourceCulture); }
        }

        public static string TourniquetTypeString
        {
            get { return ResourceManager.GetString("TourniquetTypeString", resourceCulture); }
        }

        public static string TypeHereToSearch
        {
            get { return ResourceManager.GetString("TypeHereToSearch", resourceCulture); }
        }

        public static string UnableToDetectManikinType1
        {
            get { return ResourceManager.GetString("UnableToDetectManikinType1", resourceCulture); }
        }

        public static string UnableToStoreLicenseDueToMissingAdminRights
        {
            get { return ResourceManager.GetString("UnableToStoreLicenseDueToMissingAdminRights", resourceCulture); }
        }

        public static string UnableToUnpackSessionFile
        {
            get { return ResourceManager.GetString("UnableToUnpackSessionFile", resourceCulture); }
        }

        public static string UnknownRfidsLabelString
        {
            get { return ResourceManager.GetString("UnknownRfidsLabelString", resourceCulture); }
        }

        public static string UpperArmString
        {
            get { return ResourceManager.GetString("UpperArmString", resourceCulture); }
        }

        public static Bitmap UrinaryCatheter
        {
            get { return (Bitmap)ResourceManager.GetObject("UrinaryCatheter", resourceCulture); }
        }

        public static string UrinaryCatheterString
        {
            get { return ResourceManager.GetString("UrinaryCatheterString", resourceCulture); }
        }

        public static string User_Media_Files
        {
            get { return ResourceManager.GetString("User Media Files", resourceCulture); }
        }

        public static string User_Radiology_Files
        {
            get { return ResourceManager.GetString("User Radiology Files", resourceCulture); }
        }

        public static string VentilationRfidDetectedString
        {
            get { return ResourceManager.GetString("VentilationRfidDetectedString", resourceCulture); }
        }

        public static string VentilationsDetectedString
        {
            get { return ResourceManager.GetString("VentilationsDetectedString", resourceCulture); }
        }

        public static string VideoRecordingFailureCaption
        {
            get { return ResourceManager.GetString("VideoRecordingFailureCaption", resourceCulture); }
        }

        public static Bitmap WarmingBlanket
        {
            get { return (Bitmap)ResourceManager.GetObject("WarmingBlanket", resourceCulture); }
        }

        public static string WarmingBlanketString
        {
            get { return ResourceManager.GetString("WarmingBlanketString", resourceCulture); }
        }

        public static Bitmap warning
        {
            get { return (Bitmap)ResourceManager.GetObject("warning", resourceCulture); }
        }

        public static Bitmap warning12x12
        {
            get { return (Bitmap)ResourceManager.GetObject("warning12x12", resourceCulture); }
        }

        public static string WarningBloodEmptyText
        {
            get { return ResourceManager.GetString("WarningBloodEmptyText", resourceCulture); }
        }

        public static string WarningBloodEmptyTitle
        {
            get { return ResourceManager.GetString("WarningBloodEmptyTitle", resourceCulture); }
        }

        public static string WarningBloodLowText
        {
            get { return ResourceManager.GetString("WarningBloodLowText", resourceCulture); }
        }

        public static string WarningBloodLowTitle
        {
            get { return ResourceManager.GetString("WarningBloodLowTitle", resourceCulture); }
        }

        public static string WarningLocalSimulatorRunning
        {
            get { return ResourceManager.GetString("WarningLocalSimulatorRunning", resourceCulture); }
        }

        public static string WarningMustKillVCAAndRiApp
        {
            get { return ResourceManager.GetString("WarningMustKillVCAAndRiApp", resourceCulture); }
        }

        public static string WarningUpdateVolume
        {
            get { return ResourceManager.GetString("WarningUpdateVolume", resourceCulture); }
        }

        public static string WebCameraRecordingFailed
        {
            get { return ResourceManager.GetString("WebCameraRecordingFailed", resourceCulture); }
        }

        public static string WiFi_Connected
        {
            get { return ResourceManager.GetString("WiFi_Connected", resourceCulture); }
        }

        public static string WiFi_NotAvailable
        {
            get { return ResourceManager.GetString("WiFi_NotAvailable", resourceCulture); }
        }

        public static string WiFi_NotConnected
        {
            get { return ResourceManager.GetString("WiFi_NotConnected", resourceCulture); }
        }

        public static string WillUserAllowTransferIfFileIsBig_Message
        {
            get { return ResourceManager.GetString("WillUserAllowTransferIfFileIsBig_Message", resourceCulture); }
        }

        public static string WillUserAllowTransferIfFileIsBig_Title
        {
            get { return ResourceManager.GetString("WillUserAllowTransferIfFileIsBig_Title", resourceCulture); }
        }

        public static Bitmap wrench
        {
            get { return (Bitmap)ResourceManager.GetObject("wrench", resourceCulture); }
        }

        public static string XMLDidNotValidateFormat
        {
            get { return ResourceManager.GetString("XMLDidNotValidateFormat", resourceCulture); }
        }
        public static string CompressorLeakageWarning_Title
        {
            get { return ResourceManager.GetString("CompressorLeakageWarning_Title", resourceCulture); }
        }

        public static string HostedNetworkListItemSubTitle
        {
            get { return ResourceManager.GetString("HostedNetworkListItemSubTitle", resourceCulture); }
        }

        public static string HostedNetworkListItemTip
        {
            get { return ResourceManager.GetString("HostedNetworkListItemTip", resourceCulture); }
        }

        public static string HostedNetworkListItemTypeDescription
        {
            get { return ResourceManager.GetString("HostedNetworkListItemTypeDescription", resourceCulture); }
        }

        public static string LeakageBodyText
        {
            get { return ResourceManager.GetString("LeakageBodyText", resourceCulture); }
        }

        public static string LinkBoxSimBabyListItem
        {
            get { return ResourceManager.GetString("LinkBoxSimBabyListItem", resourceCulture); }
        }

        public static string LinkBoxSimBabyListItemToolTip
        {
            get { return ResourceManager.GetString("LinkBoxSimBabyListItemToolTip", resourceCulture); }
        }

        public static string LinkBoxSimManListItem
        {
            get { return ResourceManager.GetString("LinkBoxSimManListItem", resourceCulture); }
        }

        public static string LinkBoxSimManListItemToolTip
        {
            get { return ResourceManager.GetString("LinkBoxSimManListItemToolTip", resourceCulture); }
        }

        public static string ManikinTempHighCaption
        {
            get { return ResourceManager.GetString("ManikinTempHighCaption", resourceCulture); }
        }

        public static string ManikinTempHighMessage
        {
            get { return ResourceManager.GetString("ManikinTempHighMessage", resourceCulture); }
        }

        public static string NeedZalrevelPatientMonitorLicense
        {
            get { return ResourceManager.GetString("NeedZalrevelPatientMonitorLicense", resourceCulture); }
        }

        public static string NoSupportMaterial
        {
            get { return ResourceManager.GetString("NoSupportMaterial", resourceCulture); }
        }

        public static string NotLicensedForManikinType
        {
            get { return ResourceManager.GetString("NotLicensedForManikinType", resourceCulture); }
        }

        public static string HostedNetwork_NotAvailable
        {
            get { return ResourceManager.GetString("HostedNetwork_NotAvailable", resourceCulture); }
        }

        public static string HostedNetwork_Connected
        {
            get { return ResourceManager.GetString("HostedNetwork_Connected", resourceCulture); }
        }

        public static string HostedNetwork_NotConnected
        {
            get { return ResourceManager.GetString("HostedNetwork_NotConnected", resourceCulture); }
        }
    }
}
