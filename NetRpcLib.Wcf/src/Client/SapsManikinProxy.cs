using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Diagnostics;
using System.Configuration;
using System.Threading;
using NetDataLib;
using NetDataLib.Client;
using NetCommonLib;
using NetRpcLib;
namespace NetRpcLib.Wcf.Client
{
    /// <summary>
    /// Client proxy for a Manikin Server running the Saps protocol.
    /// </summary>
    [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class SapsManikinProxy : ISapsClientCallback
    {
        /// <summary>
        /// Batch size for paged parameter-list reads; a batch shorter than this ends the paging
        /// loop in GetParameterListEntries(string).
        /// </summary>
        private const int MaxParameterListEntriesInOneBatch = 1000;
        private bool mUsePolling;
        ServerMode mStartingMode;
        /// <summary>
        /// Static, so the value read by the most recently constructed instance applies to every
        /// instance's DisconnectAll.
        /// </summary>
        private static double mOperationClosingTimeout = 1000;
        private IChannelFactory mChannelFactory;
        private ISapsManikinServiceBase mSapsManikinServiceProxy;

        private NetFileLib.Wcf.Client.FileTransferClient mFileTransferClient;
        private ClientFacade mClientFacade; // client used to receive parameter updates
        private ClientInfo mClientInfo; // client info as when registered at the server

        /// <summary>
        /// Set after each successful RPC, each server-busy fault and each parameter update from the
        /// server. GetServerAliveData leaves it unchanged.
        /// </summary>
        private DateTime lastContactWithServer = DateTime.Now;
        /// <summary>
        /// Set only when parameter data arrives, either by callback or by a non-null poll result.
        /// IsServerConnectionOk compares against it to skip a round trip.
        /// </summary>
        private DateTime lastParameterUpdate = DateTime.Now;
        /// <summary>
        /// Stamped on every ServerModeUpdate. makeRpcCall uses its age to stop honouring a busy
        /// mode the server never cleared.
        /// </summary>
        private DateTime lastStartingModeUpdate = DateTime.Now;

        public delegate void OnReconnectDelegate();
        OnReconnectDelegate onReconnect;
        
        public delegate void OnShutDownDelegate(bool restartLLEAP, bool restartPM);
        OnShutDownDelegate onShutDown;

        public delegate void ModifyWindowPropertiesDelegate(string aWindowId, SetWindowPropertyEnum aVisible, SetWindowPropertyEnum aFloating, SetWindowPropertyEnum aActive, SetWindowPropertyEnum aEnabled, SetWindowPropertyEnum aSelected);
        ModifyWindowPropertiesDelegate modifyWindowProperties;

        public delegate void ModifyWindowLayoutDelegate(string aWindowLayoutXmlFile);
        ModifyWindowLayoutDelegate modifyWindowLayout;

        private delegate T ReturnValueDelegate<T>();

        #region Constructor and destructor

        /// <summary>
        /// Configuration is read once here. A non-numeric appSettings value makes Convert throw
        /// from the constructor.
        /// </summary>
        public SapsManikinProxy()
        {
            mClientFacade = ClientFacade.sGet();
            mOperationClosingTimeout = GetAppSettingOrDefault("rpcOperationClosingTimeout", 1000);
            // The setting is read as a double and truncated, so "1500.9" gives 1500 ms.
            isConnectionOkIfUpdatedSince = (int)GetAppSettingOrDefault("isConnectionOkIfUpdatedSince", 1000);
        }

        ~SapsManikinProxy()
        {
        }

        #endregion

        #region proxy methods, connection related

        /// <summary>
        /// Set the callback that is called when proxy needs to reconnect. Time to properly close server connection.
        /// </summary>
        /// <param name="onReconnect">Call back function</param>
        public void SetOnReconnectCallback(OnReconnectDelegate onReconnect)
        {
            // Replaces any earlier callback rather than adding to it. ServerModeUpdate clears this
            // field during shutdown.
            this.onReconnect = onReconnect;
        }

        /// <summary>
        /// Set the callback that is called when the server is shutting down.
        /// </summary>
        /// <param name="onShutDown">Call back function</param>
        public void SetOnShutDownCallback(OnShutDownDelegate onShutDown)
        {
            this.onShutDown = onShutDown;
        }

        /// <summary>
        /// Set the callback that is called when the window properties need to be modified.
        /// </summary>
        /// <param name="modifyWindowProperties">Call back function</param>
        public void SetModifyWindowPropertiesCallback(ModifyWindowPropertiesDelegate modifyWindowProperties)
        {
            this.modifyWindowProperties = modifyWindowProperties;
        }

        /// <summary>
        /// Set the callback that is called when the window layout need to be modified.
        /// </summary>
        /// <param name="modifyWindowLayout">Call back function</param>
        public void SetModifyWindowLayoutCallback(ModifyWindowLayoutDelegate modifyWindowLayout)
        {
            this.modifyWindowLayout = modifyWindowLayout;
        }

        private bool isConnected = false;
        /// <summary>
        /// True if we have a connection to a server. To be used for checking connection.
        /// </summary>
        public bool IsConnected
        {
            get { return isConnected; }
        }

        /// <summary>
        /// Call this on network errors. Will invoke the reconnect callback that must break the connection properly.
        /// </summary>
        public void Reconnect()
        {
            isConnected = false;
            if (onReconnect == null)
            {
                AddDataToLocalLog("OnReconnect delegate is not set");
            }
            else
            {
                AddDataToLocalLog("Reconnect() executed.");
                onReconnect();
            }
        }

        /// <summary>
        /// Empty and missing settings both give the default. A malformed number throws
        /// FormatException rather than falling back.
        /// </summary>
        private static double GetAppSettingOrDefault(string settingName, double defaultValue)
        {
            string setting = ConfigurationManager.AppSettings[settingName];
            if (setting != null && setting.Length > 0)
            {
                return Convert.ToDouble(setting);
            }
            return defaultValue;
        }

        /// <summary>
        /// Only values accepted by Convert.ToBoolean, such as "true" or "False", are valid;
        /// anything else throws.
        /// </summary>
        private static bool GetAppSettingOrDefault(string settingName, bool defaultValue)
        {
            string setting = ConfigurationManager.AppSettings[settingName];
            if (setting != null && setting.Length > 0)
            {
                return Convert.ToBoolean(setting);
            }
            return defaultValue;
        }

        private static string GetAppSettingOrDefault(string settingName, string defaultValue)
        {
            string setting = ConfigurationManager.AppSettings[settingName];
            if (setting != null && setting.Length > 0)
            {
                return setting;
            }
            return defaultValue;
        }

        /// <summary>
        /// True only for duplex connections. In polling mode the server cannot call back, so
        /// updates must be fetched with GetParameterListUpdates or
        /// GetCompressedParameterListUpdates.
        /// </summary>
        public bool CanCallback { get; private set; }

        /// <summary>The client as the last connect registered it at the server (its id is what removeClient takes); null before.</summary>
        public ClientInfo RegisteredClientInfo { get { return mClientInfo; } }

        /// <summary>
        /// Flag that chooses between polling connection (true) and duplex connection (false).
        /// Set value before trying to connect.
        /// </summary>
        public bool usePolling
        {
            get { return mUsePolling; }
            set { mUsePolling = value; }
        }

        /// <summary>
        /// Number of connection attempts until an error is reported
        /// </summary>
        public int nrConnectionAttempts
        {
            // Zero or negative values are clamped to one attempt.
            set { mMaxConnectionAttempts = value > 0 ? value : 1; }
        }

        int isConnectionOkIfUpdatedSince = 1000;
        double operationTimeout = 3000.0;
        double longOperationTimeout = 30000.0;
        int mMaxConnectionAttempts = 1;

        /// <summary>
        /// Client tries to connect to a SapsManikinService at the given address.
        /// </summary>
        public int ConnectToServer(string aServerRpcAddress, ClientType clientType)
        {
            // replace communication protocol with http when polling
            string aManikinServiceAddress; // here will be a slimmed down communication protocol
            if (mUsePolling)
            {
                // we are polling
                // use default http port of 15020
                aManikinServiceAddress =
                    System.Text.RegularExpressions.Regex.Replace(aServerRpcAddress,
                                                                 @"\b.*://(?<host>.*):.\d*/(?<preaddress>.*)ManikinService(?<postaddress>.*)\b",
                                                                 "http://${host}:15020/${preaddress}ManikinService${postaddress}");
                CanCallback = false;
            }
            else
            {
                // we are connected at duplex mode
                aManikinServiceAddress = aServerRpcAddress;
                CanCallback = true;
            }
            // disconnect in all cases
            DisconnectAll();
            if (aManikinServiceAddress == null || aManikinServiceAddress.Length == 0)
            {
                return -1;
            }

            // read number of operational timeout
            // for both operations that can take long time and those that have a deadline
            operationTimeout = GetAppSettingOrDefault("rpcOperationTimeout", 20000);
            longOperationTimeout = GetAppSettingOrDefault("rpcLongOperationTimeout", 30000);

            // connect RPC service
            try
            {
                Trace.WriteLine("SapsManikinProxy: Connecting to " + aManikinServiceAddress);
                // Parsing here, on the calling thread, turns a malformed address into an immediate
                // -1 before any worker is started.
                Uri rpcUri = new Uri(aManikinServiceAddress);

                bool done = false;
                Exception ex = null;
                // The connect loop runs on a pool thread while this thread pumps Windows messages
                // below, so the UI stays responsive during retries that may each take a full
                // timeout.
                ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(object data)
                {
                    try
                    {
                        bool success = false;
                        int attempt = 0;
                        // Only EndpointNotFoundException is retried. Any other exception leaves
                        // the loop at once and goes to the outer catch with ex set.
                        while (success == false && attempt < mMaxConnectionAttempts)
                        {
                            EndpointAddress endPointAddress = new EndpointAddress(aManikinServiceAddress);
                            // Binding configurations are looked up by scheme, so an http address
                            // needs "SapsManikinService_HTTP" in the config file and net.tcp needs
                            // "SapsManikinService_NET.TCP".
                            string bindingConfiguration = "SapsManikinService_" + rpcUri.Scheme.ToUpper();
                            if (CanCallback)
                            {
                                // The instance context wraps this proxy, so server callbacks land
                                // on the ISapsClientCallback methods of this object.
                                InstanceContext instanceContext = new InstanceContext(this);
                                DuplexChannelFactory<ISapsManikinService> channelFactory = new DuplexChannelFactory<ISapsManikinService>(instanceContext, bindingConfiguration, endPointAddress);
                                mSapsManikinServiceProxy = channelFactory.CreateChannel(instanceContext, endPointAddress);
                                mChannelFactory = channelFactory;
                            }
                            else // not a *good* duplex communication, ignore incoming server requests
                            {
                                ChannelFactory<ISapsManikinServiceBase> channelFactory = new ChannelFactory<ISapsManikinServiceBase>(bindingConfiguration, endPointAddress);
                                mSapsManikinServiceProxy = channelFactory.CreateChannel(endPointAddress);
                                mChannelFactory = channelFactory;
                            }
                            IContextChannel contextChannel = mSapsManikinServiceProxy as IContextChannel;
                            // Covers only the registration probe; makeRpcCall sets the timeout
                            // again before each later call.
                            contextChannel.OperationTimeout = TimeSpan.FromMilliseconds(operationTimeout);

                            // A new ClientInfo is created on every attempt, so a later attempt
                            // registers under a different id.
                            mClientInfo = new ClientInfo(clientType); // register with unique id and client type
                            try
                            {
                                // test connection by registering client AND retrieving server ID as well
                                mSapsManikinServiceProxy.registerClientInfo(mClientInfo);
                                success = true;
                                ex = null;
                            }
                            catch (EndpointNotFoundException eex)
                            {
                                Trace.WriteLine(String.Format("SapsManikinProxy: Waiting for server to respond {0}; # {1}",
                                    eex.InnerException, attempt));
                                ex = eex;
                                // With 300 ms between attempts, five configured attempts against
                                // an absent endpoint give at least 1.2 s of sleeping plus the time
                                // each failed call takes.
                                Thread.Sleep(300);
                                System.Windows.Forms.Application.DoEvents();

                                // When attempts run out, ex still holds the last
                                // EndpointNotFoundException and is rethrown on the caller thread.
                                attempt++;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        ex = e;
                    }
                    finally
                    {
                        // Set in finally so that the pumping loop below ends even when the worker
                        // throws.
                        done = true;
                    }
                }
                ));
                // Busy-waits with 1 ms sleeps while pumping messages. UI events can therefore run
                // re-entrantly during connect, including a second ConnectToServer.
                while (!done)
                {
                    Thread.Sleep(1);
                    System.Windows.Forms.Application.DoEvents();
                }
                // Rethrowing here moves the worker's failure into the catch below, so cleanup and
                // logging happen in one place.
                if (ex != null)
                    throw ex;
            }
            catch (Exception e)
            {
                // Tears down any half-built channel and factory so a later connect starts clean.
                DisconnectAll();
                AddDataToLocalLog("Exception when trying to connect to SapsManikinService: " + e.Message);
                return -1;
            }

            // connect RPC file transfer
            try
            {
                mFileTransferClient = new NetFileLib.Wcf.Client.FileTransferClient();
                // File operations get their own long timeout (160 s default) because transfers can
                // take far longer than a normal RPC.
                double connectionTimeoutFilesMsec = GetAppSettingOrDefault("rpcFileOperationTimeout", 160000); // 160 sec default - its a long time
                string rpcFileTransferServiceAddress =
                    System.Text.RegularExpressions.Regex.Replace(aServerRpcAddress,
                                                                 @"\b.*://(?<host>.*):.\d*/(?<preaddress>.*)ManikinService(?<postaddress>.*)\b",
                                                                 "http://${host}:15023/${preaddress}FileTransferService${postaddress}");
                mFileTransferClient.ConnectToServer(rpcFileTransferServiceAddress, TimeSpan.FromMilliseconds(connectionTimeoutFilesMsec));
            }
            catch (Exception e)
            {
                DisconnectAll();
                AddDataToLocalLog("Exception when trying to connect to FileTransferService: " + e.Message);
                return -1;
            }

            // connect udp service to catch "interrupt" messages from server
            mClientFacade.SetReceiveContentFilter(195u);

            // Set only after both services are connected. makeRpcCall refuses every call until
            // this point.
            isConnected = true;
            // Starts the contact clock at connect time so the first staleness check does not see
            // an old timestamp.
            lastContactWithServer = DateTime.Now;
            return 0;
        }

        /// <summary>
        /// Drop all connections.
        /// </summary>
        public void DisconnectAll()
        {
            isConnected = false;
            // Done first so no more filtered messages are accepted while channels close.
            mClientFacade.SetReceiveContentFilter(1u);
            if (mSapsManikinServiceProxy != null)
            {
                IChannel proxy = mSapsManikinServiceProxy as IChannel;
                Trace.WriteLine("SapsManikinProxy: Disconnecting.");
                try
                {
                    CommunicationState state = proxy.State;
                    // Close is graceful and can throw or block up to the closing timeout; any
                    // non-open state, or a failed Close, falls back to Abort.
                    if (state == CommunicationState.Opened)
                    {
                        proxy.Close(TimeSpan.FromMilliseconds(mOperationClosingTimeout));
                    }
                    else
                    {
                        proxy.Abort();
                    }
                }
                catch (Exception)
                {
                    proxy.Abort();
                }
            }
            // Nulled even if Abort threw, so makeRpcCall sees the proxy as gone and triggers
            // Reconnect.
            mSapsManikinServiceProxy = null;
            if (mChannelFactory != null)
            {
                try
                {
                    if (mChannelFactory.State == CommunicationState.Opened)
                    {
                        mChannelFactory.Close(TimeSpan.FromMilliseconds(mOperationClosingTimeout));
                    }
                    else
                    {
                        mChannelFactory.Abort();
                    }
                }
                catch (Exception)
                {
                    mChannelFactory.Abort();
                }
            }
            mChannelFactory = null;

            // Also disconnect all files
            if (mFileTransferClient != null)
            {
                // The file client is dropped together with the RPC channel, so file methods after
                // a disconnect hit a null field and go through ReportException.
                mFileTransferClient.DisconnectAll();
                mFileTransferClient = null;
            }
        }

        /// <summary>
        /// Upload file from VSE to server
        /// </summary>
        /// <param name="localFileName">name of file on vse computer</param>
        /// <param name="remoteFileName">name of file on server computer (path relative to installation computer)</param>
        /// <returns>true if file transfer was successful</returns>
        public bool UploadFileAndWait(string localFileName, string remoteFileName)
        {
            // Any failure, including an unconnected file client, is reported. ReportException also
            // disconnects everything before false is returned.
            try
            {
                return mFileTransferClient.UploadFileAndWait(localFileName, remoteFileName);
            }
            catch (Exception e)
            {
                ReportException(e, "UploadFileAndWait");
            }
            return false;
        }

        /// <summary>
        /// Start file upload process
        /// </summary>
        /// <param name="localFileName">name of file on vse computer</param>
        /// <param name="remoteFileName">name of file on server computer (path relative to installation computer)</param>
        public void UploadFile(string localFileName, string remoteFileName, NetFileLib.Wcf.Client.FileTransferClient.FileTransferCompleteDelegate transferComplete, object data)
        {
            try
            {
                mFileTransferClient.UploadFile(localFileName, remoteFileName, transferComplete, data);
            }
            catch (Exception e)
            {
                ReportException(e, "UploadFile");
            }
        }

        /// <summary>
        /// Download file from server
        /// </summary>
        /// <param name="remoteFileName">name of file on server computer (path relative to installation computer)</param>
        /// <param name="localFileName">name of file on vse computer</param>
        /// <returns>true if file transfer was successful</returns>
        public bool DownloadFileAndWait(string remoteFileName, string localFileName)
        {
            try
            {
                // A configured local copy, when it exists, is used instead of the network, and the
                // server is never contacted for that file.
                if (CircumventFileDownload(remoteFileName, localFileName))
                    return true;

                return mFileTransferClient.DownloadFileAndWait(remoteFileName, localFileName);
            }
            catch (Exception e)
            {
                ReportException(e, "DownloadFileAndWait");
            }
            return false;
        }

        /// <summary>
        /// Tri-state cache: null means not yet read, false means disabled, and true means the
        /// mapping has been parsed.
        /// </summary>
        bool? circumventFileDownload = null;
        Dictionary<string, string> circumventFileDownloadMapping = new Dictionary<string, string>();

        /// <summary>
        /// Returns true only when a mapped local file was copied over localFileName. Configuration
        /// is parsed on the first call only.
        /// </summary>
        private bool CircumventFileDownload(string remoteFileName, string localFileName)
        {
            if (circumventFileDownload == false)
                return false;

            if (circumventFileDownload == null)
            {
                circumventFileDownload = GetAppSettingOrDefault("circumventFileDownload", false);
                if (circumventFileDownload == false)
                    return false;

                // Expected format: one "remoteName=local1,local2" entry per line. For example
                // "db/a.xml=data\a.xml,..\alt\a.xml" tries the two local paths in order.
                string mapping = SapsManikinProxy.GetAppSettingOrDefault("circumventFileDownloadMapping", "");
                if (mapping.Length == 0)
                {
                    circumventFileDownload = false;
                    return false;
                }

                // remove empty and decompose
                string[] lines = mapping.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string line in lines)
                {
                    string[] dbRemoteFiles = line.Trim().Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    // A line that is only "=" splits into nothing and is skipped.
                    if (dbRemoteFiles.Length == 0)
                        continue;
                    // "a=b=c" or a line with no '=' stops parsing with an exception. The flag is
                    // already true by then, so later calls use only the entries parsed so far and
                    // never reparse.
                    if (dbRemoteFiles.Length != 2)
                        throw new ApplicationException("circumventFileDownloadMapping: error in configuration file");

                    // Add throws on a repeated remote name, so each remote file may be mapped only
                    // once.
                    circumventFileDownloadMapping.Add(dbRemoteFiles[0], dbRemoteFiles[1]);
                }
            }

            string localpath;
            // Keys are compared exactly and case-sensitively against the remote name the caller
            // passes.
            if (!circumventFileDownloadMapping.TryGetValue(remoteFileName, out localpath))
                return false;

            string rootPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string[] extralocalfiles = localpath.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string extralocalfile in extralocalfiles)
            {
                // A path as given, absolute or relative to the current directory, wins over the
                // same path taken relative to the executable's folder.
                if (File.Exists(extralocalfile))
                {
                    // Overwrites localFileName; the first candidate found ends the search.
                    File.Copy(extralocalfile, localFileName, true);
                    return true;
                }

                // Second chance: resolves the entry against the directory of the executing
                // assembly, so relative entries work whatever the working directory is.
                string fullpath = Path.GetFullPath(rootPath + Path.DirectorySeparatorChar + extralocalfile);
                if (File.Exists(fullpath))
                {
                    File.Copy(fullpath, localFileName, true);
                    return true;
                }
            }
            // No candidate exists, so the caller falls back to a normal server download.
            return false;
        }

