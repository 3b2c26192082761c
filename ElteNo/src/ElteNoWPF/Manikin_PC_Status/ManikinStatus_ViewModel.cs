using System.ComponentModel;
using NetClientLib;

namespace ElteNoWPF.Manikin_PC_Status
{
    /// <summary>Name and serial number of the connected simulator.</summary>
    public class ManikinStatus_ViewModel : INotifyPropertyChanged
    {
        private string simulatorSerial = "";

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Host name of the simulator the program is connected to.</summary>
        public string SimulatorName
        {
            get { return NetClientManager.sGet().getServerHostName(); }
        }

        public string SimulatorSerial
        {
            get { return simulatorSerial; }
            set
            {
                simulatorSerial = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SimulatorSerial)));
            }
        }
    }
}
