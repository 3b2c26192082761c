// Stand-in for the AVS2 video-debrief recorder (a host): the HTTP/JSON endpoints that
// AVS2.Client calls, under /avsWebService/ and /SimView/avsWebService/, with sessions, recording
// state, uploaded files, devices and warnings kept in memory. Not the real recorder: no video is
// captured. A new session is refused (409) while another one is recording, until it is stopped,
// closed or the recorder is reset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using AVS2;

namespace Avs2Server
{
    public class Session
    {
        public Guid Id;
        public Guid CallerId;
        public string HostName;
        public string UserName;
        public DateTime Created = DateTime.UtcNow;
        public bool IsRecording;
        public DateTime RecordingSince;
        public double ElapsedMilliseconds;
        public int License = -1;
        public bool IsClosed;
        public bool IsDebriefed;
        public Guid VideoImportedFrom;
        public Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();

        public double Elapsed
        {
            get { return ElapsedMilliseconds + (IsRecording ? (DateTime.UtcNow - RecordingSince).TotalMilliseconds : 0); }
        }
    }

    public class Recorder
    {
        public const int DefaultPort = 6681;
        private const long LowDiskSpaceBytes = 1024L * 1024 * 1024;

        private readonly object sync = new object();
        private readonly Dictionary<Guid, Session> sessions = new Dictionary<Guid, Session>();
        private readonly List<DeviceStatus> devices = new List<DeviceStatus>();
        private readonly List<Warning> warnings = new List<Warning>();
        private Session current;
        private HttpListener listener;
        private Thread thread;

        public int Port { get; private set; }

        public void Start(int port)
        {
            Port = port;
            listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true, Name = "Avs2Server" };
            thread.Start(listener);
        }

        /// <summary>Stops listening; sessions, devices and warnings stay, so Start may serve them again.</summary>
        public void Stop()
        {
            var l = listener;
            listener = null;
            if (l != null) l.Close();
        }

        public Session GetSession(Guid id)
        {
            lock (sync) { Session s; return sessions.TryGetValue(id, out s) ? s : null; }
        }

        public void AddDevice(string name, string message)
        {
            lock (sync) devices.Add(new DeviceStatus { Id = Guid.NewGuid(), Name = name, Message = message });
        }

        public void AddWarning(Guid id, string message)
        {
            lock (sync) warnings.Add(new Warning { Id = id, Message = message });
        }

