namespace ElteNoWPF.EventViews
{
    /// <summary>
    /// RFID reads of the simulator as the main window knows them: whether a patient case (auto
    /// mode) runs. The reads themselves are shown by ElteNo.ManikinEventRegistration's pop-ups,
    /// which mirror the RFID parameters; this model mirrors none of its own.
    /// </summary>
    public class RFID_VM
    {
        public bool AutoMode { get; set; }

        public void SetupParameters()
        {
        }
    }
}
