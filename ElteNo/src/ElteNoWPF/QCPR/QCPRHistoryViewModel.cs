namespace ElteNoWPF.QCPR
{
    /// <summary>The CPR history pane's content.</summary>
    public class QCPRHistoryViewModel : QCPRViewModelBase
    {
    }
}
