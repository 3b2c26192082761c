// Stands in for SimulatorService (outside library): state of the manikin's vocal sound player.
namespace SimulatorService
{
    public enum PlayerStatus
    {
        STOPPED,
        PLAYING,
        PAUSED
    }
}
