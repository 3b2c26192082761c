#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;

#endregion

namespace VoiceConf
{
    /// <summary>
    /// Configurations of devices using DirectSound functions.
    /// Device change and audio output and input stream control(start and stop).
    /// </summary>
    public class DeviceConf
    {
        private AudioRouteOutputDevice AudioRouteOutputDevice;
        private AudioInputDevice InputDevice;
        public OutputDevicePan outputDevicePan;
        private AudioOutputDevice OutputDevice;

        // Boolean which is true if the H->G audiopath is enabled
        private bool enableAudioRoute;

        // Boolean which is true if the User is connected to a VirtualManikin
        private bool isVirtualManikin;

        // The following are handlers used for calling various functions when properties are adjusted
        private AudioRouteEnabledChangedHandler audioRouteEnabledChangeHandler;

        public AudioRouteDevicePan audioRouteDevicePan;
        private ConfigManager configMngr;
        private List<DeviceChangedHandler> inputDevChangeHandlers = new List<DeviceChangedHandler>();

        private List<DeviceChangedHandler> outputDevChangeHandlers = new List<DeviceChangedHandler>();
        // handlers will be triggered whenever there is changes to the value of property
        private List<DeviceChangedHandler> audioRouteOutputDevChangeHandlers = new List<DeviceChangedHandler>();
        private System.Threading.ThreadStart deviceMonitor;
        /// <summary>
        /// Created in the constructor but only started by the useNewDeviceAutomatically setter when
        /// it is set to true.
        /// </summary>
        private Thread deviceMonitorThread;

        private VirtualManikinEnabledChangedHandler virtualManikinEnabledChangeHandler;
        private bool UseNewDeviceAutomatically = true;

        /****************************************************************************
        * CONSTRUCTOR
        ***************************************************************************/

        public DeviceConf()
        {
            // 1. start the device monitor thread
            deviceMonitor = new System.Threading.ThreadStart(DeviceMonitor);
            deviceMonitorThread = new System.Threading.Thread(deviceMonitor);
            deviceMonitorThread.Name = "DeviceMonitorConstructor";
            deviceMonitorThread.IsBackground = true;

            // 2. read settings from registry
            configMngr = ConfigManager.sGet();
            // Going through the property writes the value back and, when it is true, starts the
            // monitor thread.
            useNewDeviceAutomatically = configMngr.readRegistryBool("UseNewDeviceAutomatically", useNewDeviceAutomatically);

            // output audiorange device settings - default is chosen
            outputDevice = getOutputDeviceByGuid(configMngr.readRegistry("OutputDevice"));
            // input device settings - default is chosen
            inputDevice = getInputDeviceByGuid(configMngr.readRegistry("InputDevice"));

            // pan settings
            outputDevicePan = new OutputDevicePan(configMngr);
            outputDevicePan.PanString = configMngr.readRegistryString("OutputPan", outputDevicePan.PanString);

            audioRouteDevicePan = new AudioRouteDevicePan(configMngr);
            // The route pan defaults to Right when nothing is saved; setting PanString saves it
            // again right away.
            audioRouteDevicePan.PanString = configMngr.readRegistryString("AudioRoutePan", DevicePan.Pan.Right.ToString());

            audioRouteOutputDevice = getAudioRouteOutputDeviceByGuid(configMngr.readRegistry("AudioRouteOutputDevice"));
            // The getter may already reflect the ConfigManager.enableAudioRouting override. The
            // setter does nothing unless the value changes.
            EnableAudioRoute = configMngr.readRegistryBool("EnableAudioRoute", EnableAudioRoute);
        }

        /***************************************************************************************
         PROPERTIES - restore values in registry whenever the value is changed.
            Also set the required values in VCA sound player when relevant.
        /***************************************************************************************/

        public AudioOutputDevice outputDevice
        {
            get { return OutputDevice; }
            set
            {
                if (OutputDevice == null || !OutputDevice.Equals(value))
                {
                    OutputDevice = value;
                    foreach (DeviceChangedHandler dh in outputDevChangeHandlers)
                    {
                        dh(OutputDevice);
                    }
                    configMngr.writeRegistry("OutputDevice", OutputDevice.GuidString());
                }
            }
        }

