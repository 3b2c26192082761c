/*
 * Shows a dialog that lists manikins found three ways: alive data from the availability server
 * (through ClientFacade), mDNS services browsed as "_simmonitor._tcp", and the link box scanner,
 * plus a virtual-manikin entry. Two UI timers drive it: one asks for alive data every 2 s, and the
 * other rebuilds the list every 500 ms from whatever data is no older than 5 s. OK, double-click,
 * Enter and the advanced connect controls all end in storeChoices. storeChoices may start a local
 * manikin process, checks the licence, and fills the public mSelected* fields, which the caller
 * reads after the dialog closes. It also sets ClientFacade's local address and writes the last
 * connection to the registry. manikinAliveData is keyed by the exact list text, while
 * manikinInfoMap and mDNSAliveData are keyed by host name, so list text is stripped with
 * getSelectedManikinFromList before those lookups.
 */
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using ObsaVex;
using ZalrevelWidgets;
using Microsoft.Win32;
using NetClientLib;
using NetCommonLib;
using NetDataLib;
using NetParamLibCS;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MDNSServices;
using SapsCommonResources;
using Translator = SapsCommonResources.Translator;
using Application = System.Windows.Forms.Application;


namespace ElteNo
{

    public partial class SelectManikinForm : Form
    {
        #region Member Variables 
        
        /// <summary>
        /// Age limit in milliseconds passed to GetServerAliveDataNoOlderThan. With a request every
        /// 2000 ms, a server can miss two request rounds before its entry leaves the list.
        /// </summary>
        public const int mServerAliveObsolescence = 5 * 1000;

        /// <summary>
        /// List text of the virtual entry. storeChoices matches it with StartsWith, so a decorated
        /// "Virtual manikin [type]" entry also matches.
        /// </summary>
        private string mVirtualName = CultureConverter.translate("Virtual manikin");
        /// <summary>
        /// The two link box entry texts act both as list items and as keys in manikinAliveData. In
        /// storeChoices they are recognised by StartsWith and then replaced by "localhost".
        /// </summary>
        private string mLinkboxSimManName = ElteNo.Properties.Resources.LinkBoxSimManListItem;
        private string mLinkboxSimBabyName = ElteNo.Properties.Resources.LinkBoxSimBabyListItem;
        private string mLinkboxSimManNameTooltip = ElteNo.Properties.Resources.LinkBoxSimManListItemToolTip;
        private string mLinkboxSimBabyNameTooltip = ElteNo.Properties.Resources.LinkBoxSimBabyListItemToolTip;

        // Setting this to true will make it possible to start virtual manikin
        //  (for future use)
        public bool AllowStartingVirtualManikin = true;

        // Setting this to false will disable local networks selection (radio button enabled/disabled)
        // Used for instructor connecting over 3G
        public bool mAllowLocalNetworkSelection = true;

        /// <summary>
        /// Tooltip texts held by position alongside manikinListBox.Items. They are rebuilt together
        /// with the list in updateAvailableManikins and read by index in manikinListBox_MouseMove.
        /// </summary>
        private List<string> mManikinToolTips = new List<string>();

        /// <summary>
        /// Flag values for mouse_event: a left-button press followed by a release makes one
        /// synthetic click in BringFocusByMouseClickHack.
        /// </summary>
        private const uint MOUSEEVENT_LeftDown = 0x02;
        private const uint MOUSEEVENT_LeftUp = 0x04;

        /// <summary>
        /// Protocol version this client speaks towards link boxes. CheckServerVersion compares it
        /// with each mDNS entry's "ifver" tag.
        /// </summary>
        private const String VS2LinkBoxProtocolVersion = "0.1.0.0";
        /// <summary>
        /// Used when an entry has no "ifver" tag, which CheckServerVersion then compares as
        /// 0.0.0.0. It is also written into mRev to mark an entry as too old: its major part 0 is
        /// below myAlivedataVersion's major whenever that is at least 1, which greys the row and
        /// keeps OK disabled.
        /// </summary>
        private const String VS2LinkBoxProtocolVersion_IfNoneSpecified = "0.0.0.0";
        /// <summary>
        /// Name put into upgrade messages when the link box side is the older one.
        /// </summary>
        private const String SimPadLinkBox = "SimPad Link Box";

        /// <summary>
        /// Result of CheckServerVersion. Major means the major parts differ, Minor means only the
        /// minor parts differ, and None covers equal versions as well as a missing server version.
        /// </summary>
        private enum VersionDifference { Major, Minor, None };

        /// <summary>
        /// mDNS services from the latest update, keyed by bare host name (no domain, no
        /// decorations). selectBestChoices uses it to take a service's first address.
        /// </summary>
        Dictionary<String, MDNSServiceItem> mDNSAliveData = new Dictionary<String, MDNSServiceItem>();

        /// <summary>
        /// Raises ScannedManikinsChanged, possibly off the UI thread. GetManikinList yields type
        /// strings such as "SIMMAN" and "SIMBABY".
        /// </summary>
        private LinkBox.LinkBoxScanner linkBoxScanner = new LinkBox.LinkBoxScanner();

        private ToolTipImproved tooltips = new ToolTipImproved();

        /// <summary>
        /// Results for the caller. mSelectedManikin ends as a name, "localhost" replaced by the
        /// host name, or the main URI in advanced mode.
        /// </summary>
        public string mSelectedManikin;
        public string mSelectedMainTarget;
        public string mSelectedDataTarget;
        /// <summary>
        /// Null means no specific interface, so the local address becomes IPAddress.Any.
        /// </summary>
        public NetworkInterface mSelectedNetworkInterface;
        public FormatterType mSelectedEncoding;
        /// <summary>
        /// Null when the type is unknown, including after a manual connection.
        /// </summary>
        public ManikinNameEnum? mSelectedManikinType;

        /// <summary>
        /// Type for a virtual manikin. It is preselected in the type dialog and turned into a
        /// command-line argument by startVirtualManikin.
        /// </summary>
        private Nullable<ManikinNameEnum> virtualManikinType = ManikinNameEnum.SimMan3G;
    
        /// <summary>
        /// Index i of sourceNetworkDropdown is interface i of this list. The dropdown has one more
        /// last item, "All available", at index Count, which stands for IPAddress.Any.
        /// </summary>
        private List<NetworkInterface> mNetworkInterfaces;
        private INetClient mNetClientManager;
        private ClientFacade mClientFacade;
        /// <summary>
        /// The update timer rebuilds the list and the request timer asks for fresh alive data. Both
        /// stop themselves once the form is hidden or disabled, unless a local manikin is being
        /// started.
        /// </summary>
        private System.Windows.Forms.Timer mUpdateAvailableManikinsTimer;
        private System.Windows.Forms.Timer mRequestAvailableManikinsTimer;

        /// <summary>
        /// Version of the assembly defining AliveData, refreshed on each update. Its major part is
        /// compared with each entry's mRev to decide whether the entry is too old.
        /// </summary>
        private String myAlivedataVersion     = "0.0.0.0";

        /// <summary>
        /// Set during an update when alive data arrives from this computer's own name. It chooses
        /// the virtual entry's tooltip, whether the virtual type dialog appears, and when the
        /// start-up wait loops stop.
        /// </summary>
        private bool mLocalManikinReplied;

        /// <summary>
        /// Mirrors SkipCheckBox for the caller.
        /// </summary>
        public bool mSkipManikinConnection;
        /// <summary>
        /// When true, Cancel asks for confirmation before closing.
        /// </summary>
        public bool mQuitOnCancel;

        /// <summary>
        /// Keyed by the exact list text, decorations included. A null value (virtual and link box
        /// entries without a running manikin) means no version check; any other value's mRev is
        /// version-checked when drawing and enabling OK.
        /// </summary>
        Dictionary<string, AliveData> manikinAliveData = new Dictionary<string, AliveData>();
        /// <summary>
        /// Type and licence-relevant flags per sender host name, cleared and refilled on every
        /// update; IsManikinLicensed reads it.
        /// </summary>
        Dictionary<string, ManikinInfo> manikinInfoMap = new Dictionary<string, ManikinInfo>();
        /// <summary>
        /// Keeps the timer handlers and UpdateManikinConnectionList working while the form is
        /// hidden during a local manikin start.
        /// </summary>
        public bool mIsStartingManikin;



        SortedList<String,String> mDnsCache = new SortedList<string,string>();

        /// <summary>
        /// Advanced mode is on when the form is expanded with the network and connection controls
        /// enabled.
        /// </summary>
        private bool mAdvancedModeFlag;
        /// <summary>
        /// Set while manikinConnectionListbox_SelectedIndexChanged fills the address boxes, so that
        /// AdvancedSetting_Changed does not clear the selection being applied.
        /// </summary>
        private bool mIgnoreSettingUpdatesFlag;
        /// <summary>
        /// Countdown in ms until the advanced lists are refreshed again; see
        /// updateAvailableManikins.
        /// </summary>
        private int mUpdateAdvancedListTime; // ms

        /// <summary>
        /// Created lazily by ConnectToBonjour. It is dropped by Disconnect and FormClosed, and
        /// recreated on the next update while discovery stays enabled.
        /// </summary>
        private IMDNSService m_mDNSService = null;

        /// <summary>
        /// Per-client-type registry path for the last connection. It stays null for client types
        /// without a key.
        /// </summary>
        private string mRegistryConnectionKey;
        /// <summary>
        /// Simulator name read from the registry. When it shows up in the list,
        /// updateAvailableManikins selects it and connects without user input.
        /// </summary>
        public String mLastConnection;

        private LoginManager loginManager;
        /// <summary>
        /// Registry folder name for the client type. It is also the name put into the upgrade hint
        /// when the link box is newer than this client.
        /// </summary>
        private string client_type_key;

        /// <summary>
        /// Win32 mouse_event, used only to synthesize a click that brings the dialog to the
        /// foreground.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "mouse_event")]
        private static extern void mouse_event(
            uint dwFlags,
            uint dx,
            uint dy,
            uint dwData,
            int dwExtraInfo
        );
        #endregion


