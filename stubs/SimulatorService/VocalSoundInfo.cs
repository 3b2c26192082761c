// Stands in for SimulatorService (outside library): what the manikin's vocal sound player does.
namespace SimulatorService
{
    public class VocalSoundInfo
    {
        public PlayerStatus Status { get; set; }
        public string VocalFile { get; set; }

        /// <summary>Times to repeat; -1 repeats until stopped.</summary>
        public int Repeat { get; set; }
    }
}
