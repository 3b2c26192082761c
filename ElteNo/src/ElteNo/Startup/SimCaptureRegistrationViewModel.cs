/*
 * Runs a wizard step that registers this machine with a remote service, either at a cloud site
 * picked from a downloaded list or at an on-premise server address. Its state lives in two files
 * in a common application data folder: a plugin config JSON that holds the endpoint, and a
 * machine-scope ProtectedData token file whose presence alone is what IsRegistered reports. Start
 * checks the plugin and then either verifies an existing token, refreshing it when the health
 * check fails, or waits for a location choice. ContinueCommand saves the chosen endpoint and then
 * restores a backed-up token or requests a registration token; a 30-second timer then polls the
 * register endpoint until a key arrives and is saved. Each WebClient has one completion handler
 * that updates bindable flags such as HasConnectionError and IsVerifying, and Get hands out one
 * shared instance.
 */
using LLEAP.ScenarioCloud;
using ElteNo.Properties;
using ElteNoPublic.Tools;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Lleap.Ui.Base.Tools;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using Zalrevel.Startup;
using System.Collections.Specialized;
using System.Timers;
using ElteNo.PluginSecurity;
using ElteNo.PluginSecurity.Models;
using System.Linq;
using Timer = System.Timers.Timer;
using RelayCommand = Zalrevel.Startup.RelayCommand;
using System.Windows.Documents;

namespace ElteNo.Startup
{
    /// <summary>
    /// Wizard step view model, shared through the static Get; its command and web-client callbacks
    /// move the step between choosing a location, registering and verifying.
    /// </summary>
    public class SimCaptureRegistrationViewModel : WizardStep
    {
        /// <summary>
        /// Created by the first Get call and returned by every later one.
        /// </summary>
        private static SimCaptureRegistrationViewModel _instance;

        /// <summary>
        /// Set true at the end of Start and false in Stop; MainWindowShown acts only while it is
        /// true.
        /// </summary>
        private bool isRunning = false;

        #region Data members
        /// <summary>
        /// GetPluginInfo picks the first installed plugin whose file name starts with this prefix.
        /// </summary>
        private const string PLUGIN_NAME_START = "IxrotiaMedical";
        private string _Clientid = null;
        private bool _IsVerifying = false;

        private bool _IsLocationChosen = false;
        private bool _IsSimCaptureCloud = false;
        private bool _IsSimCaptureOnPremise = false;
        private string _BaseAPILocation = null;

        /// <summary>
        /// Backs TripLengthFrom, which holds the key of the selected TripLengthList entry, that is
        /// a cloud site URI rather than its display name.
        /// </summary>
        private string _TripLengthCombo = null;
        private bool _HasConnectionError = false;
        private bool _HasRegistrationToken = false;



        /// <summary>
        /// The HasIxroTiaPlugin getter rewrites this text on every read; the setter raises no
        /// change notification.
        /// </summary>
        public string NoSimCapturePluginText { get; set; } = Resources.NoSimCapturePluginText_NotFound;


        #endregion Data members


        /// <summary>
        /// Used as the subdomain of the cloud RegistrationURL.
        /// </summary>
        public string ClientIDD
        {
            get { return _Clientid; }

            set
            {
                _Clientid = value;
                NotifyPropertyChanged(() => ClientIDD);
            }
        }

        /// <summary>
        /// Construct the URL to the registration portal.
        /// </summary>
        public string RegistrationURL
        {
            get
            {
                if (!IsSimCaptureCloud)
                {
                    return $"{(OnSiteLocation?.StartsWith("http") ?? false ? "" : "http://")}{OnSiteLocation?.Replace("/external", "")}/ui2/setup/applications/register";
                } else
                {
                    return $"https://{ClientIDD}.simcapture.com/setup/applications/register";
                }
            }
        }

        public bool IsRunning
        {
            get
            {
                return this.isRunning;
            }
        }

        public bool IsVerifying
        {
            get { return _IsVerifying; }
            set
            {
                _IsVerifying = value;
                this.NotifyPropertyChanged(() => this.IsVerifying);
            }
        }

        /// <summary>
        /// True only because the token file exists; its content is not checked. Nothing watches the
        /// file, so code that creates, moves or deletes it raises the IsRegistered notification by
        /// hand.
        /// </summary>
        public bool IsRegistered
        {
            get { return File.Exists(TokenFile); }
        }

        /// <summary>
        /// Reset by Start; ContinueCommand sets it when the plugin is missing and the step is
        /// skipped.
        /// </summary>
        public bool IsContinueWithoutDebriefChosen { get; private set; } = false;

        public bool IsLocationChosen
        {
            get { return _IsLocationChosen; }
            set
            {
                _IsLocationChosen = value;
                NotifyPropertyChanged(() => this.IsLocationChosen);
            }
        }

        public bool IsSimCaptureCloud
        {
            get { return _IsSimCaptureCloud; }
            set
            {
                _IsSimCaptureCloud = value;
                NotifyPropertyChanged(() => this.IsSimCaptureCloud);
            }
        }

        public bool IsSimCaptureOnPremise
        {
            get { return _IsSimCaptureOnPremise; }
            set
            {
                _IsSimCaptureOnPremise = value;
                NotifyPropertyChanged(() => this.IsSimCaptureOnPremise);
            }
        }

