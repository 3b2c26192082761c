namespace ElteNoWPF.QCPR
{
    /// <summary>The CPR score pane's content.</summary>
    public class QCPRScoreViewModel : QCPRViewModelBase
    {
    }
}
