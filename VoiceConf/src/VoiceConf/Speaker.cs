/*
 * Sets the speaker volume of the audio-route output through the winmm mixer API. The constructor
 * opens the mixer whose name matches each device; SetVolume then finds that mixer's speakers
 * destination line, its volume control and the control's range, and writes one clamped value. Mute
 * sets the volume to 0 and keeps the last set level, so unmute restores it. Dispose and the
 * finalizer close the mixer handles.
 */
using System;
using System.Runtime.InteropServices;
using WaveLib.MixerLib;

namespace VoiceConf
{
    /// <summary>
    /// Speaker volume of the output device and of the audio-route output device through the
    /// winmm mixer (the mixer whose name matches the device, as MicPhone finds the input's).
    /// </summary>
    public class Speaker : IDisposable
    {
        /// <summary>
        /// IntPtr.Zero means no mixer matched or opening failed. SetVolume then returns false
        /// without calling winmm.
        /// </summary>
        IntPtr outputMixer, audioRouteMixer;
        /// <summary>
        /// The level to restore on unmute. It starts at full scale for a 16-bit control, and
        /// SetVolume clamps it to the control's actual range.
        /// </summary>
        uint arVolume = 65535;
        bool arMuted;

        public Speaker(string outputName, string audioRouteOutputName)
        {
            outputMixer = OpenMixer(outputName);
            audioRouteMixer = OpenMixer(audioRouteOutputName);
        }

        /// <summary>
        /// The finalizer and Dispose share one body. Dispose zeroes the handles after closing them,
        /// so calling it more than once closes nothing twice.
        /// </summary>
        ~Speaker()
        {
            Dispose();
        }

        public void Dispose()
        {
            if (outputMixer != IntPtr.Zero)
                MixerNative.mixerClose(outputMixer);
            if (audioRouteMixer != IntPtr.Zero)
                MixerNative.mixerClose(audioRouteMixer);
            outputMixer = audioRouteMixer = IntPtr.Zero;
        }

        public bool SetARSpeakerVolume(uint volume)
        {
            arVolume = volume;
            // While muted, the new level is only remembered and true is returned without touching
            // the mixer. Setting 20000 while muted therefore leaves the device at 0 until
            // UnMuteARSpeaker applies 20000.
            return arMuted || SetVolume(audioRouteMixer, volume);
        }

        public bool MuteARSpeaker()
        {
            arMuted = true;
            // Muting writes volume 0 to the volume control instead of using a separate mute
            // control.
            return SetVolume(audioRouteMixer, 0);
        }

        public bool UnMuteARSpeaker()
        {
            arMuted = false;
            return SetVolume(audioRouteMixer, arVolume);
        }

        static IntPtr OpenMixer(string deviceName)
        {
            // A null device name becomes empty, which matches only a mixer whose reported name is
            // also empty.
            string name = deviceName ?? "";
            int count = MixerNative.mixerGetNumDevs();
            for (int id = 0; id < count; id++)
            {
                MIXERCAPS caps = new MIXERCAPS();
                // Compares at most the first 31 characters of both names, because winmm device
                // names are limited to 32 characters including the terminator. A longer device
                // name therefore still matches its cut-off mixer name.
                if (MixerNative.mixerGetDevCaps(id, ref caps, Marshal.SizeOf(caps)) == 0
                    && name.Substring(0, Math.Min(31, name.Length)) == caps.szPname.Substring(0, Math.Min(31, caps.szPname.Length)))
                {
                    IntPtr handle;
                    // A mixer whose name matches but that fails to open is skipped, and the search
                    // goes on to the next device.
                    if (MixerNative.mixerOpen(out handle, id, IntPtr.Zero, IntPtr.Zero, 0) == 0)
                        return handle;
                }
            }
            // Returned when no mixer matched, leaving that output without volume control.
            return IntPtr.Zero;
        }

        /// <summary>Sets the volume control of the mixer's speakers line; false without one.</summary>
        static bool SetVolume(IntPtr mixer, uint volume)
        {
            if (mixer == IntPtr.Zero)
                return false;
            MIXERLINE line = new MIXERLINE();
            line.cbStruct = (uint)Marshal.SizeOf(typeof(MIXERLINE));
            line.dwComponentType = (uint)MIXERLINE_COMPONENTTYPE.MIXERLINE_COMPONENTTYPE_DST_SPEAKERS;
            // Looks up the mixer's speakers destination line. A mixer without one returns false
            // before any memory is allocated.
            if (MixerNative.mixerGetLineInfo(mixer, ref line, MixerNative.MIXER_GETLINEINFOF_COMPONENTTYPE | MixerNative.MIXER_OBJECTF_HMIXER) != 0)
                return false;
            MIXERLINECONTROLS controls = new MIXERLINECONTROLS();
            controls.cbStruct = (uint)Marshal.SizeOf(controls);
            controls.dwLineID = line.dwLineID;
            controls.dwControlType = MIXERCONTROL_CONTROLTYPE.VOLUME;
            controls.cControls = 1;
            controls.cbmxctrl = (uint)Marshal.SizeOf(typeof(MIXERCONTROL));
            // Unmanaged buffers for the control description and the value. The finally block frees
            // both, including on the early return when no volume control is found.
            controls.pamxctrl = Marshal.AllocHGlobal((int)controls.cbmxctrl);
            IntPtr value = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(MIXERCONTROLDETAILS_UNSIGNED)));
            try
            {
                if (MixerNative.mixerGetLineControls(mixer, ref controls, MixerNative.MIXER_GETLINECONTROLSF_ONEBYTYPE | MixerNative.MIXER_OBJECTF_HMIXER) != 0)
                    return false;
                MIXERCONTROL control = (MIXERCONTROL)Marshal.PtrToStructure(controls.pamxctrl, typeof(MIXERCONTROL));
                // Clamps the requested level into the control's bounds. With bounds 0 to 65535,
                // 70000 becomes 65535.
                Marshal.StructureToPtr(new MIXERCONTROLDETAILS_UNSIGNED { dwValue = Math.Min(Math.Max(volume, control.Bounds.dwMinimum), control.Bounds.dwMaximum) }, value, false);
                MIXERCONTROLDETAILS details = new MIXERCONTROLDETAILS();
                details.cbStruct = (uint)Marshal.SizeOf(details);
                details.dwControlID = control.dwControlID;
                // A single channel value is given for the control.
                details.cChannels = 1;
                details.cbDetails = (uint)Marshal.SizeOf(typeof(MIXERCONTROLDETAILS_UNSIGNED));
                details.paDetails = value;
                // True only when winmm accepts the new value.
                return MixerNative.mixerSetControlDetails(mixer, ref details, MixerNative.MIXER_SETCONTROLDETAILSF_VALUE | MixerNative.MIXER_OBJECTF_HMIXER) == 0;
            }
            finally
            {
                Marshal.FreeHGlobal(controls.pamxctrl);
                Marshal.FreeHGlobal(value);
            }
        }
    }
}
