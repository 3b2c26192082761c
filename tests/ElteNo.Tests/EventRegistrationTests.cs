using ElteNo;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using NetClientLib;
using NetDataLib;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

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
        private readonly NetClient client;
        private readonly Form parent = new Form();

        public EventRegistrationTests(SimulatorFixture simulator)
        {
            this.simulator = simulator;
            client = simulator.Client;
        }

        public void Dispose()
        {
            parent.Dispose();
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>Processes window messages and the net client's buffered data until the condition holds or 20 s pass.</summary>
        private bool ProcessUntil(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                client.processBufferedData();
                if (condition())
                    return true;
                Thread.Sleep(50);
            }
            return false;
        }

        private bool LoggedOnServer(string eventName)
        {
            return ProcessUntil(() => simulator.Host.Service.SessionLog.Any(e => e.Kind == "event" && e.Text == eventName));
        }

        [Fact]
        public void EventChosenFromTheManikinMenuIsLoggedOnTheServer()
        {
            ManikinEventRegistration pane = new ManikinEventRegistration(parent) { Name = "ManikinEventRegistration" };
            pane.SetupParameters();
            ManikinEventMenu menu = Find<ManikinEventMenu>(pane, "manikinEventMenu1");
            SAPSToolStripMenuItem item = menu.HeadMenu.Items.OfType<SAPSToolStripMenuItem>().Single(i => i.ParameterName == "Twist the ear/main");

            item.PerformClick();

            Assert.True(LoggedOnServer("Twist the ear/main"));
            using (Form form = new Form { ClientSize = pane.Size, Controls = { pane } })
            {
                form.Show();
                FormsOpenTests.Screenshot(form, "ManikinEventRegistration");
            }
        }

        [Fact]
        public void StatisticsDialogAsksTheSimulatorAndShowsItsCounts()
        {
            StatisticsDialog dialog = new StatisticsDialog(LleapEventHubHandlerService.Instance());
            dialog.Show();
            Assert.True(ProcessUntil(() => ServerValue("SAPS_ManikinStatistics").EndsWith("?")));

            SetOnServer("SAPS_ManikinStatistics", "<Statistics><CompNum>1234</CompNum><VentNum>56</VentNum></Statistics>");

            Assert.True(ProcessUntil(() => Find<Label>(dialog, "lblNOC").Text == "1234"));
            Assert.Equal("56", Find<Label>(dialog, "lblNOV").Text);
            FormsOpenTests.Screenshot(dialog, "StatisticsDialog");
            dialog.Dispose();
        }

        private string ServerValue(string name)
        {
            return DataSerialization.DefaultEncoding.GetString(Convert.FromBase64String(simulator.Host.Service.GetParameterValue("CL/" + name, 0)));
        }

        /// <summary>Sets a parameter of list "CL" on the server, as the simulator does.</summary>
        private void SetOnServer(string name, string value)
        {
            simulator.Host.Service.SetParameterValue("CL/" + name, 0, Convert.ToBase64String(DataSerialization.DefaultEncoding.GetBytes(value)));
        }
    }
}
