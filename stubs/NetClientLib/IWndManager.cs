// Stands in for NetClientLib.IWndManager (outside library): gives a native component hosted in a
// pane the window it draws in.
using System;

namespace NetClientLib
{
    public interface IWndManager
    {
        IntPtr GetExternFrame();
    }
}
