namespace ElteNoPublic.Base.UserControls
{
    /// <summary>
    /// The programs' own base of user controls that report their clicks (LocalClickEventHandler):
    /// Lleap.Ui.Base's.
    /// </summary>
    public class LleapBaseSpecialIotUserControl : Lleap.Ui.Base.Bases.UserControls.LleapBaseSpecialIotUserControl
    {
    }
}
