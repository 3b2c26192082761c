/*
 * Tracks which of three sources (microphone, WAV, remote) are recording as three flags. The
 * constructor sets them, and only the internal Enable and Disable change them later. Outside
 * callers can read the flags, ask whether anything is recording, or take an independent snapshot
 * through Clone or GetClone.
 */
using System;

namespace VoiceConf
{
    public class RecordingStatus : ICloneable
    {
        public RecordingStatus(bool fromMic, bool fromWav, bool fromRemote)
        {
            IsRecordingFromMic = fromMic;
            IsRecordingFromWav = fromWav;
            IsRecordingFromRemote = fromRemote;
        }

        public bool IsRecordingFromMic { get; private set; }
        public bool IsRecordingFromWav { get; private set; }
        public bool IsRecordingFromRemote { get; private set; }

        /// <summary>
        /// True while at least one of the three sources is on, and false only when all three are
        /// off.
        /// </summary>
        public bool IsRecording
        {
            get
            {
                return IsRecordingFromMic || IsRecordingFromWav || IsRecordingFromRemote;
            }
        }

        public override string ToString()
        {
            return ("Mic: " + IsRecordingFromMic + " Wav: " + IsRecordingFromWav + " Remote: " + IsRecordingFromRemote);
        }

        /// <summary>
        /// Each true argument clears its flag and each false argument leaves its flag unchanged, so
        /// Disable(true, false, false) stops only the microphone.
        /// </summary>
        internal void Disable(bool mic, bool wav, bool remote)
        {
            if (mic && IsRecordingFromMic)
            {
                IsRecordingFromMic = false;
            }
            if (wav && IsRecordingFromWav)
            {
                IsRecordingFromWav = false;
            }
            if (remote && IsRecordingFromRemote)
            {
                IsRecordingFromRemote = false;
            }
        }

        /// <summary>
        /// Mirrors Disable: true arguments set flags and false ones never clear them, so enabling
        /// one source keeps any others recording.
        /// </summary>
        internal void Enable(bool mic, bool wav, bool remote)
        {
            if (mic)
            {
                IsRecordingFromMic = true;
            }
            if (wav)
            {
                IsRecordingFromWav = true;
            }
            if (remote)
            {
                IsRecordingFromRemote = true;
            }
        }

        /// <summary>
        /// MemberwiseClone copies the three bool backing fields by value, so later Enable or
        /// Disable calls on this instance do not change the copy.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        public RecordingStatus GetClone()
        {
            return (RecordingStatus)Clone();
        }

    }
}
