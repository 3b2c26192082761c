/*
 * Runs a wizard step that downloads each configured scenario file missing on disk and moves the
 * wizard on once all of them have arrived. Start calls InitializeDownloads, which cancels any
 * earlier run and creates one ScenarioDownloadItem per missing file. Each item starts its own
 * WebClient download when constructed and calls OnDownloadFinished when that download completes.
 * OnDownloadFinished re-tallies the whole list, deletes files left by failed items and raises
 * DownloadFailed, or calls Next when every item succeeded. ScenarioDownloadList is the shared
 * state and also the lock object for InitializeDownloads, OnDownloadFinished and StopDownloads.
 */
using ElteNoPublic.Tools;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Lleap.Ui.Base.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Input;

namespace ElteNo.Startup
{
    public class EcoHubDownloadScenariosViewModel : Zalrevel.Startup.WizardStep
    {
        
        /// <summary>
        /// Shared instance, created on the first Get call and returned by every later call.
        /// </summary>
        private static EcoHubDownloadScenariosViewModel _instance;

        public EcoHubDownloadScenariosViewModel(LleapEventHubHandlerService lleapEventHubHandlerService)
            :base(lleapEventHubHandlerService)
        {
            this.ScenarioDownloadList = new List<ScenarioDownloadItem>();

            // Going back is disabled, and Next stays blocked until the downloads finish or the
            // user cancels.
            this.CanGoBack = false;
            this.IsReadyForNext = false;

            // ORs TLS 1.2 into the process-wide ServicePointManager protocols, keeping any already
            // enabled, so WebClient downloads can negotiate it; the setting affects every
            // connection in the process.
            System.Net.ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Holds the items of the current run; InitializeDownloads, OnDownloadFinished and
        /// StopDownloads also lock on this list.
        /// </summary>
        public List<ScenarioDownloadItem> ScenarioDownloadList { get; set; }

        /// <summary>
        /// Cleared at the start of each InitializeDownloads and set by OnDownloadFinished on any
        /// failure; as an auto-property it needs the notification raised by hand.
        /// </summary>
        public bool DownloadFailed { get; set; }
        
        /// <summary>
        /// Retry reruns InitializeDownloads, which discards the current items and queues only files
        /// still absent; failed files were deleted, so they are fetched again.
        /// </summary>
        public ICommand RetryCommand { get { return new RelayCommand((o) => { InitializeDownloads(); }); } }

        /// <summary>
        /// Cancel drops the remaining downloads and moves on; the advance is posted to the
        /// dispatcher, so IsReadyForNext and Next run on the UI thread after the command returns.
        /// </summary>
        public ICommand CancelCommand { get { return new RelayCommand((o) => { StopDownloads();
                            Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                            {
                                this.IsReadyForNext = true;
                                Next();
                            }));
                }); } }

        private bool isRunning = false;

        /// <summary>
        /// The service is needed only on the first call and is ignored afterwards. Example:
        /// Get(null) before any instance exists throws, while Get(s) followed by Get(null) returns
        /// the instance built with s.
        /// </summary>
        public static EcoHubDownloadScenariosViewModel Get(LleapEventHubHandlerService lleapEventHubHandlerService)
        {
            if (_instance == null && lleapEventHubHandlerService == null)
            {
                throw new Exception("You need to provide a LleapEventHubHandlerService object on first call");
            }
            if (_instance == null)
            {
                _instance = new EcoHubDownloadScenariosViewModel(lleapEventHubHandlerService);
            }
            return _instance;
        }
        
        /// <summary>
        /// Blocks Next and starts the downloads; the cancellation token is not used.
        /// </summary>
        public override void Start(System.Threading.CancellationToken cancellationToken)
        {
            this.isRunning = true;
            this.IsReadyForNext = false;
            InitializeDownloads();
        }


        /// <summary>
        /// Cancels downloads that are still running before the base class finishes stopping the
        /// step.
        /// </summary>
        public override void Stop(Zalrevel.Startup.StopMethod method)
        {
            this.isRunning = false;
            StopDownloads();

            base.Stop(method);
        }


