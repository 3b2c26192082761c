/*
 * Lets the user type a simulator host name or address, keeps up to ten recently used names in the
 * application settings, and builds a manual Simulator entry from the typed name before moving the
 * wizard on. Start loads the stored names into RecentNames, newest first. The static
 * SaveRecentSimulator writes the list back in the opposite order, oldest first. Changing Name also
 * raises IsValidName, and that gate decides whether Connect fills Simulator and calls Next.
 */
using System;
using System.Collections.Specialized;
#pragma warning disable 1591
using System.Windows;
using System.Linq.Expressions;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Xml.Serialization;
using System.Threading;
using NetDataLib;
using System.Windows.Interop;
using System.Windows.Input;
using NetCommonLib;
using System.Linq;
using NetRpcLib;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
namespace Zalrevel.Startup
{
    class SelectSimulatorAdvViewModel : WizardStep
    {
        /// <summary>
        /// Upper bound on stored recent names; SaveRecentSimulator drops the oldest entries beyond
        /// it.
        /// </summary>
        private const int MaxRecentSimulators = 10;
        #region Members
        string name;
        StringCollection recentNames = new StringCollection();
        #endregion

        #region Construction
        public SelectSimulatorAdvViewModel(Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService lleapEventHubHandlerService = null)
            : base(lleapEventHubHandlerService)
        {
            showAppTitle = false;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Settings hold names oldest first, so inserting each at index 0 reverses them: stored [a,
        /// b, c] shows as [c, b, a]. A null setting swaps in a new empty collection instead of
        /// clearing, so the RecentNames notification afterwards is what lets bindings see the new
        /// instance.
        /// </summary>
        private void LoadRecentSimulators () {
            var simulators = ElteNo.Properties.ElteNoSettings.Default.RecentSimulators;
            if (simulators == null)
            {
                this.recentNames = new StringCollection();    
            }
            else
            {
                this.recentNames.Clear();
                foreach (var simulator in simulators)
                {
                    this.recentNames.Insert(0, simulator);
                }
            }
            NotifyPropertyChanged(() => RecentNames);
        }

        /// <summary>
        /// An existing name is moved to the end rather than duplicated, then entries are removed
        /// from the front until at most ten remain; with ten stored and a new name added, the one
        /// at index 0 is dropped.
        /// </summary>
        static public void SaveRecentSimulator(string recent)
        {
            var recentSimulators = ElteNo.Properties.ElteNoSettings.Default.RecentSimulators;
            if (recentSimulators == null)
            {
                recentSimulators = new StringCollection();
            } else {
                // Remove previous
                if (recentSimulators.Contains(recent))
                {
                    recentSimulators.Remove(recent);
                }
            }
            // Put recent at last
            recentSimulators.Add(recent);
            // Limit items
            while (recentSimulators.Count > MaxRecentSimulators)
            {
                recentSimulators.RemoveAt(0);
            }
            // Save
            ElteNo.Properties.ElteNoSettings.Default.RecentSimulators = recentSimulators;
            // Writes the updated settings so the list is available the next time it is loaded.
            ElteNo.Properties.ElteNoSettings.Default.Save();
        }

        override public void Start(CancellationToken cancellationToken)
        {
            LoadRecentSimulators();
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }
        }
        #endregion

        #region Public Properties
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // Equal values return early so no notifications fire; IsValidName is raised as
                // well because it is derived from name.
                if (name == value)
                {
                    return;
                }
                name = value;
                NotifyPropertyChanged(() => Name);
                NotifyPropertyChanged(() => IsValidName);
            }
        }

        public bool IsPatientMonitor
        {
            get
            {
                return Tools.IsPatientMonitor;
            }
        }

        public bool IsValidName
        {
            get
            {
                // Null, empty or whitespace-only names are invalid, so Connect ignores them.
                return !string.IsNullOrWhiteSpace(name) ;
            }
        }

        /// <summary>
        /// When set, Connect marks the created simulator as both a SimPad link box and virtual.
        /// </summary>
        public bool ConnectToSimPadLinkBox
        {
            get;
            set;
        }

        public StringCollection RecentNames
        {
            get
            {
                return recentNames;
            }
        }

        public Simulator Simulator
        {
            get;
            set;
        }
        #endregion

        #region Commands
        /// <summary>
        /// Returns without doing anything for an invalid name; otherwise the typed text becomes
        /// both the display name and the host.
        /// </summary>
        void Connect()
        {
            if (!IsValidName)
            {
                return;
            }
            // Create a dummy simulator with just the specified host-address
            Simulator = new Simulator() { 
                CanConnect = true, 
                Name = Name, 
                Host = Name, 
                IsLocalSimEngine = NetDataLib.NetworkTools.IsLocalNameOrIP(Name), 
                ManualItem = true ,
                IsSimPadLinkBox = ConnectToSimPadLinkBox,
                IsVirtual = ConnectToSimPadLinkBox,
                ManikinType = ManikinNameEnum.eSimPad,
            };
            // Simulator is assigned before Next is called.
            Next();
        }

        public ICommand ConnectCommand
        {
            get
            {
                // Each read of the property creates a new RelayCommand instance.
                return new RelayCommand(o => Connect());
            }
        }

        public ICommand BackCommand
        {
            get
            {
                return new RelayCommand(o => Back());
            }
        }
        #endregion
    }
}
