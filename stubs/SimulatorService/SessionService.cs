// Stands in for SimulatorService.SessionService (outside library): whether the simulation is
// started or paused and whether it runs a patient case. State is kept by SimulatorState
// (in memory, see there); the events fire when it changes.
using System;
using SimulatorApi;

namespace SimulatorService
{
    public class SessionService
    {
        internal const string StartedKey = "Started Simulation";
        internal const string PausedKey = "Pause Simulation";
        internal const string PatientCaseKey = "Enable automatic mode";

        public SessionService(ISimulatorParameters parameters)
        {
        }

        public event Action<bool> SimulationStartChanged;
        public event Action<bool> SimulationPauseChanged;

        private bool IsSimulationStarted => SimulatorState.Get(StartedKey, false);
        public bool IsSimulationPaused => SimulatorState.Get(PausedKey, false);
        public bool IsPatientCase => SimulatorState.Get(PatientCaseKey, false);

        public void Initialize()
        {
            SimulatorState.Changed += OnChanged;
        }

        public void TriggerEventsWithInitialState()
        {
            SimulationStartChanged?.Invoke(IsSimulationStarted);
            SimulationPauseChanged?.Invoke(IsSimulationPaused);
        }

        private void OnChanged(string key)
        {
            if (key == StartedKey)
            {
                SimulationStartChanged?.Invoke(IsSimulationStarted);
            }
            else if (key == PausedKey)
            {
                SimulationPauseChanged?.Invoke(IsSimulationPaused);
            }
        }
    }
}