        #region Contructors etc.
        public SelectManikinForm(LoginManager loginManager)
        {
            // Must be assigned before ConnectToBonjour, which reads usemDNSDiscovery from it.
            this.loginManager = loginManager;

            // Runs before InitializeComponent, so any service message boxes appear before the form
            // exists.
            ConnectToBonjour();

            InitializeComponent();
            BackColor = CommonStyles.SAPSBlack;

            mQuitOnCancel = false;
            mIsStartingManikin = false;
            networkTestButton.Visible = false;
            helpButton.Visible = false;
            mSelectedManikin = "";
            // Both are process-wide singletons, also reached through sGet() elsewhere in this
            // class.
            mNetClientManager = NetClientManager.sGet();
            mClientFacade = ClientFacade.sGet();

            mNetworkInterfaces = new List<NetworkInterface>();

            // Fills the network dropdown. The connection list call returns at once because
            // advanced mode is still off and the form is not visible.
            UpdateSourceNetworks("");

            UpdateManikinConnectionList();

            // connect to availability server in order to get available manikins
            mRequestAvailableManikinsTimer = new System.Windows.Forms.Timer();
            // Alive data is requested every 2 s and the list rebuilt every 500 ms. Both timers are
            // started in SelectManikinForm_Shown.
            mRequestAvailableManikinsTimer.Interval = 2000;
            mRequestAvailableManikinsTimer.Tick += new EventHandler(requestAvailableManikins);

            mUpdateAvailableManikinsTimer = new System.Windows.Forms.Timer();
            mUpdateAvailableManikinsTimer.Interval = 500;
            mUpdateAvailableManikinsTimer.Tick += new EventHandler(updateAvailableManikins);


            // Gray text marks the placeholder. The focus handlers test the colour, not the text,
            // to tell placeholder from input.
            manualAddress.ForeColor = Color.Gray;
            manualAddress.Text = Translator.gettextTranslate("Enter an IP address or manikin name to connect to");

            manualAddress.GotFocus += new EventHandler(manualAddress_GotFocus);
            manualAddress.LostFocus += new EventHandler(manualAddress_LostFocus);
            manualAddress.TextChanged += new EventHandler(manualAddress_TextChanged);

            // Set to true only so that the toggle below flips it to false: the form starts
            // collapsed (height 285) with the advanced controls disabled.
            mAdvancedModeFlag = true;
            advancedButton_Click(null, null);

            UpdateOKButtonState();


            if (!mAllowLocalNetworkSelection)
            {
                label2.Visible = false;
                sourceNetworkDropdown.Visible = false;
            }

            if (GetZalrevelConnectionManagerPath() == null) //hide button if Network test does not exists
            {
                networkTestButton.Visible = false;
            }

            tooltips.SetToolTip(manikinListBox, Translator.gettextTranslate("Select the manikin to connect to"));
            tooltips.SetToolTip(manualAddress, Translator.gettextTranslate("Enter an IP address or manikin name to connect to"));
            tooltips.SetToolTip(OKButton, Translator.gettextTranslate("Click to connect to selected manikin"));
            tooltips.SetToolTip(cancelButton, Translator.gettextTranslate("Exit the dialog"));
            tooltips.SetToolTip(helpButton, Translator.gettextTranslate("Get help on troubleshooting connections"));

            linkBoxScanner.ScannedManikinsChanged += new Action(linkBoxScanner_ScannedManikinsChanged);


            mRegistryConnectionKey = null;
            // Only client types that get a key remember and preselect their last connection.
            switch (loginManager.clientType)
            {
                case ClientType.INSTRUCTOR_APPLICATION:
                    // INSTRUCTION_APP: fill dialog with manikin the latest used manikin
                    client_type_key = "Instructor Application";
                    break;
                case ClientType.PATIENT_MONITOR:
                    client_type_key = "Patient Monitor";
                    break;
                case ClientType.MANIKIN_CONTROL_SOFTWARE:
                    client_type_key = null;
                    break;
                case ClientType.SAPS_AUTHOR:
                    // AUTHOR: No settings
                    client_type_key = null;
                    break;
                default:
                    break;
            }

            if (client_type_key != null)
            {

                RegistryKey rk = Registry.CurrentUser;

                mRegistryConnectionKey = "Software\\Zalrevel Medical\\" + client_type_key + "\\LastConnection";
                // OpenSubKey returns null when the key does not exist, and GetValue's default ""
                // covers a missing value, so a first run leaves mLastConnection empty.
                RegistryKey subKey = rk.OpenSubKey(mRegistryConnectionKey);

                using (subKey)
                {
                    if (subKey != null)
                    {
                        mLastConnection = subKey.GetValue("SimulatorName", "").ToString();
                        subKey.Close();
                    }
                }
                rk.Close();
            }
        }

