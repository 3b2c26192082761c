// Stands in for SimulatorService (outside library): one sound and its volume; an empty name
// means the locations of the part differ.
namespace SimulatorService
{
    public class SoundWithVolume
    {
        public string Name { get; set; }
        public int Volume { get; set; }
    }
}
