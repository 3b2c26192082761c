/*
 * Wraps one wireless network as a row in the startup network picker. It turns the network's
 * connection state, type and name into display text, an icon and a tooltip, and sends a click back
 * to the owner through the callback given at construction. Password, connect and profile deletion
 * calls go straight to the wrapped network. A derived row for a hosted network has no wrapped
 * network and takes its name, subtitle, tip, type text and icon from fixed values.
 */
using Zalrevel.Wlan;
using System;
using System.Collections.Generic;

namespace Zalrevel.Startup
{
    internal class WlanSelectItem : NotifyPropertyChangedBase
    {
        IWlanNetwork network;
        IWlanNetworkList networkList;

        public IWlanNetwork Network { get { return network; } }
        public IWlanNetworkList NetworkList { get { return networkList; } }
        /// <summary>
        /// Owner's callback, invoked with this row when SelectCommand executes.
        /// </summary>
        Action<WlanSelectItem> select;
        private string _customSubTitle = null;
	    /// <summary>
	    /// Only read by SubTitleIsColored, and nothing in this class sets it to anything but true;
	    /// canConnect below is handled the same way.
	    /// </summary>
	    private bool subTitleIsColored=true;
        private bool canConnect = true;

        public WlanSelectItem(IWlanNetworkList networkList, IWlanNetwork network, Action<WlanSelectItem> select)
        {
            this.network = network;
            this.networkList = networkList;
            this.select = select;
        }

        public string DefaultPassword
        {
            get { return network.DefaultPassword; }
        }

        public bool NeedsPassword
        {
            // A password is asked for only when the network requires one and has no profile, so a
            // secured network that has a profile gives false.
            get { return network.NeedsPassword && !network.HasProfile; }
        }

        public bool HasProfile
        {
            get { return network.HasProfile; }
        }

        public bool BeginConnect(String password)
        {
            return network.BeginConnect(password);
        }
        
        /// <summary>
        /// UriSource is set between BeginInit and EndInit, which BitmapImage needs for the property
        /// to take effect when the image loads.
        /// </summary>
        protected static System.Windows.Media.Imaging.BitmapImage GetImage(string resource)
        {
            System.Windows.Media.Imaging.BitmapImage image = new System.Windows.Media.Imaging.BitmapImage();
                    image.BeginInit();
                    image.UriSource = new Uri(resource, UriKind.Relative);
                    image.EndInit();
            return image;
        }

        public int TypeDescriptionMaxWidth
        {
            get { return 150; }
        }

        public string CustomSubTitle
        {
            get { return _customSubTitle; }
            // SubTitle is raised too because its text is computed from this value.
            set
            {
                _customSubTitle = value;
                NotifyPropertyChanged("CustomSubTitle");
                NotifyPropertyChanged("SubTitle");
            }
        }

        public virtual string SubTitle
        {
            get
            {
                // Example: connected with no custom text gives the long connected text; connected
                // with custom text "X" gives the short connected text joined with ", X"; not
                // connected with no custom text gives an empty string.
                List<string> texts = new List<string>();
                if (network.IsConnected)
                {
                    if (CustomSubTitle == null)
                        texts.Add(ElteNo.Startup.Resources.Wlan_Connected);
                    else
                        texts.Add(ElteNo.Startup.Resources.Wlan_ConnectedShort);
                }

                if (CustomSubTitle != null)
                    texts.Add(CustomSubTitle);

                return string.Join(", ", texts.ToArray());
            }
        }

        public bool SubTitleIsColored
        {
            get
            {
                return subTitleIsColored;
            }
        }

        public virtual string TypeDescription
        {
            get
            {
                // Type Other gets no label; any other type shows its description in parentheses.
                if (network.NetworkType == WlanNetworkType.Other)
                    return "";
                return "(" + Tools.GetDescription(network.NetworkType) + ")";
            }
        }

        public virtual System.Windows.Media.Imaging.BitmapImage ImageSource
        {
            // The icon file is picked by the lower-cased type name, so type Other loads
            // Resources\network_other.png.
            get { return GetImage(string.Format(@"Resources\network_{0}.png", network.NetworkType.ToString().ToLower())); }
        }

        public bool CanClick { get { return true; } }

        public bool CanConnect { get { return canConnect; } }

        public virtual string Name
        {
            get
            {
                // A null, empty or whitespace-only name falls back to a resource text, so the row
                // is never shown without a title.
                if (String.IsNullOrWhiteSpace(network.Name))
                    return ElteNo.Startup.Resources.Wlan_NoName;
                else
                    return network.Name;
            }
        }

        public virtual string Title { get { return Name; } }
        public virtual string Tip
        {
            get
            {
                // Each info string from the network becomes one tooltip line.
                return string.Join(Environment.NewLine, network.GetInfo());
            }
        }

        void Select()
        {
            select(this);
        }

        public System.Windows.Input.ICommand SelectCommand
        {
            // A new command is built on each read; executing it ignores its parameter and passes
            // this row to the owner's callback.
            get { return new RelayCommand(o => { Select(); }); }
        }

        /// <summary>
        /// Any exception from the network is caught and logged, and failure is reported as false
        /// instead of being thrown.
        /// </summary>
        public bool DeleteProfile()
        {
            try
            {
                network.DeleteProfile();
                return true;
            }
            catch (Exception ex)
            {
                ElteNoPublic.Tools.Log.Info(ex, "Unable to delete wireless profile");
            }

            return false;
        }
    }
    
    /// <summary>
    /// Passes null for both the list and the network; the overrides below build every shown value
    /// from the given name and resources without touching the network.
    /// </summary>
    internal class WlanHostedNetworkSelectItem : WlanSelectItem
    {
        string _name;

        public WlanHostedNetworkSelectItem(string aName, Action<WlanSelectItem> clickAction)
            : base(null, null, clickAction)
        {
            _name = aName;
        }

        public override string Title { get { return _name; } }
        public override string Name { get { return _name; } }
        public override string SubTitle
        {
            get { return ElteNo.Properties.Resources.HostedNetworkListItemSubTitle; }
        }
        public override string Tip { get { return ElteNo.Properties.Resources.HostedNetworkListItemTip; } }
        public override string TypeDescription
        {
            get { return ElteNo.Properties.Resources.HostedNetworkListItemTypeDescription; }
        }
        public override System.Windows.Media.Imaging.BitmapImage ImageSource
        {
            get { return GetImage(string.Format(@"Resources\network_{0}.png", "hostednetwork")); }
        }
    }
}