        private void Serve(object state)
        {
            var l = (HttpListener)state;
            while (true)
            {
                HttpListenerContext context;
                try { context = l.GetContext(); }
                catch { return; }
                try { Handle(context); }
                catch (Exception e) { Console.WriteLine("AVS2 stand-in: " + e.Message); }
                finally { try { context.Response.Close(); } catch { } }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            string path = request.Url.AbsolutePath;
            int at = path.IndexOf("avsWebService/", StringComparison.Ordinal);
            if (at < 0 || !(path.StartsWith("/avsWebService/") || path.StartsWith("/SimView/avsWebService/")))
            {
                Reply(context, HttpStatusCode.NotFound, null);
                return;
            }
            string call = path.Substring(at + "avsWebService/".Length);
            var q = request.QueryString;
            Console.WriteLine("{0} {1}{2}", request.HttpMethod, call, request.Url.Query);

            lock (sync)
            {
                Session session = null;
                if (q["id"] != null)
                {
                    Guid id;
                    if (!Guid.TryParse(q["id"], out id) || !sessions.TryGetValue(id, out session) || session.IsClosed)
                    {
                        Reply(context, HttpStatusCode.NotFound, "Unknown session");
                        return;
                    }
                }

                switch (request.HttpMethod + " " + call)
                {
                    case "POST session_create":
                        if (current != null && current.IsRecording)
                        {
                            Reply(context, HttpStatusCode.Conflict, "The recorder is busy");
                            return;
                        }
                        Guid callerId;
                        Guid.TryParse(q["caller_id"], out callerId);
                        var created = new Session { Id = Guid.NewGuid(), CallerId = callerId, HostName = q["hostname"], UserName = q["username"] };
                        sessions[created.Id] = created;
                        current = created;
                        if (q["checkDiskSpace"] == "true" && new DriveInfo(Path.GetPathRoot(Path.GetTempPath())).AvailableFreeSpace < LowDiskSpaceBytes)
                            warnings.Add(new Warning { Id = NotificationType.RunningLowOnDiskSpace, Message = "Running low on disk space" });
                        Reply(context, HttpStatusCode.OK, created.Id);
                        return;
                    case "POST session_record":
                        if (session == null) break;
                        if (q["command"] == "start")
                        {
                            if (!session.IsRecording) session.RecordingSince = DateTime.UtcNow;
                            session.IsRecording = true;
                        }
                        else if (q["command"] == "stop")
                        {
                            session.ElapsedMilliseconds = session.Elapsed;
                            session.IsRecording = false;
                        }
                        else break;
                        int lic;
                        if (int.TryParse(q["lic"], out lic)) session.License = lic;
                        Reply(context, HttpStatusCode.OK, null);
                        return;
                    case "POST session_debrief":
                        if (session == null) break;
                        session.IsDebriefed = true;
                        Reply(context, HttpStatusCode.OK, null);
                        return;
                    case "POST session_close":
                        if (session == null) break;
                        Close(session);
                        Reply(context, HttpStatusCode.OK, null);
                        return;
                    case "POST session_reset":
                        foreach (var s in sessions.Values) Close(s);
                        warnings.Clear();
                        Reply(context, HttpStatusCode.OK, null);
                        return;
                    case "PUT session_add_file":
                        if (session == null || string.IsNullOrEmpty(q["file_name"])) break;
                        using (var body = new MemoryStream())
                        {
                            request.InputStream.CopyTo(body);
                            session.Files[q["file_name"]] = body.ToArray();
                        }
                        Reply(context, HttpStatusCode.OK, null);
                        return;
                    case "GET session_files":
                        if (session == null) break;
                        Reply(context, HttpStatusCode.OK, session.Files.ToDictionary(f => f.Key, f => f.Value.Length));
                        return;
                    case "POST session_importvideo":
                        Guid videoId;
                        Session video;
                        if (session == null || !Guid.TryParse(q["videoId"], out videoId) || !sessions.TryGetValue(videoId, out video))
                        {
                            Reply(context, HttpStatusCode.NotFound, "Unknown video session");
                            return;
                        }
                        foreach (var f in video.Files) session.Files[f.Key] = f.Value;
                        session.VideoImportedFrom = videoId;
                        Reply(context, HttpStatusCode.OK, null);
                        return;
                    case "POST keepalive":
                        Reply(context, HttpStatusCode.OK, null);
                        return;
                    case "GET getstatus":
                        Reply(context, HttpStatusCode.OK, Status(q["filter"] == FilterType.ErrorsOnly.ToString()));
                        return;
                }
                Reply(context, HttpStatusCode.BadRequest, "Unknown call or missing argument");
            }
        }

        private void Close(Session session)
        {
            if (session.IsRecording)
            {
                session.ElapsedMilliseconds = session.Elapsed;
                session.IsRecording = false;
            }
            session.IsClosed = true;
            if (current == session) current = null;
        }

        /// <summary>The recorder's state; errors only leaves out the devices that report nothing.</summary>
        private SimViewStatus Status(bool errorsOnly)
        {
            var status = new SimViewStatus
            {
                Devices = devices.Where(d => !errorsOnly || !string.IsNullOrEmpty(d.Message)).ToList(),
                Warnings = warnings.ToList()
            };
            if (current != null)
            {
                status.SimulationId = current.Id;
                status.CallerId = current.CallerId;
                status.Created = current.Created;
                status.IsRecording = current.IsRecording;
                status.ElapsedRecordingTimeMilliseconds = current.Elapsed;
                status.IsSimulationRunning = true;
            }
            return status;
        }

        private static void Reply(HttpListenerContext context, HttpStatusCode code, object body)
        {
            context.Response.StatusCode = (int)code;
            byte[] data = Encoding.UTF8.GetBytes(body is string && code != HttpStatusCode.OK ? (string)body : body == null ? "" : new JavaScriptSerializer().Serialize(body));
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
        }
    }
}
