// Stands in for NetClientLib.IMfcComponentAdapter (outside library): a native component hosted in a
// pane, which keeps its own parameter subscriptions on the simulator server.
using NetDataLib;
using NetRpcLib;

namespace NetClientLib
{
    public interface IMfcComponentAdapter
    {
        int AddSubscription(string aParameterListName);
        VariantData[] AddParameterToSubscription(string aParameterListName, string aParameterName, int aParameterType, ByteArrayIndexDelegate aByteArrayIndexDelegate);
        string GetParameterValue(string aParameterName, int aParameterType);
        int SetParameterValue(string aParameterName, int aParameterType, string aParameterValue);
        int ResendParameterValue(string aParameterName, int aParameterType);
        void resizeWindow(int x, int y, int width, int height);
    }
}
