/*
 * Walks the user through the manikin's configuration questions one at a time and sends the answers
 * to the server. Answers found in the scenario file are preloaded into selectedConfigs, and the
 * constructor shows the first question only if some supported question still has no answer. Each
 * pick in SelectEvent stores the value under the current Id and calls LoadConfigurationResponse,
 * which moves currentIndex past answered and single-choice questions. When no question remains,
 * the changed values are written to server-mirrored string parameters, and Next runs once every
 * change has been reported. The task also moves on by itself when the session reports that client
 * configuration is done.
 */
using Zalrevel.ManikinCapabilitiesHelper;
using Zalrevel.ScenarioFile;
using Zalrevel.ScenarioFileLib;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Lleap.Ui.Base.Tools;
using Zalrevel.Startup;
using ObsaVex;
using NetParamLibCS;
using SapsCommonResources;
using Translator = SapsCommonResources.Translator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using LiquidTechnologies.Runtime;
using NetClientLib;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using static Zalrevel.ScenarioFileLib.Enumerations;
using E = Zalrevel.ScenarioFileLib.Enumerations;

// ReSharper disable CheckNamespace
namespace Zalrevel.Startup
// ReSharper restore CheckNamespace
{
    // ReSharper disable once InconsistentNaming
    class SelectConfigurationViewModel : InterruptibleTaskViewModel
    {
        /// <summary>
        /// Position in configIds of the next question to consider; LoadConfigurationResponse moves
        /// it past every question it shows or skips.
        /// </summary>
        private int currentIndex;
        /// <summary>
        /// Stays null when the session has no scenario file path.
        /// </summary>
        private ScenarioInfo ScenarioInfo;
        /// <summary>
        /// Response id to chosen value, filled from the scenario file, from single-choice questions
        /// and from user picks; SelectEvent writes these entries to the parameters.
        /// </summary>
        private Dictionary<string, string> selectedConfigs = new Dictionary<string, string>();
        /// <summary>
        /// Each question that is actually shown is appended here.
        /// </summary>
        private List<ConfigurationResponseViewModel> configResponses = new List<ConfigurationResponseViewModel>();
        /// <summary>
        /// Response ids supported by the current manikin type, with the skipped ids removed in the
        /// constructor.
        /// </summary>
        private List<string> configIds;
        /// <summary>
        /// Only the keys are used: these ids are removed from configIds and ignored when the
        /// scenario's values are read.
        /// </summary>
        private readonly Dictionary<string, bool> configIdsToSkip = new Dictionary<string, bool>{{E.AllResponsesEnumToString(AllResponsesEnum.ZalrevelResponseConfigCurrency), true}};
        /// <summary>
        /// Static, so the list name is resolved once for the type and shared by all instances.
        /// </summary>
        static string ParameterListName = SessionManager.GetApplicationParameterListName("CL");
        /// <summary>
        /// Set in the constructor when at least one remaining question has no preloaded answer.
        /// </summary>
        private bool isNeedingConfigurationSettings;

        public SelectConfigurationViewModel(LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService)
        {
            CanClose = false;
            SkipOnBack = true;

            // Must run before the check below, because it fills selectedConfigs from the scenario.
            LoadScenarioInfo();

            configIds = ManikinCapabilitiesHelper.ManikinCapabilitiesModel.get().GetConfigurationResponses(SessionManager.get().ManikinType);
            foreach (var pair in configIdsToSkip)
            {
                configIds.Remove(pair.Key);
            }
            // One unanswered id is enough to set the flag. Questions whose preloaded answer
            // differs from the default are skipped later by LoadResponse.
            foreach (var configId in configIds)
            {
                if (!selectedConfigs.ContainsKey(configId))
                {
                    isNeedingConfigurationSettings = true;
                    break;
                }
            }
            if (IsNeedingConfigurationSettings)
            {
                // Shows the first question. Without this call the left and right collections stay
                // empty.
                LoadConfigurationResponse();
            }

            // This handler is removed in Stop only when the user goes back.
            SessionManager.get().ClientConfigReadyUpdated += SelectConfigurationViewModel_ClientConfigReadyUpdated;
        }

        private void SelectConfigurationViewModel_ClientConfigReadyUpdated(bool configDone)
        {
            // Marking the task final before Next lets the wizard treat this as the last step once
            // the configuration is done.
            if (configDone)
            {
                this.IsFinal = true;
                Next();
            }
        }

        /// <summary>
        /// Rewrites an old birthing-position response into a presentation response plus a new
        /// fetus-attitude response. Only the first matching entry is converted. The attitude
        /// defaults to LEFT_ANTERIOR and the new response is added whatever the old value was. For
        /// example, RIGHT_POSTERIOR becomes Breech with attitude RIGHT_POSTERIOR, and LEFT_ANTERIOR
        /// becomes VERTEX with attitude LEFT_ANTERIOR. A value that is not listed keeps its text
        /// under the new id.
        /// </summary>
        public static void HandleDeprecatedConfigs(XmlObjectCollection<SingleValueResponseType> configurations)
        {
            var body = configurations.FirstOrDefault(x => x.Id == E.AllResponsesEnumToString(AllResponsesEnum.ZalrevelResponseConfigBirthingPosition));
            if (body != null)
            {
                string newValue = body.NewValue;
                body.Id = E.AllResponsesEnumToString(AllResponsesEnum.ZalrevelResponseConfigBirthingPresentation);
                SingleValueResponseType newResponse = new SingleValueResponseType();
                newResponse.Id = E.AllResponsesEnumToString(AllResponsesEnum.ZalrevelResponseConfigBirthingFetusAttitude);
                newResponse.NewValue = E.FetalPositionEnumToString(FetalPositionEnum.LEFT_ANTERIOR);
                if (newValue == E.BirthingPositionEnumToString(BirthingPositionEnum.LEFT_ANTERIOR))
                {
                    body.NewValue = E.FetalPresentationEnumToString(FetalPresentationEnum.VERTEX);
                }
                else if (newValue == E.BirthingPositionEnumToString(BirthingPositionEnum.RIGHT_ANTERIOR))
                {
                    body.NewValue = E.FetalPresentationEnumToString(FetalPresentationEnum.Breech);
                    newResponse.NewValue = E.FetalPositionEnumToString(FetalPositionEnum.RIGHT_ANTERIOR);
                }
                else if (newValue == E.BirthingPositionEnumToString(BirthingPositionEnum.RIGHT_POSTERIOR))
                {
                    body.NewValue = E.FetalPresentationEnumToString(FetalPresentationEnum.Breech);
                    newResponse.NewValue = E.FetalPositionEnumToString(FetalPositionEnum.RIGHT_POSTERIOR);
                }
                else if (newValue == E.BirthingPositionEnumToString(BirthingPositionEnum.TRANSVERSE))
                {
                    body.NewValue = E.FetalPresentationEnumToString(FetalPresentationEnum.TRANSVERSE);
                }
                else if (newValue == E.BirthingPositionEnumToString(BirthingPositionEnum.FACE))
                {
                    body.NewValue = E.FetalPresentationEnumToString(FetalPresentationEnum.FACE);
                }
                configurations.Add(newResponse);
            }
        }

        private void LoadScenarioInfo()
        {
            string filepath = SessionManager.get().ScenarioFilePath;
            if (string.IsNullOrEmpty(filepath))
            {
                ScenarioInfo = null;
                return;
            }

            LiquidTechnologies.Runtime.SerializationContext context = new LiquidTechnologies.Runtime.SerializationContext();
            // Unknown attributes and elements are skipped, so scenario files with extra content
            // can still be read.
            context.IgnoreUnknownAttributes = true;
            context.IgnoreUnknownElements = true;

            object obj = ClassFactory.FromXml(SessionResources.GetScenarioInfo(filepath), context);
            ScenarioInfo = (ScenarioInfo)obj;

            // ReSharper disable once ConditionIsAlwaysTrueOrFalse
            if (ScenarioInfo.Configurations == null)
            {
                return;
            }
            var allValues = ScenarioInfo.Configurations.SingleValueResponseCol;
            // Converted before the loop below, so the renamed and added ids can match the
            // manikin's supported responses.
            HandleDeprecatedConfigs(allValues);
            var manikinType = SessionManager.get().ManikinType;
            var responses = ManikinCapabilitiesHelper.ManikinCapabilitiesModel.get().GetConfigurationResponses(manikinType);
            foreach (var value in allValues)
            {
                // A later duplicate id overwrites an earlier one.
                if (!configIdsToSkip.ContainsKey(value.Id) && responses.Contains(value.Id))
                {
                    selectedConfigs[value.Id] = value.NewValue;
                }
            }
        }

        /// <summary>
        /// Builds the choices for one question, or returns null when the question should be
        /// skipped. The callback lets choices depend on other answers, reading them from
        /// selectedConfigs and giving "" when an answer is missing. Example: choices A, B, C with
        /// default A offer B and C; if B is already selected, the result is null. If only A exists,
        /// nothing is removed and one value is left.
        /// </summary>
        private ConfigurationResponseViewModel LoadResponse(string responseId, bool? isAedChoice)
        {
            ConfigurationResponseViewModel response = new ConfigurationResponseViewModel();
            response.Id = responseId;
            var manikinType = SessionManager.get().ManikinType;
            var manikinCapabilities = ManikinCapabilitiesHelper.ManikinCapabilitiesModel.get();
            var responseEnum = E.AllResponsesEnumFromString(responseId);
            string defaultValue;
            var validValues = manikinCapabilities.GetChoices(responseEnum, out defaultValue, PlatformNameEnum.ANY, manikinType, (value) =>
            {
                foreach (KeyValuePair<string, string> singleValue in selectedConfigs)
                {
                    if (singleValue.Key == E.AllResponsesEnumToString(value))
                    {
                        return singleValue.Value;
                    }
                }
                return "";
            });
            if (validValues.Count > 1)
            {
                // Leaves the list unchanged when the default is not among the choices.
                validValues.Remove(defaultValue);
            }
            // An existing answer equal to the default does not skip the question, so the question
            // is still asked.
            if (selectedConfigs.ContainsKey(responseId) && selectedConfigs[responseId] != defaultValue)
            {
                return null;
            }

            foreach (var v in validValues)
            {
                response.ValidValues.Add(new ConfigurationValueViewModel(v, isAedChoice));
            }
            return response;
        }

        /// <summary>
        /// Returns false when no question is left to show. Example: with configIds a, b, c, if a
        /// already has a non-default answer it is skipped; b is then shown and currentIndex ends at
        /// 2, so the next call starts at c.
        /// </summary>
        private bool LoadConfigurationResponse()
        {
            if (currentIndex >= configIds.Count)
            {
                return false;
            }

            ConfigurationResponseViewModel response = LoadResponse(configIds[currentIndex], null);
            // Skips every question that LoadResponse rejects, stopping at the end of configIds.
            while (response == null && currentIndex < configIds.Count)
            {
                currentIndex++;
                if (currentIndex >= configIds.Count)
                {
                    break;
                }
                response = LoadResponse(configIds[currentIndex], null);
            }
            if (response == null)
            {
                return false;
            }

            // A single choice is stored without asking, and the next question is loaded in its
            // place.
            if (response.ValidValues.Count == 1)
            {
                selectedConfigs[response.Id] = response.ValidValues[0].Name;

                currentIndex += 1;
                // The recursion continues from the next id and returns that call's result, which
                // can be false if this was the last question.
                return LoadConfigurationResponse();
            }

            configResponses.Add(response);
            // Setting Id also updates the header Title, and SelectEvent later stores the pick
            // under this Id.
            Id = response.Id;

            LeftCollection.Clear();
            RightCollection.Clear();
            for (int i = 0; i < response.ValidValues.Count; ++i)
            {
                // In left/right mode each value is offered twice, once per column, with true
                // marking the left column. The filter can drop either copy.
                if (IsLeftOrRightChoice)
                {
                    {
                        var choice = new ConfigurationValueViewModel(response.ValidValues[i].Name, true);
                        choice.SelectEvent += SelectEvent;
                        if (LeftOrRightChoiceFilter == null || LeftOrRightChoiceFilter(choice, true))
                        {
                            LeftCollection.Add(choice);
                        }
                    }
                    {
                        var choice = new ConfigurationValueViewModel(response.ValidValues[i].Name, false);
                        choice.SelectEvent += SelectEvent;
                        if (LeftOrRightChoiceFilter == null || LeftOrRightChoiceFilter(choice, false))
                        {
                            RightCollection.Add(choice);
                        }
                    }
                }
                else
                {
                    // Outside left/right mode the existing value objects are reused and all go
                    // into LeftCollection.
                    var choice = response.ValidValues[i];
                    choice.SelectEvent += SelectEvent;
                    LeftCollection.Add(choice);
                }
            }

            // Moves past the shown question so that the call made after the user's pick starts at
            // the next id.
            currentIndex += 1;
            return true;
        }

        /// <summary>
        /// When null, every choice is kept; otherwise it is called with the choice and the column
        /// flag (true for left).
        /// </summary>
        protected Func<ConfigurationValueViewModel, bool, bool> LeftOrRightChoiceFilter = null;
        /// <summary>
        /// Called from SelectEvent with the chosen value and its column, only in left/right mode.
        /// </summary>
        protected Action<string, bool> LeftOrRightActionHandler = null;
        /// <summary>
        /// Read while the collections are built, so it affects only questions loaded after it is
        /// set.
        /// </summary>
        public bool IsLeftOrRightChoice { get; set; }
        ObservableCollection<ConfigurationValueViewModel> leftCollection = new ObservableCollection<ConfigurationValueViewModel>();
        ObservableCollection<ConfigurationValueViewModel> rightCollection = new ObservableCollection<ConfigurationValueViewModel>();
        public string LeftChoiceTitle { get; set; }
        public string RightChoiceTitle { get; set; }
        public bool IsNeedingConfigurationSettings
        {
            get
            {
                return isNeedingConfigurationSettings;
            }
        }

        public ObservableCollection<ConfigurationValueViewModel> LeftCollection
        {
            get
            {
                return leftCollection;
            }
        }

        public ObservableCollection<ConfigurationValueViewModel> RightCollection
        {
            get
            {
                return rightCollection;
            }
        }

        public Dictionary<string, string> SelectedConfigurations
        {
            get
            {
                return selectedConfigs;
            }
        }

        private string _id;
        /// <summary>
        /// Setting the same value does nothing. The header Title changes only when a translation
        /// exists; otherwise the previous Title stays.
        /// </summary>
        public string Id
        {
            get
            {
                return _id;
            }
            set
            {
                if (value == _id)
                {
                    return;
                }
                _id = value;
                NotifyPropertyChanged(() => Id);

                var title = Translator.gettextTranslate("SELECT_CONFIG_HEADER_" + Id, false);
                if (!title.StartsWith("SELECT_CONFIG_HEADER_"))
                {
                    Title = title;
                }
            }
        }

        /// <summary>
        /// Stores the pick for the question now shown and loads the next one. Only when none is
        /// left are the answers sent to the server.
        /// </summary>
        void SelectEvent(string configurationValue, bool? leftColumn)
        {
            selectedConfigs[_id] = configurationValue;

            if (!LoadConfigurationResponse())
            {
                Dictionary<ParameterDocValue<string>, string> changes = new Dictionary<ParameterDocValue<string>, string>();
                foreach (var value in selectedConfigs)
                {
                    var parameter = (ParameterDocValue<string>)(NetClientLib.ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, value.Key, NetParamLibCS.ParameterType.String));
                    // Only values that differ from the parameter's current value are collected, so
                    // unchanged ones cause no update.
                    if (parameter.paramValue != value.Value)
                    {
                        changes.Add(parameter, value.Value);
                    }

                    if (IsLeftOrRightChoice && leftColumn.HasValue)
                    {
                        LeftOrRightActionHandler(configurationValue, leftColumn.Value);
                    }
                }

                // Counts down as each changed parameter reports its new value; with two changes,
                // Next runs after the second report.
                int callbacksNeeded = changes.Count;
                foreach (var changedParameter in changes)
                {
                    // The listener is attached before the value is assigned, so the report of this
                    // change cannot be missed.
                    changedParameter.Key.AddValueListener((object sender, PropertyChangedEventArgs args) =>
                    {
                        if (--callbacksNeeded == 0)
                        {
                            Next();
                        }
                    });
                    changedParameter.Key.paramValue = changedParameter.Value;
                }
            }
        }

        public override void Start(CancellationToken cancellationToken)
        {
            // Marks the task as ready right away; questions advance through SelectEvent instead.
            this.IsReadyForNext = true;
        }

        public override void Stop(StopMethod reason)
        {
            base.Stop(reason);
            if (reason == StopMethod.BackButton)
            {
                // The client-config handler is removed only when leaving by the back button.
                SessionManager.get().ClientConfigReadyUpdated -= SelectConfigurationViewModel_ClientConfigReadyUpdated;
            }
        }

        private void PerformBack()
        {
            Back();
        }

        public ICommand BackCommand
        {
            get { return new RelayCommand(o => PerformBack()); }
        }
    }
}
