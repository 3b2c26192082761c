/*
 * Declares shared audio player types: a callback taking an enabled flag, two player channel
 * values, and three player status results.
 */
using System;
using SlimDX.DirectSound;
using NetDataLib;
using System.Windows.Forms;

namespace VoiceConf
{
    public delegate void AudioRouteEnabledChangedHandler(Boolean audioRouteEnabled);

    public enum AudioPlayerChannel
    {
        NORMAL_AUDIOPLAYER = 0,
        AR_AUDIOPLAYER = 1
    }

    public enum AudioPlayerStatus
    {
        NO_FILE_SPECIFIED,
        FINISHED,
        OK
    }
}
