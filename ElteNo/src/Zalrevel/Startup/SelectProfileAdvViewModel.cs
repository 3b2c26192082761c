using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Lleap.Ui.Base.Tools;
using ElteNoPublic.Startup;
using ElteNoPublic.Tools;
using ElteNo.Properties;
using ObsaVex;
using System;
using System.Collections.Specialized;
using System.IO;
using System.Threading;
using System.Windows.Input;
using System.Windows.Forms;
using SapsCommonResources;

namespace Zalrevel.Startup
{
    /// <summary>
    /// Selecting of profile for current session.
    /// </summary>
    internal class SelectProfileAdvViewModel : InterruptibleTaskViewModel
    {
        /// <summary>
        /// Selecting of profile for current session.
        /// </summary>
        public SelectProfileAdvViewModel(LleapEventHubHandlerService lleapEventHubHandlerService)
            : base(lleapEventHubHandlerService)
        {
        }

        string name;
        StringCollection recentProfiles = new StringCollection();

        /// <summary>
        /// Recently used profiles starting with most recent.
        /// </summary>
        public StringCollection RecentProfiles { get { return recentProfiles; } }

        /// <summary>
        /// Name of profile to be used.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                if (name == value)
                    return;

                name = value;
                // IsValidName depends on name, so both are raised together.
                NotifyPropertyChanged(() => Name);
                NotifyPropertyChanged(() => IsValidName);
            }
        }

        /// <summary>
        /// Shows if a valid name is supplied.
        /// </summary>
        public bool IsValidName { get { return !string.IsNullOrWhiteSpace(name); } }

        /// <summary>
        /// Shows if a profile is selected.
        /// </summary>
        public bool HasProfile { get { return Profile != null; } }


        void LoadRecentProfiles()
        {
            var rec = ElteNoSettings.Default.RecentProfiles;

            if (rec == null)
            {
                // Assigns a fresh collection rather than clearing, so the RecentProfiles
                // notification below tells bindings about the new instance.
                recentProfiles = new StringCollection();
            }
            else
            {
                recentProfiles.Clear();

                // Settings store the oldest first; inserting each at index 0 reverses them so the
                // newest is first, e.g. stored A,B,C shows as C,B,A.
                foreach (var c in rec)
                    recentProfiles.Insert(0, c);
            }

            NotifyPropertyChanged(() => RecentProfiles);
        }

        /// <summary>
        /// Saves passed recent profile.
        /// </summary>
        /// <param name="recent">Recent profile.</param>
        public static void SaveRecentProfiles(string recent)
        {
            var rec = ElteNoSettings.Default.RecentProfiles;

            if (rec == null)
                rec = new StringCollection();
            else if (rec.Contains(recent))
                rec.Remove(recent);

            rec.Add(recent);

            // The oldest entries at the front are dropped until at most MaxRecentProfiles (10) are
            // left; an 11th name drops the first one.
            while (rec.Count > MaxRecentProfiles)
                rec.RemoveAt(0);

            ElteNoSettings.Default.RecentProfiles = rec;
            ElteNoSettings.Default.Save();
        }

        /// <summary>
        /// Makes this view ready for next step.
        /// </summary>
        /// <param name="cancellationToken"></param>
        public override void Start(CancellationToken cancellationToken)
        {
            LoadRecentProfiles();
            IsReadyForNext = true;
        }


        void Browse()
        {
            var ofd = new OpenFileDialog();
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;
            ofd.DefaultExt = FolderManager.profilesExt;

            if (string.IsNullOrEmpty (ElteNoSettings.Default.LastProfileDir))
            {
                ofd.InitialDirectory = FolderManager.get().getLocalProfileDirectory();

            } else
            {
                ofd.InitialDirectory = ElteNoSettings.Default.LastProfileDir;
            }

            // Show open file dialog box
            DialogResult result = ofd.ShowDialog();

            // Process open file dialog box results
            if (result == DialogResult.OK)
            {
                var f = ofd.FileName;

                // Open document
                if (!string.IsNullOrEmpty(f) && Path.GetExtension(f).ToLowerInvariant() == ".ricfg")
                {
                    Name = f;

                    // The folder is remembered for the next browse, but Save is not called here;
                    // it is written when SaveRecentProfiles later saves the settings.
                    ElteNoSettings.Default.LastProfileDir = Path.GetDirectoryName(Path.GetFullPath(f));
                }
            }
        }

        /// <summary>
        /// Command to browse profiles in a local file.
        /// </summary>
        public ICommand BrowseCommand => new RelayCommand(o => Browse());

        /// <summary>
        /// Profile which is selected.
        /// </summary>
        public Profile Profile { get; set; }

        void Apply()
        {
            // The typed or browsed name is used both as the profile's name and as its path, with
            // an empty second value.
            Profile = new Profile(Name, "", Name);

            SaveRecentProfiles(Name);
            Next();
        }

        /// <summary>
        /// Command to apply the selected profile name and select it.
        /// </summary>
        public ICommand ApplyCommand => new RelayCommand(o => Apply());
        void PerformBack()
        {
            Back();
        }

        /// <summary>
        /// Back Command
        /// </summary>
        public ICommand BackCommand => new RelayCommand(o => PerformBack());
        const int MaxRecentProfiles = 10;
    }
}
