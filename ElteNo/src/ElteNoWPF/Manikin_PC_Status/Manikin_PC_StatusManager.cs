using System;
using System.Timers;
using NetClientLib;
using NetDataLib;

namespace ElteNoWPF.Manikin_PC_Status
{
    /// <summary>
    /// The status of the connected simulator as the status panes show it: its name and serial,
    /// and the clients registered at it, asked for every few seconds while the panes are set up.
    /// </summary>
    public class Manikin_PC_StatusManager
    {
        private const double ClientInfoPollMilliseconds = 5000;

        public static Manikin_PC_StatusManager Instance { get; } = new Manikin_PC_StatusManager();

        public ManikinStatus_ViewModel manikinStatus_ViewModel { get; } = new ManikinStatus_ViewModel();

        private Timer clientInfoPoll;

        /// <summary>The clients registered at the simulator at the last poll.</summary>
        public ClientInfo[] ClientInfos { get; private set; } = new ClientInfo[0];

        public event EventHandler ClientInfosChanged;

        /// <summary>The serial number the simulator reported (e.g. in its statistics).</summary>
        public void SetSimulatorSerial(string serial)
        {
            manikinStatus_ViewModel.SimulatorSerial = serial;
        }

        /// <summary>Starts asking the simulator for its clients (once, however many panes set up).</summary>
        public void SetupParameters()
        {
            if (clientInfoPoll != null)
                return;
            clientInfoPoll = new Timer(ClientInfoPollMilliseconds);
            clientInfoPoll.Elapsed += (s, e) => PollClientInfos();
            clientInfoPoll.Start();
            PollClientInfos();
        }

        public void StopClientInfoPoll()
        {
            if (clientInfoPoll == null)
                return;
            clientInfoPoll.Stop();
            clientInfoPoll.Dispose();
            clientInfoPoll = null;
        }

        private void PollClientInfos()
        {
            INetClient client = NetClientManager.sGet();
            if (client == null || !client.isServerConnectionOk())
                return;
            ClientInfos = client.getRegisteredClientInfos() ?? new ClientInfo[0];
            ClientInfosChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The connection to the simulator is lost: no client is known until it is back.</summary>
        public void SimEngineLostConnection()
        {
            ClientInfos = new ClientInfo[0];
            ClientInfosChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Connected again: the clients are asked for at once.</summary>
        public void SimEngineReconnected()
        {
            PollClientInfos();
        }

        /// <summary>The link box or manikin is gone, and with it the serial it reported.</summary>
        public void LostConnectionWithLinkboxOrManikin()
        {
            SetSimulatorSerial("");
        }
    }
}