        /// <summary>
        /// Creates the mDNS browser only if none exists and discovery is enabled. It is called on
        /// every update tick, so a failed creation is retried.
        /// </summary>
        void ConnectToBonjour()
        {

          if (m_mDNSService == null && loginManager.usemDNSDiscovery)
            {
                try
                {
                    // Making sure Bonjour service is not stopped !
                    DialogResult result = DialogResult.None;

                    // When the service is not installed or is stopped, asks the user before
                    // installing or starting it. A non-null result from startService is shown as
                    // the failure text.
                    switch (HandleService.getStatus)
                    {
                        case HandleService.ServiceStatus_t.Bonjour_NotInstalled:
                            result = MessageBox.Show(Translator.gettextTranslate("BonjourServiceNotInstalled"), Translator.gettextTranslate("BonjourService"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                            if (DialogResult.OK == result)
                            {
                                HandleService.installService();
                            }
                            break;

                        case HandleService.ServiceStatus_t.Bonjour_Stopped:
                            result = MessageBox.Show(Translator.gettextTranslate("BonjourServiceStopped"), Translator.gettextTranslate("BonjourService"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                            if (DialogResult.OK == result)
                            {
                                var res = HandleService.startService();
                                if (res != null)
                                {
                                    MessageBox.Show(String.Format(Translator.gettextTranslate("BonjourServiceFailedStart"), res), Translator.gettextTranslate("BonjourService"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            break;
                    }

                    // Any exception while checking or creating is swallowed, leaving m_mDNSService
                    // null for the next attempt.
                    m_mDNSService = MDNSServiceFactory.CreateService(new List<string> { "_simmonitor._tcp" });
                }
                catch
                {
                }
            }
        }
        #endregion


        #region Member methods, NOT event handlers
        /// <summary>
        /// Lets the caller stop polling and discovery without closing the form.
        /// </summary>
        public void Disconnect()
        {
            mRequestAvailableManikinsTimer.Enabled = false;
            mUpdateAvailableManikinsTimer.Enabled = false;
            if (m_mDNSService != null)
            {
                m_mDNSService.Disconnect();
                m_mDNSService = null;
            }
        }


        #endregion


        #region Event handlers

        /// <summary>
        /// Event that gets raised (in another thread) when the linkbox scanner has 
        /// scanned new manikins
        /// </summary>
        void linkBoxScanner_ScannedManikinsChanged()
        {
            // The linkbox scanner can raise this off the UI thread, so the update is moved to
            // the UI thread before it touches WinForms controls.
            if (InvokeRequired)
            {
                // BeginInvoke on a disposed form would throw, so late scanner events are dropped.
                if (!IsDisposed)
                {
                    BeginInvoke(new Action(linkBoxScanner_ScannedManikinsChanged));
                }
                return;
            }
            // Now on the UI thread. The update returns at once if the form is hidden and no
            // manikin is starting.
            updateAvailableManikins(null, null);
        }

        private void manualAddress_TextChanged(object sender, EventArgs e)
        {
            UpdateOKButtonState();
        }

        /// <summary>
        /// Clears the placeholder on focus and deselects the list, so OK now follows the typed
        /// address. With the text empty, OK stays disabled until something is typed.
        /// </summary>
        private void manualAddress_GotFocus(object sender, EventArgs e)
        {
            if ((sender is TextBox) && ((TextBox)sender).ForeColor == Color.Gray)
            {
                ((TextBox)sender).Text = "";
                ((TextBox)sender).ForeColor = Color.Black;
            }

            manikinListBox.SelectedItem = null;

            UpdateOKButtonState();
        }

        private void manualAddress_LostFocus(object sender, EventArgs e)
        {
            // Whitespace-only text counts as empty and brings the placeholder back.
            if ((sender is TextBox) && ((TextBox)sender).Text.Trim().Equals(""))
            {
                ((TextBox)sender).ForeColor = Color.Gray;

                ((TextBox)sender).Text = Translator.gettextTranslate("Enter an IP address or manikin name to connect to");
            }
        }

        // A common method for querying the available manikins 
        private void requestAvailableManikins(object sender, EventArgs eventArgs)
        {
            // Stops its own timer when the form is hidden and not starting a manikin, or is
            // disabled. A direct call in that state just returns.
            if ( (!Visible && !mIsStartingManikin) || !Enabled) {
                mRequestAvailableManikinsTimer.Stop();
                return;
            }
            
            // Replies are collected by ClientFacade and read later through
            // GetServerAliveDataNoOlderThan.
            ClientFacade.sGet().RequestAliveData();
        }
        
        /// <summary>
        /// The integer from alive data goes through ManikinTypeManager to an enum value and then to
        /// its display name.
        /// </summary>
        private string getManikinTypeName(AliveData aData)
        {
            return ManikinTypeManager.GetManikinName(ManikinTypeManager.GetManikinTypeFromInt(aData.SimMan3GManikinType), true);
        }

        /// <summary>
        /// Maps 0, 1 and 2 to fixed labels; any other value returns "Unknown".
        /// </summary>
        private string getOldManikinTypeName(AliveData aData)
        {
            string typeName = "ERROR";
            if (aData.SimMan3GManikinType == 0)
            {
                typeName = "3G";
            }
            else if (aData.SimMan3GManikinType == 1)
            {
                typeName = "Essential";
            }
            else if (aData.SimMan3GManikinType == 2)
            {
                typeName = "Essential Bleeding";
            }
            else
            {
                return "Unknown";
            }

            return typeName;
        }

        /// <summary>
        /// Public setter for the virtual type, converted from the same integer numbering that alive
        /// data uses.
        /// </summary>
        public void SetVirtualManikinType(int type)
        {
            virtualManikinType = ManikinTypeManager.GetManikinTypeFromInt(type);

        }

        /// <summary>
        /// Inserts or updates by name, so repeated senders overwrite the earlier fields.
        /// </summary>
        private void AddManikinInfo(string manikinName, AliveData aliveData)
        {
            ManikinInfo info;
            if (!manikinInfoMap.TryGetValue(manikinName, out info))
            {
                info = new ManikinInfo();
                manikinInfoMap.Add(manikinName, info);
            }

            info.ManikinType = ManikinTypeManager.GetManikinTypeFromInt(aliveData.SimMan3GManikinType);
            info.IsVirtualManikin = aliveData.IsVirtualManikin;
            info.IsConnectedDirectlyToSimPadLinkBox = false;

        }

        /// <summary>
        /// Same upsert for an mDNS service. The type comes from its TXT records instead of alive
        /// data.
        /// </summary>
        private void AddManikinInfo(string manikinName, MDNSServiceItem serviceItem)
        
        {
            ManikinInfo info;
            if (!manikinInfoMap.TryGetValue(manikinName, out info))
            {
                info = new ManikinInfo();
                manikinInfoMap.Add(manikinName, info);
            }

            // Stays 0 when no "manikin" record exists. Each record is split at '='; a record
            // without '=' or with a non-numeric manikin value throws out of this method.
            int manikinType = 0;
            List<string> txtentries = serviceItem.TxtArray;
            foreach (string te in txtentries)
            {
                String[] te2 = te.Split('=');
                if (te2[0].ToLower().CompareTo("manikin") == 0) { manikinType = short.Parse(te2[1]); }
            }

            // TXT values use a different numbering, hence GetManikinTypeFromSimPadInt instead of
            // GetManikinTypeFromInt.
            info.ManikinType = ManikinTypeManager.GetManikinTypeFromSimPadInt(manikinType);
            info.IsVirtualManikin = false;
            info.IsConnectedDirectlyToSimPadLinkBox = true;
    
          }

        private ManikinInfo GetManikinInfo(string manikinName)
        {
            // storeChoices turns virtual and link box selections into "localhost", while the map
            // is keyed by sender name, so the local given name is looked up instead.
            if (manikinName == "localhost")
            {
                manikinName = HostNameInfo.GetLocalNameGiven();
            }

            ManikinInfo info;
            if (manikinInfoMap.TryGetValue(manikinName, out info))
            {
                return info;
            }

            return null;
        }

        /// <summary>
        /// Returns true only when type information exists and loginManager allows it. With
        /// showMessage set, a failure shows either the unknown-type text or the licence text with
        /// an offer to open the licence manager.
        /// </summary>
        private bool IsManikinLicensed(string manikinName, bool showMessage)
        {
            ManikinInfo manikinInfo = GetManikinInfo(manikinName);

            // A manikin with no alive data or mDNS entry cannot be checked, so it counts as
            // unlicensed.
            if (manikinInfo == null)
            {
                if (showMessage)
                {
                    MessageBox.Show(string.Format(Properties.Resources.UnableToDetectManikinType1, manikinName));
                }
                return false;
            }

            string message;
            if (!loginManager.IsLicensed(manikinInfo, out message))
            {
                if (showMessage)
                {
                    if (message == null)
                    {
                        message = Properties.Resources.NotLicensedForManikinType;
                    }                    
                    // Only Yes opens the licence manager; No and Cancel both just return false.
                    if (MessageBox.Show(message + "\n" + Properties.Resources.OpenLicenseManagerQuestion, 
                            Properties.Resources.NeedsLicenseCaption, 
                            MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                    {
                        loginManager.OpenLicenseManager();
                    }
                }
                return false;
            }

            return true;
        }

        private static VersionDifference CheckServerVersion(string clientVersion, string serverVersion, out bool? serverOldest)
        {
            serverOldest = null;

            // A null or empty server version gives None with serverOldest null. Any other string
            // must parse as a Version with at least major.minor, or the constructor throws.
            if (serverVersion != null && serverVersion != "")
            {
                Version c = new Version(clientVersion);
                Version s = new Version(serverVersion);

                if (c.Major != s.Major)
                {
                    serverOldest = (s.Major < c.Major);
                    return VersionDifference.Major;
                }
                else if (c.Minor != s.Minor)
                {
                    // serverOldest is true when the server's part is smaller, which picks the
                    // upgrade hint's target.
                    serverOldest = (s.Minor < c.Minor);
                    return VersionDifference.Minor;
                }
            }

            return VersionDifference.None;
        }


        // A common method for updating the list of available manikins 
        private void updateAvailableManikins(object sender, EventArgs eventArgs)
        {
            // Same guard as requestAvailableManikins. It also stops the timer when the method is
            // called directly.
            if ((!Visible && !mIsStartingManikin) || !Enabled) {
                mUpdateAvailableManikinsTimer.Stop();
                return;
            }

            // Bare name of the current choice, decorations removed, used to reselect it after a
            // rebuild.
            string selectedItem = getSelectedManikinFromList();
            List<string> manikins = new List<string>();
            List<string> ToolTips = new List<string>();

            // temporarily caching AliveData
            manikinAliveData.Clear();
            // Both caches are rebuilt from scratch on every tick, so entries vanish as soon as
            // their source stops reporting them.
            mDNSAliveData.Clear();

            manikins.Clear();
            // Starts as the plain virtual name and is replaced below if this computer's own server
            // reports a virtual manikin.
            String virtualItem = mVirtualName;
            String linkboxSimManItem = mLinkboxSimManName;
            String linkboxSimBabyItem = mLinkboxSimBabyName;

            // Compared with each alive sender to detect the server running on this computer.
            String localManikin = HostNameInfo.GetLocalNameGiven();
            mLocalManikinReplied = false;

            AliveData aliveData = new AliveData();
            // Read from the AliveData assembly, so the comparison uses the version of the library
            // this client was built with.
            myAlivedataVersion = System.Reflection.Assembly.GetAssembly(aliveData.GetType()).GetName().Version.ToString();

            // Only entries received within the last 5000 ms.
            List<AliveData> aliveDataList = mClientFacade.GetServerAliveDataNoOlderThan(mServerAliveObsolescence);


            manikinInfoMap.Clear();

            // adding manikins answering through the availability server. The one running on this
            // computer is kept under its name (GetManikinInfo maps "localhost" to it); a virtual one
            // is the virtual entry below, named with its type.
            foreach (AliveData alive in aliveDataList)
            {
                // A sender's list text is its name unless it is this computer's own virtual
                // manikin.
                String item = alive.mSender;

                if (alive.mSender == localManikin)
                {
                    mLocalManikinReplied = true;
                    if (alive.IsVirtualManikin)
                    {
                        // Example: a virtual manikin on this computer whose type shows as "T"
                        // becomes "Virtual manikin [T]". virtualItem takes that text, so the entry
                        // is added by the virtual step after the loops instead of here.
                        virtualItem = item = mVirtualName + " [" + getManikinTypeName(alive) + "]";
                    }
                }

                // Info is keyed by sender name, not list text, which is why GetManikinInfo maps
                // "localhost" back to the local name.
                AddManikinInfo(alive.mSender, alive);
                manikinAliveData[item] = alive;

                if (item != virtualItem)
                {
                    manikins.Add(item);
                    ToolTips.Add(alive.mIP);
                }
            }

            if (loginManager.usemDNSDiscovery)
            {
                // Retried each tick so discovery can start after the service becomes available.
                ConnectToBonjour();

                // adding manikins found by bonjour
                if (m_mDNSService != null)
                {
                    Dictionary<String, MDNSServiceItem>
                         serviceList = m_mDNSService.ServiceList;

                    foreach (KeyValuePair<String, MDNSServiceItem> pair in serviceList)
                    {
                        // Info and mDNSAliveData use the bare host name. The list text built below
                        // adds type, ids and version messages.
                        String item = pair.Value.HostNameWithoutDomain;

                        AddManikinInfo(item, pair.Value);

                        mDNSAliveData[item] = pair.Value;

                        // SimPads should have tags "cid", "manikin", "pmid", "ifver" associated
                        List<string> txtentries = pair.Value.TxtArray;
                        // "." marks a missing tag. Records with an empty value are ignored, and a
                        // record without '=' throws when its value is read.
                        String cid= ".";
                        String manikinType = ".";
                        String pmid= ".";
                        String ifver       = VS2LinkBoxProtocolVersion_IfNoneSpecified;

                        foreach (string te in txtentries)
                        {
                            String[] te2 = te.Split('=');
                            if (te2[0].ToLower().CompareTo("cid")     == 0 && 0 < te2[1].Length) { cid = te2[1]; }
                            if (te2[0].ToLower().CompareTo("pmid")    == 0 && 0 < te2[1].Length) { pmid   = te2[1];  }
                            if (te2[0].ToLower().CompareTo("manikin") == 0 && 0 < te2[1].Length) { manikinType = te2[1]; }
                            if (te2[0].ToLower().CompareTo("ifver")   == 0 && 0 < te2[1].Length) { ifver  = te2[1]; }
                        }
                        
                        // Adds " [type name]" for the numeric "manikin" tag; an unlisted number
                        // shows "Unknown Manikin". Example: host "pad1" with cid "A" and pmid "B"
                        // becomes "pad1 [type] (A) (B)".
                        if (manikinType.CompareTo(".") != 0) 
                        { 
                            item = item + " [";

                            switch ((SimPadManikinType)int.Parse(manikinType)) 
                            {
                                case SimPadManikinType.ALS_SIM:      item = item + CultureConverter.translate("ALS Simulator");   break;
                                case SimPadManikinType.MCK_BASIC:    item = item + CultureConverter.translate("MegaCode Kelly Basic");            break;
                                case SimPadManikinType.SOUNDS_TRAINER: item = item + CultureConverter.translate("Sounds Trainer"); break;
                                case SimPadManikinType.MCK_ADULT_MALE: item = item + CultureConverter.translate("MegaCode Kelly Adv."); break;
                                case SimPadManikinType.MCK_ADULT_FEMALE: item = item + CultureConverter.translate("Nursing Anne"); break;
                                case SimPadManikinType.MCK_CHILD: item = item + CultureConverter.translate("MegaCode Kid"); break;
                                case SimPadManikinType.BP_TRAINER: item = item + CultureConverter.translate("BP Trainer"); break;
                                case SimPadManikinType.MCK_INFANT: item = item + CultureConverter.translate("Nursing Baby"); break;
                                case SimPadManikinType.ECG_TRAINER: item = item + CultureConverter.translate("ECG Trainer"); break;
                                case SimPadManikinType.RA_SIM:       item = item + CultureConverter.translate("RA Simulator"); break;
                                case SimPadManikinType.SIM_JUNIOR:      item = item + CultureConverter.translate("SimJunior"); break;
                                case SimPadManikinType.SIM_MOM: item = item + CultureConverter.translate("SimMom"); break;
                                case SimPadManikinType.SIM_NEW_B:
                                case SimPadManikinType.SIM_NEW_B_ADV:
                                    item = item + CultureConverter.translate("SimNewB"); break;
                                default:
                                    item = item + CultureConverter.translate("Unknown Manikin"); 
                                    break;
                            }
                            item = item + "]";
                        }

                        if (cid.CompareTo(".") != 0) 
                        { 
                            item = item + " (" + cid + ")"; 
                        }
                        if (pmid.CompareTo(".") != 0)
                        {
                            item = item + " (" + pmid + ")";
                        }


                        // mDNS services send no alive data, so a synthetic entry carries sender
                        // and version for the checks keyed by list text.
                        AliveData simAliveData = new AliveData();

                        simAliveData.mSender = pair.Value.HostNameWithoutDomain;

                        simAliveData.IsVirtualManikin = false;
                        string myId = ClientInfo.GetOwnId();
                        // A pmid that is set and differs from this client's own id gets the
                        // too-old revision, so the row is greyed and cannot be confirmed.
                        // Otherwise it gets this client's own version and passes.
                        if (pmid.CompareTo(".") != 0  && myId != pmid)
                        {
                            simAliveData.mRev = VS2LinkBoxProtocolVersion_IfNoneSpecified;
                        }
                        else
                        {
                            simAliveData.mRev = myAlivedataVersion;
                        }

                        string serverVersion = ifver;
                        string clientVersion = VS2LinkBoxProtocolVersion;

                        // Check if bouth sides know this sub-releases formatting
                        VersionDifference diff = CheckServerVersion(clientVersion, serverVersion, out bool? serverOldest);

                        // Names the side that should be upgraded. client_type_key may be null,
                        // which string.Format renders as empty.
                        string serverName = (serverOldest.GetValueOrDefault()) ? SimPadLinkBox : client_type_key;

                        string message = "";
                        // old simpad of incompatible version of client
                        if (diff == VersionDifference.Major)
                        {
                            // A major mismatch also forces the too-old revision, blocking the
                            // connection.
                            message = string.Format(CultureConverter.translate("Upgrade the {0} to connect."), serverName);
                            simAliveData.mRev = VS2LinkBoxProtocolVersion_IfNoneSpecified;
                        }
                        else if (diff == VersionDifference.Minor)
                        {
                            // A minor mismatch only adds a hint; the entry stays selectable.
                            message = string.Format(CultureConverter.translate("Consider upgrading the {0} to get all features."), serverName);
                        }

                        // Adding simpad warning.
                        if (!string.IsNullOrEmpty(message))
                        {
                            // The message follows after ". ", and the whole text becomes the list
                            // item and the key.
                            if (!string.IsNullOrEmpty(item))
                            {
                                item += ". ";
                            }
                            item += message;
                        }

                        // Keyed by the final decorated text, which is what DrawItem and
                        // UpdateOKButtonState read back from the list.
                        manikinAliveData[item] = simAliveData;

                        manikins.Add(item);
                        
                        // The first address becomes mIP and later ones are appended with "; " for
                        // the tooltip. With no addresses, mIP stays unset and the tooltip says so.
                        String shortAddress = "";
                        
                        foreach (MDNSServiceItemLocation ip in pair.Value.Addresses)
                        {
                            if (shortAddress.Length == 0)
                            {
                                shortAddress = ip.ToString();
                                simAliveData.mIP = ip.ToString();
                            }
                            else
                            {
                                shortAddress = shortAddress + "; " + ip.ToString();
                            }
                        
                        }
                        if (shortAddress.Length == 0) shortAddress = "Address not resolved";
                        ToolTips.Add(shortAddress);
                    }
                }
            }

            // A virtual manikin already running on this computer is shown even when starting one
            // is not allowed.
            if (AllowStartingVirtualManikin || virtualItem != mVirtualName)
            {
                manikins.Add(virtualItem);
            }

            // Registers the virtual and both link box texts with null values, so lookups by their
            // list text find a key and skip version checks. This is skipped when the local virtual
            // manikin already has real data under virtualItem.
            if (!manikinAliveData.ContainsKey(virtualItem))
            {
                manikinAliveData[virtualItem] = null;
                manikinAliveData[linkboxSimManItem] = null;
                manikinAliveData[linkboxSimBabyItem] = null;
            }

            // This tooltip belongs to the virtual entry added just above.
            if (mLocalManikinReplied)
            {
                ToolTips.Add(CultureConverter.translate("Virtual manikin running on local computer"));
            }
            else
            {
                ToolTips.Add(CultureConverter.translate("Virtual manikin will be started on local computer"));
            }

            try
            {
                // Adds one entry per scanned link box manikin of a known type.
                foreach (string type in linkBoxScanner.GetManikinList())
                {
                    if (type == "SIMMAN")
                    {
                        manikins.Add(linkboxSimManItem);
                        ToolTips.Add(mLinkboxSimManNameTooltip);
                    }
                    else if (type == "SIMBABY")
                    {
                        manikins.Add(linkboxSimBabyItem);
                        ToolTips.Add(mLinkboxSimBabyNameTooltip);
                    }
                    else
                    {
                        // silently ignore, might be newer manikin types
                    }
                }
            }
            catch
            {
                // Might get an exception if linkbox asks for Sim3G data
                // while this is updating the infoMap.
            }

            
            // update manikin listbox if nescessary

            bool diffList = false;
            // A different item count forces a rebuild.
            if (manikins.Count != manikinListBox.Items.Count)
            {
                diffList = true;
            }
            else
            {
                // Otherwise each new item is searched by text in the current list, and its tooltip
                // compared with the one at the found position. A pure reorder, e.g. ["A","B"]
                // becoming ["B","A"] with the same tooltips, finds every match and leaves the list
                // untouched.
                for (int i = 0; i < manikins.Count; i++)
                {
                    string manikin = manikins[i];
                    bool match = false;

                    for (int j = 0; j < manikinListBox.Items.Count; j++)
                    {
                        string item = manikinListBox.Items[j].ToString();
                        if (manikin.Equals(item))
                        {
                            match = (ToolTips[i] == mManikinToolTips[j]);
                            break;
                        }
                    }
                    if (match == false)
                    {
                        diffList = true;
                        break;
                    }
                }
            }

            if (diffList)
            {
                // BeginUpdate and EndUpdate avoid repainting for each added item.
                manikinListBox.BeginUpdate();
                manikinListBox.Items.Clear();
                mManikinToolTips.Clear();
                int index = 0;

                foreach (string manikin in manikins)
                {
                    manikinListBox.Items.Add(manikin);
                    mManikinToolTips.Add(ToolTips[index++]);
                    // Substring match, so a stored bare name selects its decorated entry. An empty
                    // mSelectedManikin matches every item, leaving the last one selected unless
                    // the steps below pick another. Selection is only changed while the list has
                    // focus, so typing a manual address is not disturbed.
                    if (manikin.ToString().Contains(mSelectedManikin) && manikinListBox.Focused)
                    {
                        manikinListBox.SelectedItem = manikin;
                    }
                }

                // try to select earlier selected manikin (if applicable)
                int item = manikinListBox.Items.IndexOf(selectedItem);
                // Restores the earlier choice by exact text, again only when the list is focused.
                if (item >= 0 && manikinListBox.Focused)
                {
                    manikinListBox.SelectedIndex = item;
                }

                // With a single entry and nothing selected, that entry is chosen.
                if (manikinListBox.SelectedIndex == -1 && manikinListBox.Items.Count == 1 && manikinListBox.Focused)
                {
                    manikinListBox.SelectedIndex = 0;
                }
                manikinListBox.EndUpdate();
            }
            else
            {
                // continue as this might be used for updating the advanced GUI
                if (!mAdvancedModeFlag)
                {
                    // In compact mode an unchanged list ends the tick here, which also skips the
                    // last-connection check at the end.
                    return;
                }
            }

            // Refreshes the advanced lists every fifth pass: after a reset to 2000, passes
            // subtract 500 down to 0, and the next pass at 0 refreshes again, about 2.5 s apart.
            if (mAdvancedModeFlag && mUpdateAdvancedListTime <= 0)
            {
                UpdateSourceNetworks(selectedItem);
                UpdateManikinConnectionList();
                mUpdateAdvancedListTime = 2 * 1000;
            }
            else
            {
                mUpdateAdvancedListTime -= mUpdateAvailableManikinsTimer.Interval;
            }

            // Re-evaluated each pass because selection and version data may have changed.
            UpdateOKButtonState();


            // The following part speeds up selection when re-opening dialog
            foreach (KeyValuePair<string, AliveData> pair in manikinAliveData)
            {
                // Placeholder entries with null data are skipped. Matching is by sender name,
                // which equals the bare host name for mDNS entries.
                if (pair.Value != null && pair.Value.mSender == mLastConnection)
                {
                    int j;
                    // FindString matches the start of item text, ignoring case, so a decorated
                    // mDNS row is found by its host name. A name not in the list stops the search.
                    j = manikinListBox.FindString(mLastConnection);
                    if (j == -1)
                    {
                        break;
                    }

                    // A server whose major version is below this client's is not auto-connected.
                    Version myVersion = new Version(myAlivedataVersion);
                    Version serverVersion = new Version(pair.Value.mRev);

                    if (myVersion.Major > serverVersion.Major)
                    {
                        break;
                    }

                    // Selects the entry and runs the same path as OK. storeChoices can still reset
                    // DialogResult to None on a licence failure.
                    manikinListBox.SetSelected(j, true);
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    OKButton_Click(null, null);
                    Close();
                    break;
                }
            }
        }

        /// <summary>
        /// With mQuitOnCancel set, cancelling the warning keeps the dialog open.
        /// RemoveServerAliveJobs runs in every path, including that one.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult r = DialogResult.Cancel;
            
            if (mQuitOnCancel)
            {
                r = MessageBox.Show(CultureConverter.translate("ThisWillQuitAppAreYouSure"), 
                                    CultureConverter.translate("Quit"), 
                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

                if (r == DialogResult.OK)
                {
                    this.DialogResult = DialogResult.Cancel;
                    OKButton.Enabled = false;
                    Close();
                }
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
                OKButton.Enabled = false;
                Close();
            }

            ClientFacade.sGet().RemoveServerAliveJobs();
        }

        /// <summary>
        /// Called by the button, by double-click and by the last-connection auto-select.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            // Disabled first, so a long storeChoices (for example while starting a local manikin)
            // cannot be re-entered by another click.
            OKButton.Enabled = false;

            // A list selection takes precedence over the manual address.
            if (manikinListBox.SelectedItem != null)
            {
                linkBoxScanner.StopScanning();
                storeChoices();
            }
            else
            {
                useManualConnection();
            }

            // The button's DialogResult OK has already been applied to the form when its Click
            // runs, so None here means storeChoices rejected the choice. The scanner, stopped
            // above, is then restarted.
            if (this.DialogResult == DialogResult.None)
            {
                // This will start new search for new manikins
                this.linkBoxScanner.Scan();
            }
            else
            {
                // When a result stands, alive polling jobs are removed before the dialog closes.
                ClientFacade.sGet().RemoveServerAliveJobs();
            }
        }

        /// <summary>
        /// Uses the typed text as the manikin name and builds a binary net.tcp URI on port 15021
        /// from the first IPv4 address it resolves to.
        /// </summary>
        private void useManualConnection()
        {
            mSelectedEncoding = FormatterType.BINARY;
            mSelectedManikin = manualAddress.Text;
            mSelectedDataTarget = null;
            mSelectedManikinType = null;

            // we need an IP address here
            // use DNS check that!
            try
            {

                // Accepts a host name or an address literal. A failure is reported, and
                // mSelectedMainTarget keeps whatever value it had before.
                IPAddress[] addrs = Dns.GetHostAddresses(manualAddress.Text);

                foreach (IPAddress address in addrs)
                {

                    // IPv6 results are skipped; without any IPv4 result, the target is not set
                    // here.
                    if (address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        mSelectedMainTarget = "net.tcp://" + address.ToString() + ":15021/SapsServices/ManikinService/Binary";
                        break;
                    }
                }
            }
            catch (Exception ec)
            {
                ClientWarningManager.@get().reportException(ec, "SelectManikinForm.UseManualConnection - Can't find host");
            }
        }

        private void manikinListBox_SelectedValueChanged(object sender, EventArgs e)
        {
            string item = getSelectedManikinFromList();

            // Stores the bare name, without type, ids or messages.
            mSelectedManikin = item;

            // If invalid manikin selected
            UpdateOKButtonState();

            // updating advanced ip and port
            UpdateSourceNetworks(mSelectedManikin);
            // In compact mode both refresh calls return without changes to the advanced controls.
            UpdateManikinConnectionList();
        }

        private void UpdateOKButtonState()
        {
            // OK is enabled for a list selection, or for typed text while the address box has
            // focus. The placeholder text never counts because the box is not focused while it
            // shows.
            if ((manikinListBox.SelectedItem != null) || 
                ((manualAddress.TextLength > 0) && (manualAddress.Focused)))
            {
                OKButton.Enabled = true;
            }
            else
            {
                OKButton.Enabled = false;
            }

            // Any failure in this block (a missing key, null data, or an unparsable mRev) leaves
            // the state set above.
            try
            {
                if (manikinListBox.SelectedItem != null)
                {
                    string item = manikinListBox.SelectedItem.ToString();
                    AliveData aData = manikinAliveData[item];

                    if (aData != null)
                    {
                        Version myVersion     = new Version(myAlivedataVersion);
                        Version serverVersion = new Version(aData.mRev);

                        if (myVersion.Major > serverVersion.Major)
                        {
                            OKButton.Enabled = false;
                        } 
                    }
                }
            }
            catch
            {
                // Don't crash on faulty server data.
            }
        }


        private void SkipCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (SkipCheckBox.Checked == true)
            {
                mSkipManikinConnection = true;
            }
            else
            {
                mSkipManikinConnection = false;
            }
        }

        /// <summary>
        /// Connects on double-click unless nothing is selected or the entry's major version is
        /// older.
        /// </summary>
        private void manikinListBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (manikinListBox.SelectedItem == null)
            {
                return;
            }

            // Null data (virtual and link box entries) throws at aData.mRev inside this try, so
            // those entries go on to connect.
            try
            {
                string item = manikinListBox.SelectedItem.ToString();
                AliveData aData = manikinAliveData[item];

                Version myVersion = new Version(myAlivedataVersion);
                Version serverVersion = new Version(aData.mRev);

                if (myVersion.Major > serverVersion.Major)
                {
                    return;
                }
            }
            catch
            {
                // Can't do anything if the server just publishes badly formatted data
            }
            
            // On a modal form, setting DialogResult closes it after this handler returns, unless
            // storeChoices resets it to None.
            DialogResult = DialogResult.OK;
            OKButton_Click(sender, e);
        }

        private void manikinListBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter goes through the OK button, so storeChoices is run here too. The click does
            // nothing when the OK button is off, e.g. after the form's AcceptButton took the key.
            if (e.KeyCode == Keys.Enter)// either a return or newline
            {
                OKButton.PerformClick();
            }
        }

        private void sourceNetworkDropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateManikinConnectionList();
        }

        private void UpdateManikinConnectionList()
        {
            // See if the advanced mode is set. The data will be loaded and updated first when
            // the advanced button is pushed or if manikin is selected / and list update.
            if ((mAdvancedModeFlag == false) ||
                ((!this.Visible && !mIsStartingManikin)))
            {
                return;
            }

            // Valid indexes run from 0 to Count, where Count is the "All available" item.
            if ((sourceNetworkDropdown.SelectedIndex > mNetworkInterfaces.Count) ||
                (sourceNetworkDropdown.SelectedIndex < 0))
            {
                return;
            }

            // This should be the "All" selected, not an actual network
            IPAddress sourceAddress = IPAddress.Any;

            // For a real interface, the first non-IPv6 unicast address is the source. The first
            // address of any family is kept if none qualifies.
            if (sourceNetworkDropdown.SelectedIndex < mNetworkInterfaces.Count)
            {
                NetworkInterface networkInterface = mNetworkInterfaces[sourceNetworkDropdown.SelectedIndex];

                // An interface without unicast addresses leaves the list as it is.
                if (networkInterface.GetIPProperties().UnicastAddresses.Count == 0)
                {
                    return;
                }

                UnicastIPAddressInformation addr = networkInterface.GetIPProperties().UnicastAddresses[0];

                // Locating first IPv4 address
                UnicastIPAddressInformationCollection addrList = networkInterface.GetIPProperties().UnicastAddresses;
                foreach (UnicastIPAddressInformation item in addrList)
                {
                    if (item.Address.AddressFamily != AddressFamily.InterNetworkV6)
                    {
                        addr = item;
                        break;
                    }
                }

                sourceAddress = addr.Address;
            }

            // updating connections for seleced manikin
            string selectedManikin = getSelectedManikinFromList();
            // ClientFacade computes and keeps the entries for this manikin and source. The
            // connection handler later reads URIs by the same index.
            List<string> entries = ClientFacade.sGet().updateManikinConnectionList(selectedManikin, sourceAddress);



            // only update the GUI if it's not the same networks as before,
            // this is ugly, but the GUI looked horrible when the control was
            // updated every two seconds
            bool sameInterfaces = false;
            // A count change rebuilds the list and reselects the previous entry by text, or clears
            // the selection if it no longer exists.
            if (entries.Count != manikinConnectionListbox.Items.Count)
            {
                string selectedItem = manikinConnectionListbox.Text;
                manikinConnectionListbox.Items.Clear();

                // add connections to list
                foreach (string item in entries)
                {
                    manikinConnectionListbox.Items.Add(item);
                }

                // try to select earlier selected connection (if applicable)
                manikinConnectionListbox.SelectedIndex = manikinConnectionListbox.Items.IndexOf(selectedItem);

                return;
            }
            else
            {
                // With equal counts, items are compared by position. sameInterfaces is set true on
                // the first mismatch, and every item is then overwritten in place without
                // clearing.
                int index = 0;
                foreach (string item in manikinConnectionListbox.Items)
                {
                    if (entries[index] != item)
                    {
                        sameInterfaces = true;
                        break;
                    }
                    index++;
                }

                if (sameInterfaces)
                {
                    index = 0;
                    for (; index < manikinConnectionListbox.Items.Count; index++)
                    {
                        manikinConnectionListbox.Items[index] = entries[index];
                    }
                }
            }

        }

        /// <summary>
        /// Rebuilds the source network dropdown from ClientFacade's local networks, labelling each
        /// as LAN or WLAN.
        /// </summary>
        private void UpdateSourceNetworks(string aHostManikin)
        {
            int oldItem = sourceNetworkDropdown.SelectedIndex;

            mNetworkInterfaces = ClientFacade.sGet().getAvailableLocalNetworks();

            // update GUI if networks have changed
            ComboBox newCombobox = new ComboBox();
            // Labels are built in a separate ComboBox first, so the visible dropdown is only
            // touched when needed.
            newCombobox.Items.Clear();
            foreach (NetworkInterface interf in mNetworkInterfaces)
            {
                String itemStr = "";

                // locate possible wireless networks
                double strength = 0;

                double intfSpeed = Convert.ToDouble(interf.Speed);

                // An interface counts as wireless by its type or by either of two fixed link
                // speeds. Only then is a signal strength asked for.
                if (interf.NetworkInterfaceType.Equals(NetworkInterfaceType.Wireless80211)
                    || intfSpeed == 54000000
                    || intfSpeed == 11000000)
                {
                    strength = ClientFacade.sGet().getWanStrength(interf.Description);
                }

                // create a nicely formatted network to add
                if (strength == 0)
                {
                    // A strength of 0, including for every non-wireless interface, gives a LAN
                    // label.
                    itemStr = "[LAN ] " + interf.Name;
                }
                else
                {
                    itemStr = "[WLAN] " + interf.Name + " (" + ClientFacade.sGet().getSignalStrengthDescription(strength) + ")";
                }
                newCombobox.Items.Add(itemStr);
            }
            // The extra last item maps to IPAddress.Any in UpdateManikinConnectionList and
            // storeChoices.
            newCombobox.Items.Add(CultureConverter.translate("All available"));
            // Only a change in item count repaints. Label changes such as a new signal strength
            // with the same count are not shown.
            if (newCombobox.Items.Count != sourceNetworkDropdown.Items.Count)
            {
                sourceNetworkDropdown.Items.Clear();
                foreach (object item in newCombobox.Items)
                {
                    sourceNetworkDropdown.Items.Add(item);
                }

                // Clearing the items resets the selection to -1, so the first network is chosen.
                if (sourceNetworkDropdown.SelectedIndex == -1)
                {
                    sourceNetworkDropdown.SelectedIndex = 0; 
                }

                // When local selection is not allowed, "All available", the last item, is forced.
                if (!mAllowLocalNetworkSelection)
                {
                    try
                    {
                        sourceNetworkDropdown.SelectedIndex = sourceNetworkDropdown.Items.Count - 1;
                    }
                    catch (Exception ec)
                    {
                        ClientWarningManager.@get().reportException(ec, "SelectManikinForm.UpdateSourceNetworks");                            
                    }
                }
            }
        }

        /// <summary>
        /// Fills the address boxes from the chosen connection entry.
        /// </summary>
        private void manikinConnectionListbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writing the boxes raises TextChanged, which would otherwise clear the very selection
            // being applied.
            mIgnoreSettingUpdatesFlag = true;
            try
            {

                // No selection gives index -1, and nothing is filled.
                string item = manikinConnectionListbox.Text;
                int index = manikinConnectionListbox.Items.IndexOf(item);

                // Not enought connection data to be able to move on
                if (index < 0)
                {
                    return;
                }

                // updating manual fields
                String target;
                String targetDataTarget;

                // The index refers to the entries ClientFacade built in its latest
                // updateManikinConnectionList call.
                target = ClientFacade.sGet().getConnectionUri(index);
                targetDataTarget = ClientFacade.sGet().getConnectionDataUri(index) ;

                manikinAddressTextBox.Text = target;
                manikinDataAddressTextBox.Text = targetDataTarget;
            }
            catch (Exception ec)
            {
                ClientWarningManager.@get().reportException(ec, "SelectManikinForm.manikinConnectionListbox_SelectedIndexChanged");
            }

            mIgnoreSettingUpdatesFlag = false;

            UpdateOKButtonState();
        }

        /// <summary>
        /// Toggles between the compact and expanded layouts and refreshes everything that depends
        /// on the mode.
        /// </summary>
        private void advancedButton_Click(object sender, EventArgs e)
        {
            mAdvancedModeFlag = !mAdvancedModeFlag;

            if (mAdvancedModeFlag)
            {
                String a = advancedButton.Text;
                // Replaces the last two characters of the button text with "<<" or ">>", so the
                // text must have at least two characters.
                a = a.Substring(0, a.Length - 2) + "<<";

                advancedButton.Text = a;
                // Expanded height is 598; compact height is 285.
                Height = 600 - 2;
            }
            else
            {
                String a = advancedButton.Text;
                a = a.Substring(0, a.Length - 2) + ">>";

                advancedButton.Text = a;
                Height = 285;
            }

            // The advanced controls are usable only while expanded.
            sourceNetworkDropdown.Enabled = mAdvancedModeFlag;
            manikinConnectionListbox.Enabled = mAdvancedModeFlag;
            manikinAddressTextBox.Enabled = mAdvancedModeFlag;
            manikinDataAddressTextBox.Enabled = mAdvancedModeFlag;
            AdvancedConnectButton.Enabled = mAdvancedModeFlag;

            // forcing update of infore
            updateAvailableManikins(null, null);

            // updating combo boxes
            UpdateSourceNetworks(mSelectedManikin);
            // Ends by choosing "All available" as the default source network.
            UpdateManikinConnectionList();

            UpdateOKButtonState();

            // Make sure the default is just about network
            sourceNetworkDropdown.SelectedIndex = sourceNetworkDropdown.Items.Count - 1;
        }

        /// <summary>
        /// Public; compact-mode target selection for a bare manikin name, also called from
        /// storeChoices.
        /// </summary>
        public void selectBestChoices (string hostManikin)
        {
            // Refreshes ClientFacade's connection data first (only in advanced mode while visible
            // or starting).
            UpdateManikinConnectionList();

            mSelectedManikin = hostManikin;
            // A local or virtual choice is addressed by this computer's host name.
            if (mSelectedManikin == "localhost" || mSelectedManikin == mVirtualName)
            {
                mSelectedManikin = Dns.GetHostName();
            }

            mSelectedEncoding = FormatterType.BINARY;

            // The mDNS lookup uses the name as passed in, which matches the bare host-name keys.
            if (mDNSAliveData.ContainsKey(hostManikin))
            {
                MDNSServiceItem s = mDNSAliveData[hostManikin];
                List<MDNSServiceItemLocation> a = s.Addresses;
                // The first address forms the binary net.tcp URI on port 15021, and polling is
                // switched on in loginManager. A service without addresses clears name and
                // targets.
                if (a.Count >= 1)
                {
                    mSelectedEncoding = FormatterType.BINARY;
                    mSelectedManikin = hostManikin;

                    mSelectedDataTarget = null; // not yet tested.
                    mSelectedMainTarget = "net.tcp://" + a[0].ToString() + ":15021/SapsServices/ManikinService/Binary";
                    loginManager.usePolling = true;
                }
                else
                {
                    mSelectedEncoding = FormatterType.BINARY;
                    mSelectedManikin = null;
                    mSelectedDataTarget = null;
                    mSelectedMainTarget = null;

                }
            }
            else
            {
                try
                {
                    // Otherwise ClientFacade picks the best connection over any local address.
                    int bestConnectId = ClientFacade.sGet().getBestTarget(mSelectedManikin, IPAddress.Any);

                    // locating manikin data target
                    string protocol = ConfigurationManager.AppSettings["asynchronousUpdateProtocol"];
                    // The data target follows the protocol named in the
                    // "asynchronousUpdateProtocol" app setting.
                    mSelectedDataTarget = ClientFacade.sGet().getConnectionDataUri(protocol);

                    // With no connection entries, the main target is empty.
                    if (ClientFacade.sGet().getNumConnectionEntries() > 0)
                    {
                        mSelectedMainTarget = ClientFacade.sGet().getConnectionUri(bestConnectId);
                    }
                    else
                    {
                        mSelectedMainTarget = "";
                    }
                }
                catch (Exception ec)
                {
                    // On any failure the manikin name itself becomes the main target and the data
                    // target is empty.
                    ClientWarningManager.@get().reportTrace("SelectManikinForm::selectBestChoices: " + ec.ToString());
                    mSelectedMainTarget = mSelectedManikin;
                    mSelectedDataTarget = "";
                }
            }

            // store the interface to use
            IPAddress localIP = IPAddress.Any;
            // The first IPv4 address of the chosen interface becomes the local address; otherwise
            // IPAddress.Any.
            if (mSelectedNetworkInterface != null)
            {
                UnicastIPAddressInformationCollection addrs = mSelectedNetworkInterface.GetIPProperties().UnicastAddresses;
                if (addrs != null)
                {
                    foreach (UnicastIPAddressInformation addr in addrs)
                    {
                        if (addr.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            localIP = addr.Address;
                            break;
                        }
                    }
                }
            }

            // When local network selection is not allowed, IPAddress.Any is always used.
            if (mAllowLocalNetworkSelection)
            {
                ClientFacade.sGet().SetLocalAddress(localIP);
            }
            else
            {
                ClientFacade.sGet().SetLocalAddress(IPAddress.Any);
            }
        }

        /// <summary>
        /// Returns the hosts of all connection URIs for a sender, joined by "; ".
        /// </summary>
        private string getIPAddresses(AliveData aData)
        {
            try
            {
                // This also replaces ClientFacade's current connection entries, which the advanced
                // list reads by index.
                ClientFacade.sGet().updateManikinConnectionList(aData.mSender, IPAddress.Any);
                int entries = ClientFacade.sGet().getNumConnectionEntries();
                   
                string connections = "";
                for (int i = 0; i < entries; i++)
                {
                    Uri uri = new Uri(ClientFacade.sGet().getConnectionUri(i));
                    connections += uri.Host;
                    if (i < entries - 1)
                    {
                        connections += "; ";
                    }
                }
                return connections;
            }
            catch (Exception ec)
            {
                ClientWarningManager.@get().reportTrace("SelectManikinForm::getIPAddresses: " + ec.ToString());
            }
            // Any failure falls back to the address from alive data.
            return aData.mIP;
        }

        /// <summary>
        /// Writes SimulatorName under the per-client-type key, creating the key if needed.
        /// </summary>
        private void storeConnectionInRegistry(string aSimulatorName)
        {
            try
            {
                RegistryKey rkCU = Registry.CurrentUser;

                // Any exception is swallowed. For client types without a key the path is null,
                // CreateSubKey throws, and nothing is stored.
                RegistryKey rk = rkCU.CreateSubKey(mRegistryConnectionKey);
                rk.SetValue("SimulatorName", aSimulatorName, RegistryValueKind.String);

                rk.Close();
                rkCU.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Turns the current list selection into the public result fields. A cancelled virtual type
        /// dialog or a failed licence check sets DialogResult back to None, which keeps the dialog
        /// open.
        /// </summary>
        private void storeChoices()
        {
            // The bare name, e.g. "pad1 [type] (A)" becomes "pad1".
            mSelectedManikin = getSelectedManikinFromList();

            mSelectedManikinType = null;
            bool licensingAlreadySorted = false;

            // Link box entries start the local manikin process in the matching mode and are then
            // addressed as "localhost".
            if (mSelectedManikin.StartsWith(mLinkboxSimBabyName))
            {
                startLinkBoxManikin(ManikinNameEnum.SimBaby);
                mSelectedManikin = "localhost";
            }
            else if (mSelectedManikin.StartsWith(mLinkboxSimManName))
            {
                startLinkBoxManikin(ManikinNameEnum.SimMan);
                mSelectedManikin = "localhost";
            }
            else if (mSelectedManikin.StartsWith(mVirtualName))
            {
                // The type dialog appears only when no local manikin has answered.
                if (mLocalManikinReplied == false)
                {
                    // The type dialog is offered only when no local manikin has answered, with
                    // each of three types enabled by its own licence check.
                    var selectedVirtualManikinType = virtualManikinType;

                    // Each check uses a plain, non-virtual, non-link-box ManikinInfo of one type;
                    // the message is discarded.
                    var simMan3GAllowed = loginManager.IsLicensed(new ManikinInfo() { ManikinType = ManikinNameEnum.SimMan3G, IsConnectedDirectlyToSimPadLinkBox = false, IsVirtualManikin = false }, out string message);
                    var simManEssentialAllowed = loginManager.IsLicensed(new ManikinInfo() { ManikinType = ManikinNameEnum.SimManEssential, IsConnectedDirectlyToSimPadLinkBox = false, IsVirtualManikin = false }, out message);
                    var simManEssentialBleedingAllowed = loginManager.IsLicensed(new ManikinInfo() { ManikinType = ManikinNameEnum.SimManEssentialBleeding, IsConnectedDirectlyToSimPadLinkBox = false, IsVirtualManikin = false }, out message);

                    LoginManagers.SelectVirtualManikinTypeDialog selectVirtualManikinTypeDialog
                        = new LoginManagers.SelectVirtualManikinTypeDialog(selectedVirtualManikinType, simMan3GAllowed, simManEssentialAllowed, simManEssentialBleedingAllowed);
                    // OK starts a virtual manikin of the chosen type. That counts as the licence
                    // check because the dialog was given the three licence results.
                    if (selectVirtualManikinTypeDialog.ShowDialog() == DialogResult.OK)
                    {
                        virtualManikinType = selectVirtualManikinTypeDialog.getSelectedVirtualManikinType();
                        startVirtualManikin();
                        licensingAlreadySorted = true;
                    }
                    else
                    {
                        // Cancel in the type dialog keeps this dialog open. The virtual name is
                        // still stored as the last connection.
                        DialogResult = DialogResult.None;

                        storeConnectionInRegistry(mSelectedManikin);
                        return;
                    }

                }

                // A virtual manikin already running here is used as is, and its licence is checked
                // below under "localhost".
                mSelectedManikin = "localhost";
            }


            // verifying that we're licensed
            if (!licensingAlreadySorted)
            {
                // The user sees the reason through IsManikinLicensed, and the name is still
                // recorded in the registry.
                if (!IsManikinLicensed(mSelectedManikin, true))
                {
                    DialogResult = DialogResult.None;

                    storeConnectionInRegistry(mSelectedManikin);
                    return;
                }
            }



            // For a freshly started virtual manikin the type is the one chosen. Otherwise it comes
            // from the info map, or null when unknown.
            if (licensingAlreadySorted)
            {
                mSelectedManikinType = virtualManikinType;
            }
            else
            {
                ManikinInfo manikinInfo = GetManikinInfo(mSelectedManikin);

                if (manikinInfo == null)
                {
                    mSelectedManikinType = null;
                }
                else
                {
                    mSelectedManikinType = manikinInfo.ManikinType;
                }
            }

            // advanced gui or not
            if (mAdvancedModeFlag)
            {
                // In advanced mode the address boxes are used exactly as shown, edited or not.
                mSelectedMainTarget = manikinAddressTextBox.Text;
                mSelectedDataTarget = manikinDataAddressTextBox.Text;
                // The main target URI replaces the name, and that URI is what gets stored in the
                // registry.
                mSelectedManikin = mSelectedMainTarget;
                // The "All available" index equals Count and gives a null interface, meaning any
                // local address.
                if (sourceNetworkDropdown.SelectedIndex < mNetworkInterfaces.Count)
                {
                    mSelectedNetworkInterface = mNetworkInterfaces[sourceNetworkDropdown.SelectedIndex];
                }
                else
                {
                    mSelectedNetworkInterface = null;
                }
                mSelectedEncoding = FormatterType.BINARY;
            }
            else
            {
                // Compact mode: targets are chosen automatically, and a local choice turns into
                // this computer's host name.
                selectBestChoices(mSelectedManikin);
            }

            // Falls back to the target when no name is left.
            if (mSelectedManikin == "")
            {
                mSelectedManikin = mSelectedMainTarget;
            }

            // store the interface to use
            IPAddress localIP = IPAddress.Any;
            // Repeats the local-address step that selectBestChoices ends with, so advanced mode
            // sets it too.
            if (mSelectedNetworkInterface != null)
            {
                UnicastIPAddressInformationCollection addrs = mSelectedNetworkInterface.GetIPProperties().UnicastAddresses;
                if (addrs != null)
                {
                    foreach (UnicastIPAddressInformation addr in addrs)
                    {
                        if (addr.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            localIP = addr.Address;
                            break;
                        }
                    }
                }
            }

            // Without local network selection, the address is always IPAddress.Any.
            if (mAllowLocalNetworkSelection)
            {
                ClientFacade.sGet().SetLocalAddress(localIP);
            }
            else
            {
                ClientFacade.sGet().SetLocalAddress(IPAddress.Any);
            }

            // store connection in registry
            storeConnectionInRegistry(mSelectedManikin);
        }

        private void AdvancedConnectButton_Click(object sender, EventArgs e)
        {
            // Set before storeChoices, so its None on a rejected choice takes effect; Close runs
            // either way.
            DialogResult = System.Windows.Forms.DialogResult.OK;

            storeChoices();

            Close();
        }

        /// <summary>
        /// Any edit of an address box clears the connection list selection, showing that the boxes
        /// now hold custom values.
        /// </summary>
        private void AdvancedSetting_Changed(object sender, EventArgs e)
        {
            if (!mIgnoreSettingUpdatesFlag)
            {
                manikinConnectionListbox.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Cuts the list text at the first "(" and then at the first "[", trimming what remains.
        /// Example: "Virtual manikin [T]" gives "Virtual manikin". With nothing selected, Text is
        /// "" and "" is returned.
        /// </summary>
        public string getSelectedManikinFromList()
        {
            string item = manikinListBox.Text;
            // Only a bracket after position 0 cuts, so text starting with "(" or "[" is kept
            // whole.
            if (item.IndexOf("(") > 0)
            {
                item = item.Substring(0, item.IndexOf("(")).Trim();
            }
            if (item.IndexOf("[") > 0)
            {
                item = item.Substring(0, item.IndexOf("[")).Trim();
            }
            return item;
        }

        /// <summary>
        /// Same result handling as AdvancedConnectButton_Click.
        /// </summary>
        private void manikinConnectionListbox_DoubleClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;

            storeChoices();

            Close();
        }

        /// <summary>
        /// Runs once, when the form is first shown.
        /// </summary>
        private void SelectManikinForm_Shown(object sender, EventArgs e)
        {
            BringToFront();
            Activate();

            // Starts a link box scan and shows the current results at once, now that the form is
            // visible.
            linkBoxScanner.Scan();
            linkBoxScanner_ScannedManikinsChanged();

            // starting timer
            requestAvailableManikins(null, null);
            // Alive data is requested directly before the timers start, so the first reply does
            // not wait for the first 2 s tick.
            mRequestAvailableManikinsTimer.Start();
            mUpdateAvailableManikinsTimer.Start();

            // With the list focused, the update loop may auto-select entries.
            manikinListBox.Focus();

            // A synthetic click brings the dialog to the foreground, in addition to BringToFront
            // and Activate.
            BringFocusByMouseClickHack();
        }

        /// <summary>
        /// Moves the cursor to the form's client origin, synthesizes a left click there, and puts
        /// the cursor back. Any exception is ignored.
        /// </summary>
        private void BringFocusByMouseClickHack()
        {
            try
            {
                // mouse click simulation
                //saving mouse pointer
                System.Drawing.Point p = System.Windows.Forms.Cursor.Position;

                // set mouse pointer
                Cursor.Position = PointToScreen(new System.Drawing.Point(0, 0));

                // click for bringing this window to front
                mouse_event(MOUSEEVENT_LeftDown, 0, 0, 0, 0);
                mouse_event(MOUSEEVENT_LeftUp, 0, 0, 0, 0);

                // restoring mouse pointer
                Cursor.Position = p;
            }
            catch
            {
            }
        }
       
        /// <summary>
        /// Opens a documentation page in the viewer whose folder is read from the local machine
        /// registry.
        /// </summary>
        private void HelpButton_Click(Object sender, EventArgs e)
        {
            String pageName = "wlanSetupHelp";
            RegistryKey uninstallKey = Registry.LocalMachine.OpenSubKey(@"Software\Zalrevel Medical\Zalrevel DOcumentation Viewer", false);
            Process p = new Process();
            p.StartInfo.FileName = Path.Combine(uninstallKey.GetValue("Path").ToString(), "DocumentationViewer.exe");
            // The page is passed as "doc=wlanSetupHelp".
            p.StartInfo.Arguments = "doc=" + pageName;

            p.Start();
            // None keeps the dialog open.
            this.DialogResult = DialogResult.None;
        }

        /// <summary>
        /// Starts the local server with a link box manikin mode and waits for it to answer, with
        /// this form hidden.
        /// </summary>
        private void startLinkBoxManikin(ManikinNameEnum type)
        {
            // Scanning stops so the scanner does not run alongside the starting server.
            linkBoxScanner.StopScanning();
                        
            string serverAppDir = FolderManager.@get().getServerAppDirectory();
            string managerServer = Path.Combine(serverAppDir, "ri_app.exe");

            // Without the server executable nothing is started, and storeChoices still goes on
            // with "localhost".
            if (File.Exists(managerServer))
            {
                ConnectingToManikinDialog startingVirtualManikinDialog = new ConnectingToManikinDialog();
                startingVirtualManikinDialog.Message = Properties.Resources.PleaseWaitWhileStartingVirtualManikin;
                startingVirtualManikinDialog.Show();
                // DoEvents lets the progress dialog paint before the blocking work below.
                Application.DoEvents();

                // Keeps requestAvailableManikins and updateAvailableManikins working even though
                // the form is hidden.
                mIsStartingManikin = true;
                this.Hide();

                ProcessStartInfo psi = new ProcessStartInfo(managerServer);
                // A server path containing "debug" (case-sensitive) runs from its parent folder
                // instead.
                psi.WorkingDirectory = serverAppDir;
                // This is the case when developing
                if (serverAppDir.Contains("debug"))
                {
                    psi.WorkingDirectory = Path.GetDirectoryName(serverAppDir);
                }

                // Example: SimBaby gives the argument " manikinmode:SimBaby".
                psi.Arguments += " manikinmode:" + type.ToString();

                Process.Start(psi);

                // If a local manikin had already replied before the start, the wait loop below
                // exits at once.
                int retryCounter = 0;
                // This waits up to 20 × 500 ms, about 10 s, for the local manikin, on the UI
                // thread. DoEvents keeps the progress dialog painted.
                while (!mLocalManikinReplied && retryCounter < 20)
                {
                    requestAvailableManikins(null, null);
                    System.Threading.Thread.Sleep(500);
                    updateAvailableManikins(null, null);
                    retryCounter++;
                    Application.DoEvents();
                }

                // Clears the starting state, then waits another second before closing the progress
                // dialog.
                mIsStartingManikin = false;
                System.Threading.Thread.Sleep(1000);
                startingVirtualManikinDialog.Close();
            }
        }

        /// <summary>
        /// Starts a virtual manikin of virtualManikinType, with the same wait and progress handling
        /// as the link box start.
        /// </summary>
        private void startVirtualManikin()
        {
            string serverAppDir = FolderManager.@get().getServerAppDirectory();
            string managerServer = Path.Combine(serverAppDir, "ri_app.exe");

            if (File.Exists(managerServer))
            {
                ConnectingToManikinDialog startingVirtualManikinDialog = new ConnectingToManikinDialog();
                startingVirtualManikinDialog.Message = Properties.Resources.PleaseWaitWhileStartingVirtualManikin;
                startingVirtualManikinDialog.Show();
                Application.DoEvents();

                // Keeps the timer handlers running while hidden. storeChoices calls this only when
                // no local manikin has answered.
                mIsStartingManikin = true;
                this.Hide();

                ProcessStartInfo psi = new ProcessStartInfo(managerServer);
                psi.WorkingDirectory = serverAppDir;
                // This is the case when developing
                if (serverAppDir.Contains("debug"))
                {
                    psi.WorkingDirectory = Path.GetDirectoryName(serverAppDir);
                }

                // The type is turned into its command-line form by ManikinTypeManager.
                psi.Arguments += " " + ManikinTypeManager.GetVirtualManikinTypeCommandLine(virtualManikinType);

                Process.Start(psi);

                int retryCounter = 0;
                // Waits up to 20 rounds of 500 ms for the local manikin to appear in alive data.
                while (!mLocalManikinReplied && retryCounter < 20)
                {
                    requestAvailableManikins(null, null);
                    System.Threading.Thread.Sleep(500);
                    updateAvailableManikins(null, null);
                    retryCounter++;
                    Application.DoEvents();
                }

                mIsStartingManikin = false;
                System.Threading.Thread.Sleep(1000);
                startingVirtualManikinDialog.Close();
            }
        }

        /// <summary>
        /// Shows the tooltip of the list item under the pointer.
        /// </summary>
        private void manikinListBox_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                ListBox manikinListBoxControl = (ListBox)sender;
                // IndexFromPoint returns a negative value outside items, which hides the tooltip.
                int index = manikinListBoxControl.IndexFromPoint(e.Location);
                if (mManikinToolTips != null)
                {
                    if (index >= 0 && index < mManikinToolTips.Count)
                    {
                        // The tooltip is set only when its text differs from the current one.
                        if (tooltips.GetToolTip(manikinListBoxControl) != mManikinToolTips[index])
                        {
                            tooltips.SetToolTip(manikinListBoxControl, mManikinToolTips[index]);
                        }
                    }
                    else
                    {
                        tooltips.Hide(manikinListBoxControl);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the "ManagerPath" value from an uninstall registry key, or null when the key or
        /// the value is missing.
        /// </summary>
        private static string GetZalrevelConnectionManagerPath()
        {
            RegistryKey uninstallKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Uninstall\Zalrevel Connection Service");
            if (uninstallKey == null)
            {
                return null;
            }
            // A key without a string value is reported as an installer error.
            var managerPath = uninstallKey.GetValue("ManagerPath") as string;
            if (managerPath == null)
            {
                ClientWarningManager.@get().reportError("SelectManikinForm - Error in Zalrevel Connection Service installer registry key");
            }
            return managerPath;
        }

        /// <summary>
        /// Shows a message when the manager is not installed. Start failures are reported instead
        /// of thrown.
        /// </summary>
        private static void StartZalrevelConnectionManager()
        {
            var managerPath = GetZalrevelConnectionManagerPath();
            if (managerPath == null)
            {
                MessageBox.Show(Properties.Resources.ZalrevelConnectionManagerIsNotInstalled);
                return;
            }

            try
            {
                Process.Start(managerPath);
            }
            catch (Exception ex)
            {
                ClientWarningManager.@get().reportException(ex, "SelectManikinForm - Unable to start Zalrevel Connection Manager");
            }
        }

        private void networkTestButton_Click(object sender, EventArgs e)
        {
            StartZalrevelConnectionManager();
        }

        /// <summary>
        /// Raises the form as it loads. Shown does more, including the synthetic click.
        /// </summary>
        private void SelectManikinForm_Load(object sender, EventArgs e)
        {
            BringToFront();
            Focus();
        }

        /// <summary>
        /// Owner-draws each list row, greying rows whose server major version is older than this
        /// client's.
        /// </summary>
        private void manikinListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            Graphics g = e.Graphics;
            try
            {
                // A negative index is passed for an empty list; only real items get drawn.
                if (e.Index >= 0 && e.Index < manikinListBox.Items.Count)
                {
                    string item = manikinListBox.Items[e.Index].ToString();
                    // Entries without a key or with null data are drawn normally.
                    if (manikinAliveData.ContainsKey(item))
                    {
                        AliveData aliveData = manikinAliveData[item];
                        if (aliveData != null)
                        {
                            Version clientVersion = new Version(myAlivedataVersion);
                            Version serverVersion = new Version(aliveData.mRev);

                            // old revision
                            if (clientVersion.Major > serverVersion.Major)
                            {
                                // Silver marks an entry that UpdateOKButtonState and double-click
                                // refuse.
                                g.FillRectangle(new SolidBrush(Color.Silver), e.Bounds);
                            }
                        }
                    }
                    // Text is drawn in the row's own foreground colour at its top-left corner. An
                    // exception earlier in the block, such as an unparsable mRev, skips this step.
                    g.DrawString(item, e.Font, new SolidBrush(e.ForeColor), new PointF(e.Bounds.Left, e.Bounds.Top));
                }
            }
            catch
            {
            }
            // The focus rectangle is drawn even when the row failed to draw.
            e.DrawFocusRectangle();
        }

        private void SelectManikinForm_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// Timers are not stopped here. Their handlers stop them on the next tick once the form is
        /// no longer visible, unless a manikin is starting.
        /// </summary>
        private void SelectManikinForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops scanning and drops the mDNS browser. A later update would create a new browser
            // only while discovery is enabled.
            linkBoxScanner.StopScanning();
            if (m_mDNSService != null)
            {
                m_mDNSService.Disconnect();
                m_mDNSService = null;
            }
        }

        #endregion
    }
}
