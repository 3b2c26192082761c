/*
 * Wizard step that picks the fetal presentation and position for the current session. The
 * constructor first reads the scenario file's configuration. If the scenario already fixes one of
 * the four known configurations, no server parameters are created. Otherwise it mirrors two server
 * string parameters, listens for position changes and client-config-ready events, and either event
 * ends the step with IsFinal and Next. The bool property setters write both parameters, while the
 * getters reflect only the values loaded from the scenario. Stop on interruption detaches these
 * handlers and can shut the application down.
 */
using ManikinCapabilitiesHelperCsNet;
using NetClientLib;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Lleap.Ui.Base.Tools;
using ElteNoPublic.Startup;
using ElteNoPublic.Tools;
using Zalrevel.Startup;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using NetParamLibCS;
using UnifiedTranslation;
using UnifiedTools;
using static Zalrevel.ScenarioFileLib.Enumerations;
using Zalrevel.ScenarioFileLib;
using ObsaVex;
using SapsCommonResources;
using Zalrevel.ScenarioFile;
using LiquidTechnologies.Runtime;
using System.Windows;
using static Zalrevel.ScenarioFileLib.Enumerations;

namespace Zalrevel.Startup
{
    /// <summary>
    /// Selecting of fetal configuration for current session.
    /// </summary>
    internal class SelectFetalConfigurationViewModel : InterruptibleTaskViewModel
    {
        /// <summary>
        /// Process brought to the front just before the application shuts down in Stop.
        /// </summary>
        private const string LSH_PROCESS_NAME = "LaunchPortal";
        private static string ParameterListName = SessionManager.GetApplicationParameterListName("CL");
        ParameterDocValue<string> fetalPresentationDoc;
        ParameterDocValue<string> fetalPositionDoc;
        /// <summary>
        /// These ids are matched against scenario file entries and also name the mirrored server
        /// parameters.
        /// </summary>
        private string FetalPresentationId = AllResponsesEnumToString(AllResponsesEnum.ZalrevelResponseConfigBirthingPresentation);
        private string FetalPositionId = AllResponsesEnumToString(AllResponsesEnum.ZalrevelResponseConfigBirthingFetusAttitude);

        /// <summary>
        /// Filled only by LoadScenarioInfo; they keep their default values when there is no
        /// scenario path or no configurations.
        /// </summary>
        FetalPresentationEnum fetalPresentation;
        FetalPositionEnum fetalPosition;

        ScenarioInfo ScenarioInfo;
        

        /// <summary>
        /// Selecting of fetal configuration for current session.
        /// </summary>
        public SelectFetalConfigurationViewModel(LleapEventHubHandlerService lleapEventHubHandlerService)
            : base(lleapEventHubHandlerService)
        {
            CanClose = true;
            SkipOnBack = true;
            // Must run before IsNeedingConfigurationSettings, which reads the fields this call
            // fills.
            LoadScenarioInfo();

            // Example: a scenario with position OA makes IsCephalicOA true, so no parameters or
            // listeners are created and both docs stay null.
            if (IsNeedingConfigurationSettings)
            {
                fetalPresentationDoc = (ParameterDocValue<string>)ParameterMaker.sGet().
                    createServerMirrorParameter(ParameterListName, FetalPresentationId, ParameterType.PT_STRING);

                fetalPositionDoc = (ParameterDocValue<string>)ParameterMaker.sGet().
                    createServerMirrorParameter(ParameterListName, FetalPositionId, ParameterType.PT_STRING);

                // Only position changes are listened to, so a presentation change alone does not
                // advance the step.
                fetalPositionDoc?.AddValueListener(fetalPositionChanged);

                SessionManager.get().ClientConfigReadyUpdated += SelectFetalConfigurationViewModel_ClientConfigReadyUpdated;
            }
        }

        /// <summary>
        /// Interruption declared done.
        /// </summary>
        /// <param name="reason">Of declared done.</param>
        public override void Stop(StopMethod reason)
        {
            base.Stop(reason);
            // Cleanup happens only for an interruption while the docs exist; other stop reasons
            // leave both handlers attached.
            if (reason == StopMethod.Interrupted && fetalPositionDoc != null)
            {
                // Captured before the docs are cleared below; a presentation still "UNSET" means
                // nothing was chosen, so the app exits.
                bool exitAfter = fetalPresentationDoc?.paramValue == "UNSET";
                SessionManager.get().ClientConfigReadyUpdated -= SelectFetalConfigurationViewModel_ClientConfigReadyUpdated;
                fetalPositionDoc?.RemoveValueListener(fetalPositionChanged);
                fetalPresentationDoc = fetalPositionDoc = null;

                if (exitAfter)
                {
                    WindowHelper.BringToFrontIfExist(LSH_PROCESS_NAME);
                    Application.Current.Shutdown();
                }

            }
        }

        private void fetalPositionChanged(object sender, PropertyChangedEventArgs args)
        {
            // Any value other than Undefined counts as a choice; for example, the OT written by
            // the IsBreech setter advances the step here.
            if (fetalPositionDoc.paramValue != FetalPositionEnumToString(FetalPositionEnum.Undefined))
            {
                IsFinal = true;
                Next();
            }
        }

