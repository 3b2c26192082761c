/*
 * Lets the user choose a remote debriefing target: pick a recent entry or type a name, choose
 * SessionViewer or SimViewServer, and optionally save the connection under a name, or continue
 * without one. Recent entries are kept in the application settings as Base64 strings of
 * XML-serialized Debriefing objects; the static LoadRecentDebriefers and SaveRecentDebriefing read
 * and write that list. On Start, PopulateRecentDebriefers copies the list into a name-keyed
 * dictionary that the view lists and that Connect and RemoveAddress look up. Connect and Continue
 * each set Debriefing and then call Next.
 */
using ElteNo.Properties;
using ElteNoPublic.Startup;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Lleap.Ui.Base.Tools;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Media;
using System.Threading;
using System.Windows.Input;
using System.Xml.Serialization;

namespace Zalrevel.Startup
{
    internal class SelectDebriefingAdvViewModel : InterruptibleTaskViewModel
    {
        /// <summary>
        /// The cap counts only entries whose IsManualWithName is false.
        /// </summary>
        const int MaxRecentDebriefers = 10;

        // ReSharper disable once InconsistentNaming
        private bool _saveConnectionChecked;
        public bool SaveConnectionChecked
        {
            get
            {
                return this._saveConnectionChecked;
            }
            set
            {
                this._saveConnectionChecked = value;
                // Each change of the checkbox copies the current Name into the text used as the
                // saved name.
                SaveConnectionText = Name;
                this.NotifyPropertyChanged(() => SaveConnectionChecked);
            }
        }
        // ReSharper disable once InconsistentNaming
        private string _saveConnectionText = "";
        public string SaveConnectionText
        {
            get
            {
                return this._saveConnectionText;
            }
            set
            {
                this._saveConnectionText = value;
                this.NotifyPropertyChanged(() => SaveConnectionText);
            }
        }

        private string name;
        /// <summary>
        /// Keyed by Debriefing name; RecentNames, Connect and RemoveAddress all read this
        /// dictionary.
        /// </summary>
        private Dictionary<string, Debriefing> recentNames = new Dictionary<string, Debriefing>();

        /// <summary>
        /// True selects SimViewServer (TCP_SVS) and false selects SessionViewer (TCP_SVH).
        /// </summary>
        private bool isSelected = false;

        public SelectDebriefingAdvViewModel(LleapEventHubHandlerService lleapEventHubHandlerService)
            : base(lleapEventHubHandlerService)
        {
        }

        /// <summary>
        /// Static, so it can be called without a view model; each call rereads the settings.
        /// Returns an empty list when nothing is stored.
        /// </summary>
        public static List<Debriefing> LoadRecentDebriefers()
        {
            // when upgrading program, upgrade user settings from previous version
            if (ElteNo.Properties.ElteNoSettings.Default.UpgradeRequired)
            {
                ElteNo.Properties.ElteNoSettings.Default.Upgrade();
                ElteNo.Properties.ElteNoSettings.Default.UpgradeRequired = false;
                ElteNo.Properties.ElteNoSettings.Default.Save();
            }

            XmlSerializer serializer = new XmlSerializer(typeof(Debriefing));

            var list = ElteNo.Properties.ElteNoSettings.Default.RecentDebriefers;
            if (list == null)
            {
                return new List<Debriefing>();
            }
            List<Debriefing> recents = new List<Debriefing>();
            foreach (string str in list)
            {
                try
                {
                    using (var stream = new MemoryStream(Convert.FromBase64String(str)))
                    {
                        var recent = serializer.Deserialize(stream) as Debriefing;
                        recents.Add(recent);
                    }
                }
                catch
                {
                    // just ignore bad values
                }
            }
            return recents;
        }

        private void PopulateRecentDebriefers()
        {
            var recents = LoadRecentDebriefers();
            recentNames.Clear();
            foreach (var recent in recents)
            {
                // The stored list has the newest entry first, so the newest entry for each name is
                // kept; entries with no name are left out.
                if (!string.IsNullOrEmpty(recent.Name) && !recentNames.ContainsKey(recent.Name))
                {
                    recentNames.Add(recent.Name, recent);
                }
            }
            this.NotifyPropertyChanged(() => RecentNames);
        }

        /// <summary>
        /// Moves an entry to the top of the list, or removes it. The first entry that matches by
        /// name, or by address when adding, is replaced.
        /// </summary>
        public static void SaveRecentDebriefing(Debriefing recent, bool removeInsteadOfAdd = false)
        {
            var recents = LoadRecentDebriefers();
            // Only the first match is removed. When adding, a match by address also counts, so an
            // entry with the same address is replaced by the new one.
            for (int i = 0; i < recents.Count; ++i)
            {
                var item = recents[i];
                if (item.Name == recent.Name || (!removeInsteadOfAdd && item.Address == recent.Address))
                {
                    recents.RemoveAt(i);
                    break;
                }
            }

            if (!removeInsteadOfAdd && !string.IsNullOrEmpty(recent.Name))
            {
                recents.Insert(0, recent);
            }
            // cap to 10 recents, remove bottom one
            if (string.IsNullOrEmpty(recent.Name))
            {
                recent.Name = recent.Address;
            }

            int count = 0;
            foreach (var rec in recents)
            {
                if (!rec.IsManualWithName)
                {
                    ++count;
                }
            }
            // Each pass removes the last entry not flagged IsManualWithName. Example: 12 such
            // entries give two passes, removing the two oldest; flagged entries are never removed
            // here.
            while (count > MaxRecentDebriefers)
            {
                Debriefing toRemove = null;
                foreach (var rec in recents)
                {
                    if (!rec.IsManualWithName)
                    {
                        toRemove = rec;
                    }
                }
                if (toRemove != null)
                {
                    recents.Remove(toRemove);
                }
                --count;
            }

            XmlSerializer serializer = new XmlSerializer(typeof(Debriefing));
            StringCollection list = new StringCollection();
            foreach (Debriefing rec in recents)
            {
                MemoryStream stream = new MemoryStream();
                serializer.Serialize(stream, rec);
                // ToArray returns only the serialized data.
                list.Add(Convert.ToBase64String(stream.ToArray()));
            }

            // Replaces the whole stored list and saves it at once.
            ElteNo.Properties.ElteNoSettings.Default.RecentDebriefers = list;
            ElteNo.Properties.ElteNoSettings.Default.Save();
        }

