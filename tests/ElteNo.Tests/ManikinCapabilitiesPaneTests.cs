using ObsaVex;
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;

using static ElteNo.Tests.SimulatorFixture;

namespace ElteNo.Tests
{
    /// <summary>
    /// The cardiac pane as 001's CardiacControlsPane creates it (new heartRhythmController(),
    /// SetupParameters), once the wizard has chosen a simulator (SessionManager.ManikinType, as
    /// StartupManager.OnSimulatorSelected sets it) and 001 updates its panes from the capabilities
    /// (UpdateGUIFromCapabilities), over the capabilities data the build ships. The eye and sound
    /// panes cannot do this under Mono: their update holds WPF types.
    /// </summary>
    [Collection("Simulator")]
    public class ManikinCapabilitiesPaneTests
    {
        public ManikinCapabilitiesPaneTests(SimulatorFixture simulator)
        {
            // The test runner's application domain has no entry assembly (SessionManager asks it); this test program takes its place.
            if (Assembly.GetEntryAssembly() == null)
            {
                AppDomain.CurrentDomain.ExecuteAssembly(typeof(ManikinCapabilitiesPaneTests).Assembly.Location);
            }
        }

        private static bool PacingThresholdShown(ManikinNameEnum manikinType)
        {
            SessionManager.get().ManikinType = manikinType;
            using (heartRhythmController pane = new heartRhythmController())
            using (Form form = new Form { ClientSize = pane.Size, Controls = { pane } })
            {
                pane.SetupParameters();
                form.Show();
                pane.UpdateGUIFromCapabilities();
                return Find<Panel>(pane, "pacingTresholdPanel").Visible;
            }
        }

        [Fact]
        public void PacingThresholdIsShownForAPatientSimulatorAndHiddenForACprTrainer()
        {
            Assert.True(PacingThresholdShown(ManikinNameEnum.SimMan3G));
            Assert.False(PacingThresholdShown(ManikinNameEnum.QCPR2));
        }

        /// <summary>The shocks to conversion the pane shows when it is made, after the user picked one in a pane.</summary>
        private static string ShocksToConversionShown(int pickedIndex)
        {
            SessionManager.get().ManikinType = ManikinNameEnum.SimMan3G;
            foreach (bool pick in new[] { true, false })
            {
                using (heartRhythmController pane = new heartRhythmController())
                using (Form form = new Form { ClientSize = pane.Size, Controls = { pane } })
                {
                    pane.SetupParameters();
                    form.Show();
                    DomainUpDown shocks = Find<DomainUpDown>(pane, "shocksToConvUpDown");
                    if (!pick)
                        return shocks.Text;
                    shocks.SelectedIndex = pickedIndex;
                }
            }
            return null;
        }

        [Fact]
        public void ShocksToConversionSetToInfinityIsShownAsInfinity()
        {
            try
            {
                Assert.Equal("\u221E", ShocksToConversionShown(0));  // the infinity sign heads the list
            }
            finally
            {
                Assert.Equal("1", ShocksToConversionShown(10));  // back to the cardiac service's default
            }
        }
    }
}
