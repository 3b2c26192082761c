namespace ElteNoWPF.QCPR
{
    /// <summary>The CPR live pane's content.</summary>
    public class QCPRLiveViewModel : QCPRViewModelBase
    {
    }
}
