// Stand-in for NetDataLib (outside library): a receive job of ClientFacade.
namespace NetDataLib
{
    public class DataTransmitJob
    {
        public string mJobName;
        public string mUri;
        public DataPacketDelegate mDataPacketDelegate;
        public FormatterType mFormatterType;
        public event IncorrectPacketNo mNotifyWhenPackageLoss;

        public void ReportPackageLoss()
        {
            IncorrectPacketNo handler = mNotifyWhenPackageLoss;
            if (handler != null)
                handler(mJobName);
        }
    }
}
