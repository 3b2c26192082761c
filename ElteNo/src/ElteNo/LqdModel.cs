/*
 * Gradient directions for a rounded panel, with None as 4, plus callback signatures for a button
 * press and a slider change.
 */
namespace ElteNo
{
    public enum LinearGradientModeRoundedPanel
    {
        Horizontal = 0,
        Vertical = 1,
        ForwardDiagonal = 2,
        BackwardDiagonal = 3,
        None = 4
    }

    // The callback definitions
    public delegate void ModelButtonPressed();
    public delegate void ModelSliderChanged(double newValue);
}
