// Stands in for the native (MFC, C++/CLI) parameter prediction component
// (Zalrevel.ParameterPrediction, outside library; Windows-only native code). It is not available
// here: CreateInstance fails, so the prediction pane stays empty and reports why.
using System;
using NetClientLib;
using NetDataLib;
using NetRpcLib;

namespace Zalrevel.ParameterPrediction
{
    public class MfcComponentAdapter : IMfcComponentAdapter
    {
        private MfcComponentAdapter()
        {
        }

        public static MfcComponentAdapter CreateInstance(IWndManager wndManager, INetClient connection)
        {
            throw new PlatformNotSupportedException("The native parameter prediction is not available");
        }

        public void resizeWindow(int x, int y, int width, int height)
        {
        }

        // No instance is ever made (CreateInstance fails), so the parameter subscriptions are never asked for.
        public int AddSubscription(string aParameterListName) => throw new PlatformNotSupportedException();
        public VariantData[] AddParameterToSubscription(string aParameterListName, string aParameterName, int aParameterType, ByteArrayIndexDelegate aByteArrayIndexDelegate) => throw new PlatformNotSupportedException();
        public string GetParameterValue(string aParameterName, int aParameterType) => throw new PlatformNotSupportedException();
        public int SetParameterValue(string aParameterName, int aParameterType, string aParameterValue) => throw new PlatformNotSupportedException();
        public int ResendParameterValue(string aParameterName, int aParameterType) => throw new PlatformNotSupportedException();
    }
}
