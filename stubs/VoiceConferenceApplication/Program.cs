// Stand-in for VoiceConferenceApplication.exe: runs VcaHost and serves the instructor
// application's live pipe (001's VcaMessage: <Msg Id=".." Rev="0">..</Msg> as UTF-16 text;
// Setup, OpenMicToSpeaker and Shutdown are answered with Ack or NAck, the microphone's state
// with MicOpenStatus; a client gone before its answer ends only its connection). On Mono the
// named pipe is the socket file /tmp/CoreFxPipe_<name>.
// Arguments: LivePipe=<name> (default vcaLivePipe), Bonjour=off to leave mDNS out.
using System;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using NetDataLib;
using VoiceConf;

namespace VoiceConferenceApplication
{
    public static class Program
    {
        static VcaHost host;
        static Form form;

        [STAThread]
        public static int Main(string[] args)
        {
            var options = args.Select(a => a.Split(new[] { '=' }, 2)).Where(a => a.Length == 2)
                .ToDictionary(a => a[0], a => a[1], StringComparer.OrdinalIgnoreCase);
            string pipeName;
            if (!options.TryGetValue("LivePipe", out pipeName))
                pipeName = "vcaLivePipe";
            string bonjour;
            options.TryGetValue("Bonjour", out bonjour);

            form = new Form { Text = "VoiceConferenceApplication", ShowInTaskbar = false };
            IntPtr handle = form.Handle;
            VoiceManager.VoiceConfForm = form;
            host = new VcaHost();
            host.Start(!"off".Equals(bonjour, StringComparison.OrdinalIgnoreCase));
            new Thread(() => ServePipe(pipeName)) { IsBackground = true, Name = "LivePipe" }.Start();
            Console.WriteLine("VoiceConferenceApplication ready: " + HostNameInfo.GetLocalNameGiven());
            Application.Run();
            return 0;
        }

        static void ServePipe(string pipeName)
        {
            while (true)
            {
                using (var pipe = new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
                {
                    pipe.WaitForConnection();
                    var buffer = new byte[65536];
                    string pending = "";
                    int n;
                    try
                    {
                        while ((n = pipe.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            pending += Encoding.Unicode.GetString(buffer, 0, n - n % 2);
                            int end;
                            while ((end = pending.IndexOf("</Msg>", StringComparison.Ordinal)) >= 0)
                            {
                                string message = pending.Substring(0, end + 6);
                                pending = pending.Substring(end + 6);
                                if (!Handle(pipe, message))
                                    return;
                            }
                        }
                    }
                    catch (IOException e)
                    {
                        // The client went before its answer was written: that connection ends.
                        ClientWarningManager.get().reportException(e, "LivePipe: client gone");
                    }
                }
            }
        }

        static void Send(Stream pipe, string id, string name = null, string value = null)
        {
            string msg = "<Msg Id=\"" + id + "\" Rev=\"0\">" + (name == null ? "" : "<" + name + ">" + value + "</" + name + ">") + "</Msg>";
            byte[] bytes = Encoding.Unicode.GetBytes(msg);
            pipe.Write(bytes, 0, bytes.Length);
            pipe.Flush();
        }

        /// <summary>Handles one message; false after Shutdown.</summary>
        static bool Handle(Stream pipe, string message)
        {
            XmlElement root;
            try
            {
                var doc = new XmlDocument { XmlResolver = null };
                doc.LoadXml(message.Substring(message.IndexOf("<Msg", StringComparison.Ordinal)));
                root = doc.DocumentElement;
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "LivePipe: unreadable message");
                Send(pipe, "NAck", "Error", "BadMessage");
                return true;
            }
            Func<string, string> param = name => root[name] == null ? null : root[name].InnerText;
            if (root.GetAttribute("Rev") != "0")
            {
                Send(pipe, "NAck", "Error", "VersionMismatch");
                return true;
            }
            switch (root.GetAttribute("Id"))
            {
                case "Setup":
                    if (param("Mode") != "IA" || string.IsNullOrEmpty(param("Host")) || string.IsNullOrEmpty(param("IP")))
                    {
                        Send(pipe, "NAck", "Error", "BadSetup");
                        break;
                    }
                    host.Setup(param("Host"), param("IP"));
                    Send(pipe, "Ack");
                    break;
                case "OpenMicToSpeaker":
                    bool open;
                    if (!bool.TryParse(param("Value"), out open))
                    {
                        Send(pipe, "NAck", "Error", "BadValue");
                        break;
                    }
                    bool ok = host.OpenMic(open);
                    Send(pipe, ok ? "Ack" : "NAck", ok ? null : "Error", ok ? null : "NoChannel");
                    Send(pipe, "MicOpenStatus", "Value", (ok && open).ToString());
                    break;
                case "Shutdown":
                    Send(pipe, "Ack");
                    host.Stop();
                    form.BeginInvoke((Action)Application.ExitThread);
                    return false;
                default:
                    Send(pipe, "NAck", "Error", "UnknownMessage");
                    break;
            }
            return true;
        }
    }
}