        /// <summary>
        /// Each pair is (site URI, display name). UpdateTripLengthList clears and refills it
        /// asynchronously on the dispatcher thread.
        /// </summary>
        public ObservableCollection<KeyValuePair<string, string>> TripLengthList
        {
            get { return tripLengthList; }
        }

        public string OnSiteLocation
        {
            get { return _BaseAPILocation; }

            set
            {
                _BaseAPILocation = value;
                NotifyPropertyChanged(() => OnSiteLocation);
            }
        }

        public string TripLengthFrom
        {
            get { return _TripLengthCombo; }

            set
            {
                _TripLengthCombo = value;
                NotifyPropertyChanged(() => TripLengthFrom);
            }
        }

        public bool HasConnectionError
        {
            get { return _HasConnectionError; }

            set
            {
                _HasConnectionError = value;
                NotifyPropertyChanged(() => this.HasConnectionError);
            }
        }

        public bool HasRegistrationToken
        {
            get { return _HasRegistrationToken; }

            set
            {
                _HasRegistrationToken = value;
                NotifyPropertyChanged(() => this.HasRegistrationToken);
            }
        }

        public string RegistrationToken { get; set; }

        /// <summary>
        /// Holds the register endpoint's JSON reply, in TokenFileFormat shape, encrypted with
        /// ProtectedData in LocalMachine scope. Backups sit beside it with a suffix from
        /// GetBackupTokenFilename.
        /// </summary>
        protected string TokenFile
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "B-Line Medical", "Meteor.Zalrevel.Lleap.UiPlugin", "token.key"); }
        }

        /// <summary>
        /// JSON in PluginFileFormat shape. An empty MeteorApiEndpointUrl is read as the cloud
        /// choice and a non-empty one as on-premise.
        /// </summary>
        private string IxroTiaPluginConfigFile
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "B-Line Medical", "Meteor.Zalrevel.Lleap.UiPlugin", "PluginConfig.json"); }
        }

        /// <summary>
        /// Checks, in order, that the config file exists, that a matching plugin is found and its
        /// file exists, and that it is installed. Each read queries the plugin repository again and
        /// sets NoSimCapturePluginText to the reason for a false result.
        /// </summary>
        public bool HasIxroTiaPlugin
        {
            get
            {
                if (!File.Exists(IxroTiaPluginConfigFile))
                {
                    NoSimCapturePluginText = Resources.NoSimCapturePluginText_NotFound;
                    return false;
                }

                var pluginInfo = GetPluginInfo();
                if (pluginInfo == null || !File.Exists(pluginInfo.PluginPath))
                {
                    NoSimCapturePluginText = Resources.NoSimCapturePluginText_NotFound;
                    return false;
                }
                else if (!pluginInfo.IsInstalled)
                {
                    NoSimCapturePluginText = string.Format(Resources.NoSimCapturePluginText_NotInstalled, pluginInfo.FileName);
                    return false;
                }
                else
                    return true;
            }
        }

        /// <summary>
        /// Base URL that every request path is appended to. The constructor sets it, and
        /// ContinueCommand changes it once a location is chosen.
        /// </summary>
        private string ixroTiaAPI = SimCaptureConstants.APIGlobal;
        /// <summary>
        /// Starts true, so a successful health check moves on to the next step by itself.
        /// StopAtNextVerification clears it for one check, and the next successful check or failed
        /// refresh sets it back to true.
        /// </summary>
        private bool isVerified = true;
        /// <summary>
        /// Each WebClient carries one kind of request, and its completion handler is wired in the
        /// constructor. Callers run CancelAsync first because a WebClient refuses a new async call
        /// while one is still pending.
        /// </summary>
        private WebClient getRegistrationTokenWebClient = new WebClient();
        private WebClient registrationWebClient = new WebClient();
        private WebClient healthWebClient = new WebClient();
        private WebClient refreshWebClient = new WebClient();
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, so OnRegistrationTimerTick
        /// and the registration callback run off the UI thread.
        /// </summary>
        private readonly Timer registrationTimer = new Timer();

        private ObservableCollection<KeyValuePair<string, string>> tripLengthList = new ObservableCollection<KeyValuePair<string, string>>();

        /// <summary>
        /// Read from the config file's PluginId. It goes into every endpoint path and into the
        /// health check's application-id header, and it stays empty when there is no config file.
        /// </summary>
        private string _pluginID = "";

        /// <summary>
        /// Wires every completion handler before any request can start, then sets ixroTiaAPI and
        /// begins downloading the site list. TripLengthFrom is still null here, so ixroTiaAPI
        /// becomes APIGlobal unless the config holds an endpoint.
        /// </summary>
        public SimCaptureRegistrationViewModel(LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService)
        {
            this.getRegistrationTokenWebClient.UploadValuesCompleted += GetRegistrationTokenWebClient_UploadValuesCompleted;

            this.registrationWebClient.UploadValuesCompleted += RegistrationWebClient_UploadValuesCompleted;

            this.registrationTimer.Interval = 30 * 1000;    // 30 sec
            this.registrationTimer.Elapsed += OnRegistrationTimerTick;

            this.healthWebClient.DownloadStringCompleted += HealthWebClient_UploadValuesCompleted;

            this.refreshWebClient.UploadValuesCompleted += RefreshWebClient_UploadValuesCompleted;

            // Prepare from config file
            if (File.Exists(IxroTiaPluginConfigFile))
            {
                var doc = JsonConvert.DeserializeObject<PluginFileFormat>(File.ReadAllText(IxroTiaPluginConfigFile));
                _pluginID = doc.PluginId;
                this.ixroTiaAPI = this.TripLengthFrom ?? SimCaptureConstants.APIGlobal;
                if (!String.IsNullOrEmpty(doc.MeteorApiEndpointUrl))
                    this.ixroTiaAPI = doc.MeteorApiEndpointUrl;
            }
            else
                this.ixroTiaAPI = this.TripLengthFrom ?? SimCaptureConstants.APIGlobal;

            this.UpdateTripLengthList();
        }

        /// <summary>
        /// Finalizer that disposes the four request clients and logs any exception instead of
        /// letting it escape.
        /// </summary>
        ~SimCaptureRegistrationViewModel()
        {
            try
            {
                if (this.getRegistrationTokenWebClient != null)
                {
                    this.getRegistrationTokenWebClient.Dispose();
                    this.getRegistrationTokenWebClient = null;
                }

                if (this.registrationWebClient != null)
                {
                    this.registrationWebClient.Dispose();
                    this.registrationWebClient = null;
                }

                if (this.healthWebClient != null)
                {
                    this.healthWebClient.Dispose();
                    this.healthWebClient = null;
                }

                if (this.refreshWebClient != null)
                {
                    this.refreshWebClient.Dispose();
                    this.refreshWebClient = null;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error disposing webclients");
            }
        }

        private void AddTripLengthItem(string key, string value)
        {
            this.tripLengthList.Add(new KeyValuePair<string, string>(key, value));
        }

        /// <summary>
        /// Fallback site list. The five production sites are always added. Staging, development and
        /// the two sales sites are added only when forceAdminMode is set or the registry value read
        /// through RegistryAccessor is non-empty. It appends and does not clear the list.
        /// </summary>
        private void AddDefaultValuesToTripLengthList(bool forceAdminMode = false)
        {
            if (forceAdminMode || !String.IsNullOrEmpty(RegistryAccessor.GetValue(PublicConstants.SS20DEVAPI_REGISTRY_PATH, PublicConstants.BLINECONFIGREGISTRYVALUE, "") as string))
            {
                AddTripLengthItem(SimCaptureConstants.SiteDefaultURLProdAmerica, Resources.SimCaptureProdAmerica);
                AddTripLengthItem(SimCaptureConstants.SiteDefaultURLProdAustralia, Resources.SimCaptureProdAustralia);
                AddTripLengthItem(SimCaptureConstants.SiteDefaultURLProdGermany, Resources.SimCaptureProdGermany);
                AddTripLengthItem(SimCaptureConstants.SiteDefaultURLProdCanada, Resources.SimCaptureProdCanada);
                AddTripLengthItem(SimCaptureConstants.SiteDefaultURLProdKorea, Resources.SimCaptureProdKorea);
                AddTripLengthItem(SimCaptureConstants.SiteDefaultURLStaging, Resources.SimCaptureStaging);
                AddTripLengthItem(SimCaptureConstants.SiteDefaultURLDevelopment, Resources.SimCaptureDevelopment);
                AddTripLengthItem(SimCaptureConstants.SiteDefaultURLSalesEast, Resources.SimCaptureSalesEast);
                AddTripLengthItem(SimCaptureConstants.SiteDefaultURLSalesWest, Resources.SimCaptureSalesWest);
            }
            else
            {
                AddTripLengthItem(SimCaptureConstants.SiteDefaultURLProdAmerica, Resources.SimCaptureProdAmerica);
                AddTripLengthItem(SimCaptureConstants.SiteDefaultURLProdAustralia, Resources.SimCaptureProdAustralia);
                AddTripLengthItem(SimCaptureConstants.SiteDefaultURLProdGermany, Resources.SimCaptureProdGermany);
                AddTripLengthItem(SimCaptureConstants.SiteDefaultURLProdCanada, Resources.SimCaptureProdCanada);
                AddTripLengthItem(SimCaptureConstants.SiteDefaultURLProdKorea, Resources.SimCaptureProdKorea);
            }
        }


        /// <summary>
        /// Starts an async download of the site list from SiteListURL. The local completion
        /// callback posts its work to the UI dispatcher, which clears the list and refills it
        /// either from the downloaded JSON or, if the download was cancelled or failed, from
        /// AddDefaultValuesToTripLengthList.
        /// </summary>
        internal void UpdateTripLengthList(bool forceAdminMode = false)
        {
            void AddTypicalSitesToList(object sender, DownloadStringCompletedEventArgs args)
            {
                Application.Current.Dispatcher.BeginInvoke((Action)delegate
                {
                    try
                    {
                        // The list is edited only inside dispatcher callbacks; the lock also keeps
                        // other code that locks the same list from working on it in the middle of
                        // a refill.
                        lock (this.tripLengthList)
                        {
                            this.tripLengthList.Clear();
                            if (args.Cancelled)
                            {
                                Log.Info($"Download of SimCapture production list cancelled");
                                AddDefaultValuesToTripLengthList(forceAdminMode);
                            }
                            else if (args.Error != null)
                            {
                                Log.Info($"Download of SimCapture production list failed: {args.Error?.ToString()}");
                                AddDefaultValuesToTripLengthList(forceAdminMode);
                            }
                            else
                            {
                                Log.Info($"Got SimCapture production list");
                                // An entry whose name contains SalesMarker is non-production. An
                                // entry is production when its name or URI contains
                                // ProductionMarker, or its URI contains the America production
                                // URL. In normal mode an entry must be production and not
                                // non-production, so a name holding both markers is skipped; in
                                // admin mode every entry is kept.
                                var typicalSites = JsonConvert.DeserializeObject<List<ProductionURLFormat>>(args.Result);
                                foreach (var typicalSite in typicalSites)
                                {
                                    // The registry is read again for every entry, so a registry
                                    // change during the loop affects the entries that follow.
                                    bool acceptDevelopmentEnvironment = forceAdminMode || !String.IsNullOrEmpty(RegistryAccessor.GetValue(PublicConstants.SS20DEVAPI_REGISTRY_PATH, PublicConstants.BLINECONFIGREGISTRYVALUE, "") as string);
                                    bool nonProductionItem = typicalSite.Name.ToLower().Contains(SimCaptureConstants.SalesMarker);
                                    bool productionItem = typicalSite.Name.ToLower().Contains(SimCaptureConstants.ProductionMarker) || typicalSite.URI.Contains(SimCaptureConstants.SiteDefaultURLProdAmerica) || typicalSite.URI.Contains(SimCaptureConstants.ProductionMarker);
                                    if (acceptDevelopmentEnvironment || (productionItem && !nonProductionItem))
                                        this.tripLengthList.Add(new KeyValuePair<string, string>(typicalSite.URI, typicalSite.Name));
                                    else
                                        Log.Info($"Skipped item {typicalSite.Name} due to being non-production");
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The list is already cleared at this point, so entries added before the
                        // exception stay, and the defaults are appended after them in a later
                        // dispatcher callback.
                        Log.Info($"Error deserializing SimCapture production list: {ex}");
                        Application.Current.Dispatcher.BeginInvoke((Action)delegate
                        {
                            AddDefaultValuesToTripLengthList(forceAdminMode);
                        });
                    }
                });
            }
            try
            {
                // DownloadStringAsync returns at once, so the using block disposes the client
                // while the download is still pending.
                using (var client = new WebClient())
                {
                    client.DownloadStringCompleted += AddTypicalSitesToList;
                    client.DownloadStringAsync(new Uri(SimCaptureConstants.SiteListURL));
                }
            }
            catch (Exception ex)
            {
                // Synchronous failures, such as an exception when the Uri is built, add the
                // defaults without clearing the list.
                Log.Info($"Error getting SimCapture production list: {ex}");
                AddDefaultValuesToTripLengthList(forceAdminMode);
            }
        }

        /// <summary>
        /// Shape of each element of the downloaded JSON array; only URI and Name are used.
        /// </summary>
        private class ProductionURLFormat
        {
            [JsonProperty("key")]
            public string Key { get; set; }
            [JsonProperty("region")]
            public string Region { get; set; }
            [JsonProperty("uri")]
            public string URI { get; set; }
            [JsonProperty("name")]
            public string Name { get; set; }
        }

        /// <summary>
        /// The first call must pass a service to build the instance; later calls ignore the
        /// argument and return that same instance.
        /// </summary>
        public static SimCaptureRegistrationViewModel Get(LleapEventHubHandlerService lleapEventHubHandlerService)
        {
            if (_instance == null && lleapEventHubHandlerService == null)
                throw new Exception("You need to provide a LleapEventHubHandlerService object on first call");
            if (_instance == null)
                _instance = new SimCaptureRegistrationViewModel(lleapEventHubHandlerService);
            return _instance;
        }

        #region Commands

        /// <summary>
        /// The next successful health check then stays on this step instead of moving on.
        /// </summary>
        public void StopAtNextVerification()
        {
            isVerified = false;
        }

        /// <summary>
        /// If the plugin is present and registered, it reads the config to tell cloud from
        /// on-premise, marks the location chosen and verifies the token. If it is not registered,
        /// it clears the choice and, when the config already has an endpoint, takes the on-premise
        /// path by itself. The lines after the try run even when it throws, so the window is still
        /// shown.
        /// </summary>
        public override void Start(System.Threading.CancellationToken cancellationToken)
        {
            try
            {
                this.IsContinueWithoutDebriefChosen = false;
                if (HasIxroTiaPlugin)
                {
                    this.NotifyPropertyChanged(() => this.RegistrationToken);

                    if (this.IsRegistered)   // Yes, we're done
                    {
                        Log.Info("SimCapture: Is Registered");
                        var doc = JsonConvert.DeserializeObject<PluginFileFormat>(File.ReadAllText(IxroTiaPluginConfigFile));
                        // An empty endpoint in the config is taken to mean a cloud registration.
                        this.IsSimCaptureCloud = string.IsNullOrEmpty(doc.MeteorApiEndpointUrl);
                        this.IsSimCaptureOnPremise = !this.IsSimCaptureCloud;
                        this.IsLocationChosen = true;
                        VerifyRegistration();
                    }
                    else
                    {
                        Log.Info("SimCapture: Is NOT Registered");
                        this.IsSimCaptureCloud = false;
                        this.IsSimCaptureOnPremise = false;
                        // Default shown in the on-premise address field; the config endpoint
                        // replaces it when there is one.
                        this.OnSiteLocation = "192.168.0.1";

                        var doc = JsonConvert.DeserializeObject<PluginFileFormat>(File.ReadAllText(IxroTiaPluginConfigFile));
                        if (!String.IsNullOrEmpty(doc.MeteorApiEndpointUrl))
                        {
                            Log.Info("SimCapture: Config contains MeteorApiEndpointUrl");
                            this.OnSiteLocation = doc.MeteorApiEndpointUrl;
                            this.IsSimCaptureOnPremise = true;

                            // BeginInvoke runs ContinueCommand after Start returns. Because
                            // IsSimCaptureOnPremise is now true and there is no token, the command
                            // takes its location branch and restarts on-premise registration.
                            Application.Current.Dispatcher.BeginInvoke((Action)delegate
                            {
                                this.ContinueCommand.Execute(null);
                            });
                        }
                    }
                }
                else
                {
                    Log.Info("SimCapture: Plugin not installed");
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "SimCapture Exception");
            }

            this.isRunning = true;
            this.CanGoBack = true;
            MainWindowShown();
        }

        /// <summary>
        /// Clearing isRunning first stops later MainWindowShown calls from showing the window.
        /// </summary>
        public override void Stop(StopMethod method)
        {
            this.isRunning = false;
            base.Stop(method);
        }

        /// <summary>
        /// Builds a new RelayCommand on each read. Without a token it asks for a new registration
        /// token; with one it refreshes the stored access key.
        /// </summary>
        public ICommand RetryCommand
        {
            get
            {
                return new RelayCommand(o =>
                {
                    Log.Info("SimCapture: Retry");
                    if (!this.IsRegistered)
                    {
                        if (File.Exists(TokenFile))
                            File.Delete(TokenFile);

                        RetryRegistration();
                    }
                    else
                        RefreshRegistration();
                });
            }
        }

        /// <summary>
        /// Checks run in order: no plugin means skipping the step; a token means moving on; a
        /// chosen location means saving it and registering. If none of these holds, the command
        /// does nothing.
        /// </summary>
        public ICommand ContinueCommand
        {
            get
            {
                return new RelayCommand(o =>
                {
                    if (!HasIxroTiaPlugin)
                    {
                        Log.Info("SimCapture: Continue without debriefing");
                        this.IsContinueWithoutDebriefChosen = true;
                        this.IsReadyForNext = true;
                        Next();
                        return;
                    }

                    if (IsRegistered)
                    {
                        Log.Info("SimCapture: Continue");
                        this.IsReadyForNext = true;
                        Next();
                        return;
                    }

                    if (IsSimCaptureCloud || IsSimCaptureOnPremise)
                    {
                        Log.Info("SimCapture: Location chosen");
                        this.IsLocationChosen = true;
                        var doc = JsonConvert.DeserializeObject<PluginFileFormat>(File.ReadAllText(IxroTiaPluginConfigFile));
                        if (IsSimCaptureOnPremise)
                        {
                            if (OnSiteLocation.EndsWith("/external"))
                                doc.MeteorApiEndpointUrl = OnSiteLocation;
                            else
                                doc.MeteorApiEndpointUrl = (OnSiteLocation.StartsWith("http") ? "" : "http://") + OnSiteLocation + "/external";

                            Log.Info("SimCapture: OnPremise chosen: " + doc.MeteorApiEndpointUrl);
                        }
                        else
                            doc.MeteorApiEndpointUrl = TripLengthFrom;
                        // The API base is the chosen cloud site unless the config now holds an
                        // endpoint, and on-premise always sets one. Set this before calling
                        // GetBackupTokenFilename and RetryRegistration, since both read
                        // ixroTiaAPI.
                        this.ixroTiaAPI = (string)this.TripLengthFrom;
                        Log.Info("SimCapture: OnCloud chosen: " + doc.MeteorApiEndpointUrl);

                        if (!String.IsNullOrEmpty(doc.MeteorApiEndpointUrl))
                            this.ixroTiaAPI = doc.MeteorApiEndpointUrl;

                        // RegistrationURL depends on the location fields just changed, so bindings
                        // are told to read it again.
                        this.NotifyPropertyChanged(() => this.RegistrationURL);

                        // NullValueHandling.Ignore leaves a null endpoint out of the JSON instead
                        // of writing it as null.
                        File.WriteAllText(IxroTiaPluginConfigFile, JsonConvert.SerializeObject(doc, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }));

                        // The token file is absent on this path because IsRegistered was false. A
                        // backup saved for this location is moved back and checked, so no new
                        // registration is needed.
                        var backup = GetBackupTokenFilename(ixroTiaAPI);
                        if (File.Exists(backup))
                        {
                            Log.Info("SimCapture: Found old API key for selected location, so trying to verify that");
                            File.Move(backup, TokenFile);
                            this.NotifyPropertyChanged(() => this.IsRegistered);
                            VerifyRegistration();
                        }
                        else
                        {
                            RetryRegistration();
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Deletes the token without keeping a backup, clears the location flags and at once asks
        /// for a new registration token from the current ixroTiaAPI.
        /// </summary>
        public ICommand UnregisterCommand
        {
            get
            {
                return new RelayCommand(o =>
                {
                    Log.Info("SimCapture: Unregister");
                    try
                    {
                        if (File.Exists(TokenFile))
                            File.Delete(TokenFile);
                        this.IsSimCaptureCloud = false;
                        this.IsSimCaptureOnPremise = false;
                        this.NotifyPropertyChanged(() => this.IsRegistered);
                        RetryRegistration();
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex, "SimCapture: Exception in Unregister");
                    }
                });
            }
        }

        private string GetBackupTokenFilename(string ixroTiaAPI)
        {
            var productionSite = this.TripLengthFrom;
            if (ixroTiaAPI == productionSite)
                return TokenFile + ".cloud";
            else
                return TokenFile + "." + ixroTiaAPI.Replace(":", "_").Replace("/", "_");
        }

        /// <summary>
        /// Keeps the current token as the backup for the current ixroTiaAPI, so ContinueCommand can
        /// restore it later. The finally block always resets the choice flags, so the location
        /// choice shows again even after an exception.
        /// </summary>
        public ICommand ReselectCommand
        {
            get
            {
                return new RelayCommand(o =>
                {
                    Log.Info("SimCapture: Reselect");
                    try
                    {
                        this.OnSiteLocation = "192.168.0.1";
                        var doc = JsonConvert.DeserializeObject<PluginFileFormat>(File.ReadAllText(IxroTiaPluginConfigFile));
                        if (!String.IsNullOrEmpty(doc.MeteorApiEndpointUrl))
                            this.OnSiteLocation = doc.MeteorApiEndpointUrl;
                        if (File.Exists(TokenFile))
                        {
                            var backup = GetBackupTokenFilename(ixroTiaAPI);
                            // File.Delete does not throw when the file is missing. Deleting an old
                            // backup first lets File.Move, which fails if the target exists,
                            // replace it.
                            File.Delete(backup);
                            File.Move(TokenFile, backup);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex, "SimCapture: Exception in Unregister");
                    }
                    finally
                    {
                        this.IsLocationChosen = false;
                        this.IsSimCaptureCloud = false;
                        this.IsSimCaptureOnPremise = false;
                        this.NotifyPropertyChanged(() => this.IsRegistered);
                    }
                });
            }
        }

        #endregion Commands


        #region Driver functionality

        /// <summary>
        /// Cancels any pending token request, clears the error and token flags, and POSTs an empty
        /// form to the token endpoint; GetRegistrationTokenWebClient_UploadValuesCompleted handles
        /// the reply.
        /// </summary>
        protected void RetryRegistration()
        {
            try
            {
                this.getRegistrationTokenWebClient.CancelAsync();
            }
            catch { /* intentional */ }

            try
            {
                Log.Info("SimCapture: RetryRegistration, Get registration token");
                this.HasConnectionError = false;
                this.HasRegistrationToken = false;
                this.NotifyPropertyChanged(() => this.IsRegistered);

                var data = new NameValueCollection();
                this.getRegistrationTokenWebClient.UploadValuesAsync(new Uri(ixroTiaAPI + String.Format(SimCaptureConstants.APIGetTokenFormat, _pluginID)), HttpMethod.Post.Method, data);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "SimCapture: Excption in RetryRegistration");
                this.HasConnectionError = true;
            }
        }

        /// <summary>
        /// On success it stores the token, makes one register attempt at once and starts the
        /// 30-second poll. A failure, or an exception while decoding, sets HasConnectionError.
        /// </summary>
        private void GetRegistrationTokenWebClient_UploadValuesCompleted(object sender, UploadValuesCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    Log.Info("SimCapture: Registration Token Error: " + e.Error?.ToString());
                    this.HasConnectionError = true;
                }
                else
                {
                    Log.Info("SimCapture: Got registration token");
                    this.HasConnectionError = false;

                    var result = Encoding.UTF8.GetString(e.Result);

                    // The body may be a JSON string literal: "\"abc123\"" becomes abc123. A body
                    // without the surrounding quotes is used as it is.
                    if (result.StartsWith("\"") && result.EndsWith("\""))
                        result = result.Substring(1, result.Length - 2);

                    this.RegistrationToken = result;
                    this.HasRegistrationToken = true;
                    this.NotifyPropertyChanged(() => this.RegistrationToken);

                    // Calling the tick directly means the first register attempt does not wait for
                    // the first 30-second interval.
                    OnRegistrationTimerTick(null, null);  // First refresh right away...
                    this.registrationTimer.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "SimCapture: Exception");
                this.HasConnectionError = true;
            }
        }

        /// <summary>
        /// Decrypts the stored token and sends a GET to the health endpoint with the plugin id and
        /// access key as headers. A missing file, failed decryption or bad JSON is caught here and
        /// sets HasConnectionError.
        /// </summary>
        protected void VerifyRegistration()
        {
            Log.Info("SimCapture: VerifyRegistration");

            try
            {
                this.healthWebClient.CancelAsync();
            }
            catch { /* intentional */ }

            try
            {
                this.HasConnectionError = false;
                this.IsVerifying = true;

                var encryptedData = File.ReadAllBytes(TokenFile);
                // Protect and Unprotect must use the same entropy bytes; every token read and
                // write in this class uses this same phrase.
                var entropy = Encoding.UTF8.GetBytes("This is for entropy.");
                var data = ProtectedData.Unprotect(encryptedData, entropy, DataProtectionScope.LocalMachine);

                var dataObject = JsonConvert.DeserializeObject<TokenFileFormat>(Encoding.UTF8.GetString(data));

                this.healthWebClient.Headers.Clear();
                this.healthWebClient.Headers["application-id"] = this._pluginID;
                this.healthWebClient.Headers["token"] = dataObject.accessKey;
                this.healthWebClient.DownloadStringAsync(new Uri(ixroTiaAPI + String.Format(SimCaptureConstants.APIHealth)), HttpMethod.Get.Method);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "SimCapture: Exception");
                this.HasConnectionError = true;
                this.IsVerifying = false;
            }
        }

        /// <summary>
        /// A failed health check falls back to RefreshRegistration. On success it presses Continue,
        /// which moves on because a token exists, unless StopAtNextVerification cleared isVerified.
        /// Either way isVerified is then true again.
        /// </summary>
        private void HealthWebClient_UploadValuesCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    Log.Info("SimCapture: Verify error: " + e.Error?.ToString());
                    RefreshRegistration();
                }
                else
                {
                    Log.Info("SimCapture: Verified OK");
                    if (this.isVerified)
                    {
                        Log.Info("SimCapture: Already verified earlier, so continue right away");
                        Application.Current.Dispatcher.BeginInvoke((Action)delegate
                        {
                            // Set before Execute so that the Next call inside ContinueCommand
                            // finds the step ready.
                            this.IsReadyForNext = true;
                            ContinueCommand.Execute(null);
                        });
                    }

                    this.IsVerifying = false;
                    this.isVerified = true;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "SimCapture: Exception");
                this.HasConnectionError = true;
                this.IsVerifying = false;
            }
        }

        /// <summary>
        /// Sends the stored refresh token in a header to the refresh endpoint. An empty refresh
        /// token is only logged, and the request is still sent.
        /// </summary>
        private void RefreshRegistration()
        {
            Log.Info("SimCapture: Refresh registration");

            try
            {
                this.refreshWebClient.CancelAsync();
            }
            catch
            {
            }

            try
            {
                this.IsVerifying = true;
                this.HasConnectionError = false;
                this.HasRegistrationToken = false;
                this.NotifyPropertyChanged(() => this.IsRegistered);

                var encryptedData = File.ReadAllBytes(TokenFile);

                var entropy = Encoding.UTF8.GetBytes("This is for entropy.");
                var data = ProtectedData.Unprotect(encryptedData, entropy, DataProtectionScope.LocalMachine);

                var dataObject = JsonConvert.DeserializeObject<TokenFileFormat>(Encoding.UTF8.GetString(data));
                this.refreshWebClient.Headers.Clear();
                this.refreshWebClient.Headers["token"] = dataObject.refreshToken;
                if (string.IsNullOrEmpty(dataObject.refreshToken))
                    Log.Info("Refresh token was null or empty");

                this.refreshWebClient.UploadValuesAsync(new Uri(ixroTiaAPI + String.Format(SimCaptureConstants.APIRefreshTokenFormat, _pluginID)), HttpMethod.Post.Method, new NameValueCollection());
            }
            catch (Exception ex)
            {
                Log.Error(ex, "SimCapture: Exception");
                this.HasConnectionError = true;
                this.IsVerifying = false;
            }
        }

        /// <summary>
        /// On error it sets isVerified back to true and flags a connection error. On success it
        /// copies the new access key into the decrypted stored token, replaces expireIn only when
        /// the reply has a non-zero value, keeps every other field, and encrypts and writes the
        /// file again.
        /// </summary>
        private void RefreshWebClient_UploadValuesCompleted(object sender, UploadValuesCompletedEventArgs e)
        {
            this.IsVerifying = false;

            if (e.Error != null)
            {
                Log.Info("SimCapture: Error refreshing token: " + e.Error?.ToString());
                this.isVerified = true;
                this.HasConnectionError = true;
            }
            else
            {
                try
                {
                var returnValue = JsonConvert.DeserializeObject<TokenFileFormat>(Encoding.UTF8.GetString(e.Result));

                var existingdata = File.ReadAllBytes(TokenFile);
                var entropy = Encoding.UTF8.GetBytes("This is for entropy.");
                var existingToken = ProtectedData.Unprotect(existingdata, entropy, DataProtectionScope.LocalMachine);
                var existingTokenObject = JsonConvert.DeserializeObject<TokenFileFormat>(Encoding.UTF8.GetString(existingToken));

                existingTokenObject.accessKey = returnValue.accessKey;
                if (returnValue.expireIn.HasValue && returnValue.expireIn.Value != 0)
                    existingTokenObject.expireIn = returnValue.expireIn;

                string jsonString = JsonConvert.SerializeObject(existingTokenObject);
                var encryptedData = ProtectedData.Protect(Encoding.UTF8.GetBytes(jsonString), entropy, DataProtectionScope.LocalMachine);
                File.WriteAllBytes(TokenFile, encryptedData);

                Log.Info("SimCapture: Refreshed token");
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "SimCapture: Exception");
                    this.HasConnectionError = true;
                }
            }
        }

        /// <summary>
        /// Runs on the timer thread, or directly from the token handler. It cancels the previous
        /// attempt and POSTs to the register endpoint with the plugin id and the current
        /// RegistrationToken.
        /// </summary>
        private void OnRegistrationTimerTick(object sender, ElapsedEventArgs args)
        {
            Log.Info("SimCapture: OnRegistrationTimerTick");

            try
            {
                this.registrationWebClient.CancelAsync();
            }
            catch
            {
            }

            var data = new NameValueCollection();
            this.registrationWebClient.UploadValuesAsync(new Uri(ixroTiaAPI + String.Format(SimCaptureConstants.APIRegisterFormat, _pluginID, RegistrationToken)), HttpMethod.Post.Method, data);
        }


        /// <summary>
        /// An error whose message contains "422", the HTTP status in a WebException message, counts
        /// as "not registered yet", so the timer keeps polling. Any other error stops the timer. A
        /// non-empty success body is encrypted and saved as the token file, which stops the
        /// polling.
        /// </summary>
        private void RegistrationWebClient_UploadValuesCompleted(object sender, UploadValuesCompletedEventArgs e)
        {
            this.HasConnectionError = false;

            if (e.Error != null && !(e.Error.Message.Contains("422")))
            {
                this.HasConnectionError = true;
                this.registrationTimer.Enabled = false;
            }
            else
            {
                if (e.Error == null)
                {
                    Log.Info("SimCapture: RegistrationWebClient_UploadValuesCompleted, got an OK registration");

                    var file = TokenFile;

                    if (e.Result == null)
                        Log.Info("Got NULL result....");
                    else if (Encoding.UTF8.GetString(e.Result) == null || Encoding.UTF8.GetString(e.Result).ToLowerInvariant() == "null" || Encoding.UTF8.GetString(e.Result) == "")
                    {
                        Log.Info("Got NULL result 2...");
                        this.IsLocationChosen = true;
                        this.NotifyPropertyChanged(() => this.IsRegistered);
                        return;
                    }

                    var encryptedData = ProtectedData.Protect(e.Result, Encoding.UTF8.GetBytes("This is for entropy."), DataProtectionScope.LocalMachine);
                    File.WriteAllBytes(file, encryptedData);

                    this.registrationTimer.Enabled = false;
                }
            }
            // Every path except the early return above ends here, telling bindings to read
            // IsRegistered again.
            this.IsLocationChosen = true;
            this.NotifyPropertyChanged(() => this.IsRegistered);
        }

        #endregion Driver functionality

        /// <summary>
        /// Moves to a thread-pool thread and then runs synchronously on the UI dispatcher. Setting
        /// Topmost to true and then back to false brings the window to the front without keeping it
        /// pinned above others. Any exception is swallowed.
        /// </summary>
        public void MainWindowShown()
        {
            try
            {
                if (this.isRunning)
                {
                    if (this.WizardWindow != null)
                    {
                        ThreadPool.QueueUserWorkItem(new WaitCallback(delegate
                        {
                            Application.Current.Dispatcher.Invoke((Action)delegate
                            {
                                this.WizardWindow.Topmost = true;
                                this.WizardWindow.Show();
                                this.WizardWindow.BringIntoView();
                                this.WizardWindow.Topmost = false;
                            });
                        }));
                    }
                }
            }
            catch { }
        }


        /// <summary>
        /// Returns the first plugin whose file name starts with PLUGIN_NAME_START, or null when the
        /// repository returns null or nothing matches.
        /// </summary>
        private PluginDetailedInfo GetPluginInfo()
        {
            var installedPlugins = CommonPluginServicesProvider.PluginRepository.GetAllPluginsInfo();
            if (installedPlugins == null)
                return null;

            var specificPlugins = installedPlugins
                .Where(i => i.FileName.StartsWith(PLUGIN_NAME_START));
            if (specificPlugins == null)
                return null;

            PluginDetailedInfo pluginInfo = specificPlugins.FirstOrDefault();
            return pluginInfo;
        }

        /// <summary>
        /// Shape of the register reply kept in the token file. accessKey goes into the health check
        /// header, refreshToken into the refresh request, and the refresh reply updates accessKey
        /// and expireIn.
        /// </summary>
        private class TokenFileFormat
        {
            public string userInterfaceUri;
            public string refreshToken;
            public string simulatorId;
            public long? expireIn;
            public string accessKey;
        }

        /// <summary>
        /// Shape of the plugin config file. MeteorUiEndpointUrl is never changed, and it is written
        /// back only because ContinueCommand rewrites the whole document.
        /// </summary>
        private class PluginFileFormat
        {
            public string PluginId;
            public string MeteorApiEndpointUrl;
            public string MeteorUiEndpointUrl;
        }
    }

}
