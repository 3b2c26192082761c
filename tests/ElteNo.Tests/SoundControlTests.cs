using System;
using System.IO;
using System.Windows.Forms;
using SimulatorService;
using Xunit;

namespace ElteNo.Tests
{
    /// <summary>
    /// The sound pane as 001 creates it (new SoundControl(parent)), with the simulator's sound service
    /// behind it. Its SetupParameters cannot run under Mono: the body sounds manager it joins keeps
    /// its WPF window in a field, and Mono has no WPF to load that type from.
    /// </summary>
    [Collection("Simulator")]
    public class SoundControlTests : IDisposable
    {
        private readonly Form parent = new Form();

        public SoundControlTests(SimulatorFixture simulator)
        {
        }

        public void Dispose()
        {
            parent.Dispose();
        }

        [Fact]
        public void VocalSoundPlayedFromTheSoundPanePlaysOnTheSimulatorAndPausesOnTheSecondPress()
        {
            SoundControl pane = new SoundControl(parent) { Name = "SoundControl" };
            string file = Path.Combine(Path.GetTempPath(), "w8f-cough.wav");
            SoundService sounds = new SoundService((SimulatorApi.ISimulatorParameters)null);

            pane.PlayPauseMedia(file, true);
            Assert.True(sounds.IsSameAsCurrentVocal(file));
            Assert.True(sounds.IsVocalSoundPlaying);

            pane.PlayPauseMedia(file, true);
            Assert.True(sounds.IsVocalSoundPaused);
            pane.Dispose();
        }
    }
}
