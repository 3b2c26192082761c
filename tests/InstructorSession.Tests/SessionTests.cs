using NetClientLib;
using NetCommonLib;
using NetDataLib;
using NetParamLibCS;
using SimulatorServer;
using ObsaVex;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace InstructorApplication.Tests
{
    /// <summary>
    /// The simulator server stand-in on 127.0.0.1 and the program's net client, connected once for
    /// the test program, before InstructorApplication.dll is loaded: once that assembly is loaded,
    /// Mono's WCF cannot make a client from the configuration (it reads every loaded assembly's
    /// types and fails on the WPF ones). For the same reason these tests have a program of their own.
    /// </summary>
    public sealed class SessionFixture : IDisposable
    {
        private const string Target = "net.tcp://127.0.0.1:15021/SapsServices/ManikinService/Binary";
        private readonly TestSupport.FixedPorts ports = new TestSupport.FixedPorts();
        public readonly SimulatorHost Host = new SimulatorHost("127.0.0.1");

        public SessionFixture()
        {
            Host.Start();
            Assert.True(NetClient.Default.startClient(Target, "", ClientType.INSTRUCTOR, FormatterType.BINARY, true, false, 1, ""));
        }

        public void Dispose()
        {
            NetClient.Default.terminateClient();
            Host.Dispose();
            ports.Dispose();
        }
    }

    /// <summary>
    /// 001's session component (SessionLib, as Global sets it up), the events view pane and the
    /// add-comment dialog against the simulator server stand-in, through the program's net client.
    /// </summary>
    public class SessionTests : IClassFixture<SessionFixture>
    {
        private readonly SimulatorHost host;
        private readonly NetClient client = NetClient.Default;

        public SessionTests(SessionFixture fixture)
        {
            host = fixture.Host;
        }

        /// <summary>Whether the condition holds within 20 s, while the test thread pumps messages and the client takes in what the server sent.</summary>
        private bool Until(Func<bool> condition)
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

        /// <summary>A session command as 001's MainViewModel makes it ("Start Simulation" for StartOrResume, "Pause Simulation" for Pause; that class holds WPF types).</summary>
        private static ParameterDocEventBool Command(string name)
        {
            return (ParameterDocEventBool)ParameterMaker.sGet().createServerMirrorParameter("CL", name, ParameterType.Shared, SendBehavior.PeriodicAndOutOfBandOnChange);
        }

        /// <summary>Whether the server logs an entry of that kind and text within 20 s.</summary>
        private bool Logged(string kind, string text)
        {
            return Until(() => host.Service.SessionLog.Any(e => e.Kind == kind && e.Text == text));
        }

        [Fact]
        public void FastForwardTakesTheRunningSessionAMinuteAhead()
        {
            var session = new SessionLib();
            session.SetupParameters();
            Command("Start Simulation").TriggerEvent(null, null);
            Assert.True(Until(() => session.IsStarted && !session.IsPaused));
            int before = session.Seconds;

            session.FastForward();
            Assert.True(Until(() => session.Seconds >= before + 60 && !session.IsFastForward));
        }

        [Fact]
        public void SessionStartedPausedAndResumedOnTheServerCountsItsSecondsOnlyWhileRunning()
        {
            var session = new SessionLib();
            session.SetupParameters();
            ParameterDocEventBool start = Command("Start Simulation"), pause = Command("Pause Simulation");

            start.TriggerEvent(null, null);
            Assert.True(Until(() => session.IsStarted && !session.IsPaused && session.CanPause));
            int started = session.Seconds;
            Assert.True(Until(() => session.Seconds > started));

            pause.TriggerEvent(null, null);
            Assert.True(Until(() => session.IsPaused && session.CanResume));
            Thread.Sleep(1500);  // a second counted just before the pause may still be on its way
            Until(() => true);
            int paused = session.Seconds;
            Thread.Sleep(2000);
            Until(() => true);
            Assert.Equal(paused, session.Seconds);

            start.TriggerEvent(null, null);
            Assert.True(Until(() => !session.IsPaused && session.Seconds > paused));
        }

        [Fact]
        public void UnsetEventTriggeredByIdReachesTheServerThroughTheEventsViewPane()
        {
            var pane = new EventsViewPane();

            Messenger.Publish(new TriggerEvent { EventId = "Cannula inserted", IsUnsetEvent = true });
            Assert.True(Logged("event", "Cannula inserted"));
            GC.KeepAlive(pane);
        }

        [Fact]
        public void CommentPostedFromTheAddCommentDialogIsLoggedAndClosesIt()
        {
            FolderManager.get();
            FolderManager.Comments.BASEPATH = Path.Combine(Path.GetTempPath(), "ia-comments-" + Guid.NewGuid().ToString("N"));
            FolderManager.Comments.PATH = FolderManager.Comments.BASEPATH + "/Client/logged_comments.xml";
            using (var dialog = new AddCommentDialog())
            {
                dialog.SetPresetComment("Good ventilations");
                dialog.Show();
                dialog.Controls.Find("registerButton", true).OfType<Button>().Single().PerformClick();

                Assert.True(Logged("comment", "Good ventilations"));
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }
            if (Directory.Exists(FolderManager.Comments.BASEPATH))
                Directory.Delete(FolderManager.Comments.BASEPATH, true);
        }
    }
}
