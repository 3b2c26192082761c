namespace ElteNoWPF.Manikin_PC_Status
{
    /// <summary>The status of the connected simulator as the status pane shows it.</summary>
    public class Manikin_PC_StatusManager
    {
        public static Manikin_PC_StatusManager Instance { get; } = new Manikin_PC_StatusManager();

        public ManikinStatus_ViewModel manikinStatus_ViewModel { get; } = new ManikinStatus_ViewModel();

        /// <summary>The serial number the simulator reported (e.g. in its statistics).</summary>
        public void SetSimulatorSerial(string serial)
        {
            manikinStatus_ViewModel.SimulatorSerial = serial;
        }
    }
}
