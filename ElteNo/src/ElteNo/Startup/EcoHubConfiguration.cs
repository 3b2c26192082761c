using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using NetParamLibCS;
using UnifiedTools_CS;

namespace ElteNo.Startup
{
    /// <summary>
    /// The EcoHub course session the program was started for. Only the EcoHub hands one over, and this
    /// machine has none: the hand-over is a plain stand-in without a course session, so the program is
    /// not the EcoHub master. The master shares the chosen scenario and learners with the other stations
    /// through the server parameter "EcoHubConfiguration".
    /// </summary>
    public class EcoHubConfiguration
    {
        private const string ParameterName = "EcoHubConfiguration";
        private static EcoHubConfiguration instance;
        private ParameterDocValue<string> parameter;

        public static EcoHubConfiguration Get()
        {
            if (instance == null)
            {
                instance = new EcoHubConfiguration();
            }
            return instance;
        }

        [JsonIgnore] public bool IsEcoHubMaster { get; set; }
        [JsonIgnore] public DateTime Started { get; private set; } = DateTime.Now;
        public string ScenarioRoot { get; set; } = "";
        public string ScenariosURL { get; set; } = "";
        public SimulationCourseScenarios Scenarios { get; set; } = new SimulationCourseScenarios();
        public SimulationCourseScenario Scenario { get; set; }
        public SimulationCourseUser Instructor { get; set; }
        public List<SimulationCourseUser> Users { get; set; } = new List<SimulationCourseUser>();
        public List<SimulationCourseUser> SelectedUsers { get; set; } = new List<SimulationCourseUser>();

        /// <summary>Where the course's scenario files are saved.</summary>
        [JsonIgnore]
        public List<string> ScenarioPaths
        {
            get { return Scenarios.scenarios.Select(s => s.localFilePath).ToList(); }
        }

        /// <summary>
        /// Without showAll, the learners already chosen on another station are left out.
        /// </summary>
        public void UpdateData(bool showAll)
        {
            if (!showAll && parameter != null && !IsEcoHubMaster && !string.IsNullOrEmpty(parameter.paramValue))
            {
                var shared = JsonConvert.DeserializeObject<EcoHubConfiguration>(parameter.paramValue);
                Users = Users.Where(u => !shared.SelectedUsers.Any(s => s.id == u.id)).ToList();
            }
        }

        /// <summary>Joins the server parameter that carries the shared configuration; at each connection.</summary>
        public void SetupParameters()
        {
            parameter = (ParameterDocValue<string>)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter(
                ObsaVex.SessionManager.ParameterListName, ParameterName, ParameterType.RealtimeDoc, SendBehavior.Reliable);
        }

        /// <summary>The master shares the scenario and the learners chosen so far.</summary>
        public void EcoHubSerializedConfigurationParameterChanged()
        {
            if (IsEcoHubMaster && parameter != null)
            {
                parameter.paramValue = JsonConvert.SerializeObject(this);
            }
        }

        public void ClearParameter()
        {
            if (parameter != null)
            {
                parameter.paramValue = "";
            }
        }
    }
}
