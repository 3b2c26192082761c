// Stands in for SimulatorApi (outside library): names of the cardiac service's parameters.
namespace SimulatorApi
{
    public enum ParameterName
    {
        RunningText,
        WaitingText
    }
}
