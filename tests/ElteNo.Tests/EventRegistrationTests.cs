/*
 * Tests the event registration pane, the drug dialog's effect on that pane, and the statistics
 * dialog, all against the shared simulator fixture. Each test builds its controls on a parent form
 * that Dispose frees. It then waits through ProcessUntil, which pumps window messages and the
 * client's buffered data for up to 20 s, until the server's session log, a parameter value or a
 * control's contents shows the expected result.
 */
using ElteNo;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using NetClientLib;
using NetDataLib;
using ObsaVex;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

using static ElteNo.Tests.SimulatorFixture;

namespace ElteNo.Tests
{
    /// <summary>
    /// The event registration pane (with its manikin menu and search field), the statistics dialog and
    /// the panes beside them, as 001 creates them, against the simulator server stand-in.
    /// </summary>
    [Collection("Simulator")]
    public class EventRegistrationTests : IDisposable
    {
        private readonly SimulatorFixture simulator;
        private readonly Form parent = new Form();

        public EventRegistrationTests(SimulatorFixture simulator)
        {
            this.simulator = simulator;
        }

        public void Dispose()
        {
            parent.Dispose();
        }

        /// <summary>
        /// True once the server's session log holds an entry of kind "event" with this exact text.
        /// False after 20 s.
        /// </summary>
        private bool LoggedOnServer(string eventName)
        {
            return simulator.ProcessUntil(() => simulator.Host.Service.SessionLog.Any(e => e.Kind == "event" && e.Text == eventName));
        }

        [Fact]
        public void EventChosenFromTheManikinMenuIsLoggedOnTheServer()
        {
            ManikinEventRegistration pane = new ManikinEventRegistration(parent) { Name = "ManikinEventRegistration" };
            pane.SetupParameters();
            ManikinEventMenu menu = Find<ManikinEventMenu>(pane, "manikinEventMenu1");
            // Single throws unless exactly one menu item has this parameter name.
            SAPSToolStripMenuItem item = menu.HeadMenu.Items.OfType<SAPSToolStripMenuItem>().Single(i => i.ParameterName == "Twist the ear/main");

            item.PerformClick();

            Assert.True(LoggedOnServer("Twist the ear/main"));
            Form form = new Form { ClientSize = pane.Size, Controls = { pane } };  // kept, as 001 keeps its panes: they still listen to the simulator
            form.Show();
            FormsOpenTests.Screenshot(form, "ManikinEventRegistration");
        }

        [Fact]
        public void InfusionGivenInTheDrugDialogIsListedWithItsRateInTheEventPaneAndABolusIsNot()
        {
            // Drugs() reads DrugManager's list, so the manager is set up before the dialogs use
            // it.
            DrugManager.get().SetupParameters();  // as 001 sets it up on connecting
            ManikinEventRegistration pane = new ManikinEventRegistration(parent) { Name = "ManikinEventRegistration" };
            pane.SetupParameters();
            foreach (int indexKey in new[] { 1, 7 })  // an Adrenaline IV bolus, a Dopamine infusion
                using (RegisterDrugDialog dialog = new RegisterDrugDialog(ElteNoPaneTests.Drugs(), indexKey, LleapEventHubHandlerService.Instance()))
                {
                    dialog.Show();
                    Button register = Find<Button>(dialog, "registerButton");
                    // The register button is enabled only after the dialog's data has been
                    // processed, so the test waits for it before clicking.
                    Assert.True(simulator.ProcessUntil(() => register.Enabled));
                    register.PerformClick();
                }

            Control list = Find<IVPopUpExpandable>(pane, "ivPopUpExpandable").MainCurvedPanel;
            // SequenceEqual requires exactly one row, "7 10.0 ml/h". A row for the bolus (index
            // key 1) would make the two sequences differ.
            Assert.True(simulator.ProcessUntil(() => list.Controls.OfType<InfusionInfoControl>().Select(r => r.indexKey + " " + r.rate).SequenceEqual(new[] { "7 10.0 ml/h" })));
        }

        [Fact]
        public void StatisticsDialogAsksTheSimulatorAndShowsItsCounts()
        {
            StatisticsDialog dialog = new StatisticsDialog(LleapEventHubHandlerService.Instance());
            dialog.Show();
            // The dialog's request shows on the server as a value ending in "?".
            Assert.True(simulator.ProcessUntil(() => simulator.ServerValue("SAPS_ManikinStatistics").EndsWith("?")));

            // The answer is XML: CompNum goes to lblNOC and VentNum to lblNOV.
            simulator.SetOnServer("SAPS_ManikinStatistics", "<Statistics><CompNum>1234</CompNum><VentNum>56</VentNum></Statistics>");

            Assert.True(simulator.ProcessUntil(() => Find<Label>(dialog, "lblNOC").Text == "1234"));
            // Read without waiting, because the same answer has already filled lblNOC.
            Assert.Equal("56", Find<Label>(dialog, "lblNOV").Text);
            FormsOpenTests.Screenshot(dialog, "StatisticsDialog");
            dialog.Dispose();
        }

    }
}
