using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using AVS2;
using Avs2Server;
using Xunit;

// AVS2.Client is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AVS2.Tests
{
    /// <summary>
    /// Drives AVS2.Client against the recorder stand-in on 127.0.0.1 and a free port. The host is
    /// given in the client's SimView form ("127.0.0.1:port", no fixed :6681). The client's own
    /// switch disablelogging.now (beside the assembly) keeps its log out of %ProgramData%.
    /// </summary>
    public class ClientTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new class instance for every test, so each test has its own recorder, and
        /// Dispose stops it.
        /// </summary>
        private readonly Recorder recorder = new Recorder();
        private readonly string host;
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so concurrent runs get separate
        /// folders. Dispose deletes the folder recursively.
        /// </summary>
        private readonly string temp = Path.Combine(Path.GetTempPath(), "avs2tests_" + Guid.NewGuid().ToString("N"));

        public ClientTests()
        {
            // Client is static, so its settings carry over from earlier tests unless the
            // constructor resets them before any call.
            Client.loggingEnabled = false;
            recorder.Start(FreePort());
            host = "127.0.0.1:" + recorder.Port;
            Client.SetServerType(true);
            // Clearing the last status stops a status left by the previous test from being read as
            // this test's.
            Client.LastStatus = null;
            Directory.CreateDirectory(temp);
        }

        public void Dispose()
        {
            // Closes whatever session the static client still holds, so it does not carry into the
            // next test.
            Client.SessionClose(Client.SessionIDAsString());
            recorder.Stop();
            Directory.Delete(temp, true);
        }

        private static int FreePort()
        {
            // Port 0 makes the OS pick an unused port. The listener is stopped again so the
            // recorder can bind that port.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>GetStatus answers with the last status while a request is outstanding: wait for it first.</summary>
        private static SimViewStatus Status(FilterType filter = FilterType.None)
        {
            // Waits at most 100 × 50 ms = 5 s. If a request is still outstanding after that,
            // GetStatus returns the previous status.
            for (int i = 0; i < 100 && Client.hasOutstandingRequest; i++) Thread.Sleep(50);
            return Client.GetStatus(false, false, filter);
        }

        private string Connect()
        {
            Assert.True(Client.Connect(host, false, true));
            return Client.SessionIDAsString();
        }

        [Fact]
        public void RecordStartPauseResumeStop_StatusShowsEachState()
        {
            string id = Connect();
            // Status() is called again before each check, so every assertion reads a fresh answer
            // rather than a value kept from the previous call.
            Assert.Equal(Guid.Parse(id), Status().SimulationId);
            Assert.False(Status().IsRecording);

            Assert.True(Client.StartRecording(id, 3));
            Assert.True(Status().IsRecording);
            Assert.True(Client.IsRecording);
            // Gives the recording some time to run, so the elapsed time is above zero when it is
            // paused.
            Thread.Sleep(50);

            Assert.True(Client.PauseRecording(id, 3));
            var paused = Status();
            Assert.False(paused.IsRecording);
            Assert.True(paused.ElapsedRecordingTimeMilliseconds > 0);

            Assert.True(Client.ResumeRecording(id, 3));
            Assert.True(Status().IsRecording);

            Assert.True(Client.StopRecording(id, 3));
            var stopped = Status();
            Assert.False(stopped.IsRecording);
            // Elapsed time never drops across resume and stop, so the stopped value is at least
            // the paused value.
            Assert.True(stopped.ElapsedRecordingTimeMilliseconds >= paused.ElapsedRecordingTimeMilliseconds);
            Assert.Equal(3, recorder.GetSession(Guid.Parse(id)).License);
        }

        [Fact]
        public void AddFile_IsListedByRecorder()
        {
            string id = Connect();
            string file = Path.Combine(temp, "log.txt");
            File.WriteAllText(file, "event log");

            // The recorder stores the file under its bare name ("log.txt"). Once the command
            // succeeds, nothing is left to resend.
            Assert.True(Client.AddFile(id, file));

            var files = recorder.GetSession(Guid.Parse(id)).Files;
            Assert.Equal("event log", System.Text.Encoding.UTF8.GetString(files["log.txt"]));
            Assert.False(Client.HasLastCommand);
        }

        [Fact]
        public void AddFiles_SendsEveryFileUnderItsPathInTheFolder()
        {
            string id = Connect();
            Directory.CreateDirectory(Path.Combine(temp, "sub"));
            File.WriteAllText(Path.Combine(temp, "a.txt"), "a");
            File.WriteAllText(Path.Combine(temp, "sub", "b.txt"), "bb");
            // This name holds spaces, "&", "#" and "+", and must arrive unchanged.
            File.WriteAllText(Path.Combine(temp, "notes & log #2 c++.txt"), "n");

            Assert.True(Client.AddFiles(id, temp));

            var files = recorder.GetSession(Guid.Parse(id)).Files;
            // Keys are paths relative to the folder, with the platform separator. Ordinal sorting
            // makes the order independent of culture.
            Assert.Equal(new[] { "a.txt", "notes & log #2 c++.txt", Path.Combine("sub", "b.txt") }, files.Keys.OrderBy(k => k, StringComparer.Ordinal));
            Assert.Equal(2, files[Path.Combine("sub", "b.txt")].Length);
        }

        [Fact]
        public void GetStatus_ErrorsOnly_LeavesOutDevicesWithoutErrors()
        {
            Connect();
            // Camera 1 has no error (null) and Camera 2 has one. ErrorsOnly keeps only Camera 2,
            // while None keeps both (count 2).
            recorder.AddDevice("Camera 1", null);
            recorder.AddDevice("Camera 2", "No signal");
            recorder.AddWarning(NotificationType.DeviceError, "Camera 2 has no signal");

            var errors = Status(FilterType.ErrorsOnly);

            Assert.Equal("Camera 2", errors.Devices.Single().Name);
            Assert.Equal(NotificationType.DeviceError, errors.Warnings.Single().Id);
            // GetNameFromId maps the warning's numeric id back to its enum member.
            Assert.Equal(NotificationTypeEnum.DeviceError, NotificationType.GetNameFromId(errors.Warnings[0].Id));
            Assert.Equal(2, Status(FilterType.None).Devices.Count);
        }

        [Fact]
        public void ResetDebriefingSystem_FreesABusyRecorder()
        {
            string busy = Connect();
            Assert.True(Client.StartRecording(busy, 2));

            // A new session is refused while the recorder is busy recording.
            Assert.False(Client.Connect(host, false, true));
            // A refused Connect also leaves the client marked as not connected.
            Assert.False(Client.IsConnected);

            // The reset goes to the host, not to a session id. Afterwards the recorder is idle,
            // its SimulationId is empty, the old session is closed, and a new Connect yields a
            // different id.
            Assert.True(Client.ResetDebriefingSystem(host));
            var status = Status();
            Assert.False(status.IsRecording);
            Assert.Equal(Guid.Empty, status.SimulationId);
            Assert.True(recorder.GetSession(Guid.Parse(busy)).IsClosed);

            string id = Connect();
            Assert.NotEqual(busy, id);
        }

        [Fact]
        public void GetStatus_ServerNotAnswering_BroadcastsLostConnectionWithinItsTimeout()
        {
            // Accepts connections and never answers.
            var silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            Socket accepted = null;
            // The accepted socket is kept so the finally block can close it.
            silent.BeginAcceptSocket(r => { try { accepted = silent.EndAcceptSocket(r); } catch { } }, null);
            var lost = new ManualResetEvent(false);
            SimViewStatus broadcast = null;
            // StatusUpdated is a static event, so the handler is removed in finally to keep it
            // from firing in later tests.
            Client.StatusHandler handler = (s, initial, once) => { broadcast = s; lost.Set(); };
            Client.StatusUpdated += handler;
            try
            {
                // Points the client at the silent listener instead of the recorder.
                Client.Init("127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port);
                var watch = Stopwatch.StartNew();
                Status();
                Assert.True(lost.WaitOne(10000));
                // The loss broadcast must come between 4 and 8 s after the request. The wait
                // allows up to 10 s.
                Assert.InRange(watch.ElapsedMilliseconds, 4000, 8000);

                Assert.NotNull(accepted);
                Assert.Equal(NotificationType.DebriefingSystemLost, broadcast.Warnings.Single().Id);
                Assert.False(string.IsNullOrEmpty(broadcast.Warnings[0].Message));
                Assert.True(Client.HasConnectionError());
                // The timeout clears the outstanding request, so later Status() calls do not wait
                // on it.
                Assert.False(Client.hasOutstandingRequest);
            }
            finally
            {
                Client.StatusUpdated -= handler;
                accepted?.Close();
                silent.Stop();
            }
        }

        [Fact]
        public void RecordingCommand_LostOnTheWay_IsResentWithItsLicense()
        {
            string id = Connect();
            // Stopping the recorder after Connect makes StartRecording fail, and the client keeps
            // that command for a later resend.
            recorder.Stop();

            Assert.False(Client.StartRecording(id, 1));
            Assert.True(Client.HasLastCommand);

            // The recorder restarts on the same port, so the client's host string still reaches
            // it.
            recorder.Start(recorder.Port);
            Assert.True(Client.ResendLastCommand());
            Assert.False(Client.HasLastCommand);
            var session = recorder.GetSession(Guid.Parse(id));
            Assert.True(session.IsRecording);
            Assert.Equal(2, session.License); // licence 1 goes out as 2
        }

        [Fact]
        public void GetStatus_RecorderNotListening_GivesLostConnectionAtOnce()
        {
            string id = Connect();
            Assert.True(Client.StartRecording(id, 2));
            Status();
            recorder.Stop();

            var watch = Stopwatch.StartNew();
            var status = Status();
            // Polls for up to 40 × 50 ms = 2 s. A refused connection must be reported in under 4
            // s, unlike the unanswered one, which takes at least 4 s.
            for (int i = 0; i < 40 && !Client.HasConnectionError(); i++) Thread.Sleep(50);

            Assert.True(Client.HasConnectionError());
            Assert.False(Client.IsRecording);
            Assert.True(watch.ElapsedMilliseconds < 4000);
        }
    }
}
