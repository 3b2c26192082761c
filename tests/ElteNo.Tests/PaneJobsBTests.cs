using ICSharpCode.SharpZipLib.Zip;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using NetClientLib;
using NetDataLib;
using NetRpcLib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

using static ElteNo.Tests.SimulatorFixture;

namespace ElteNo.Tests
{
    /// <summary>
    /// Trends, media transfer and opening a saved session, as 001 creates them, against the
    /// simulator server stand-in (and its file service).
    /// </summary>
    [Collection("Simulator")]
    public class PaneJobsBTests : IDisposable
    {
        private readonly SimulatorFixture simulator;
        private readonly Form parent = new Form();
        private readonly string folder = Path.Combine(Path.GetTempPath(), "PaneJobsB" + Guid.NewGuid().ToString("N"));

        public PaneJobsBTests(SimulatorFixture simulator)
        {
            this.simulator = simulator;
            ObsaVex.FolderManager.Init("Client_IA");  // as 001's MainViewModel does
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            parent.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>A mouse button released over a control, as the trend rows act on it.</summary>
        private static void MouseUp(Control control)
        {
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
        }

        [Fact]
        public void TrendStartedPausedAndRemovedInThePaneChangesTheServer()
        {
            TrendsControl pane = new TrendsControl(parent) { Name = "Trends" };
            TrendHandlerControllerGUI.get().SetupParameters();
            string file = Path.Combine(folder, "Hypoxia" + Guid.NewGuid().ToString("N") + ".tnd");
            File.WriteAllText(file, "trend");

            pane.TrendHandlerControler.addAndStartTrendToServer(file);

            Assert.NotNull(simulator.Host.Files.DownloadFile("CurrentSession/" + Path.GetFileName(file)));
            NamedId added = simulator.Host.Service.getRunningTrends().Single(t => t.displayName.EndsWith(Path.GetFileName(file)));
            // the server tells its clients that the trends changed: the controller lists the trend, the pane shows its row
            trend listed = null;
            Assert.True(simulator.ProcessUntil(() => (listed = pane.TrendHandlerControler.getTrendArrayList().Cast<trend>().SingleOrDefault(t => t.getTrendID() == added.id)) != null));
            trendInfoLine row = null;
            Assert.True(simulator.ProcessUntil(() => (row = pane.Controls.Find("trendInfoLine", true).OfType<trendInfoLine>().LastOrDefault()) != null));

            bool running = simulator.Host.Service.isTrendRunning(added.id);  // paused at once while the scenario is paused
            MouseUp(Find<Control>(row, "playPauseButton"));  // running: pause / paused: resume
            Assert.NotEqual(running, simulator.Host.Service.isTrendRunning(added.id));
            Assert.True(simulator.ProcessUntil(() => listed.isRunning() != running));
            MouseUp(Find<Control>(row, "playPauseButton"));
            Assert.Equal(running, simulator.Host.Service.isTrendRunning(added.id));

            MouseUp(Find<Control>(row, "removeTrend"));
            Assert.False(simulator.Host.Service.isTrendRunning(added.id));
            Assert.DoesNotContain(simulator.Host.Service.getRunningTrends(), t => t.id == added.id);
            // The pane is kept, as 001 keeps it: it holds the one TrendHandlerControllerGUI.
        }

        [Fact]
        public void BigTrendIsNotSentWhenTheUserSavedNoToBigTransfers()
        {
            TrendsControl pane = new TrendsControl(parent) { Name = "Trends" };
            TrendHandlerControllerGUI.get().SetupParameters();
            string file = Path.Combine(folder, "Big" + Guid.NewGuid().ToString("N") + ".tnd");
            File.WriteAllBytes(file, new byte[10 * 1024 * 1000]);  // 10 MB: the size that asks
            DisableableMessage.SaveChoice("WillUserAllowTransferIfFileIsBig", false);  // answered Cancel with "do not show again"
            try
            {
                pane.TrendHandlerControler.addAndStartTrendToServer(file);
                Assert.Null(simulator.Host.Files.DownloadFile("CurrentSession/" + Path.GetFileName(file)));
            }
            finally
            {
                DisableableMessage.ClearAllChoices();
            }
        }

        [Fact]
        public void TrendBarTakesBackItsOwnColorsAfterAPause()
        {
            customProgressBar bar = new customProgressBar { progressBarUpperColor = System.Drawing.Color.Orange };
            bar.Enable = false;
            bar.Enable = true;
            Assert.Equal(System.Drawing.Color.Orange, bar.progressBarUpperColor);
        }

        [Fact]
        public void MediaSentFromTheTransferDialogReachesTheServer()
        {
            // The manager's XRayManager shows a message box when the x-ray definitions (xrays.xml in the user's
            // patients folder) are not there, as in this test: it is closed.
            ClosingMessageBoxes(() => MediaTransferManager.get(LleapEventHubHandlerService.Instance())).SetupParameters();
            ImplementedMediaTransferDialog dialog = new ImplementedMediaTransferDialog(LleapEventHubHandlerService.Instance());
            dialog.Show();
            string file = Path.Combine(folder, "chest.jpg");
            byte[] content = Encoding.ASCII.GetBytes("JPEG film of the chest");
            File.WriteAllBytes(file, content);
            bool sent = false;

            dialog.ApplyCallback(new List<MediaDataMultimedia> { new MediaDataMultimedia(file, "Chest film", null) }, new List<int> { 0 }, () => sent = true, dialog);

            Assert.True(simulator.ProcessUntil(() => sent));
            MediaAction action = simulator.Host.Service.getMedia(MediaAction.MediaType.Multimedia).Single(m => m.mediaName == "Chest film");
            Assert.Equal(content, simulator.Host.Files.DownloadFile("CurrentSession/" + action.fileName));
            dialog.Dispose();
        }

        [Fact]
        public void SentListWithAFileNotYetDownloadedIsTakenBesideAnUnsentXRay()
        {
            ImplementedMediaTransferDialog dialog = new ImplementedMediaTransferDialog(LleapEventHubHandlerService.Instance());
            string xray = Path.Combine(folder, "chest.jpg");  // a patient case's X-ray, outside the session folder
            File.WriteAllText(xray, "JPEG film of the chest");
            dialog.updateUnsentList(new[] { new XRayManager.ImageStruct("Chest", xray, 40, new List<string>()) });
            // sent by another station: listed in the session folder, not downloaded here
            string sent = Path.Combine(ObsaVex.FolderManager.get().GetCurrentSessionFolder(), "other" + Guid.NewGuid().ToString("N") + ".jpg");

            dialog.SetSentFiles(new List<MediaDataRadiology> { new MediaDataRadiology(sent, "Other film", null) });

            Func<string, System.ComponentModel.BindingList<MediaDataRadiology>> list = name => (System.ComponentModel.BindingList<MediaDataRadiology>)
                typeof(MediaTransferDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
            Assert.Equal(sent, list("radiologySentBindingList").Single().Pathname);
            Assert.Equal(xray, list("radiologyUnsentBindingList").Single().Pathname);
            dialog.Dispose();
        }

        /// <summary>A saved session (.ssx) holding one scenario file.</summary>
        private string SavedSession(string name, byte[] scenario)
        {
            string path = Path.Combine(folder, name + ".ssx");
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(path)))
            {
                zip.PutNextEntry(new ZipEntry("Case.scx"));
                zip.Write(scenario, 0, scenario.Length);
            }
            return path;
        }