        protected void InitializeDownloads()
        {

            
            // Cancels and discards whatever the previous run queued, so every attempt starts from
            // an empty list.
            StopDownloads();
            
            // Resets the failure state shown from an earlier attempt.
            this.DownloadFailed = false;
            NotifyPropertyChanged(() => this.DownloadFailed);

                lock (ScenarioDownloadList)
                {
                    // With no ScenarioRoot configured nothing is queued, which leads straight to
                    // the empty-list advance below.
                    if (!string.IsNullOrEmpty(EcoHubConfiguration.Get().ScenarioRoot))
                    {
                        foreach (var scenario in EcoHubConfiguration.Get().Scenarios.scenarios)
                        {
                            // The scenario's own localFilePath serves both as the existence check
                            // and as the download target.
                            string target = scenario.localFilePath;

                            // Files already on disk are skipped, so a retry fetches only what is
                            // missing or was deleted after a failure.
                            if (!System.IO.File.Exists(target))
                            {
                                // Constructing the item starts its download at once; the callback
                                // sends its completion to OnDownloadFinished.
                                ScenarioDownloadItem item = new ScenarioDownloadItem(scenario, target, new Action(() => { OnDownloadFinished(); }));
                                ScenarioDownloadList.Add(item);
                            }
                        }
                    }
                }
                // With nothing to download (all files present, no root, or no scenarios), advances
                // through the dispatcher, because no completion callback will ever arrive.
                if (ScenarioDownloadList.Count == 0)
                {
                    Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        this.IsReadyForNext = true;
                        Next();
                    }));
                }
        }


        /// <summary>
        /// Called by each item on completion; it re-evaluates the whole list, not just the item
        /// that finished.
        /// </summary>
        public void OnDownloadFinished()
        {

                lock (ScenarioDownloadList)
                {
                    // A download cancelled by StopDownloads still reports here; once the list is
                    // cleared it must not advance the wizard.
                    if (ScenarioDownloadList.Count == 0)
                        return;
                    int success = 0;
                    int failed = 0;
                    foreach (var item in ScenarioDownloadList)
                    {
                        if (item.Finished && !item.Failed)
                            success++;
                        if (item.Finished && item.Failed)
                        {
                            // A failed or cancelled download can leave a file behind; deleting it
                            // makes the file count as missing, so InitializeDownloads queues it on
                            // retry.
                            if (System.IO.File.Exists(item.TargetFile))
                            {
                                System.IO.File.Delete(item.TargetFile);
                            }
                            failed++;
                        }
                    }
                    // Any failure stops here and leaves the step waiting for Retry or Cancel; Next
                    // is not called.
                    if (failed > 0)
                    {
                        this.DownloadFailed = true;
                        NotifyPropertyChanged(() => this.DownloadFailed);
                        return;
                    }
                    // Advances only when every queued item finished without failing.
                    if (success == ScenarioDownloadList.Count)
                    {
                        Next();
                    }
                }
        }

        /// <summary>
        /// Cancels, disposes and removes every queued item; callers rely on the list being empty
        /// afterwards.
        /// </summary>
        protected void StopDownloads()
        {
            lock (ScenarioDownloadList)
            {
                foreach (var item in ScenarioDownloadList)
                {
                    try
                    {
                        if (item.Downloader != null)
                        {
                            // Cancel and dispose errors are swallowed so one bad client does not
                            // stop the rest from being released.
                            item.Downloader.CancelAsync();
                            item.Downloader.Dispose();

                        }
                    }
                    catch { }
                    // Cleared even if cancel or dispose threw, so the item no longer holds the
                    // client.
                    item.Downloader = null;
                }
                // An empty list is what makes late completion callbacks return early in
                // OnDownloadFinished.
                ScenarioDownloadList.Clear();
            }
            
        }

    }

    /// <summary>
    /// One scenario download: resolves the URL, starts a WebClient download in its constructor, and
    /// mirrors progress and outcome as properties before calling back.
    /// </summary>
    public class ScenarioDownloadItem : Zalrevel.Startup.NotifyPropertyChangedBase
    {
        private Action _finishedCallback;
        private string _targetFile;
        private int _progress;

        public string Title { get; set; }

        public string URL { get; set; }

        public bool Finished { get; set; }

        public bool Failed { get; set; }

        public string TargetFile { get { return _targetFile; } }

        public int Progress { get { return _progress; } set { _progress = value; NotifyPropertyChanged(() => this.Progress); } }

        /// <summary>
        /// Public so that StopDownloads can cancel and release it; it is set to null afterwards.
        /// </summary>
        public WebClient Downloader;

        public ScenarioDownloadItem(UnifiedTools_CS.SimulationCourseScenario scenario, string targetFile, Action finishedCallback)
        {
            _finishedCallback = finishedCallback;
            this.Title = scenario.title;

            Uri uri;
            // An absolute URL is used as given; any other value is joined to ScenarioRoot.
            // Example: root R and url "x.zip" give R + "x.zip" with no separator added, so any
            // separator must come from the configuration.
            if (Uri.TryCreate(scenario.url, UriKind.Absolute, out uri))
            {
                //Full URL provided
                this.URL = scenario.url;
            }
            else
            {
                this.URL = EcoHubConfiguration.Get().ScenarioRoot + scenario.url;
            }
            this.Progress = 0;
            this.Finished = false;
            this.Failed = false;
            this._targetFile = targetFile;
            // The handlers are attached before DownloadFileAsync, so the first events are not
            // missed; the download begins as soon as the item is built.
            this.Downloader = new WebClient();
            this.Downloader.DownloadFileCompleted += Downloader_DownloadFileCompleted;
            this.Downloader.DownloadProgressChanged += Downloader_DownloadProgressChanged;
            this.Downloader.DownloadFileAsync(new Uri(this.URL), this._targetFile);
        }


        private void Downloader_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // ProgressPercentage runs from 0 to 100; the setter raises the change notification.
            Progress = e.ProgressPercentage;
        }

        /// <summary>
        /// Runs for success, error and cancellation alike; Finished and Failed are both set before
        /// the callback, so OnDownloadFinished sees a consistent item.
        /// </summary>
        private void Downloader_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Forced to 100 even on failure, so a full bar alone does not mean success.
            this.Progress = 100;
            this.Finished = true;
            NotifyPropertyChanged(() => Finished);

            // Cancellation counts as failure, so a cancel from StopDownloads also sets Failed.
            this.Failed = (e.Error != null || e.Cancelled);
            NotifyPropertyChanged(() => this.Failed);

            this._finishedCallback();

        }

    }

}
