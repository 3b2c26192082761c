// Stands in for the native (MFC, C++/CLI) parameter prediction component
// (Zalrevel.ParameterPrediction, outside library; Windows-only native code). It is not available
// here: CreateInstance fails, so the prediction pane stays empty and reports why.
// Still to do when NetClientLib has IMfcComponentAdapter/IWndManager: implement that interface,
// type the parameters as IWndManager/INetClient and return it from CreateInstance.
using System;

namespace Zalrevel.ParameterPrediction
{
    public class MfcComponentAdapter
    {
        private MfcComponentAdapter()
        {
        }

        public static MfcComponentAdapter CreateInstance(object wndManager, object connection)
        {
            throw new PlatformNotSupportedException("The native parameter prediction is not available");
        }

        public void resizeWindow(int x, int y, int width, int height)
        {
        }
    }
}
