// Stands in for SimulatorService (outside library): marks the program's sound pane.
namespace SimulatorService
{
    public interface ISoundControl
    {
    }
}
