// Stands in for SimulatorService (outside library): the stethoscope presets of the four areas and
// the blood pressure sound settings.
namespace SimulatorService
{
    public class AuscultationSoundInfo
    {
        public string HeartPresetName { get; set; }
        public string LeftLungPresetName { get; set; }
        public string RightLungPresetName { get; set; }
        public string BowelPresetName { get; set; }
        public bool AuscultationGap { get; set; }
        public int KorotkoffVolume { get; set; }
    }
}
