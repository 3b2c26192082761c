// Stands in for ZalrevelWidgets' ControlVisibleState (outside widget library): how a group of
// controls is shown: not at all, shown, or shown and usable.
namespace ZalrevelWidgets
{
    public enum ControlVisibleState
    {
        Hidden,
        Visible,
        EnabledVisible
    }
}
