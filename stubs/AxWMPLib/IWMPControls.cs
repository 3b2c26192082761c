// Stands in for WMPLib.IWMPControls (Windows Media Player COM interop, outside library): the
// player's transport controls.
namespace WMPLib
{
    public interface IWMPControls
    {
        void play();
        void stop();
    }
}