        private void SelectFetalConfigurationViewModel_ClientConfigReadyUpdated(bool configDone)
        {
            // A false notification is ignored and the step keeps waiting.
            if (configDone)
            {
                IsFinal = true;
                Next();
            }
        }

        string settingUpForText;

        /// <summary>
        /// Name of the scenario being set up.
        /// </summary>
        public string SettingUpForText {
            get
            {
                return settingUpForText;
            }
            set {
                settingUpForText = value;
                NotifyPropertyChanged("SettingUpForText");
            }
        }


        void LoadScenarioInfo()
        {
            var p = SessionManager.get().ScenarioFilePath;
            if (string.IsNullOrEmpty(p))
            {
                ScenarioInfo = null;
                return;
            }

            // Get it from the XML into our data structure
            var con = new SerializationContext();
            // Unknown XML attributes and elements are skipped rather than failing the parse.
            con.IgnoreUnknownAttributes = true;
            con.IgnoreUnknownElements = true;
            var si = ClassFactory.FromXml(SessionResources.GetScenarioInfo(p), con);
            ScenarioInfo = (ScenarioInfo)si;
            SettingUpForText = System.IO.Path.GetFileNameWithoutExtension(p);

            // SettingUpForText is already set, so a scenario without configurations still shows
            // its name.
            if (ScenarioInfo.Configurations == null)
                return;

            var mli = ScenarioInfo.Configurations.SingleValueResponseCol;

            // Deprecated entries are handled before they are matched by Id.
            SelectConfigurationViewModel.HandleDeprecatedConfigs(mli);

            // If several entries share an Id, the last one wins; entries with other ids are
            // ignored.
            foreach (var kk in mli)
            {
                if (kk.Id == FetalPresentationId)
                    fetalPresentation = FetalPresentationEnumFromString(kk.NewValue);
                else if (kk.Id == FetalPositionId)
                    fetalPosition = FetalPositionEnumFromString(kk.NewValue);
            }
        }
        /// <summary>
        /// Tells if configuration settings are still needed.
        /// </summary>
        public bool IsNeedingConfigurationSettings => !IsCephalicOA && !IsCephalicOP && !IsBreech && !IsNotUsed;


        /// <summary>
        /// Is configuration selected.
        /// </summary>
        public bool IsCephalicOA
        {
            get { return fetalPosition == FetalPositionEnum.OA; }
            // The assigned value is ignored: even assigning false writes Cephalic/OA. The setters
            // need non-null docs, which exist only when configuration settings were needed.
            set
            {
                fetalPresentationDoc.paramValue = FetalPresentationEnumToString(FetalPresentationEnum.Cephalic);
                fetalPositionDoc.paramValue = FetalPositionEnumToString(FetalPositionEnum.OA);

            }
        }

        /// <summary>
        /// Is configuration selected.
        /// </summary>
        public bool IsCephalicOP
        {
            // Reads only the scenario-loaded position, not what a setter later wrote to the
            // server.
            get { return fetalPosition == FetalPositionEnum.OP; }
            set
            {

                fetalPresentationDoc.paramValue = FetalPresentationEnumToString(FetalPresentationEnum.Cephalic);
                fetalPositionDoc.paramValue = FetalPositionEnumToString(FetalPositionEnum.OP);
            }
        }


        /// <summary>
        /// Is configuration selected.
        /// </summary>
        public bool IsBreech
        {
            // Breech and NotUsed both pair their presentation with position OT, which is not
            // Undefined, so fetalPositionChanged will advance.
            get { return fetalPresentation == FetalPresentationEnum.Breech; }
            set
            {
                fetalPresentationDoc.paramValue = FetalPresentationEnumToString(FetalPresentationEnum.Breech);
                fetalPositionDoc.paramValue = FetalPositionEnumToString(FetalPositionEnum.OT);
            }
        }

        /// <summary>
        /// Is configuration selected.
        /// </summary>
        public bool IsNotUsed
        {
            get { return fetalPresentation == FetalPresentationEnum.NotUsed; }
            set
            {
                fetalPresentationDoc.paramValue = FetalPresentationEnumToString(FetalPresentationEnum.NotUsed);
                fetalPositionDoc.paramValue = FetalPositionEnumToString(FetalPositionEnum.OT);
            }
        }


        /// <summary>
        /// Show Others.
        /// </summary>
        public bool ShowOthersThanCephalic => fetalPresentation == FetalPresentationEnum.Undefined;


        /// <summary>
        /// Makes this view ready for next step.
        /// </summary>
        /// <param name="cancellationToken"></param>
        public override void Start(CancellationToken cancellationToken)
        {
            // Ready at once; completion normally comes from the parameter or config-ready
            // handlers.
            IsReadyForNext = true;
        }
        void PerformBack()
        {
             Back();
        }

        /// <summary>
        /// Back Command
        /// </summary>
        public ICommand BackCommand => new RelayCommand(o => PerformBack());
    }
}
