// Stand-in for the host part of VoiceConferenceApplication.exe (the voice program that the
// instructor application starts; its own form and logic are not in the first commit). It does
// what the program's window does around 007's VoiceManager: starts the network, the player and
// the recorder, feeds discovered and connecting peers to ProcessBonjourData, joins the channels
// it is invited to, and opens the microphone to the channel set up with a peer.
using System;
using System.Collections.Generic;
using System.Linq;
using NetDataLib;
using VoiceConf;
using VoiceConfTypes;

namespace VoiceConferenceApplication
{
    public class VcaHost
    {
        public VoiceManager Vm { get; private set; }
        bool bonjour;

        /// <summary>The channel opened with the peer of the last Setup.</summary>
        public string Channel { get; private set; }

        /// <summary>Call on the thread that runs the message loop (the network's timers tick there).</summary>
        public void Start(bool useBonjour)
        {
            bonjour = useBonjour;
            Vm = VoiceManager.sGet();
            Vm.setReEvaluateBonjourDataDelegate(ReEvaluate);
            Vm.setChannelUpdateDelegate(JoinChannels);
            Vm.setInstructorConnectionDelegate(() => { });
            Vm.setManikinConnectionDelegate(() => { });
            Vm.setGuiUpdateDelegate(() => { });
            Vm.setLinkBoxPacketReceivedDelegate(ip => { });
            Vm.startNetwork();
            if (bonjour)
            {
                mDNSForVCA.get().ServiceListUpdated += ReEvaluate;
                mDNSForVCA.get().Init();
                mDNSForVCA.get().StartDiscovery();
            }
            Vm.startPlaying();
            // The recorder thread also clocks playback (RecordSound calls PlaySnd.doPlay), so it
            // runs all the time, taking the remote source until the microphone opens.
            Vm.startRecording(false, false, true);
        }

        /// <summary>Peers found by mDNS, and peers that connected to us, as ProcessBonjourData takes them.</summary>
        void ReEvaluate()
        {
            Dictionary<string, VcaServiceItem> services = bonjour ? mDNSForVCA.get().Services : new Dictionary<string, VcaServiceItem>();
            foreach (var s in services)
                Vm.ProcessBonjourData(s.Key, s.Value);
            foreach (var peer in Vm.GetConnectBackList().ToList())
                if (!services.Values.Any(s => string.Equals(s.Sender, peer.Key, StringComparison.OrdinalIgnoreCase)))
                    Vm.ProcessBonjourData(peer.Key, new VcaServiceItem { Sender = peer.Key, SenderIp = peer.Value, VcaType = "Instructor" });
        }

        /// <summary>Goes on line in every channel a peer has opened with us.</summary>
        void JoinChannels()
        {
            foreach (string channel in Vm.getChannels().Keys.ToList())
                if (!Vm.isChannelOnLine(channel))
                    Vm.setChannelData(channel, 1);
        }

        /// <summary>Setup (Mode IA): connects to the station at ip and opens a channel named after it.</summary>
        public void Setup(string host, string ip)
        {
            string channel = host.ToLower();
            Channel = channel;
            var attendees = new Dictionary<string, Attendee>();
            attendees[channel] = new Attendee(channel, 0, "Instructor", ip);
            attendees[Vm.localMachineName] = new Attendee(Vm.localMachineName, 1, Vm.myType, ConfigManager.sGet().getLocalIpAddress());
            Vm.addChannel(channel, attendees);
            Vm.setChannelData(channel, 1);
            Vm.RequestManualConnection(ip, (hostName, hostIp) => Vm.establishChannelConnection(channel, hostName));
            Vm.ConnectManually(ip, true);
        }

        /// <summary>Opens or closes the microphone to the channel; false when there is no channel to speak in.</summary>
        public bool OpenMic(bool open)
        {
            if (!open)
            {
                Vm.stopRecording(true, false, false);
                Vm.speakEvent.Reset();
                return true;
            }
            string channel = Channel ?? Vm.getChannels().Keys.FirstOrDefault(Vm.isChannelOnLine);
            if (channel == null)
                return false;
            Vm.setActiveChannel(channel);
            Vm.setCurrentChannelType(ChannelType.PRIVATE);
            Vm.startRecording(true, false, false);
            // A frame in flight when the microphone opened may have cleared the active channel.
            Vm.setActiveChannel(channel);
            Vm.speakEvent.Set();
            return true;
        }

        public void Stop()
        {
            if (bonjour)
                mDNSForVCA.get().Dispose();
            Vm.Stop();
        }
    }
}
