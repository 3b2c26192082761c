// Stands in for SimulatorApi (outside library): the parameter source a simulator service may be
// given; the program passes null, so the services keep their state in SimulatorState.
namespace SimulatorApi
{
    public interface ISimulatorParameters
    {
    }
}
