using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace InstructorApplication.Tests
{
    public class VcaTests
    {
        [Fact]
        public void SetupMessageComesBackFromTheTextOfTwoMessages()
        {
            var setup = new VcaMessage("Setup", "0");
            setup.Parameters["Mode"] = "IA";
            setup.Parameters["Host"] = "station1";
            setup.Parameters["IP"] = "127.0.0.1";

            // One read from the pipe may hold several messages back to back.
            var list = VcaMessage.Parse(setup.Serialize() + new VcaMessage("Ack", "0").Serialize()).ToArray();

            Assert.Equal(new[] { "Setup", "Ack" }, list.Select(m => m.Id).ToArray());
            Assert.Equal("0", list[0].Rev);
            Assert.Equal("IA", list[0].Parameters["Mode"]);
            Assert.Equal("station1", list[0].Parameters["Host"]);
            Assert.Equal("127.0.0.1", list[0].Parameters["IP"]);
            Assert.Empty(list[1].Parameters);
        }

        /// <summary>
        /// The voice program stand-in, started as VcaLib starts it (mDNS on), serves vcaLivePipe; the
        /// client sets it up as the instructor's station within its wait for the answer, opens the
        /// microphone to the manikin's speaker and shuts it down.
        /// </summary>
        [Fact]
        public void VcaClientDrivesTheVoiceProgram()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ia-vca-" + Guid.NewGuid().ToString("N"));
            string registry = Path.Combine(dir, "LocalMachine", "software", "zalrevel", "voiceconferenceapplication");
            Directory.CreateDirectory(registry);
            File.WriteAllText(Path.Combine(registry, "values.xml"), "<values>\n" + string.Concat(
                new[] { "TcpPort", "PeerTcpPort", "AudioUdpPort", "PeerAudioUdpPort", "LinkBoxAudioUdpPort" }
                .Select(name => "<value name=\"" + name + "\"\ntype=\"string\">" + FreePort() + "</value>\n")) + "</values>\n");
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VoiceConferenceApplication.exe") + "\" FilePipe=vcaControlPipe LivePipe=vcaLivePipe")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = dir
            };
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = dir;
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = dir;
            start.EnvironmentVariables["VCA_PLAYBACK_WAV"] = Path.Combine(dir, "out.wav");
            var voice = Process.Start(start);
            try
            {
                string line;
                while ((line = voice.StandardOutput.ReadLine()) != null && !line.Contains("ready"))
                {
                }
                Assert.NotNull(line);
                Task.Run(() => voice.StandardOutput.ReadToEnd());

                // As VcaLib joins a running voice program: up to ten tries, a second apart.
                VcaClient client = null;
                for (int i = 0; i < 10 && (client == null || !client.IsOnline); i++)
                {
                    if (client != null)
                        Thread.Sleep(1000);
                    client = new VcaClient();
                }
                Assert.True(client.IsOnline);
                var errors = new System.Collections.Generic.List<string>();
                client.LinkError += errors.Add;
                var micOpen = new ManualResetEvent(false);
                client.MicOpenStatusCallback += open => { if (open) micOpen.Set(); };

                Assert.True(client.SetupAsIA(Dns.GetHostName(), "127.0.0.1"));
                Assert.True(client.OpenMicToSpeaker(true));
                Assert.True(micOpen.WaitOne(5000));
                Assert.Empty(errors);
                // The voice program ends and closes its end of the pipe.
                Assert.True(client.Shutdown());
                Assert.True(voice.WaitForExit(10000));
            }
            finally
            {
                if (!voice.HasExited)
                    voice.Kill();
                try { Directory.Delete(dir, true); } catch (IOException) { }
            }
        }

        /// <summary>
        /// With no voice program serving the pipe the client stays offline and every request
        /// returns false without waiting for an answer.
        /// </summary>
        [Fact]
        public void VcaClientWithoutTheVoiceProgramIsOffline()
        {
            var client = new VcaClient();

            Assert.False(client.IsOnline);
            Assert.False(client.SetupAsIA(Dns.GetHostName(), "127.0.0.1"));
            Assert.False(client.OpenMicToSpeaker(true));
            Assert.False(client.Shutdown());
            client.Disconnect();
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
