/*
 * Drives the stop-bleeding dialog, the model-control pane and the comment pane against the
 * simulator fixture's server. Each test prepares server values or pane setup, finds controls by
 * name with Find and acts on them. It then polls ProcessUntil until the server's values or session
 * log show the result. The tests share the fixture's client and a parent Form, which Dispose
 * releases after each test. Every pane gets ConnectionObtained(client) before SetupParameters.
 */
using ElteNo;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using NetClientLib;
using NetDataLib;
using NetParamLibCS;
using ObsaVex;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

using static ElteNo.Tests.SimulatorFixture;

namespace ElteNo.Tests
{
    /// <summary>
    /// Stop bleeding, a model-control slider and a posted comment, through 003's dialog and panes as
    /// 001 creates them, against the simulator server stand-in.
    /// </summary>
    [Collection("Simulator")]
    public class PaneJobsATests : IDisposable
    {
        private readonly SimulatorFixture simulator;
        private readonly NetClient client;
        /// <summary>
        /// Owner passed to each pane's constructor; xUnit builds a new instance per test, so each
        /// test gets a fresh one.
        /// </summary>
        private readonly Form parent = new Form();

        public PaneJobsATests(SimulatorFixture simulator)
        {
            this.simulator = simulator;
            client = simulator.Client;
        }

        public void Dispose()
        {
            parent.Dispose();
        }

        [Fact]
        public void StopBleedingDialogStopsTheLowerBleedingOnTheServer()
        {
            simulator.SetOnServer("Zalrevel.Response.Bleeding.LowerPortRate_Percent", "60");
            StopBleedingDialog dialog = new StopBleedingDialog(LleapEventHubHandlerService.Instance());
            dialog.setupParameters(null, null);
            // The dialog sees the server's 60 only after ProcessUntil has let the client take in
            // the update, so the edit below starts from the server's value.
            Assert.True(simulator.ProcessUntil(() => dialog.getInstruModeLowerBleedingVariable().paramValue == 60));
            dialog.setLocation(StopBleedingDialog.BleedingLocation.LOWER);
            dialog.Show();

            Find<TextBox>(dialog, "bleedingTextBox").Text = "0";
            // Typing 0 and registering should lower the port rate and also trigger the named
            // dressing event.
            Find<Button>(dialog, "registerButton").PerformClick();

            // a document parameter's value: event count|enabled|shown|value
            Assert.True(simulator.ProcessUntil(() => simulator.ServerValue("Zalrevel.Response.Bleeding.LowerPortRate_Percent").Split('|').Last() == "0"));
            // Only the last field of the document value is compared; the event count and flags
            // before it are ignored.
            Assert.True(simulator.ProcessUntil(() => simulator.ServerValue("Stopped lower bleeding with dressing").Split('|').Last() == "True"));
            dialog.Dispose();
        }

        [Fact]
        public void ModelControlSliderSetsItsModelVariableOnTheServer()
        {
            // the simulator shows its model variable oxygenReserve (range 0 to 40) as a slider
            ModelControlContainer pane = new ModelControlContainer(parent) { Name = "ModelControl" };
            // Client first, then SetupParameters, the same order as the other pane tests.
            pane.ConnectionObtained(client);
            pane.SetupParameters();
            ModelControlSlider slider = null;
            // The assignment inside the lambda keeps the slider whose label matched, so it is
            // usable once the condition holds.
            Assert.True(simulator.ProcessUntil(() => (slider = pane.containerPanel.Controls.OfType<ModelControlSlider>().FirstOrDefault(s => Find<Label>(s, "sliderName").Text == "Oxygen reserve")) != null));

            // 25 % typed into the slider's readout and Enter pressed
            TextBox readout = Find<TextBox>(slider, "valueText");
            readout.Text = "25";
            // OnKeyPress is protected, so it is invoked by reflection with '\r' standing for the
            // Enter key.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(readout, new object[] { new KeyPressEventArgs('\r') });

            // 25 % of the 0 to 40 range is 0.25 × 40 = 10, the value the server should hold.
            Assert.True(simulator.ProcessUntil(() => simulator.ServerValue("resetOxygenReserve") == "10"));
            pane.Dispose();
        }

        [Fact]
        public void CountdownOfTheSimulatorKeepsItsStartButtonInThePane()
        {
            // Enabled on the server before the pane is set up, so the pane lists the countdown
            // control.
            simulator.SetOnServer("apneaTimerShowCountdown", "1");
            ModelControlContainer pane = new ModelControlContainer(parent) { Name = "ModelControl" };
            pane.ConnectionObtained(client);
            pane.SetupParameters();
            ModelControlCountdown countdown = null;
            Assert.True(simulator.ProcessUntil(() => (countdown = pane.containerPanel.Controls.OfType<ModelControlCountdown>().FirstOrDefault()) != null));

            // Controls.Find searches all nested children; exactly one start button must exist.
            Assert.Single(countdown.Controls.Find("btnModelControlCountdown", true));
            pane.Dispose();
        }

        [Fact]
        public void CommentPostedFromTheCommentPaneIsLoggedOnTheServer()
        {
            FolderManager.get();
            // Comments are written under the temp folder, which is deleted once the test ends.
            FolderManager.Comments.BASEPATH = Path.Combine(Path.GetTempPath(), "w8a-comments");
            FolderManager.Comments.PATH = FolderManager.Comments.BASEPATH + "/Client/logged_comments.xml";
            CommentControl pane = new CommentControl(parent) { Name = "Comments" };
            pane.ConnectionObtained(client);
            pane.SetupParameters();
            using (Form form = new Form { ClientSize = pane.Size, Controls = { pane } })
            {
                form.Show();
                pane.SetPresetComment("Compressions too shallow");
                Find<Button>(pane, "registerButton").PerformClick();

                // Passes only when the server logs an entry of kind comment carrying the preset
                // text.
                Assert.True(simulator.ProcessUntil(() => simulator.Host.Service.SessionLog.Any(e => e.Kind == "comment" && e.Text == "Compressions too shallow")));
            }
            if (Directory.Exists(FolderManager.Comments.BASEPATH))
                Directory.Delete(FolderManager.Comments.BASEPATH, true);
        }
    }
}
