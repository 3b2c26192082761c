using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SimulatorService;
using SimulatorService.Sound;
using Xunit;

namespace ElteNo.Tests
{
    /// <summary>
    /// The sound pane as 001 creates it (new SoundControl(parent), SetupParameters), with the
    /// simulator's sound service behind it.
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
        public void HeartPresetChosenInTheSoundPaneIsSetOnTheSimulator()
        {
            SoundControl pane = new SoundControl(parent) { Name = "SoundControl" };
            pane.SetupParameters();
            ComboBox heart = (ComboBox)pane.Controls.Find("HeartComboBox", true).Single();
            string preset = ((List<string>)heart.Tag)[1];

            // as the user picks it: the pane acts on SelectionChangeCommitted
            heart.SelectedIndex = 1;
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(heart, new object[] { EventArgs.Empty });

            SoundService sounds = new SoundService((SimulatorApi.ISimulatorParameters)null);
            Assert.Equal(preset, sounds.GetAuscultationSound(AuscultationLocation.HeartAortic));
            Assert.Equal(preset, sounds.GetAuscultationSound(AuscultationLocation.HeartMitral));
            pane.Dispose();
        }
    }
}
