// Stands in for NetClientLib.IGenericUserControl (outside library): a pane that registers with the
// net client (INetClient.AddComponent) and can be moved into a window of its own.
using System.Drawing;
using System.Windows.Forms;

namespace NetClientLib
{
    public interface IGenericUserControl
    {
        string DisplayName { get; }
        Control OriginalControl { get; }
        DockStyle Dock { get; set; }
        Size Size { get; set; }
        string Name { get; }
    }
}
