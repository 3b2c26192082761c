/*
 * Manages the client's connection to a server. The constructor sets up warning reporting and reads
 * the "usePolling" application setting. ConnectToServer starts the shared NetClientManager while a
 * connecting dialog is shown, then starts a WinForms timer whose ticks call
 * NetClientManager.processBufferedData, and finally invokes the ConnectionEstablished delegate.
 * The login and IsLicensed methods here only return false and are virtual, so a subclass can
 * supply real behavior. getCurrentUser resolves the Windows account name without its domain
 * prefix, falls back to a default name, and initializes the user utilities with the result.
 */
using Zalrevel.ManikinCapabilitiesLib;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using NetClientLib;
using NetCommonLib;
using NetDataLib;
using NetRpcLib;
using System.Collections.Specialized;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Security.Principal;
using System.Windows.Forms;
using ElteNo.Properties;
using NetDataLib.Client;
using ExceptionHandlingClient = NetDataLib.Client.ExceptionHandlingClient;
using SapsManikinProxy = NetRpcLib.Wcf.Client.SapsManikinProxy;

namespace ElteNo
{
    /// <summary>
    /// Holds a manikin type together with two flags on how that manikin is reached; IsLicensed
    /// takes it as input.
    /// </summary>
    public class ManikinInfo
    {
        public ManikinNameEnum ManikinType;
        public bool IsVirtualManikin;
        public bool IsConnectedDirectlyToSimPadLinkBox;
    }

    public class LoginManager
    {
        /// <summary>
        /// Signature of ConnectionEstablished, which ConnectToServer calls with the
        /// NetClientManager singleton once the connection and the data timer are running.
        /// </summary>
        public delegate void ConnectionEstablishedDelegate(NetClientLib.INetClient newConnection);

        public ObsaVex.LicenseManager LicenseManager { get; set; }
        public string sUser;
        /// <summary>
        /// A new timer is created by each successful ConnectToServer; any previous timer is stopped
        /// first, so only one timer keeps calling processBufferedData.
        /// </summary>
        protected Timer NetworkClientManagerProcessDataTimer;
        protected SelectManikinForm getManikinForm;
        public string sServerAddress;
        /// <summary>
        /// Must be assigned before a successful ConnectToServer, because it is invoked there
        /// without a null check.
        /// </summary>
        public ConnectionEstablishedDelegate ConnectionEstablished;
        /// <summary>
        /// Handed to NetClientManager on every ConnectToServer call that passes the argument check;
        /// when it is null, a trace is written and null is passed on.
        /// </summary>
        public SapsManikinProxy.OnReconnectDelegate OnReconnect;

        protected List<Form> UI;
        protected System.Collections.Specialized.NameValueCollection allAppSettings;

        protected ObsaVex.SessionManager SessionManager;

        protected bool m_UsemDNSDiscovery;
        protected bool m_UsePolling;
        protected ClientType m_clientType;
        public LoginManager()
        {
            SessionManager = ObsaVex.SessionManager.get();
            // Assigned here because the field is readonly; getCurrentUser falls back to it when
            // the identity lookup fails or gives an empty name.
            defaultuserName = "JohnDoe";

            // The warning manager is initialized and given its behaviors from the ElteNo settings
            // before its exceptionReceived is registered with the exception client.
            ClientWarningManager.get().initialize(false);
            ClientWarningManager.get().warningBehaviours.ChangeBehaviour(ElteNoSettings.Default.ClientWarnings);
            ExceptionHandlingClient.sGet().AddExceptionHandler(ClientWarningManager.get().exceptionReceived);

            m_clientType = ClientType.Instructor;
            m_UsemDNSDiscovery = false;

            // if we have set the "usePolling" in the application config we should use polling
            string usePollingSetting = ConfigurationManager.AppSettings["usePolling"];
            // Only the text "true", in any letter case, turns polling on. A missing, empty or
            // other value, such as "yes", leaves it off.
            if (usePollingSetting != null && usePollingSetting.Length > 0 && usePollingSetting.ToLower() == "true")
            {
                m_UsePolling = true;
            }
            else
            {
                m_UsePolling = false;
            }
        }

        /// <summary>
        /// Set to true as soon as ConnectToServer passes its argument check, whether or not the
        /// connection then succeeds.
        /// </summary>
        public bool connecting;

        /// <summary>
        /// The base version reports an assertion and rereads the polling setting, which also turns
        /// mDNS discovery off, and then reports failure.
        /// </summary>
        public virtual bool login(bool bAutomaticLogin)
        {
            ClientWarningManager.get().reportAssert(false, "LoginManager.login");

            m_UsemDNSDiscovery = false;

            // if we have set the "usePolling" in the application config we should use polling
            string usePollingSetting = ConfigurationManager.AppSettings["usePolling"];
            if (usePollingSetting != null && usePollingSetting.Length > 0 && usePollingSetting.ToLower() == "true")
            {
                m_UsePolling = true;
            }
            else
            {
                m_UsePolling = false;
            }

            return false;
        }

        public bool usePolling
        {
            get { return m_UsePolling; }
            set { m_UsePolling = value; }
        }