        /// <summary>
        /// Start file download process
        /// </summary>
        /// <param name="remoteFileName">name of file on server computer (path relative to installation computer)</param>
        /// <param name="localFileName">name of file on vse computer</param>
        public void DownloadFile(string remoteFileName, string localFileName, NetFileLib.Wcf.Client.FileTransferClient.FileTransferCompleteDelegate transferComplete, object data)
        {
            try
            {
                mFileTransferClient.DownloadFile(remoteFileName, localFileName, transferComplete, data);
            }
            catch (Exception e)
            {
                ReportException(e, "DownloadFile");
            }
        }

        #endregion

        #region proxy methods, rpc calls
        /// <summary>
        /// Adding a subscriber with UDP callbacks
        /// </summary>
        /// <param name="aListeningUri">client IP+port or UDP multicast group</param>
        /// <param name="aFormatterType">kind of serialization and encoding</param>
        /// <param name="aSendOnChange">if false, always send data, if true - only if it differs from last send</param>
        /// <param name="aSendInterval">send interval in milliseconds</param>
        /// <param name="aJobName">identifier for the job</param>
        /// <param name="aParameterListName">name of parameter list to subscribe to</param>
        /// <param name="aDataPacketDelegate">callback to receive data packets on UDP</param>
        /// <returns></returns>
        public int AddSubscription(string aListeningUri, FormatterType aFormatterType, bool aSendOnChange, int aSendInterval, string aJobName, string aParameterListName, NetDataLib.DataPacketDelegate aDataPacketDelegate)
        {
            // The server subscription is made first, so the receiving job is created only for a
            // subscription the server accepted.
            int retVal = AddSubscription(aListeningUri, (int)aFormatterType, aSendOnChange, aSendInterval, aJobName, aParameterListName);
            if (retVal < 0)
                return retVal;
            NetDataLib.DataTransmitJob info = mClientFacade.AddReceiveJob(
                aListeningUri,
                aJobName,
                aDataPacketDelegate,
                true,
                aFormatterType);
            if (null == info)
                return -1;

            // Let the ResendJob function handle incorrect packets from now on
            info.mNotifyWhenPackageLoss += new NetDataLib.IncorrectPacketNo(ResendJob);
            return retVal;
        }

