/*
 * A request/acknowledge client for a local service on the "vcaLivePipe" pipe, using messages
 * serialized by VcaMessage. The constructor connects at once. If the pipe is not available, the
 * pipe object is dropped, IsOnline stays false, and every public request returns false. Each
 * request blocks while it polls a flag that an incoming Ack or NAck sets on the pipe's read
 * thread. Pipe failures, timeouts and revision mismatches all reach the LinkError event as short
 * codes.
 */
using System;
using System.Linq;
using NetDataLib;

namespace InstructorApplication
{
    class VcaClient
    {
        private bool responseReceived;
        private NamedPipeClient pipe;

        public event Action<bool> MicOpenStatusCallback;

        public VcaClient()
        {
            this.pipe = new NamedPipeClient("vcaLivePipe");
            this.pipe.ErrorOccured += PipeErrorOccured;
            this.pipe.MessageReceived += MessageReceived;

            if (!pipe.Start())
            {
                ClearPipe();
            }
        }

        public void ClearPipe()
        {
            // Disconnect runs first, while the pipe reference is still set, so its stream is
            // closed before the handlers are removed.
            this.Disconnect();

            if (this.pipe != null)
            {
                this.pipe.ErrorOccured -= PipeErrorOccured;
                this.pipe.MessageReceived -= MessageReceived;

                this.pipe = null;
            }
        }

        private void PipeErrorOccured(NamedPipeClient arg1, String arg2)
        {
            NotifyLinkErrorOccured(arg2);
        }

        private void MessageReceived(NamedPipeClient arg1, String arg2)
        {
            ClientWarningManager.@get().reportTrace("VcaClient::Receive: " + arg2);

            var list = VcaMessage.Parse(arg2);

            foreach (var msg in list)
            {
                // A message with a revision other than "0" reports "VersionMismatch" and drops the
                // rest of the batch.
                if (msg.Rev != "0")
                {
                    NotifyLinkErrorOccured("VersionMismatch");
                    return;
                }

                switch (msg.Id)
                {
                    case "Ack":
                        this.responseReceived = true;
                        break;

                    case "NAck":
                        this.responseReceived = true;
                        break;

                    case "MicOpenStatus":
                        if (this.MicOpenStatusCallback != null)
                        {
                            // The text after the last '=' is used, so "True" and "Value=True" both
                            // give true. A non-boolean text throws FormatException, which
                            // NamedPipeClient's read callback catches and reports.
                            this.MicOpenStatusCallback(bool.Parse(msg.Parameters["Value"].Split('=').Last()));
                        }
                        break;
                }
            }
        }

        private bool Send(string msg)
        {
            // The wait is 100 counts at 10 ms each; n only goes below zero on the 101st pass, so a
            // request times out after roughly 1.01 seconds.
            var n = 100;
            // The flag is reset before writing, so an Ack left over from an earlier request does
            // not count for this one.
            this.responseReceived = false;

            ClientWarningManager.@get().reportTrace("VcaClient::Send: " + msg);
            if (!this.pipe.Send(msg))
            {
                NotifyLinkErrorOccured("PipeError");
                return false;
            }
            // The flag is set by MessageReceived on the read thread; any Ack or NAck ends the
            // wait, whichever request it answers.
            while (!this.responseReceived)
            {
                n--;
                System.Threading.Thread.Sleep(10);
                if (n < 0)
                {
                    NotifyLinkErrorOccured("ResponseTimeout");
                    return false;
                }
            }
            return true;
        }

        public event Action<String> LinkError;

        private void NotifyLinkErrorOccured(String msg)
        {
            if (LinkError != null)
            {
                LinkError(msg);
            }
        }

        public bool IsOnline
        {
            get
            {
                // This is false after ClearPipe and after a read error or disconnect, because
                // NamedPipeClient clears Connected in those cases.
                return this.pipe != null && this.pipe.Connected;
            }
        }

        private bool Ack()
        {
            var msg = new VcaMessage("Ack", "0");
            return this.Send(msg.Serialize());
        }

        private bool NAck(string error)
        {
            var msg = new VcaMessage("NAck", "0");
            msg.Parameters["Error"] = error;
            return this.Send(msg.Serialize());
        }

        public bool OpenMicToSpeaker(bool value)
        {
            if (!IsOnline)
            {
                return false;
            }

            var msg = new VcaMessage("OpenMicToSpeaker", "0");
            msg.Parameters["Value"] = value.ToString();
            return this.Send(msg.Serialize());
        }

        public bool SetupAsIA(string host, string IP)
        {
            if (!IsOnline) { return false; }

            var msg = new VcaMessage("Setup", "0");
            msg.Parameters["Mode"] = "IA";
            msg.Parameters["Host"] = host;
            msg.Parameters["IP"] = IP;
            return this.Send(msg.Serialize());
        }

        public bool Shutdown()
        {
            if (!IsOnline) { return false; }

            var msg = new VcaMessage("Shutdown", "0");
            // The send result is ignored: the pipe is stopped and true is returned even if the
            // service never acknowledged.
            this.Send(msg.Serialize());
            this.pipe.Stop();
            return true;
        }

        public void Disconnect()
        {
            // This only closes the stream; the pipe object and its handlers stay, so IsOnline
            // turns false once the pending read ends.
            if (this.pipe != null) { this.pipe.Stop(); }
        }
    }
}
