// Stands in for SimulatorService.Sound (outside library): the body areas a stethoscope sound
// preset applies to.
namespace SimulatorService.Sound
{
    public enum AuscultationArea
    {
        HEART,
        LEFT_LUNG,
        RIGHT_LUNG,
        BOWEL
    }
}
