namespace Zalrevel.Startup
{
    /// <summary>
    /// What the last connection to a simulator took.
    /// </summary>
    public class SimulatorConnectionResult
    {
        public SimulatorConnectionResult(Simulator simulator, int connectionTimeMs)
        {
            Simulator = simulator;
            ConnectionTimeMs = connectionTimeMs;
        }

        public Simulator Simulator { get; }
        public int ConnectionTimeMs { get; set; }
    }
}
