/*
 * Declares layout and panel-choice constants, and the contract for forms that accept an
 * UndockedControlForm through UndockMe.
 */
namespace ElteNo
{
    public enum LayoutMode
    {
        AUTOLAYOUT = 0,
        MANUALLAYOUT = 1,
        MANUALMODEOLDCONVENTION = 2
    }

    public enum PanelSelection
    {
        Panel1 = 0,
        Panel2 = 1,
        Both = 2
    }

    public interface IControlForm
    {
        void UndockMe(UndockedControlForm undockedControlForm);
    }
}
