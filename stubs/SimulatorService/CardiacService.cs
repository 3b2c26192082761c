// Stands in for SimulatorService.CardiacService (outside library): the running and waiting ECG
// rhythm texts, pacing threshold, defibrillation energy threshold and shocks to conversion. State
// is kept by SimulatorState (in memory, see there).
using SimulatorApi;

namespace SimulatorService
{
    public class CardiacService
    {
        private const string RunningKey = "RunningEcgText";
        private const string WaitingKey = "WaitingEcgText";
        private const string ExtraSystoleKey = "ExtraSystole";

        public string RunningEcgText => SimulatorState.Get(RunningKey, (string)null);
        public string WaitingEcgText => SimulatorState.Get(WaitingKey, (string)null);

        public int ShocksToConvModelVariable
        {
            get { return SimulatorState.Get(nameof(ShocksToConvModelVariable), 1); }
            set { SimulatorState.Set(nameof(ShocksToConvModelVariable), value); }
        }

        /// <summary>1 when no number of shocks converts the rhythm.</summary>
        public int ShocksForLifeInfinity
        {
            get { return SimulatorState.Get(nameof(ShocksForLifeInfinity), 0); }
            set { SimulatorState.Set(nameof(ShocksForLifeInfinity), value); }
        }

        public int EnergyThresholdVariable
        {
            get { return SimulatorState.Get(nameof(EnergyThresholdVariable), 0); }
            set { SimulatorState.Set(nameof(EnergyThresholdVariable), value); }
        }

        public int PacingThresholdMilliAmp
        {
            get { return SimulatorState.Get(nameof(PacingThresholdMilliAmp), 0); }
            set { SimulatorState.Set(nameof(PacingThresholdMilliAmp), value); }
        }

        public bool PacingEnabled
        {
            get { return SimulatorState.Get(nameof(PacingEnabled), false); }
            set { SimulatorState.Set(nameof(PacingEnabled), value); }
        }

        /// <summary>True while the simulator has given no value for the parameter.</summary>
        public bool IsParameterNull(ParameterName name)
        {
            return !SimulatorState.Has(name == ParameterName.RunningText ? RunningKey : WaitingKey);
        }

        /// <summary>The waiting rhythm becomes the running one and the running one waits.</summary>
        public void SwapECG()
        {
            string running = RunningEcgText;
            string waiting = WaitingEcgText;
            SimulatorState.Set(RunningKey, waiting);
            SimulatorState.Set(WaitingKey, running);
        }

        /// <summary>Asks the simulator for one extra systole.</summary>
        public void PerformExtraSystole()
        {
            SimulatorState.Signal(ExtraSystoleKey);
        }
    }
}