        public AudioRouteOutputDevice audioRouteOutputDevice
        {
            set
            {
                if (AudioRouteOutputDevice == null || !AudioRouteOutputDevice.Equals(value))
                {
                    AudioRouteOutputDevice = value;
                    foreach (DeviceChangedHandler dh in audioRouteOutputDevChangeHandlers)
                    {
                        dh(AudioRouteOutputDevice);
                    }
                    configMngr.writeRegistry("AudioRouteOutputDevice", AudioRouteOutputDevice.GuidString());
                }
            }
            get { return AudioRouteOutputDevice; }
        }

        public AudioInputDevice inputDevice
        {
            get { return InputDevice; }
            set
            {
                if (InputDevice == null || !InputDevice.Equals(value))
                {
                    InputDevice = value;
                    foreach (DeviceChangedHandler dh in inputDevChangeHandlers)
                    {
                        dh(InputDevice);
                    }
                    configMngr.writeRegistry("InputDevice", InputDevice.GuidString());
                }
            }
        }

        /// <summary>
        /// Automatically start the application using new devices when they are plugged in or unplugged if true.
        /// </summary>
        public bool useNewDeviceAutomatically
        {
            get
            {
                return UseNewDeviceAutomatically;
            }
            set
            {
                UseNewDeviceAutomatically = value;
                configMngr.writeRegistry("UseNewDeviceAutomatically", (value ? "TRUE" : "FALSE"));
                if (value)
                {
                    // A thread that has finished cannot be restarted, so a new one is made. The
                    // exact flag match leaves a running or sleeping thread alone.
                    if (deviceMonitorThread.ThreadState.Equals(System.Threading.ThreadState.Background | System.Threading.ThreadState.Stopped)) // create a new thread
                    {
                        deviceMonitorThread = new System.Threading.Thread(deviceMonitor);
                        deviceMonitorThread.Name = "DeviceMonitorSetter";
                        deviceMonitorThread.IsBackground = true;
                    }
                    if (deviceMonitorThread.ThreadState.Equals(System.Threading.ThreadState.Background | System.Threading.ThreadState.Unstarted)) // create a new thread
                    {
                        deviceMonitorThread.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether the audio route is enabeld
        /// </summary>
        public bool EnableAudioRoute
        {
            // An enableAudioRouting of 0 or 1 overrides the stored choice and is copied into the
            // field; other values leave the field as it is.
            get
            {
                if (ConfigManager.enableAudioRouting != -1)
                {
                    if (ConfigManager.enableAudioRouting == 0)
                        enableAudioRoute = false;
                    if (ConfigManager.enableAudioRouting == 1)
                        enableAudioRoute = true;
                }

                return enableAudioRoute;
            }
            set
            {
                // Without a voice manager or player, only the field and the registry change.
                if (!enableAudioRoute.Equals(value))
                {
                    enableAudioRoute = value;
                    configMngr.writeRegistry("EnableAudioRoute", (value ? "TRUE" : "FALSE"));

                    VoiceManager vm = VoiceManager.sGet();
                    if (vm != null && vm.player != null)
                    {
                        if (enableAudioRoute)
                        {
                            if (!vm.RecordingStatus.IsRecording)
                                vm.player.SetAudioRouteDevice(this.audioRouteOutputDevice);
                            else
                            {
                                // The recording state is cloned before stopRecording, so the same
                                // sources can be restarted after the route device changes.
                                RecordingStatus isRecording = vm.RecordingStatus.GetClone();
                                vm.stopRecording(true, true, true);
                                vm.player.SetAudioRouteDevice(this.audioRouteOutputDevice);
                                vm.startRecording(isRecording.IsRecordingFromMic, isRecording.IsRecordingFromWav, isRecording.IsRecordingFromRemote);
                            }
                        }
                        else
                        {
                            vm.player.StopPlayingAudioRoute();
                        }

                        // StartPlayingAudioRoute runs after both enabling and disabling.
                        // audioRouteEnabledChangeHandler is called without a null check, so one
                        // must be registered before this point is reached.
                        vm.player.StartPlayingAudioRoute();
                        audioRouteEnabledChangeHandler(enableAudioRoute);
                    }
                }
            }
        }

        public bool IsVirtualManikin
        {
            get
            {
                return isVirtualManikin;
            }
            set
            {
                if (!isVirtualManikin.Equals(value))
                {
                    isVirtualManikin = value;
                }
            }
        }

        /******************************************************************************
        * METHODS
        /******************************************************************************/
        #region PrivateMethods
        /// <summary>
        /// add Output device change handler in watcher variable to make it automatically triggered
        /// </summary>
        /// <param name="dh"></param>
        public void addOutputDeviceChangeHandler(DeviceChangedHandler dh)
        {
            // Duplicates are skipped; delegate equality compares target and method.
            if (!outputDevChangeHandlers.Contains(dh))
                outputDevChangeHandlers.Add(dh);
        }

        public void addAudioRouteOutputDeviceChangeHandler(DeviceChangedHandler dh)
        {
            if (!audioRouteOutputDevChangeHandlers.Contains(dh))
                audioRouteOutputDevChangeHandlers.Add(dh);
        }

        /// <summary>
        /// Replaces any earlier handler, because only one is kept.
        /// </summary>
        public void addAudioRouteEnabledChangeHandler(AudioRouteEnabledChangedHandler arh)
        {
            audioRouteEnabledChangeHandler = arh;
        }

        public void addVirtualManikinEnabledChangeHandler(VirtualManikinEnabledChangedHandler arh)
        {
            virtualManikinEnabledChangeHandler = arh;
        }

        public void addInputDeviceChangeHandler(DeviceChangedHandler dh)
        {
            //if there is no identical handler, then add the event handler
            if (!inputDevChangeHandlers.Contains(dh))
                inputDevChangeHandlers.Add(dh);
        }

        /// <summary>
        /// return the audio device information related to the parameter GUID
        /// </summary>
        /// <param name="guid">the guid string</param>
        /// <returns>return device information. If there is no device with the guid, the device is the first device in the array</returns>
        private AudioOutputDevice getOutputDeviceByGuid(String guid)
        {
            List<AudioOutputDevice> devs = getAvailableOutputDevices();

            foreach (AudioOutputDevice dev in devs)
                if (dev.GuidString().Equals(guid))
                    return dev;
            // if there is no device with the guid
            return devs[0];
        }

        /// <summary>
        /// return the audio device information related to the parameter GUID
        /// </summary>
        /// <param name="guid">the guid string</param>
        /// <returns>return device information. If there is no device with the guid, the device is the first device in the array</returns>
        private AudioRouteOutputDevice getAudioRouteOutputDeviceByGuid(String guid)
        {
            List<AudioRouteOutputDevice> devs = getAvailableAudioRouteOutputDevices();

            foreach (AudioRouteOutputDevice dev in devs)
                if (dev.GuidString().Equals(guid))
                    return dev;
            // if there is no device with the guid
            return devs[0];
        }

        /// <summary>
        /// return the audio device information related to the parameter GUID
        /// </summary>
        /// <param name="guid">the guid string</param>
        /// <returns>return device information. If there is no device with the guid, the device is the first device in the array</returns>
        private AudioInputDevice getInputDeviceByGuid(String guid)
        {
            List<AudioInputDevice> devs = getAvailableInputDevices();

            foreach (AudioInputDevice dev in devs)
                if (dev.GuidString().Equals(guid))
                    return dev;
            // if there is no device with the guid
            return devs[0];
        }

        /// <summary>
        /// Builds new wrappers on every call, so compare devices with Equals (driver GUID), not by
        /// reference.
        /// </summary>
        public List<VoiceConf.AudioOutputDevice> getAvailableOutputDevices()
        {
            List<VoiceConf.AudioOutputDevice> devList = new List<VoiceConf.AudioOutputDevice>();
            SlimDX.DirectSound.DeviceCollection audioDevs = SlimDX.DirectSound.DirectSound.GetDevices();
            for (int i = 0; i < audioDevs.Count; i++)
                devList.Add(
                    new VoiceConf.AudioOutputDevice(audioDevs[i]));

            return devList;
        }

        public List<AudioRouteOutputDevice> getAvailableAudioRouteOutputDevices()
        {
            List<AudioRouteOutputDevice> devList = new List<AudioRouteOutputDevice>();
            SlimDX.DirectSound.DeviceCollection audioDevs = SlimDX.DirectSound.DirectSound.GetDevices();
            for (int i = 0; i < audioDevs.Count; i++)
                devList.Add(
                    new AudioRouteOutputDevice(audioDevs[i]));

            return devList;
        }

        public List<VoiceConf.AudioInputDevice> getAvailableInputDevices()
        {
            List<VoiceConf.AudioInputDevice> devList = new List<VoiceConf.AudioInputDevice>();
            SlimDX.DirectSound.DeviceCollection audioDevs =
                SlimDX.DirectSound.DirectSoundCapture.GetDevices();
            for (int i = 0; i < audioDevs.Count; i++)
                devList.Add(
                    new VoiceConf.AudioInputDevice(audioDevs[i]));

            return devList;
        }

        /// <summary>
        /// Monitors changes in the device array.
        /// </summary>
        private void DeviceMonitor()
        {
            /* Local variables */
            SlimDX.DirectSound.DeviceCollection prev =
                SlimDX.DirectSound.DirectSound.GetDevices();
            SlimDX.DirectSound.DeviceCollection previn =
                SlimDX.DirectSound.DirectSoundCapture.GetDevices();

            do
            {
                Thread.Sleep(1000);

                // check audiorange devices
                /****************************************/
                SlimDX.DirectSound.DeviceCollection current = SlimDX.DirectSound.DirectSound.GetDevices();
                // Example: prev {A,B}, current {A,B,C}, selected B. firstIslatest turns false at
                // B, and C is missing from prev, so C is selected.
                bool firstIslatest = true;
                bool sameFound = false;
                int i, j;
                for (i = 0; i < current.Count; i++)
                {
                    if (firstIslatest)
                        firstIslatest = !outputDevice.Guid().Equals(current[i].DriverGuid);
                    sameFound = false;
                    for (j = 0; j < prev.Count && !sameFound; j++)
                    {
                        sameFound = prev[j].DriverGuid.Equals(current[i].DriverGuid);
                    }
                    if (!sameFound)
                        break;
                }

                // The snapshot is replaced every pass, so a device counts as new only on the first
                // pass that sees it.
                prev = current;

                if (!sameFound)
                {
                    /*** newly plugged in case ***/
                    /*** auto switching ***/
                    outputDevice = new VoiceConf.AudioOutputDevice(current[i]);
                    // The speaker is rebuilt so playback moves to the newly chosen device.
                    VoiceManager.sGet().reinitiateMasterSpeaker();
                }
                else if (firstIslatest || outputDevice == null)
                {
                    // the current seleted device is not working (disconnected from the computer)
                    outputDevice = new VoiceConf.AudioOutputDevice(current[0]);
                    VoiceManager.sGet().reinitiateMasterSpeaker();
                }

                // check for audio input device
                /****************************************/
                SlimDX.DirectSound.DeviceCollection currentin = SlimDX.DirectSound.DirectSoundCapture.GetDevices();
                firstIslatest = true;
                for (i = 0; i < currentin.Count; i++)
                {
                    if (firstIslatest)
                        firstIslatest = !inputDevice.Guid().Equals(currentin[i].DriverGuid);
                    sameFound = false;
                    for (j = 0; j < previn.Count && !sameFound; j++)
                    {
                        sameFound = previn[j].DriverGuid.Equals(currentin[i].DriverGuid);
                    }
                    if (!sameFound)
                        break;
                }

                previn = currentin;

                if (!sameFound)
                {
                    /*** newly plugged in case ***/
                    /*** auto switching ***/
                    inputDevice = new VoiceConf.AudioInputDevice(currentin[i]);
                    // The microphone is rebuilt so capture moves to the newly chosen device.
                    VoiceManager.sGet().reinitiateMic();
                }
                else if (firstIslatest || inputDevice == null)
                {
                    // the current seleted device is not working (disconnected from the computer)
                    // the firstIslatest case resets the audio device to the newest plugged in if that is unplugged.
                    inputDevice = new VoiceConf.AudioInputDevice(currentin[0]);
                    VoiceManager.sGet().reinitiateMic();
                }
            } while (UseNewDeviceAutomatically);
        }

        /// <summary>
        /// Writes the field rather than the property, so nothing is saved to the registry. The
        /// thread is not joined and may run up to about a second longer.
        /// </summary>
        internal void Stop()
        {
            UseNewDeviceAutomatically = false;
        }
        #endregion
    }

    /// <summary>
    /// Stores the pan as an enum name. Subclasses choose the registry key and the player call.
    /// Setting PanString always saves, and applies the pan at once when a player exists, even if
    /// the value is unchanged.
    /// </summary>
    public class DevicePan
    {
        private ConfigManager cm;
        /// <summary>
        /// Read once at construction; the PanString setter dereferences vm, so VoiceManager.sGet()
        /// must already return an instance.
        /// </summary>
        VoiceManager vm = VoiceManager.sGet();

        public enum Pan
        {
            Center = 0,
            Right = 10000,
            Left = -10000
        }

        private String panString = Pan.Center.ToString();

        public DevicePan(ConfigManager configMngr)
        {
            cm = configMngr;
        }

        public virtual void writeRegistry(ConfigManager cm, string panStr)
        {
        }

        public virtual void setPan(VoiceManager vm, string panStr)
        {
        }

        public String PanString
        {
            get { return panString; }
            set
            {
                panString = value;
                writeRegistry(cm, panString);
                if (vm.player != null) //avoid null exception when no ongoing call
                    setPan(vm, panString);
            }
        }

        /// <summary>
        /// Matching is by exact, case-sensitive name; any other string gives Center.
        /// </summary>
        public Pan DirectSoundPanValue
        {
            get
            {
                /* DEFAULT if we don't find desired pan, return center */
                foreach (Pan pan in Enum.GetValues(typeof(Pan)))
                    if (panString == pan.ToString())
                        return pan;
                return Pan.Center;
            }
        }

        public class PanItem
        {
            public string Text { get; set; }
            public String Value { get; set; }

            public PanItem(string aText, string aValue)
            {
                Text = aText;
                Value = aValue;
            }
        }

        /// <summary>
        /// Value carries the enum name, which is the same text PanString expects.
        /// </summary>
        public PanItem[] getPanEnumData()
        {
            return new[]{
                                new PanItem(StringTranslations.Left, Pan.Left.ToString()),
                                new PanItem(StringTranslations.Center, Pan.Center.ToString()),
                                new PanItem(StringTranslations.Right, Pan.Right.ToString())
                            };
        }
    }

    public class AudioRouteDevicePan : DevicePan
    {
        public AudioRouteDevicePan(ConfigManager cm) : base(cm)
        {
        }

        public override void writeRegistry(ConfigManager cm, string panStr)
        {
            cm.writeRegistry("AudioRoutePan", panStr);
        }

        public override void setPan(VoiceManager vm, String panStr)
        {
            if (vm.player != null)
                vm.player.setAudioRoutePan(panStr);
        }
    }

    public class OutputDevicePan : DevicePan
    {
        public OutputDevicePan(ConfigManager cm)
            : base(cm)
        {
        }

        public override void writeRegistry(ConfigManager cm, string panStr)
        {
            cm.writeRegistry("OutputPan", panStr);
        }

        public override void setPan(VoiceManager vm, String panStr)
        {
            if (vm.player != null)
                vm.player.setOutputPan(panStr);
        }
    }

    /// <summary>
    /// Audio device information is inserted into this structure.
    /// </summary>
    public abstract class AudioDevice
    {
        protected SlimDX.DirectSound.DeviceInformation devInfo;

        /// <summary>
        /// Information relevant to the device. Name etc
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return devInfo.Description;
        }

        /// <summary>
        /// Guid string index identify string representation
        /// </summary>
        /// <returns></returns>
        public String GuidString()
        {
            return devInfo.DriverGuid.ToString();
        }

        /// <summary>
        /// overriden to set the basic for comparision of audio devices
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is AudioDevice)
                return devInfo.DriverGuid.Equals(((AudioDevice)obj).devInfo.DriverGuid);
            else if (obj is SlimDX.DirectSound.DeviceInformation)
                return devInfo.DriverGuid.Equals(((SlimDX.DirectSound.DeviceInformation)obj).DriverGuid);

            return false;
        }

        /// <summary>
        /// accompanies Equals() method. required to implement this method since totally equlals are considered to have the same hashcodes
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return devInfo.GetHashCode();
        }

        /// <summary>
        /// accessor to the Guid of this audio device class, used for DirectSound
        /// </summary>
        /// <returns></returns>
        public Guid Guid()
        {
            return devInfo.DriverGuid;
        }
    }

    public class AudioInputDevice : AudioDevice
    {
        public AudioInputDevice(SlimDX.DirectSound.DeviceInformation device)
        {
            devInfo = device;
        }
    }

    public class AudioOutputDevice : AudioDevice
    {
        public AudioOutputDevice(SlimDX.DirectSound.DeviceInformation device)
        {
            devInfo = device;
        }
    }

    public class AudioRouteOutputDevice : AudioDevice
    {
        public AudioRouteOutputDevice(SlimDX.DirectSound.DeviceInformation device)
        {
            devInfo = device;
        }
    }
}
