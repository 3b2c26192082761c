// Stands in for SimulatorService.Sound (outside library): the manikin's listening points, named
// as the scenario file's auscultation responses (ZalrevelResponseAuscultation<location>).
namespace SimulatorService.Sound
{
    public enum AuscultationLocation
    {
        HeartAortic,
        HeartPulmonary,
        HeartTricuspid,
        HeartMitral,
        LungLeftAnteriorUpper,
        LungLeftAnteriorLower,
        LungLeftPosteriorUpper,
        LungLeftPosteriorLower,
        LungRightAnteriorUpper,
        LungRightAnteriorMiddle,
        LungRightAnteriorLower,
        LungRightPosteriorUpper,
        LungRightPosteriorLower,
        BowelLeftUpper,
        BowelLeftLower,
        BowelRightUpper,
        BowelRightLower
    }
}
