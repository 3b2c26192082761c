/*
 * Runs tests against two voice stations, A and B, taken from the shared "voice stations" fixture,
 * and connects them again in each test's constructor. Most tests make one station talk through
 * TalkFromA or TalkFromB while Heard captures the other station's output. They then assert ranges
 * on the length and peak that VoiceStations reports for the captured samples. The stations are
 * shared, so a test that changes the codec, mute, volume, channel status, the link-box channel or
 * send-when-not-speaking sets it back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using NetDataLib;
using VoiceConfTypes;
using Xunit;

namespace VoiceConf.Tests
{
    /// <summary>
    /// xunit runs the tests of one collection one after another and gives them all the same
    /// VoiceStations instance; VoiceManagerRuleTests shares it too.
    /// </summary>
    [Collection("voice stations")]
    public class VoiceJobTests
    {
        readonly VoiceStations st;

        /// <summary>
        /// xunit makes a new instance for each test, so Connect runs before every test, not once
        /// per collection.
        /// </summary>
        public VoiceJobTests(VoiceStations stations)
        {
            st = stations;
            st.Connect();
        }

        [Fact]
        public void SetupConnectsTheStationsByAddressAndOpensTheirChannel()
        {
            // After Connect, A lists B as a connected instructor, has B as an attendee of A's own
            // channel, and reports that channel online.
            Assert.Contains(VoiceStations.NameB, st.A.getConnectedInstructors().ToArray());
            Assert.True(st.A.getChannels()[VoiceStations.NameA].ContainsKey(VoiceStations.NameB));
            Assert.True(st.A.isChannelOnLine(VoiceStations.NameA));
        }

        [Fact]
        public void OpusTalkArrivesWithTheLengthOfTheWavFile()
        {
            // Opus is the codec in use here; the speex test sets it back to opus when it ends.
            short[] heard = VoiceStations.Heard(st.OutA, () => st.TalkFromB(2.0));
            Assert.InRange(VoiceStations.SoundSeconds(heard), 0.8, 1.6);
            Assert.InRange(VoiceStations.Peak(heard), 6000, 12000);
        }

        [Fact]
        public void SpeexTalkArrivesWithTheLengthOfTheWavFile()
        {
            // The compression setting changes before initCodec and SetCodec run; the finally block
            // repeats the same three steps to return to opus.
            ConfigManager.Compression = "speex";
            st.A.initCodec();
            st.A.SetCodec(SoundFormatterType.SPEEX);
            try
            {
                short[] heard = VoiceStations.Heard(st.OutB, () => st.TalkFromA(2.0));
                Assert.InRange(VoiceStations.SoundSeconds(heard), 0.8, 1.6);
                // The lower peak bound is 4000 here, against 6000 in the opus test.
                Assert.InRange(VoiceStations.Peak(heard), 4000, 12000);
            }
            finally
            {
                ConfigManager.Compression = "opus";
                st.A.initCodec();
                st.A.SetCodec(SoundFormatterType.OPUS);
            }
        }

        [Fact]
        public void MuteSilencesAndAttendeeVolumeScalesWhatIsPlayed()
        {
            // Muting, unmuting and the volume changes all happen before any assert, so a failing
            // assert cannot leave station A muted or quiet.
            st.A.muteAll();
            short[] muted = VoiceStations.Heard(st.OutA, () => st.TalkFromB(2.0));
            st.A.unMuteAll();
            st.A.SetAttendeeVolume(VoiceStations.NameB, 0.25f);
            short[] quiet = VoiceStations.Heard(st.OutA, () => st.TalkFromB(2.0));
            st.A.SetAttendeeVolume(VoiceStations.NameB, 1f);

            Assert.Equal(0, VoiceStations.SoundSeconds(muted, 300));
            Assert.InRange(VoiceStations.SoundSeconds(quiet, 300), 0.8, 1.6);
            // At volume 0.25 the expected peak range 1500–3000 is a quarter of the opus test's
            // 6000–12000.
            Assert.InRange(VoiceStations.Peak(quiet), 1500, 3000);
        }

        [Fact]
        public void TalkInAChannelThatIsNotOnLineHereIsNotPlayed()
        {
            // Status 0 takes A's own channel off line; the finally block sets status 1 again so
            // later tests can hear B.
            st.A.setChannelData(VoiceStations.NameA, 0);
            try
            {
                short[] heard = VoiceStations.Heard(st.OutA, () => st.TalkFromB(1.5));
                Assert.Equal(0, VoiceStations.SoundSeconds(heard, 300));
            }
            finally
            {
                st.A.setChannelData(VoiceStations.NameA, 1);
            }
        }

        [Fact]
        public void WavFileIsPlayedOnTheLinkBoxChannel()
        {
            string linkBox = st.A.getLinkBox2ndGenChannelName();
            // The link-box channel is created with A's own machine as its attendee, set to status
            // 1 and connected to B; the one-second sleep comes before playback starts.
            st.A.addChannel(linkBox, new Dictionary<string, Attendee> { { st.A.localMachineName, new Attendee(st.A.localMachineName, 1, "Instructor", "127.0.0.1") } });
            st.A.setChannelData(linkBox, 1);
            st.A.establishChannelConnection(linkBox, VoiceStations.NameB);
            Thread.Sleep(1000);
            st.A.setShouldSendWhenNotSpeaking(true);
            var finished = new ManualResetEvent(false);
            // Playback finishes asynchronously, so the handler sets the event and Heard's action
            // waits up to 5 s for it. The capture then covers the whole file.
            VoiceManager.PlayFinishedHandler onFinished = sender => finished.Set();
            st.A.PlayFinished += onFinished;
            long length = 0;
            try
            {
                short[] heard = VoiceStations.Heard(st.OutB, () =>
                {
                    Assert.True(st.A.PlayFileOnceOnLinkBoxChannel(st.Tone, out length));
                    Assert.True(finished.WaitOne(5000));
                });
                Assert.Equal(1000, length);
                Assert.InRange(VoiceStations.SoundSeconds(heard), 0.8, 1.6);
            }
            finally
            {
                st.A.PlayFinished -= onFinished;
                st.A.setShouldSendWhenNotSpeaking(false);
                // The handler is removed and the channel taken down, so no later test sees this
                // link-box channel or its PlayFinished events.
                st.A.removePrivateChannel(linkBox, -1);
            }
        }

        [Fact]
        public void LoudStereoWavFileIsSentAsLoudAsEachOfItsChannels()
        {
            string loud = System.IO.Path.Combine(st.Dir, "loud_stereo.wav");
            // Each of the two channels carries amplitude 20000, which lies inside the asserted
            // peak range 15000–25000. Two channels added together would give 40000, which is more
            // than a short can hold.
            VoiceStations.WriteTone(loud, 1.0, 20000, 2);
            string linkBox = st.A.getLinkBox2ndGenChannelName();
            st.A.addChannel(linkBox, new Dictionary<string, Attendee> { { st.A.localMachineName, new Attendee(st.A.localMachineName, 1, "Instructor", "127.0.0.1") } });
            st.A.setChannelData(linkBox, 1);
            st.A.establishChannelConnection(linkBox, VoiceStations.NameB);
            Thread.Sleep(1000);
            st.A.setShouldSendWhenNotSpeaking(true);
            var finished = new ManualResetEvent(false);
            VoiceManager.PlayFinishedHandler onFinished = sender => finished.Set();
            st.A.PlayFinished += onFinished;
            try
            {
                short[] heard = VoiceStations.Heard(st.OutB, () =>
                {
                    long length;
                    Assert.True(st.A.PlayFileOnceOnLinkBoxChannel(loud, out length));
                    Assert.True(finished.WaitOne(5000));
                });
                Assert.InRange(VoiceStations.SoundSeconds(heard), 0.8, 1.6);
                Assert.InRange(VoiceStations.Peak(heard), 15000, 25000);
            }
            finally
            {
                st.A.PlayFinished -= onFinished;
                st.A.setShouldSendWhenNotSpeaking(false);
                st.A.removePrivateChannel(linkBox, -1);
            }
        }

        [Fact]
        public void StatisticsCountRecordedAndReceivedFrames()
        {
            // Both counters are reset so that only this test's frames are counted.
            st.A.resetPlaybackCounters();
            st.A.resetRecordedFramesCounter();
            var started = DateTime.Now;
            st.TalkFromB(1.5);
            Thread.Sleep(500);
            // The elapsed time is counted in 40 ms frames. For example, 2.1 s gives 52.5, so
            // dataReceived must fall in 30–77 and recordedFrames in 36–68.
            double frames = (DateTime.Now - started).TotalSeconds / 0.040;

            Assert.InRange(st.A.getPlayStats().dataReceived, 30, (int)frames + 25);
            Assert.InRange(st.A.getRecordingStats().recordedFrames, (int)(frames * 0.7), (int)(frames * 1.3));
        }
    }
}
