/*
 * Connects the application to the voice conference client and tracks whether the manikin speaker
 * channel may be toggled. SetupParameters binds three boolean parameters and calls InitVca, which
 * runs DelayHandler on a BackgroundWorker. If the server is this machine, the handler retries
 * creating a VcaClient up to 10 times; otherwise it launches VoiceConferenceApplication.exe, waits
 * for its process and retries 25 times, then calls SetupAsIA. A LinkError triggers ErrorAtReceive,
 * which waits for the process to end and starts InitVca again. vcaLock and the disposed flag
 * coordinate _vca between the worker and Dispose.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Net;
using System.Threading;
using Zalrevel.Startup;
using ObsaVex;
using NetClientLib;
using NetDataLib;
using NetParamLibCS;

namespace InstructorApplication
{
    class VcaLib : PropertyChangedBase, IDisposable
    {
        /// <summary>
        /// Process name without extension, as Process.GetProcessesByName expects.
        /// </summary>
        public string ApplicationName = "VoiceConferenceApplication";
        /// <summary>
        /// Null whenever no connected client exists; replaced by the worker thread on each
        /// connection attempt.
        /// </summary>
        VcaClient _vca;

        /// <summary>
        /// Set under vcaLock in Dispose and checked under the lock before every new client is made,
        /// so no client is created once Dispose has run.
        /// </summary>
        private bool disposed = false;
        private readonly object vcaLock = new object();
        /// <summary>
        /// Each InitVca call replaces this, so Dispose can only cancel the most recently started
        /// worker.
        /// </summary>
        BackgroundWorker worker = null;

        /// <summary>
        /// Desired or reported speaker state, written both by the setter and by the client's mic
        /// callback.
        /// </summary>
        bool manikinSpeakOpen;
        private ParameterDocValue<bool> manikinVcaChannelOnline;
        private ParameterDocValue<bool> manikinVcaLinkBoxOnline;
        private ParameterDocValue<bool> manikinVcaOnline;

        public VcaLib()
        {

        }

        /// <summary>
        /// CancelAsync only raises a flag that the worker checks at the top of each loop; the
        /// disposed flag covers a worker that is already past that check.
        /// </summary>
        public void Dispose()
        {
            if (worker != null)
            {
                worker.CancelAsync();
            }
            lock (vcaLock)
            {
                disposed = true;
                if (_vca != null)
                {
                    _vca.LinkError -= ErrorAtReceive;
                    // Disconnect is used when the client runs on this machine, Shutdown when it
                    // was connected to the separately launched application; the branch mirrors the
                    // one in DelayHandler.
                    if (UsingSimulationEngineVca)
                    {
                        _vca.Disconnect();
                    }
                    else
                    {
                        _vca.Shutdown();
                    }
                    // Clearing the field makes IsLocalVcaOnline report false and stops the speaker
                    // setter from reaching the closed client.
                    _vca = null;
                }
            }
        }

        /// <summary>
        /// Case-insensitive comparison of the server host name with the local DNS host name, for
        /// example "SIM01" and "sim01" give true; it is recomputed on every read.
        /// </summary>
        public bool UsingSimulationEngineVca
        {
            get 
            {
                string hostName = NetClientManager.sGet().getServerHostName();
                return hostName.ToLower() == Dns.GetHostName().ToLower();
            }
        }

        /// <summary>
        /// Returns at once; the connection work happens on a background thread, and nothing starts
        /// after Dispose.
        /// </summary>
        void InitVca()
        {
            if (disposed)
            {
                return;
            }

            worker = new BackgroundWorker();
            worker.WorkerSupportsCancellation = true;
            worker.DoWork +=DelayHandler;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread; an old client left from before a link error has its pipe
        /// cleared first.
        /// </summary>
        private void DelayHandler(object sender, DoWorkEventArgs e)
        {
            lock (vcaLock)
            {
                if (_vca != null)
                {
                    _vca.ClearPipe();
                }
            }

            if (UsingSimulationEngineVca)
            {
                int n_connect = 0;
                // Up to 10 attempts one second apart, so about ten seconds before giving up.
                for (n_connect = 0; n_connect < 10; n_connect++)
                {
                    if ((sender as BackgroundWorker).CancellationPending == true)
                    {
                        e.Cancel = true;
                        return;
                    }

                    lock (vcaLock)
                    {
                        if (disposed)
                        {
                            e.Cancel = true;
                            return;
                        }

                        // The client is created and tested inside the lock so Dispose cannot run
                        // between creation and the online check.
                        _vca = new VcaClient();
                        if (_vca.IsOnline)
                        {
                            break;
                        }

                        // A client that did not come online is cleared and dropped before the next
                        // attempt.
                        _vca.ClearPipe();
                        _vca = null;
                    }

                    System.Threading.Thread.Sleep(1000);
                }
                // The counter only reaches 10 when no attempt broke out early, since a break
                // leaves it below 10.
                if (n_connect == 10)
                {
                    ClientWarningManager.@get().reportError("FailedToConnectToVCA");
                    return;
                }

                // Here _vca holds the client that came online in the loop above.
                lock (vcaLock)
                {
                    // Dispose has already closed this client.
                    if (disposed)
                    {
                        e.Cancel = true;
                        return;
                    }

                    _vca.LinkError += ErrorAtReceive;
                    _vca.MicOpenStatusCallback += OnMicOpenChanged;
                    // Pushes the current speaker state to the new client, so a reconnect keeps the
                    // state chosen before the link was lost.
                    _vca.OpenMicToSpeaker(IsManikinSpeakOpen);
                }
                // Raised outside the lock on the worker thread, so listeners are notified from
                // that thread.
                NotifyPropertyChanged(() => IsLocalVcaOnline);
                NotifyPropertyChanged(() => CanToggleSpeak);
            }
            else
            {
                string machineName = NetClientManager.sGet().getServerHostName();
                string serverAddress = NetClientManager.sGet().getServerAddress();
                string appName = FolderManager.@get().getVoiceApplicationDirectory();
                if (string.IsNullOrEmpty(appName))
                {
                    ClientWarningManager.@get().reportError("VcaLib: CouldNotFindPathToVca");
                    return;
                }

                // The executable is looked for in the voice application folder supplied by
                // FolderManager.
                appName = System.IO.Path.Combine(appName, "VoiceConferenceApplication.exe");

                if (!System.IO.File.Exists(appName))
                {
                    ClientWarningManager.@get().reportError("VcaLib: PathToVcaIsWrong");
                    return;
                }

                ProcessStartInfo startInfo = new ProcessStartInfo(appName);
                // The same pipe names are passed on every start; the client created later connects
                // through them.
                startInfo.Arguments = "FilePipe=vcaControlPipe LivePipe=vcaLivePipe";
                startInfo.WindowStyle = ProcessWindowStyle.Minimized;

                Process.Start(startInfo);

                int n_wait = 0;
                // Waits up to 25 seconds, checking once a second, for a process with
                // ApplicationName to appear.
                for (n_wait = 0; n_wait < 25; n_wait++)
                {
                    if ((sender as BackgroundWorker).CancellationPending == true)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // Any running process with that name counts, including one that was running
                    // before Process.Start.
                    if (Process.GetProcessesByName(ApplicationName).Length > 0)
                    {
                        break;
                    }
                    Thread.Sleep(1000);
                }

                if (n_wait == 25)
                {
                    ClientWarningManager.@get().reportError("VcaLib: FailedToStartVCA");
                    return;
                }

                // The counter is reused for a second budget of 25 connection attempts.
                for (n_wait = 0; n_wait < 25; n_wait++)
                {
                    if ((sender as BackgroundWorker).CancellationPending == true)
                    {
                        e.Cancel = true;
                        return;
                    }

                    ClientWarningManager.@get().reportTrace("VcaLib: Connection attempt " + n_wait);

                    lock (vcaLock)
                    {
                        if (disposed)
                        {
                            e.Cancel = true;
                            return;
                        }

                        _vca = new VcaClient();
                        // The callback is added before the online check and removed again on
                        // failure, so discarded clients keep no handler.
                        _vca.MicOpenStatusCallback += OnMicOpenChanged;
                        if (!_vca.IsOnline)
                        {
                            _vca.MicOpenStatusCallback -= OnMicOpenChanged;
                            _vca.ClearPipe();
                            _vca = null;
                            Thread.Sleep(1000);
                        }
                        else
                        {
                            _vca.LinkError += ErrorAtReceive;
                            // Hands the server host name and address to the client before the
                            // speaker state is sent.
                            _vca.SetupAsIA(machineName, serverAddress);
                            _vca.OpenMicToSpeaker(IsManikinSpeakOpen);
                            NotifyPropertyChanged(() => IsLocalVcaOnline);
                            NotifyPropertyChanged(() => CanToggleSpeak);
                            ClientWarningManager.@get().reportTrace("VcaLib: Connected in attempt " + n_wait);
                            break;
                        }
                    }
                }

                // After 25 failed attempts only an error is reported; nothing retries until
                // InitVca is called again.
                if (n_wait == 25)
                {
                    ClientWarningManager.@get().reportError("VcaLib: FailedToConnectToVCA");
                }
            }
        }

        /// <summary>
        /// Must run before any IsManikin... property is read, since their parameter fields stay
        /// null until assigned here; the change callbacks registered here drive the notifications
        /// below.
        /// </summary>
        public void SetupParameters()
        {
            ParameterLib.Assign(out manikinVcaOnline, "Zalrevel.Control.Vca.ManikinOnline", ManikinVcaOnlineChanged);
            ParameterLib.Assign(out manikinVcaChannelOnline, "Zalrevel.Control.Vca.ManikinChannelOnline", ManikinVcaChannelOnlineChanged);
            ParameterLib.Assign(out manikinVcaLinkBoxOnline, "Zalrevel.Control.Vca.LinkBoxOnline", ManikinVcaLinkBoxOnlineChanged);
            
            InitVca();
        }

        /// <summary>
        /// Blocks the thread that raised LinkError for up to five seconds before reconnecting, and
        /// skips reconnecting while the application is shutting down.
        /// </summary>
        private void ErrorAtReceive(string obj)
        {
            NotifyPropertyChanged(() => IsLocalVcaOnline);
            NotifyPropertyChanged(() => CanToggleSpeak);

            if (!StartupLib.IsAboutToShutDown)
            {
                ClientWarningManager.@get().reportTrace("VcaLib: Pipe lost, start wait for complete shutdown of VCA");
                // Five one-second sleeps: if the process is still running after the fifth, the
                // loop gives up and reconnects anyway.
                int nTimeOutCount = 5;
                while (Process.GetProcessesByName(ApplicationName).Length > 0)
                {
                    Thread.Sleep(1000);
                    nTimeOutCount--;
                    if (nTimeOutCount == 0)
                    {
                        break;
                    }
                }
                ClientWarningManager.@get().reportTrace("VcaLib: Finished wait. VCA should have been shutdown by now");

                // Restarts the whole connect sequence on a new worker; DelayHandler first clears
                // the pipe of the client that failed.
                InitVca();
            }
        }

        /// <summary>
        /// Updates the field directly rather than through the setter, so a state reported by the
        /// client is not sent back to it.
        /// </summary>
        protected void OnMicOpenChanged(bool speakOpen)
        {
            manikinSpeakOpen = speakOpen;
            NotifyPropertyChanged(() => IsManikinSpeakOpen);
            NotifyPropertyChanged(() => CanToggleSpeak);
        }

        public bool IsManikinSpeakOpen
        {
            get
            {
                return manikinSpeakOpen;
            }
            set
            {
                // Only a real change is sent to the client; while not connected the value is just
                // stored and sent when the next connection succeeds.
                if (manikinSpeakOpen != value)
                {
                    manikinSpeakOpen = value;
                    if (_vca != null)
                    {
                        _vca.OpenMicToSpeaker(manikinSpeakOpen);
                    }
                    NotifyPropertyChanged(() => IsManikinSpeakOpen);
                    NotifyPropertyChanged(() => CanToggleSpeak);
                }
            }
        }
        
        public void ToggleSpeak()
        {
            IsManikinSpeakOpen = !IsManikinSpeakOpen;
        }


        public bool CanToggleSpeak
        {
            get
            {
                // All three must be true; the link box status is not part of this check.
                return IsManikinVcaChannelOnline && IsLocalVcaOnline && IsManikinVcaOnline;
            }
        }


        public bool IsManikinVcaChannelOnline
        {
            get
            {
                return manikinVcaChannelOnline.paramValue;
            }
        }

        void ManikinVcaChannelOnlineChanged()
        {
            NotifyPropertyChanged(() => CanToggleSpeak);
            NotifyPropertyChanged(() => IsManikinVcaChannelOnline);
        }

        public bool IsManikinVcaLinkBoxOnline
        {
            get
            {
                return manikinVcaLinkBoxOnline.paramValue;
            }
        }

        void ManikinVcaLinkBoxOnlineChanged()
        {
            NotifyPropertyChanged(() => IsManikinVcaLinkBoxOnline);
        }

        public bool IsManikinVcaOnline
        {
            get
            {
                return manikinVcaOnline.paramValue;
            }
        }

        void ManikinVcaOnlineChanged()
        {
            NotifyPropertyChanged(() => CanToggleSpeak);
            NotifyPropertyChanged(() => IsManikinVcaOnline);
        }


        /// <summary>
        /// Reads _vca without taking vcaLock, so it shows whichever client the worker last set.
        /// </summary>
        public bool IsLocalVcaOnline
        {
            get
            {
                if (_vca == null)
                {
                    return false;
                }

                return _vca.IsOnline;
            }
        }
    }
}