        /// <summary>
        /// Adding a subscriber without UDP callbacks
        /// </summary>
        /// <param name="aListeningUri">client IP+port or UDP multicast group</param>
        /// <param name="aFormatterType">kind of serialization and encoding</param>
        /// <param name="aSendOnChange">if false, always send data, if true - only if it differs from last send</param>
        /// <param name="aSendInterval">send interval in milliseconds</param>
        /// <param name="aJobName">identifier for the job</param>
        /// <param name="aParameterListName">name of parameter list to subscribe to</param>
        /// <returns></returns>
        public int AddSubscription(string aListeningUri, int aFormatterType, bool aSendOnChange, int aSendInterval, string aJobName, string aParameterListName)
        {
            // mClientInfo is set only by a successful ConnectToServer attempt, so this throws if
            // no connect was ever tried.
            if (null == mClientInfo)
                throw new ApplicationException("Please call registerClientInfo() before calling this function");
            return makeRpcCall<int>(
                delegate() { return -1; },
                delegate() { return mSapsManikinServiceProxy.AddSubscription(mClientInfo.ClientId, aListeningUri, aFormatterType, aSendOnChange, aSendInterval, aJobName, aParameterListName); },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Get all parameters and values for a parameter list
        /// </summary>
        /// <param name="aParameterListName"></param>
        /// <returns></returns>
        public ParameterListEntry[] GetParameterListEntries(string aParameterListName)
        {
            // we need to get all parameter list entries in multiple rounds. The server has optimized to
            // send some maximum number of entries as one array, there is a limit on the size of an object that
            // can be transferred over a channel
            return makeRpcCall<ParameterListEntry[]>(
                delegate() { return null; },
                delegate()
                {
                    List<ParameterListEntry> ple = new List<ParameterListEntry>();
                    int parameterNumber = 0;
                    while (true)
                    {
                        // Offsets advance by the batch size: 2500 entries take calls at 0, 1000
                        // and 2000, and the last returns 500 and ends the loop. Exactly 2000
                        // entries need a third call that returns an empty batch.
                        ParameterListEntry[] pleBatch = mSapsManikinServiceProxy.GetParameterListEntries(aParameterListName, parameterNumber, MaxParameterListEntriesInOneBatch);
                        ple.AddRange(pleBatch);
                        foreach (ParameterListEntry entry in pleBatch)
                        {
                            // Values prefixed "b64_" are decoded in place, so callers receive the
                            // bytes set on each entry.
                            Base64Decode(entry.mData);
                        }
                        if (pleBatch.Length < MaxParameterListEntriesInOneBatch)
                            break;
                        parameterNumber += MaxParameterListEntriesInOneBatch;
                    }
                    return ple.ToArray();
                },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Return a struct with a number of attributes for the server state and last session.
        /// Synchronous call.
        /// </summary>
        /// <returns></returns>
        public NetDataLib.AliveData GetServerAliveData()
        {
            // No use of makeRpcCall<T> because we don't want lastContactWithServer updated
            if (mSapsManikinServiceProxy == null)
                return null;
            try
            {
                // Locks on the proxy object, the same lock makeRpcCall uses, so this call never
                // overlaps another RPC on this channel.
                lock (mSapsManikinServiceProxy)
                {
                    return mSapsManikinServiceProxy.GetServerAliveData();
                }
            }
            catch (Exception)
            {
                // Any failure counts as a network error and drops all connections. No Reconnect
                // callback is raised from here.
                lock (this)
                {
                    ExceptionHandlingClient.sGet().ReportNetworkException();
                    DisconnectAll();
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the characters between the first one and the first '&gt;' of the delegate's
        /// method name, used only for log text.
        /// </summary>
        private string getNameOfDelegate(Delegate d)
        {
            string str = d.Method.Name;
            return str.Substring(1, str.IndexOf(">") - 1);
        }

        enum TimeoutLength { Default, Long }; // used to choose how long to wait for rpc call

        /// <summary>
        /// this function examines session server preconditions, then connection, and only then
        /// calls the rpc passed in as parameter, and examines session server postconditions
        /// returnZero delegate must return something that may be used when any error occured before RPC call
        /// returnRpcCall delegate is the rpc call itself
        /// </summary>
        /// <typeparam name="T">type of rpc return value</typeparam>
        /// <param name="returnZero">what to return when preconditions are wrong</param>
        /// <param name="returnRpcCall">the rpc call itself</param>
        /// <returns></returns>
        private T makeRpcCall<T>(ReturnValueDelegate<T> returnZero, ReturnValueDelegate<T> returnRpcCall, TimeoutLength timeoutLength)
        {
            // check whether we're living in a valid instance and connection
            if (this == null)
            {
                AddDataToLocalLog("<this> was null when calling function '" + getNameOfDelegate(returnRpcCall) + "'");
                return returnZero();
            }
            // Checked before the channel so that an intentional disconnect does not start
            // Reconnect on every skipped call.
            if (!isConnected)
            {
                AddDataToLocalLog("Skipped call to '" + getNameOfDelegate(returnRpcCall) + "' because there is no connection yet");
                return returnZero();
            }
            if (mSapsManikinServiceProxy == null)
            {
                AddDataToLocalLog("Connection to server is null when calling '" + getNameOfDelegate(returnRpcCall) + "'. Trying to reconnect.");
                Reconnect();
                return returnZero();
            }
            // A faulted or closed channel triggers Reconnect before any call is attempted.
            IChannel channel = mSapsManikinServiceProxy as IChannel;
            CommunicationState state = channel.State;
            if (state != CommunicationState.Opened)
            {
                AddDataToLocalLog("Connection to server is not opened when calling '" + getNameOfDelegate(returnRpcCall) + "'. Trying to reconnect");
                Reconnect();
                return returnZero();
            }

            // The loop repeats only for InvalidStateRetryException; every other outcome returns or
            // breaks.
            while (true)
            {

                try
                {
                    // sanity checks before RPC call
                    if (mStartingMode == ServerMode.SHUTTING_DOWN_MODE)
                    {
                        // about to be killed, return nothing
                        return returnZero();
                    }

                    // Calls are dropped in this mode. If no mode update arrived for over 1 s, the
                    // mode is treated as unknown so the next call goes through, but this call
                    // still gives up.
                    if (mStartingMode == ServerMode.IGNORE_RPC_STARTING_MODE)
                    {
                        DateTime now = DateTime.Now;
                        if (now.Subtract(lastStartingModeUpdate) > TimeSpan.FromSeconds(1.0))
                        {
                            // update this status manually
                            mStartingMode = ServerMode.UNKNOWN_SERVER_MODE;
                        }
                        AddDataToLocalLog("Server busy (starting session) when calling function '" + getNameOfDelegate(returnRpcCall) + "'. Giving up.");
                        break;
                    }

                    // Blocks the calling thread in 500 ms steps. The wait ends when the server
                    // sends a new mode, or when the last mode update is older than
                    // longOperationTimeout (30 s by default) and the mode is reset here.
                    while (mStartingMode == ServerMode.HOLD_RPC_STARTING_MODE)
                    {
                        DateTime now = DateTime.Now;
                        if (now.Subtract(lastStartingModeUpdate) > TimeSpan.FromMilliseconds(longOperationTimeout))
                        {
                            // update this status manually
                            mStartingMode = ServerMode.UNKNOWN_SERVER_MODE;
                        }
                        AddDataToLocalLog("Server busy (starting session) when calling function '" + getNameOfDelegate(returnRpcCall) + "'. Trying to call again.");
                        Thread.Sleep(500);
                    }

                    // ok, do the RPC call
                    lock (mSapsManikinServiceProxy)
                    {

                        // Long calls use longOperationTimeout; everything else uses
                        // operationTimeout.
                        int timeout = (timeoutLength == TimeoutLength.Default ? (int)operationTimeout : (int)(longOperationTimeout));
                        // The warning threshold is a third of the normal timeout even for long
                        // calls, e.g. 0.33 × 20000 = 6600 ms, so long operations are logged as
                        // slow more often.
                        double warningThreshold = 0.33 * operationTimeout;

                        // set the timeout for this call
                        IContextChannel contextChannel = mSapsManikinServiceProxy as IContextChannel;
                        // OperationTimeout is set on the shared channel right before each call,
                        // which is why it must happen inside the lock.
                        contextChannel.OperationTimeout = TimeSpan.FromMilliseconds(timeout);

                        Stopwatch timer = new Stopwatch();
                        timer.Start();
                        T retVal = returnRpcCall();
                        timer.Stop();
                        if (timer.ElapsedMilliseconds > warningThreshold)
                        {
                            AddDataToLocalLog("Calling function '" + getNameOfDelegate(returnRpcCall) + "' took " + timer.ElapsedMilliseconds + " msec. This is a sign of a slow network connection or a too busy server.");
                        }

                        // Reached only after the call returned without throwing.
                        lastContactWithServer = DateTime.Now;
                        return retVal;
                    }
                }
                catch (FaultException<InvalidStateRetryException>)
                {
                    lastContactWithServer = DateTime.Now;
                    AddDataToLocalLog("Server busy (starting session) when calling function '" + getNameOfDelegate(returnRpcCall) + "'. Trying to call again.");
                    Thread.Sleep(500);
                }
                catch (FaultException<InvalidStateForgetException>)
                {
                    lastContactWithServer = DateTime.Now;
                    AddDataToLocalLog("Server busy (starting session) when calling function '" + getNameOfDelegate(returnRpcCall) + "'. Giving up.");
                    break;
                }
                catch (TimeoutException)
                {
                    AddDataToLocalLog("Timeout when calling function '" + getNameOfDelegate(returnRpcCall) + "'. Trying to reconnect.");
                    Reconnect();
                    break;
                }
                catch (CommunicationObjectFaultedException ccfe)
                {
                    AddDataToLocalLog(ccfe.Message + ". When calling '" + getNameOfDelegate(returnRpcCall) + "''. Trying to reconnect.");
                    Reconnect();
                    break;
                }
                catch (Exception e)
                {
                    AddDataToLocalLog(e.GetType() + " when calling '" + getNameOfDelegate(returnRpcCall) + "': " + e.Message);
                    break;
                }
            }
            return returnZero();
        }

        private bool cancelConnectionCheck = false;

        /// <summary>
        /// Makes the running or next IsServerConnectionOk skip its Reconnect when the probe fails.
        /// The flag is reset at the start of each check.
        /// </summary>
        public void CancelServerConnectionCheck()
        {
            cancelConnectionCheck = true;
        }

        /// <summary>
        /// Is the server there for us?
        /// </summary>
        /// <returns></returns>
        public bool IsServerConnectionOk()
        {
            if (this == null)
            {
                Reconnect();
                return false;
            }
            if (!isConnected)
            {
                Reconnect();
                return false;
            }
            // A lost exception-reporting connection also counts as a lost server connection.
            if (!ExceptionHandlingClient.sGet().IsConnected())
            {
                Reconnect();
                return false;
            }
            // is connection likely to be ok?
            DateTime now = DateTime.Now;
            if (now.Subtract(lastParameterUpdate) < TimeSpan.FromMilliseconds(isConnectionOkIfUpdatedSince))
            {
                // yes, a very parameter update was received. No need to check again
                return true;
            }
            else
            {
                // no, enforce a check
                isConnected = false;
            }

            bool success = false;
            bool done = false;
            cancelConnectionCheck = false;
            // The probe runs off this thread while messages are pumped below, which keeps the UI
            // alive for up to operationTimeout. A null proxy makes the probe throw and count as
            // failure.
            ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(object data)
            {
                try
                {
                    IContextChannel contextChannel = mSapsManikinServiceProxy as IContextChannel;
                    contextChannel.OperationTimeout = TimeSpan.FromMilliseconds(operationTimeout);
                    success = mSapsManikinServiceProxy.IsServerConnectionOk();
                }
                catch (Exception)
                {
                    success = false;
                }
                finally
                {
                    done = true;
                }
            }
            ));
            while (!done)
            {
                Thread.Sleep(1);
                System.Windows.Forms.Application.DoEvents();
            }
            // A cancelled failed check restores isConnected to true but still returns false.
            if (!success && !cancelConnectionCheck)
            {
                Reconnect();
            }
            else
            {
                isConnected = true;
            }
            return success;
        }




        /// <summary>
        /// Set the time on the server and the current timezone
        /// </summary>
        /// <param name="utcTime">current time in UTC</param>
        /// <param name="localTime">current time in local time</param>
        /// <param name="bias">UTC + bias = timezone</param>
        /// <param name="standardPeriod">description of the start of standard time</param>
        /// <param name="daylightSavingPeriod">description of the start of daylight savings time</param>
        public void SetServerTime(DateTime utcTime, DateTime localTime, int bias, DayLightInfo standardPeriod, DayLightInfo daylightSavingPeriod)
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate()
                {
                    mSapsManikinServiceProxy.SetServerTime(utcTime, localTime, bias, standardPeriod, daylightSavingPeriod);
                    return true;
                },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Get parameters in a batch from the list.
        /// </summary>
        /// <param name="aParameterListName"></param>
        /// <param name="start"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public ParameterListEntry[] GetParameterListEntries(string aParameterListName, int start, int count)
        {
            return makeRpcCall<ParameterListEntry[]>(
                delegate() { return null; },
                delegate() { return mSapsManikinServiceProxy.GetParameterListEntries(aParameterListName, start, count); },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Only values tagged with the four-character "b64_" prefix are decoded; others are left as
        /// they are. A malformed payload throws FormatException.
        /// </summary>
        private void Base64Decode(VariantData data)
        {
            if (data.mValue.StartsWith("b64_"))
            {
                data.SetValueBytes(Convert.FromBase64String(data.mValue.Substring(4)));
            }
        }

        /// <summary>
        /// Subscribe to changes to a parameter
        /// </summary>
        /// <param name="aParameterListName">in which list does it exist</param>
        /// <param name="aParameterName">what parameter</param>
        /// <param name="aParameterType">parameter type (0 numerical, 1 temperature , 2 gas)</param>
        /// <param name="aChangeBehavior">if 0 then store for all paths, if 1, store each separate path</param>
        /// <returns>{"aParameterValue","current parameter value","aTextValue", "text description"} {"aErrorCode","0 or negative if error"}</returns>
        public VariantData[] AddParameterToSubscription(string aParameterListName, string aParameterName, int aParameterType, int aChangeBehavior)
        {
            // Logs and returns null on any failure, including a malformed "b64_" value in the
            // reply.
            VariantData[] results = makeRpcCall<VariantData[]>(
                delegate() { return null; },
                delegate()
                {
                    VariantData[] res = mSapsManikinServiceProxy.AddParameterToSubscription(aParameterListName, aParameterName, aParameterType, aChangeBehavior);
                    foreach (VariantData data in res)
                    {
                        Base64Decode(data);
                    }
                    return res;
                },
                TimeoutLength.Default);
            if (null == results)
            {
                AddDataToLocalLog("SapsManikinProxy.AddParameterToSubscription() returned null for parameter '" + aParameterName + "' in list '" + aParameterListName + "'");
            }
            return results;
        }

        /// <summary>
        /// Stop watching changes to a parameter
        /// </summary>
        /// <param name="aJobName"></param>
        /// <param name="aListeningUri">client IP+port or UDP multicast group</param>
        /// <returns></returns>
        public int RemoveSubscription(string aJobName, string aListeningUri)
        {
            return makeRpcCall<int>(
                delegate() { return 0; },
                delegate() { return mSapsManikinServiceProxy.RemoveSubscription(aJobName, aListeningUri); },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Get the current paramter value
        /// </summary>
        /// <param name="aParameterName"></param>
        /// <param name="aParameterType"></param>
        /// <returns></returns>
        public string GetParameterValue(string aParameterName, int aParameterType)
        {
            return makeRpcCall<string>(
                delegate() { return ""; },
                delegate()
                {
                    string parameter = mSapsManikinServiceProxy.GetParameterValue(aParameterName, aParameterType);
                    // decode base64
                    byte[] arr = Convert.FromBase64String(parameter);
                    string s = DataSerialization.DefaultEncoding.GetString(arr);
                    return s;
                },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Set a new paramter value
        /// </summary>
        /// <param name="aParameterName"></param>
        /// <param name="aParameterType"></param>
        /// <param name="aParameterValue"></param>
        /// <returns></returns>
        public int SetParameterValue(string aParameterName, int aParameterType, string aParameterValue)
        {
            return makeRpcCall<int>(
                delegate() { return 0; },
                delegate()
                {
                    // encode paramter in base64
                    byte[] arr = DataSerialization.DefaultEncoding.GetBytes(aParameterValue);
                    string parameter = Convert.ToBase64String(arr);
                    return mSapsManikinServiceProxy.SetParameterValue(aParameterName, aParameterType, parameter);
                },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Set a new paramter value in parameter server synchronously
        /// </summary>
        /// <param name="aParameterName"></param>
        /// <param name="aParameterType"></param>
        /// <param name="aParameterValue"></param>
        /// <returns></returns>
        public int SetParameterValueSynchronous(string aParameterName, int aParameterType, string aParameterValue)
        {
            return makeRpcCall<int>(
                delegate() { return 0; },
                delegate()
                {
                    // encode paramter in base64
                    byte[] arr = DataSerialization.DefaultEncoding.GetBytes(aParameterValue);
                    string parameter = Convert.ToBase64String(arr);
                    return mSapsManikinServiceProxy.SetParameterValueSynchronous(aParameterName, aParameterType, parameter);
                },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Get a new lock id to use when getting a value for parameter and type
        /// Locks the parameter to avoid racing conditions
        /// </summary>
        /// <returns>id, 0 if error occurred</returns>
        public int GetNewLockId()
        {
            return makeRpcCall<int>(
                delegate() { return 0; },
                delegate() { return mSapsManikinServiceProxy.GetNewLockId(); },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Server will re-send data to run this job - normally caused by incomplete data transmissions
        /// </summary>
        /// <param name="aJobName"></param>
        public void ResendJob(string aJobName)
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { mSapsManikinServiceProxy.ResendJob(aJobName); return true; },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Server will re-send data for a certain parameter - called at re-connection when server is unavailible.
        /// </summary>
        /// <param name="aParameterId"></param>
        /// <param name="aParameterType"></param>
        public void ResendParameterValue(string aParameterId, int aParameterType)
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { mSapsManikinServiceProxy.ResendParameterValue(aParameterId, aParameterType); return true; },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Custom exceptions that we raise
        /// </summary>
        /// <param name="exData"></param>
        /// <returns></returns>
        public long SetException(NetCommonLib.ExceptionData exData)
        {
            try
            {
                if (!isConnected)
                    return 0;
                mSapsManikinServiceProxy.SetException(exData);
            }
            catch (Exception)
            {
                // never mind exceptions
            }
            return 0;
        }


        /// <summary>
        /// Send message to server to start/stop log tracing of a certain paramter
        /// </summary>
        /// <param name="aParameterId"></param>
        /// <param name="aParameterType"></param>
        /// <param name="traceOn"></param>
        public void traceParameter(String aParameterId, int aParameterType, bool traceOn)
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { mSapsManikinServiceProxy.traceParameter(aParameterId, aParameterType, traceOn); return true; },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Send message to server to indicate who the reporter for future session events should be
        /// e.g. VSE ScenarioTrigger, console user name
        /// </summary>
        /// <param name="aReporterName"></param>
        public void setReporterName(string aReporterName)
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { mSapsManikinServiceProxy.setReporterName(aReporterName); return true; },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Send message to server to indicate who the reporter for future session events should be
        /// e.g. MRS1, MES1 or MON1
        /// </summary>
        /// <param name="aRoleName"></param>
        public void setEventReportingRole(string aRoleName)
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { mSapsManikinServiceProxy.setEventReportingRole(aRoleName); return true; },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Send message to server to get a boolean value from server
        /// </summary>
        /// <param name="aId"></param>
        /// <param name="aLocation"></param>
        /// <returns></returns>
        public bool easyGetBool(String aId, string aLocation)
        {
            return makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { return mSapsManikinServiceProxy.easyGetBool(aId, aLocation); },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Send message to server to get a integer value from server
        /// </summary>
        /// <param name="aId"></param>
        /// <param name="aLocation"></param>
        /// <returns></returns>
        public int easyGetInt(String aId, string aLocation)
        {
            return makeRpcCall<int>(
                delegate() { return 0; },
                delegate() { return mSapsManikinServiceProxy.easyGetInt(aId, aLocation); },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Send message to server to get a double value from server
        /// </summary>
        /// <param name="aId"></param>
        /// <param name="aLocation"></param>
        /// <returns></returns>
        public double easyGetDouble(String aId, string aLocation)
        {
            return makeRpcCall<double>(
                delegate() { return 0.0; },
                delegate() { return mSapsManikinServiceProxy.easyGetDouble(aId, aLocation); },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Send message to server to get a string value from server
        /// </summary>
        /// <param name="aId"></param>
        /// <param name="aLocation"></param>
        /// <returns></returns>
        public string easyGetGString(String aId, string aLocation)
        {
            return makeRpcCall<string>(
                delegate() { return ""; },
                delegate() { return mSapsManikinServiceProxy.easyGetGString(aId, aLocation); },
                TimeoutLength.Default);
        }


        /// <summary>
        /// Make server prepare for a new simulation
        /// Server instantiates all parameters
        /// </summary>
        public void prepareForNewSession()
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { mSapsManikinServiceProxy.prepareForNewSession(); return true; },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Initiate server state transition from idle to active model calculations including state, calculation
        /// and event handlers using specified scenario
        /// </summary>
        /// <param name="aScenarioName">name of scenario library file</param>
        /// <param name="aUserId">user identifier for session id creation purpose</param>
        /// <param name="aProfileName">name of scenario to use in newly started session</param>
        /// <param name="aClientMasterId">id of client that triggers this session - don't send this back to client again</param>
        /// <returns>returns an error code (0 for success) if there is a type mismatch,
        ///  or altogether unable to copy data into the required parameter</returns>
        public int startScenario(string aScenarioName, string aUserId, string aProfileName, string aClientMasterId)
        {
            return makeRpcCall<int>(
                delegate() { return 1; },
                delegate() { return mSapsManikinServiceProxy.startScenario(aScenarioName, aUserId, aProfileName, aClientMasterId); },
                TimeoutLength.Long);
        }

        /// <summary>
        /// Make server restart scenario
        /// </summary>
        public void restartScenario(string aUserId, string aClientMasterId)
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { mSapsManikinServiceProxy.restartScenario(aUserId, aClientMasterId); return true; },
                TimeoutLength.Long);
        }

        /// <summary>
        /// Make server restart patient
        /// </summary>
        public void restartPatient(string aClientMasterId)
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { mSapsManikinServiceProxy.restartPatient(aClientMasterId); return true; },
                TimeoutLength.Long);
        }

        /// <summary>
        /// Make server restart debrief as new session
        /// </summary>

        public void restartDebrief(string aDebriefName, string aUserId, string aProfileName, string aClientMasterId, int aRestartTime)
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { if (!ExceptionHandlingClient.sGet().IsConnected()) return false; mSapsManikinServiceProxy.restartDebrief(aDebriefName, aUserId, aProfileName, aClientMasterId, aRestartTime); return true; },
                TimeoutLength.Long);

        }


        /// <summary>
        /// Add a MediaAction to the MRC
        /// </summary>
        /// <param name="mA"></param>
        public void addMediaAction(MediaAction mA, MediaAction.MediaType type)
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { mSapsManikinServiceProxy.addMediaAction(mA, type); return true; },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Change a delayed MediaAction at the MRC
        /// </summary>
        /// <param name="mA"></param>
        /// <returns>true if found the requested media</returns>
        public bool updateDelayedMediaAction(MediaActionUpdate mA, MediaAction.MediaType type)
        {
            return makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { return mSapsManikinServiceProxy.updateDelayedMediaAction(mA, type); },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Order a blood test
        /// </summary>
        /// <param name="panels">number of panels to order</param>
        /// <param name="individualLabs">unique identifiers of individual lab tests to order, null or empty if n/a</param>
        public void orderVenousBloodTest(int panels, int[] individualLabs)
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { mSapsManikinServiceProxy.orderVenousBloodTest(panels, individualLabs); return true; },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Get all MediaAction created up till now from the DLL
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public MediaAction[] getMedia(MediaAction.MediaType type)
        {
            return makeRpcCall<MediaAction[]>(
                delegate() { return new MediaAction[0]; },
                delegate() { return mSapsManikinServiceProxy.getMedia(type); },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Get all delayed MediaAction (e.g. admitted patients) from the DLL
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public MediaAction[] getMediaDelayed(MediaAction.MediaType type)
        {
            return makeRpcCall<MediaAction[]>(
                delegate() { return new MediaAction[0]; },
                delegate() { return mSapsManikinServiceProxy.getMediaDelayed(type); },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Get that last RFID tag that was put into simulation
        /// </summary>
        /// <returns></returns>
        public PendingRFID getCurrentRFIDTag()
        {
            return makeRpcCall<PendingRFID>(
                delegate() { return new PendingRFID(); },
                delegate() { return mSapsManikinServiceProxy.getCurrentRFIDTag(); },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Set number parameter value with trend to simulation
        /// </summary>
        /// <param name="numId"></param>
        /// <param name="val1"></param>
        /// <param name="val2"></param>
        /// <param name="val3"></param>
        /// <param name="seconds"></param>
        /// <param name="trendshape"></param>
        public void setNumericParameter(int numId, int val1, int val2, int val3, int seconds, int trendshape)
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { mSapsManikinServiceProxy.setNumericParameter(numId, val1, val2, val3, seconds, trendshape); return true; },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Update ECG with ECG31 format
        /// </summary>
        /// <remarks>
        /// Used by ECG Control to set selection of preset when running undecorated.
        /// .</remarks> 
        public void setECG31(EcgAction aEcgData)
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { mSapsManikinServiceProxy.setECG31(aEcgData); return true; },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Synchronize ECG data links in both directions to and from simulation.
        /// Used when opening a new session in ECG control to avoid deadlock ob session server port
        /// and to remove visual porcecssing logic from session server.
        /// </summary>
        public EcgAction syncECGDataStructs(bool aRunning)
        {
            return makeRpcCall<EcgAction>(
                delegate() { return new EcgAction(); },
                delegate() { return mSapsManikinServiceProxy.syncECGDataStructs(aRunning); },
                TimeoutLength.Default);
        }

        public void SetWaitEcgData(EcgAction aWaitEcgData)
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { mSapsManikinServiceProxy.SetWaitEcgData(aWaitEcgData); return true; },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Retrieve a list of possible patients in a running simulation
        /// </summary>
        /// <returns></returns>
        public PatientDescription[] getPatients()
        {
            return makeRpcCall<PatientDescription[]>(
                delegate() { return new PatientDescription[0]; },
                delegate() { return mSapsManikinServiceProxy.getPatients(); },
                TimeoutLength.Long);
        }

        /// <summary>
        /// Let a patient enter the scenario using a specified physiology profile and client master id
        /// </summary>
        /// <param name="aPatientName"></param>
        /// <param name="aProfileName"></param>
        /// <param name="aClientMasterId">put in events to disable feedback to sender</param>
        public void startPatient(string aPatientName, string aProfileName, string aClientMasterId)
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { mSapsManikinServiceProxy.startPatient(aPatientName, aProfileName, aClientMasterId); return true; },
                TimeoutLength.Long);
        }

        /// <summary>
        /// Retrieve simulation ID for the simulation currently executing
        /// </summary>
        /// <returns></returns>
        public int getSimulationID()
        {
            return makeRpcCall<int>(
                delegate() { return 0; },
                delegate() { return mSapsManikinServiceProxy.getSimulationID(); },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Call to obtain debugging feedback from simulation server
        /// </summary>
        /// <returns></returns>
        public ModelControlVariable[] getModelControlVariables()
        {
            return makeRpcCall<ModelControlVariable[]>(
                delegate() { return new ModelControlVariable[0]; },
                delegate() { return mSapsManikinServiceProxy.getModelControlVariables(); },
                TimeoutLength.Default);
        }


        /// <summary>
        /// Synchronous call requesting GUI updates for active drugs
        ///  List of available meds 
        /// </summary>
        /// <returns></returns>
        public DrugAdminInfo[] getDrugAdminInfo()
        {
            return makeRpcCall<DrugAdminInfo[]>(
                delegate() { return new DrugAdminInfo[0]; },
                delegate() { return mSapsManikinServiceProxy.getDrugAdminInfo(); },
                TimeoutLength.Long);
        }

        /// <summary>
        /// Synchronous call 
        /// </summary>
        /// <returns>true if no errors registered</returns>
        public bool administerDrug(DrugAdministration drugAdmin)
        {
            return makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { return mSapsManikinServiceProxy.administerDrug(drugAdmin); },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Synchronous call 
        /// </summary>
        /// <param name="indexKey">index of drug admin session</param>
        /// <returns>true on successful completion of call, false otherwise</returns>
        public bool endDrugAdministration(Int32 indexKey)
        {
            return makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { return mSapsManikinServiceProxy.endDrugAdministration(indexKey); },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Synchronous call 
        /// </summary>
        /// <param name="indexKey">index of drug admin session</param>
        /// <param name="newRate">new rate for active drug administration session</param>
        /// <param name="putOnHold">true if infusion should be put on standby mode, else wise restarted</param>
        /// <returns></returns>
        public bool changeDrugAdministration(Int32 indexKey, double newRate, double newCapTotal, bool putOnHold)
        {
            return makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { return mSapsManikinServiceProxy.changeDrugAdministration(indexKey, newRate, newCapTotal, putOnHold); },
                TimeoutLength.Default);
        }
        
        /// <summary>
        /// Synchronous call requesting easy-to-transmit formatted array of infusion drugs infused in the last administered bag
        /// Only drugs that are being administered at the time of the call will be included
        /// Since PM collects information at a lower rate (0.5Hz) while the SS produces records at the model speed (say 50Hz),
        /// a concerted effort must be made to reconcile the amount infused and other drug database related information at the end
        /// of an infusion bag to ensure that the total amount infused is properly recorded.
        /// </summary>
        public InfusionInfo[] getActiveInfusions()
        {
            return makeRpcCall<InfusionInfo[]>(
                delegate() { return new InfusionInfo[0]; },
                delegate() { return mSapsManikinServiceProxy.getActiveInfusions(); },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Synchronous call requesting easy-to-transmit formatted array of nebulizer drugs infused in the last administered bag
        /// </summary>
        public NebulizerInfo[] getActiveNebulizers()
        {
            return makeRpcCall<NebulizerInfo[]>(
                delegate() { return new NebulizerInfo[0]; },
                delegate() { return mSapsManikinServiceProxy.getActiveNebulizers(); },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Synchronous call requesting easy-to-transmit formatted array of dermal drugs infused in the last administered bag
        /// </summary>
        public DermalInfo[] getActiveDermals()
        {
            return makeRpcCall<DermalInfo[]>(
                delegate() { return new DermalInfo[0]; },
                delegate() { return mSapsManikinServiceProxy.getActiveDermals(); },
                TimeoutLength.Default);
        }
        /// <summary>
        /// Method called in PM window to present session events to user.
        /// </summary>
        /// <returns>string containing an xml document with session event view to parse</returns>
        public string getEventsViewAsXML()
        {
            return makeRpcCall<string>(
              delegate() { return ""; },
              delegate() { return mSapsManikinServiceProxy.getEventsViewAsXML(); },
              TimeoutLength.Default);
        }

        /// <summary>
        /// Method called in PM window to modify liste elements in session events view.
        /// </summary>
        public void changeLogElement(int elementId, string newXMLRepresentation)
        {
            makeRpcCall<bool>(
                  delegate() { return false; },
                  delegate() { mSapsManikinServiceProxy.changeLogElement(elementId, newXMLRepresentation); return true; },
                  TimeoutLength.Default);
        }

        /// <summary>
        /// Method to log a comment from the instructor to post-briefing tool:s.
        /// </summary>
        ///<param name="comment">the text to log</param>
        ///<param name="arguments"> list of parameter/value pairs to include in event info.
        ///</param>
        public void logComment(string comment, LogArgument[] arguments)
        {
            makeRpcCall<bool>(
                  delegate() { return false; },
                  delegate() { mSapsManikinServiceProxy.logComment(comment, arguments); return true; },
                  TimeoutLength.Default);
        }

        /// <summary>
        /// Method to log a session bookmark event from the instructor to refer to in post-briefing tool.
        /// </summary>
        public void registerSessionBookmark()
        {
            makeRpcCall<bool>(
                  delegate() { return false; },
                  delegate() { mSapsManikinServiceProxy.registerSessionBookmark(); return true; },
                  TimeoutLength.Default);
        }

        /// <summary>
        /// Method for GUI to log something on behalf of instructor.
        /// </summary>
        ///<param name="msg">the text to log</param>
        ///<param name="arguments"> list of parameter/value pairs to include in event info.
        ///</param>
        public void logInstructorFeedback(string msg, LogArgument[] arguments)
        {
            makeRpcCall<bool>(
                 delegate() { return false; },
                 delegate() { mSapsManikinServiceProxy.logInstructorFeedback(msg, arguments); return true; },
                 TimeoutLength.Default);

        }

        /// <summary>
        /// Method to access the available events to be triggered manually.
        /// </summary>
        ///<returns>the list of events and associated pre-requisites necessary before the event can be triggered
        /// and a grade for how appropriate the timing is.
        ///</returns>
        public ProbableEvent[] getProbableEvents()
        {
            return makeRpcCall<ProbableEvent[]>(
                delegate() { return new ProbableEvent[0]; },
                delegate() { return mSapsManikinServiceProxy.getProbableEvents(); },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Method to allow client to request a set of events to be triggered.
        /// </summary>
        /// <param name="eventIds">the event identifiers</param>
        /// <returns>the descriptions of the events</returns>
        public EventInfo[] getEventInfos(string[] eventIds)
        {
            return makeRpcCall<EventInfo[]>(
                delegate() { return new EventInfo[0]; },
                delegate() { return mSapsManikinServiceProxy.getEventInfos(eventIds); },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Method to allow client to request a set of events to be triggered.
        /// Current UI does not support sending event descriptions because of window size limitations anyway.
        /// </summary>
        /// <returns>the descriptions of the events</returns>
        public EventInfo[] getAllKnownEventInfos()
        {
            return makeRpcCall<EventInfo[]>(
                delegate() { return new EventInfo[0]; },
                delegate() { return mSapsManikinServiceProxy.getAllKnownEventInfos(); },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Method to manually trigger an event.
        /// </summary>
        /// <param name="eventWithValues">the event with its values</param>
        public void eventOccurred(EventValue eventWithValues)
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { mSapsManikinServiceProxy.eventOccurred(eventWithValues); return true; },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Method to inform server that an unified drug event was triggered
        /// </summary>
        /// <param name="drugEvent">a unified drug admin object</param>
        public void drugEventOccurred(UnifiedDrugAdministration drugEvent)
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { mSapsManikinServiceProxy.drugEventOccurred(drugEvent); return true; },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Method to inform server that multiple events have occurred
        /// </summary>
        /// <param name="eventsWithValues">events with attached values</param>
        public void compositeEventOccurred(string compositeEventId, EventValue[] eventsWithValues)
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { mSapsManikinServiceProxy.compositeEventOccurred(compositeEventId, eventsWithValues); return true; },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Synchronous call, gets a list of presets available for a patient
        /// </summary>
        /// <param name="presetParamId">Name of parameter controlling the preset bibfs
        /// Used by eg AuscultationManager</param>
        ///<returns>List of available patient table rows</returns>
        public List<string> getAuscultationPresets(string presetParamId)
        {
            return makeRpcCall<List<string>>(
                delegate() { return new List<string>(); },
                delegate() { return mSapsManikinServiceProxy.getAuscultationPresets(presetParamId); },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Get the elapsed scenario time
        /// </summary>
        public int getElapsedScenarioTime()
        {
            return makeRpcCall<int>(
                delegate() { return 0; },
                delegate() { return mSapsManikinServiceProxy.getElapsedScenarioTime(); },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Get length of a trend
        /// </summary>
        /// <param name="trendID"></param>
        /// <returns></returns>
        public int getTrendLength(int trendID)
        {
            return makeRpcCall<int>(
                delegate() { return 0; },
                delegate() { return mSapsManikinServiceProxy.getTrendLength(trendID); },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Get played length of a trend
        /// </summary>
        /// <param name="trendID"></param>
        /// <returns></returns>
        public int getTrendPlayedLength(int trendID)
        {
            return makeRpcCall<int>(
                delegate() { return 0; },
                delegate() { return mSapsManikinServiceProxy.getTrendPlayedLength(trendID); },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Is this trend currently running?
        /// </summary>
        /// <param name="trendID"></param>
        /// <returns></returns>
        public bool isTrendRunning(int trendID)
        {
            return makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { return mSapsManikinServiceProxy.isTrendRunning(trendID); },
                TimeoutLength.Default);
        }

        
        /// <summary>
        /// Start a scenario handler by name.
        /// </summary>
        /// <param name="handlerName"></param>
        public void startHandler(string handlerName)
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { mSapsManikinServiceProxy.startHandler(handlerName); return true; },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Stop a scenario handler by id, function should do nothing for invalid id's.
        /// </summary>
        /// <param name="handlerId"></param>
        public void stopHandler(int handlerId)
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { mSapsManikinServiceProxy.stopHandler(handlerId); return true; },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Trend can have 3 states, running, paused or stopped. To play a trend, start it.
        /// </summary>
        /// <param name="trendID"></param>
        public void startTrend(int trendID)
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { mSapsManikinServiceProxy.startTrend(trendID); return true; },
                TimeoutLength.Default);
        }

        /// <summary>
        /// To stop a trend.
        /// </summary>
        /// <param name="trendID"></param>
        public void stopTrend(int trendID)
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { mSapsManikinServiceProxy.stopTrend(trendID); return true; },
                TimeoutLength.Default);
        }

        /// <summary>
        /// To restart a trend.
        /// </summary>
        /// <param name="trendID"></param>
        public void restartTrend(int trendID)
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { mSapsManikinServiceProxy.restartTrend(trendID); return true; },
                TimeoutLength.Default);
        }

        /// <summary>
        /// To pause a trend.
        /// </summary>
        /// <param name="trendID"></param>
        public void pauseTrend(int trendID)
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { mSapsManikinServiceProxy.pauseTrend(trendID); return true; },
                TimeoutLength.Default);
        }

        /// <summary>
        /// To resume playback of a trend when in paused state.
        /// </summary>
        /// <param name="trendID"></param>
        public void resumeTrend(int trendID)
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { mSapsManikinServiceProxy.resumeTrend(trendID); return true; },
                TimeoutLength.Default);
        }


        /// <summary>
        /// Pause the playback of all trends in running lists
        /// </summary>
        public void pauseAllTrends()
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { mSapsManikinServiceProxy.pauseAllTrends(); return true; },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Resume the playback of all trends in running lists (NOT trends in pending list)
        /// </summary>
        public void resumeAllTrends()
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { mSapsManikinServiceProxy.resumeAllTrends(); return true; },
                TimeoutLength.Default);
        }



        /// <summary>
        /// Create a new trend from file on client. returns nonzero id for success
        /// </summary>
        /// <param name="trendNameFullPath"></param>
        /// <returns></returns>
        public int addTrendFromClient(string trendNameFullPath)
        {
            return makeRpcCall<int>(
                delegate() { return 0; },
                delegate() { return mSapsManikinServiceProxy.addTrendFromClient(trendNameFullPath); },
                TimeoutLength.Default);
        }


        /// <summary>
        /// Get the execution mode - is simulation local or remote
        /// For configuration detection in SapsManikinControl
        /// </summary>
        public ExecutionMode getExecutionMode()
        {
            return makeRpcCall<ExecutionMode>(
                delegate() { return ExecutionMode.UNKNOWN; },
                delegate() { return mSapsManikinServiceProxy.getExecutionMode(); },
                TimeoutLength.Default);
        }


        /// <summary>
        /// Get whether scenario is a bleeding simulation (true) or not (false)
        /// </summary>
        public bool isBleedingSession()
        {
            return makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { return mSapsManikinServiceProxy.isBleedingSession(); },
                TimeoutLength.Default);
        }


        /// <summary>
        /// Retrieve lab results for particular lab report type
        /// </summary>    
        public string[] getLabReport(string reportType)
        {
            return makeRpcCall<string[]>(
                delegate() { return new string[0]; },
                delegate() { return mSapsManikinServiceProxy.getLabReport(reportType); },
                TimeoutLength.Default);
        }


        /// <summary>
        /// Remove report as processed report, returns false if not found
        /// </summary>    
        public bool removeUnprocessedLabReport(string reportId)
        {
            return makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { return mSapsManikinServiceProxy.removeUnprocessedLabReport(reportId); },
                TimeoutLength.Default);
        }


        /// <summary>
        /// Get saved session summary info, up to once updated every 60 seconds.
        /// </summary>    
        public string[] getSavedSessionSummaryInfo()
        {
            return makeRpcCall<string[]>(
                delegate() { return new string[0]; },
                delegate() { return mSapsManikinServiceProxy.getSavedSessionSummaryInfo(); },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Get all running trend names and ids
        /// </summary>
        public NamedId[] getRunningTrends()
        {
            return makeRpcCall<NamedId[]>(
                delegate() { return new NamedId[0]; },
                delegate() { return mSapsManikinServiceProxy.getRunningTrends(); },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Get all running handler names and ids
        /// </summary>
        public NamedId[] getRunningHandlers()
        {
            return makeRpcCall<NamedId[]>(
                delegate() { return new NamedId[0]; },
                delegate() { return mSapsManikinServiceProxy.getRunningHandlers(); },
                TimeoutLength.Default);
        }



        /// <summary>
        /// Get all possible monitor layout names
        /// </summary>
        /// <returns></returns>
        public string[] getMonitorLayoutNames()
        {
            return makeRpcCall<string[]>(
                delegate() { return new string[0]; },
                delegate() { return mSapsManikinServiceProxy.getMonitorLayoutNames(); },
                TimeoutLength.Default);
        }

        /// <summary>
        /// Set the monitor layout by name
        /// </summary>
        public void setMonitorLayout(string layoutName)
        {
            makeRpcCall<bool>(
                delegate() { return false; },
                delegate() { mSapsManikinServiceProxy.setMonitorLayout(layoutName); return true; },
                TimeoutLength.Default);
        }

        #endregion
        #region functions to communicate with PM

        private void AddDataToLocalLog(string message)
        {
            ClientWarningManager.get().addDataToLocalLog("SapsManikinProxy: " + message);
        }

        private void ReportTrace(string message)
        {
            ClientWarningManager.get().reportTrace("SapsManikinProxy: " + message);
        }

        private void ReportException(Exception ex, string message)
        {
            // Compares this to null so that a call reached with no live instance reports the
            // exception without touching instance state.
            if (this == null)
            {
                ClientWarningManager.get().reportException(ex, "SapsManikinProxy: <this> was null: " + message + " - " + ex.Message);
                return;
            }
            else
            {
                // Any reported transfer error drops every connection, including the RPC channel.
                lock (this)
                {
                    ExceptionHandlingClient.sGet().ReportNetworkException();
                    DisconnectAll();
                    ClientWarningManager.get().reportException(ex, "SapsManikinProxy: " + message);
                }
            }
        }

        #endregion

        #region ISapsManikinServiceCallback Members
        /// <summary>
        /// Callback from server with custom exception
        /// </summary>
        /// <param name="exData"></param>
        public void NotifyNewException(NetCommonLib.ExceptionData exData)
        {
            // Server callbacks arrive on thread pool threads, possibly several at once, because of
            // the CallbackBehavior on the class.
            ExceptionHandlingClient.sGet().ReportReceivedException(exData);
        }
        /// <summary>
        /// Deprecated.
        /// </summary>
        /// <param name="aParameterId"></param>
        /// <param name="aParameterType"></param>
        /// <param name="aParameterValue"></param>
        public void NotifyValueHasChanged(string aParameterId, int aParameterType, string aParameterValue)
        {
            AddDataToLocalLog("Callback from server received, but no code prepared to process data!");
        }

        /// <summary>
        /// Server is sending a full parameter list update
        /// </summary>
        /// <param name="aPacket"></param>
        public void ParameterListUpdate(NetDataLib.DataPacket aPacket)
        {
            // Timestamps are updated before processing so that a slow ProcessReceivedPacket does
            // not make the connection look stale.
            lastContactWithServer = DateTime.Now;
            lastParameterUpdate = DateTime.Now;
            mClientFacade.ProcessReceivedPacket(aPacket, null, null);
        }

        /// <summary>
        /// Server is sending a full parameter list update
        /// </summary>
        /// <param name="aPacket"></param>
        public void CompressedParameterListUpdate(NetDataLib.CompressedDataPacket aPacket)
        {
            lastContactWithServer = DateTime.Now;
            lastParameterUpdate = DateTime.Now;
            // Decompression passes a null packet version; the versioned overload below passes the
            // server's version through.
            mClientFacade.ProcessReceivedPacket(aPacket.GetDataPacket(false, null), null, null);
        }

        public void CompressedParameterListUpdateWithPacketVersion(NetDataLib.CompressedDataPacket aPacket, Version aPacketVersion)
        {
            lastContactWithServer = DateTime.Now;
            lastParameterUpdate = DateTime.Now;
            mClientFacade.ProcessReceivedPacket(aPacket.GetDataPacket(false, aPacketVersion), null, null);
        }

        /// <summary>
        /// Server is changing mode
        /// </summary>
        /// <param name="newMode"></param>
        public void ServerModeUpdate(ServerMode newMode, bool restartLLEAP, bool restartPM)
        {
            mStartingMode = newMode;

            if (mStartingMode == ServerMode.SHUTTING_DOWN_MODE)
            {
                // Cleared first so that failures caused by the disconnect below do not start a
                // reconnect to a server that is going away.
                onReconnect = null; // we don't need a notification when server has to restart (which is usually is when doing SHUTTING_DOWN_MODE) anymore

                lock (this)
                {
                    DisconnectAll();
                }

                if (onShutDown != null)
                {
                    onShutDown(restartLLEAP, restartPM);
                }
                else
                {
                    // Without a shutdown handler the whole client process is terminated
                    // immediately, so registering one is the only way to shut down cleanly.
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
            }
            lastStartingModeUpdate = DateTime.Now;
        }

        /// <summary>
        /// Server is changing window property
        /// </summary>
        public void ModifyWindowPropertiesCallback(string aWindowId, SetWindowPropertyEnum aVisible, SetWindowPropertyEnum aFloating, SetWindowPropertyEnum aActive, SetWindowPropertyEnum aEnabled, SetWindowPropertyEnum aSelected)
        {
            // Ignored when no handler is set. The handler runs on a callback thread, not the UI
            // thread.
            if (modifyWindowProperties == null)
            {
                return;
            }
            modifyWindowProperties(aWindowId, aVisible, aFloating, aActive, aEnabled, aSelected);
        }

        /// <summary>
        /// Server is changing window layout
        /// </summary>
        public void ModifyWindowLayoutCallback(string aWindowLayoutXmlFile)
        {
            if (modifyWindowLayout == null)
            {
                return;
            }
            modifyWindowLayout(aWindowLayoutXmlFile);
        }

        #endregion

        /// <summary>
        /// Get file transfer client for download and upload of multible files.
        /// Note that this client is supposed to be single threaded and therefore can't be sent to sub controls that
        /// may use it at the same time. In these cases, use separate clients or multithreaded.
        /// </summary>
        /// <returns></returns>
        public NetFileLib.Wcf.Client.FileTransferClient GetFileTransferClient()
        {
            return mFileTransferClient;
        }

#region Activator/lifetime methods
       
        /// <summary>
        /// Get all files in a certain directory on server
        /// </summary>
        /// <param name="path">full path to directory to search in</param>
        /// <param name="recursive">true if directory should be recursed</param>
        /// <param name="filter">search pattern to filter filenames by</param>
        /// <returns>list of files in directory</returns>
        public string[] getFilesInDirectory(string path, bool recursive, string filter)
        {
            return makeRpcCall<string[]>(
                            delegate() { return new string[0]; },
                            delegate() { return mSapsManikinServiceProxy.getFilesInDirectory(path, recursive, filter); },
                            TimeoutLength.Default);
        }

        public void registerClientInfo(ClientInfo clientInfo)
        {
            makeRpcCall<bool>(
                            delegate() { return false; },
                            delegate() { mSapsManikinServiceProxy.registerClientInfo(clientInfo); return true; },
                            TimeoutLength.Default);
        }

        public void removeClient(string clientId)
        {
            makeRpcCall<bool>(
                            delegate() { return false; },
                            delegate() { mSapsManikinServiceProxy.removeClient(clientId); return true; },
                            TimeoutLength.Default);
        }

        public ClientInfo[] getRegisteredClientInfos()
        {
            return makeRpcCall<ClientInfo[]>(
                            delegate() { return new ClientInfo[0]; },
                            delegate() { return mSapsManikinServiceProxy.getRegisteredClientInfos(); },
                            TimeoutLength.Default);
        }

        public BaseboardPacket[] BaseboardRead()
        {
            return makeRpcCall<BaseboardPacket[]>(
                            delegate() { return new BaseboardPacket[0]; },
                            delegate() { return mSapsManikinServiceProxy.BaseboardRead(); },
                            TimeoutLength.Default);
        }

        public void BaseboardWrite(byte classId, byte msgId, byte[] data)
        {
            makeRpcCall<bool>(
                            delegate() { return false; },
                            delegate() { mSapsManikinServiceProxy.BaseboardWrite(classId, msgId, data); return true; },
                            TimeoutLength.Default);
        }

        public void BaseboardSimulatePackage(byte classId, byte msgId, byte[] data)
        {
            makeRpcCall<bool>(
                            delegate() { return false; },
                            delegate() { mSapsManikinServiceProxy.BaseboardSimulatePackage(classId, msgId, data); return true; },
                            TimeoutLength.Default);
        }

        public void BaseboardSetState(uint state, bool enable)
        {
            makeRpcCall<bool>(
                            delegate() { return false; },
                            delegate() { mSapsManikinServiceProxy.BaseboardSetState(state, enable); return true; },
                            TimeoutLength.Default);
        }

        public uint BaseboardGetState()
        {
            return makeRpcCall<uint>(
                            delegate() { return 0; },
                            delegate() { return mSapsManikinServiceProxy.BaseboardGetState(); },
                            TimeoutLength.Default);
        }

        public void BaseboardSetReadTimeout(int timeout)
        {
            makeRpcCall<bool>(
                            delegate() { return false; },
                            delegate() { mSapsManikinServiceProxy.BaseboardSetReadTimeout(timeout); return true; },
                            TimeoutLength.Default);
        }

        public string GetServerTime()
        {
            return makeRpcCall<string>(
                           delegate() { return null; },
                           delegate() { return mSapsManikinServiceProxy.GetServerTime(); },
                           TimeoutLength.Default);
        }

        public string[] GetUserDefinedVariables()
        {
            return makeRpcCall<string[]>(
                           delegate() { return null; },
                           delegate() { return mSapsManikinServiceProxy.GetUserDefinedVariables(); },
                           TimeoutLength.Default);
        }

        public string GetUserDefinedVariableValue(string name)
        {
            return makeRpcCall<string>(
                           delegate() { return null; },
                           delegate() { return mSapsManikinServiceProxy.GetUserDefinedVariableValue(name); },
                           TimeoutLength.Default);
        }

        public int SetUserDefinedVariableValue(string name, string value)
        {
            return makeRpcCall<int>(
                           delegate() { return 0; },
                           delegate() { return mSapsManikinServiceProxy.SetUserDefinedVariableValue(name, value); },
                           TimeoutLength.Default);
        }

        public int SetUserDefinedVariableSubscription(string name, bool subscribe)
        {
            return makeRpcCall<int>(
                           delegate() { return 0; },
                           delegate() { return mSapsManikinServiceProxy.SetUserDefinedVariableSubscription(name, subscribe); },
                           TimeoutLength.Default);
        }

        public NetDataLib.CompressedDataPacket[] GetCompressedParameterListUpdates()
        {
            // Same precondition as AddSubscription: a connect must have created mClientInfo first.
            if (null == mClientInfo)
                throw new ApplicationException("Please call registerClientInfo() before calling this function");
            return makeRpcCall<NetDataLib.CompressedDataPacket[]>(
              delegate() { return null; },
              delegate()
              {
                  NetDataLib.CompressedDataPacket[] packets = mSapsManikinServiceProxy.GetCompressedParameterListUpdates(mClientInfo.ClientId);
                  // A null result means nothing new or a failed call, and does not count as
                  // contact. A non-null result keeps IsServerConnectionOk from probing.
                  if (packets != null)
                  {
                      lastContactWithServer = DateTime.Now;
                      lastParameterUpdate = DateTime.Now;
                  }
                  return packets;
              },
              TimeoutLength.Default);
        }

        public DataPacket[] GetParameterListUpdates()
        {
            if (null == mClientInfo)
                throw new ApplicationException("Please call registerClientInfo() before calling this function");
            // Unlike the compressed variant, this poll does not refresh lastParameterUpdate, so
            // IsServerConnectionOk still probes the server.
            return makeRpcCall<DataPacket[]>(
              delegate() { return null; },
              delegate() { return mSapsManikinServiceProxy.GetParameterListUpdates(mClientInfo.ClientId); },
              TimeoutLength.Default);
        }

        public StateInfo[] GetAvailableStates()
        {
            return makeRpcCall<StateInfo[]>(
              delegate() { return null; },
              delegate() { return mSapsManikinServiceProxy.GetAvailableStates(); },
              TimeoutLength.Default);
        }

        public void SetActiveState(int stateId, int durationSeconds, string trendCurveEnumName)
        {
            makeRpcCall<bool>(
              delegate() { return false; },
              delegate() { mSapsManikinServiceProxy.SetActiveState(stateId, durationSeconds, trendCurveEnumName); return true; },
              TimeoutLength.Default);
        }

        public ExtendedStateInfo GetResponsesInState(int stateId)
        {
            return makeRpcCall<ExtendedStateInfo>(
              delegate() { return null; },
              delegate() { return mSapsManikinServiceProxy.GetResponsesInState( stateId); },
              TimeoutLength.Default);
        }

        public MDNSServiceItemBase[] UpdateMDNSDiscovery(bool listenToMDNS)
        {
            return makeRpcCall<MDNSServiceItemBase[]>(
              delegate() { return null; },
              delegate() { return mSapsManikinServiceProxy.UpdateMDNSDiscovery(listenToMDNS); },
              TimeoutLength.Default);
        }

        public string GetBestIP(string[] list)
        {
            return makeRpcCall<string>(
              delegate() { return null; },
              delegate() { return mSapsManikinServiceProxy.GetBestIP(list); },
              TimeoutLength.Default);
        }

        public bool SetDebriefingSystem(string address, bool isAVS2Server)
        {
            return makeRpcCall<bool>(
                            delegate() { return false; },
                            delegate() { return mSapsManikinServiceProxy.SetDebriefingSystem(address, isAVS2Server); },
                            TimeoutLength.Long);
        }

        public bool ReleaseDebriefingSystem(string address)
        {
            return makeRpcCall<bool>(
                            delegate() { return false; },
                            delegate() { return mSapsManikinServiceProxy.ReleaseDebriefingSystem(address); },
                            TimeoutLength.Long);
        }

        public void ModifyWindowProperties(string aClientId, string aWindowId, SetWindowPropertyEnum aVisible, SetWindowPropertyEnum aFloating, SetWindowPropertyEnum aActive, SetWindowPropertyEnum aEnabled, SetWindowPropertyEnum aSelected)
        {
            makeRpcCall<bool>(
                            delegate() { return false; },
                            delegate() { mSapsManikinServiceProxy.ModifyWindowProperties(aClientId, aWindowId, aVisible, aFloating, aActive, aEnabled, aSelected); return true; },
                            TimeoutLength.Default);
        }

        public void ModifyWindowLayout(string aClientId, string aWindowLayoutXmlFile)
        {
            makeRpcCall<bool>(
                            delegate() { return false; },
                            delegate() { mSapsManikinServiceProxy.ModifyWindowLayout(aClientId, aWindowLayoutXmlFile); return true; },
                            TimeoutLength.Default);
        }
        #endregion
    }
}
