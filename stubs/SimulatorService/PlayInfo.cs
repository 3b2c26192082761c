// Stands in for SimulatorService (outside library): a request to play or pause a vocal sound.
namespace SimulatorService
{
    public class PlayInfo
    {
        public PlayInfo(string vocalFile, bool allowPause)
        {
            VocalFile = vocalFile;
            AllowPause = allowPause;
        }

        public string VocalFile { get; }
        public bool AllowPause { get; }
    }
}