        public override void Start(CancellationToken cancellationToken)
        {
            // Reloads the recent list from settings each time the task starts.
            PopulateRecentDebriefers();
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                if (this.name == value)
                {
                    return;
                }
                this.name = value;
                this.NotifyPropertyChanged(() => Name);
                this.NotifyPropertyChanged(() => IsValidName);
            }
        }
        public bool IsSessionViewerSelected
        {
            get
            {
                return !this.isSelected;
            }
            set
            {
                this.SetSelected(0);
            }
        }

        public bool IsSimViewServerSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                this.SetSelected(1);
            }
        }

        /// <summary>
        /// 1 selects SimViewServer and any other value selects SessionViewer. If nothing changes,
        /// it returns without notifying; otherwise it notifies both radio properties.
        /// </summary>
        private void SetSelected(int isSimViewServer)
        {
            if (isSimViewServer == 1)
            {
                if (this.isSelected)
                {
                    return;
                }
                this.isSelected = true;
            }
            else
            {
                if (!this.isSelected)
                {
                    return;
                }
                this.isSelected = false;
            }
            this.NotifyPropertyChanged(() => IsSimViewServerSelected);
            this.NotifyPropertyChanged(() => IsSessionViewerSelected);
        }

        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                if (this.isSelected == value)
                {
                    return;
                }
                this.isSelected = value;
            }
        }

        public bool IsValidName
        {
            get
            {
                return !string.IsNullOrWhiteSpace(this.name);
            }
        }

        public string[] RecentNames
        {
            get
            {
                // Returns a copy of the names, so callers cannot change the dictionary's keys.
                var addressesCopy = new string[this.recentNames.Keys.Count];
                this.recentNames.Keys.CopyTo(addressesCopy, 0);
                return addressesCopy;
            }
        }

        public Debriefing Debriefing { get; set; }

        private void Connect()
        {
            this.Debriefing = null;
            // Matches the typed name against the recent entries; the dictionary keys are unique,
            // so at most one entry matches.
            foreach (var deb in this.recentNames.Values)
            {
                if (deb.Name == Name)
                {
                    this.Debriefing = deb;
                }
            }
            // A typed name with no matching recent entry becomes a new manual connection, using
            // the name as hostname and an empty address.
            if (this.Debriefing == null)
            {
                this.Debriefing = new Debriefing
                {
                    IsEnabled = true,
                    CanConnect = true,
                    Name = this.Name,
                    Hostname = (this.Name ?? ""),
                    Address = "",
                    IsManual = true,
                    Type = (this.IsSelected ? DebriefingType.TCP_SVS : DebriefingType.TCP_SVH),
                    Comment = string.Format(ElteNoPublic.Resources.Texts.SubTitle_RemoteDebrief,
                        (this.IsSessionViewerSelected ? ElteNoPublic.Resources.Texts.SessionViewer : ElteNoPublic.Resources.Texts.SimViewServer))
                };
            }
            // When saving, the entry takes the text chosen for the saved name and the type of the
            // current selection.
            if (this.SaveConnectionChecked)
            {
                this.Debriefing.Name = SaveConnectionText;
                this.Debriefing.Comment = string.Format(ElteNoPublic.Resources.Texts.SubTitle_RemoteDebrief,
                        this.IsSelected ? DebriefingType.TCP_SVS : DebriefingType.TCP_SVH);
                this.Debriefing.Type = (this.IsSelected ? DebriefingType.TCP_SVS : DebriefingType.TCP_SVH);
            }
            this.Debriefing.IsManualWithName = this.SaveConnectionChecked;
            this.Debriefing.TryResolveManualAddress();
            // Only connections marked for saving are written to the recent list.
            if (Debriefing.IsManualWithName)
            {
                SaveRecentDebriefing(Debriefing);
            }
            Next();
        }

        private void Continue()
        {
            // A placeholder that is neither enabled nor connectable, with type None, for going on
            // without remote debriefing.
            this.Debriefing = new Debriefing
            {
                IsEnabled = false,
                CanConnect = false,
                Name = "-",
                Hostname = "",
                Address = "",
                IsManual = true,
                Type = DebriefingType.None
            };
            Next();
        }

        /// <summary>
        /// The argument is looked up as a name key. Each pass removes the first stored entry with
        /// that name and reloads the dictionary, until the name is no longer present.
        /// </summary>
        private void RemoveAddress(string address)
        {
            Debriefing deb;
            while (this.recentNames.TryGetValue(address, out deb))
            {
                SaveRecentDebriefing(deb, true);
                this.PopulateRecentDebriefers();
            }
        }

        public ICommand ContinueCommand
        {
            get { return new RelayCommand(o => Continue()); }
        }

        public ICommand ConnectCommand
        {
            get { return new RelayCommand(o => Connect()); }
        }

        public ICommand BackCommand
        {
            get { return new RelayCommand(o => Back()); }
        }

        public ICommand RemoveAddressCommand
        {
            // The command parameter is taken as the name to remove.
            get { return new RelayCommand(o => RemoveAddress(o as string)); }
        }
    }
}