        public bool usemDNSDiscovery
        {
            get { return m_UsemDNSDiscovery; }
            set { m_UsemDNSDiscovery = value; }
        }

        public ClientType clientType
        {
            get { return m_clientType; }
            set { m_clientType = value; }
        }
        public void OpenLicenseManager()
        {
            if (LicenseManager != null)
            {
                LicenseManager.OpenLicenseManagerApplication(true, false);
            }
        }
        /// <summary>
        /// The base version clears the message and reports that the manikin is not licensed.
        /// </summary>
        public virtual bool IsLicensed(ManikinInfo info, out string message)
        {
            message = null;
            return false;
        }

        /// <summary>
        /// Returns false at once for a null or empty main target, and connecting is not set in that
        /// case. Otherwise it connects through NetClientManager.startClient using the current
        /// polling flag, then registers OnReconnect. On success it reports the connection, starts
        /// the data timer, records the address and raises ConnectionEstablished. Any exception
        /// closes the dialog, is reported and yields false.
        /// </summary>
        public virtual bool ConnectToServer(string aServerMainTarget, string aServerDataTarget, ClientType clientType, FormatterType encodingFormatter)
        {
            if ((aServerMainTarget == null) || (aServerMainTarget.Length == 0))
            {
                ClientWarningManager.get().reportTrace("LoginManager.ConnectToServer called with null argument");
                return (false);
            }

            connecting = true;

            ConnectingToManikinDialog connectingDialog = new ConnectingToManikinDialog();
            try
            {
                // Calling DoEvents before and after Show lets the dialog paint before the
                // startClient call runs on this same thread.
                Application.DoEvents();
                connectingDialog.Show();
                Application.DoEvents();

                ClientWarningManager.get().reportTrace("Trying to connect to server '" + aServerMainTarget + "'");
                bool connectResult = NetClientManager.sGet().startClient(aServerMainTarget, aServerDataTarget, clientType, encodingFormatter, m_UsePolling, false, 1, string.Empty);

                if (this.OnReconnect == null)
                {
                    ClientWarningManager.get().reportTrace("LoginManager.ConnectToServer OnReconnect delegate is not set");
                }

                // Registered before the result is checked, so the callback is set even when the
                // connection attempt fails.
                NetClientManager.sGet().SetOnReconnectCallback(this.OnReconnect);

                if (!connectResult)
                {
                    connectingDialog.Close();
                    Application.DoEvents();
                    return (false);
                }

                // signal that networking was connected
                ExceptionHandlingClient.sGet().ReportNetworkConnected();

                if (NetworkClientManagerProcessDataTimer != null)
                {
                    NetworkClientManagerProcessDataTimer.Stop();
                }

                // I need this to process incoming data when using sendback.
                NetworkClientManagerProcessDataTimer = new Timer();

                // 10 ms is used when polling is off or no pollingInterval setting exists; with
                // polling on, a pollingInterval of "50" gives a 50 ms tick. A non-numeric value
                // makes Convert.ToInt32 throw, and the catch then reports the connection as
                // failed.
                int interval = 10; // default to every 10 ms

                // if we have set the "usePolling" in the application config we should use polling
                string usePollingSetting = ConfigurationManager.AppSettings["pollingInterval"];
                if (m_UsePolling && usePollingSetting != null && 0 < usePollingSetting.Length)
                {
                    interval = Convert.ToInt32(usePollingSetting);
                }

                NetworkClientManagerProcessDataTimer.Interval = interval;
                // A WinForms timer raises Tick on the UI thread, so buffered data is processed
                // there.
                NetworkClientManagerProcessDataTimer.Tick += NetClientManager.sGet().processBufferedData;
                NetworkClientManagerProcessDataTimer.Start();

                sServerAddress = aServerMainTarget;

                Application.DoEvents();

                connectingDialog.Close();

                Application.DoEvents();
                // Raised only after the dialog has closed. If the delegate throws, the catch
                // reports it and the method returns false.
                ConnectionEstablished(NetClientManager.sGet());

                return (true);
            }
            catch (Exception ex)
            {
                connectingDialog.Close();
                ClientWarningManager.get().reportException(ex, "Unable to connect to server '" + aServerMainTarget + "'");
            }

            return (false);
        }

        protected string getCurrentUser(bool updateUserFolders = true)
        {
            string user = string.Empty;
            try
            {
                user = WindowsIdentity.GetCurrent().Name.ToString();
                if (user.LastIndexOf('\\') > 0)
                {
                    user = user.Substring(user.LastIndexOf('\\') + 1);
                }
            }
            catch (Exception ex)
            {
                user = defaultuserName;
                ClientWarningManager.get().reportException(ex, "LoginManager.getCurrentUser: " + ex.Message);
            }

            // In case of errors use the default user
            if (user == string.Empty)
            {
                user = defaultuserName;
            }

            ObsaVex.Util.get().init(user);
            if (updateUserFolders)
            {
                ObsaVex.UserManager.get().userCheck(user);
            }

            return user;
        }

        // ReSharper disable once InconsistentNaming
        private readonly string defaultuserName;

    }
}