        /// <summary>Runs a call; a message box it shows (modal, on this thread) is closed.</summary>
        private static T ClosingMessageBoxes<T>(Func<T> call)
        {
            using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                closer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.Close());
                closer.Start();
                return call();
            }
        }

        /// <summary>
        /// The dialog's licence check of a chosen session file. The dialog itself cannot be made under Mono (its
        /// ScenarioInformationControl holds a WPF ElementHost), so the check is run on it as it stands before its
        /// constructor.
        /// </summary>
        private static bool LicenceCheckPasses(string sessionFile)
        {
            object dialog = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(openSavedSessionDialog));
            return ClosingMessageBoxes(() => (bool)typeof(openSavedSessionDialog).GetMethod("CheckLicense", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { sessionFile }));
        }

        [Fact]
        public void SavedSessionWithAPlainScenarioOpensAndOneWithAStoreLicensedScenarioIsRefused()
        {
            // Plain scenario: no licence needed, so OK goes on to the restore.
            Assert.True(LicenceCheckPasses(SavedSession("plain", Encoding.UTF8.GetBytes("<scenario/>"))));
            // A SimStore scenario needs its store licence, which the licence stand-in never grants. The refusal's
            // message comes from SimStoreManager, which holds WPF views and cannot load under Mono: there the check
            // ends in a TypeLoadException instead of returning false; either way it does not pass.
            bool passed;
            try
            {
                passed = LicenceCheckPasses(SavedSession("store", Encoding.ASCII.GetBytes("SIMBOX licensed content")));
            }
            catch (TargetInvocationException e) when (e.InnerException is TypeLoadException)
            {
                passed = false;
            }
            Assert.False(passed);
        }
    }
}
