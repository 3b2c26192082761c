/*
 * Shows the profile files in the local profile directory, minus those named in a hidden-profiles
 * file, split over two columns for selection. The constructor creates a Profile for each file,
 * takes its sort order from the record of recently selected profiles, sorts the list and splits
 * it. The left column gets the first leftMax profiles and the right column gets the rest.
 * Selecting a profile records it as recent, moves it to the top of the left column, sets Profile
 * and advances the wizard. Start marks the step ready and, in auto local connect mode, picks the
 * first left profile and continues without waiting.
 */
using System;
using System.Linq.Expressions;
using System.Collections.ObjectModel;
using System.Windows.Input;
using UnifiedTranslation;
using Lleap.Ui.Base.Tools;
using ElteNoPublic.Tools;
using Zalrevel.Startup;
using ObsaVex;
using System.Collections.Generic;
using System.Windows;
using System.Threading;
using System.IO;
using System.Linq;
using Lleap.EventHub.Handler.Services;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace Zalrevel.Startup
{
    class SelectProfileViewModel : InterruptibleTaskViewModel
    {
        /// <summary>
        /// Passes a null event hub service to the other constructor.
        /// </summary>
        public SelectProfileViewModel() : this(null) { }

        /// <summary>
        /// The constructor replaces this default of 5 with half the profile count, but never with
        /// less than 5.
        /// </summary>
        private int leftMax = 5;
        private Profile profile;
        ObservableCollection<Profile> profilesLeft = new ObservableCollection<Profile>();
        ObservableCollection<Profile> profilesRight = new ObservableCollection<Profile>();

        public SelectProfileViewModel(LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService)
        {
            IsAdvancedOptions = false;

            List<Profile> allVisibleProfiles = new List<Profile>();

            List<string> hideProfiles = InitHiddenProfiles();

            // Directory.GetFiles returns full paths, so the Profile is built from the path, and
            // hidden names must be compared using the file name only.
            string[] files = Directory.GetFiles(FolderManager.get().getLocalProfileDirectory(), string.Format("*{0}", FolderManager.profilesExt));

            // Recent selections are keyed by the profile's FullName; a profile not found in them
            // keeps its default SortOrder.
            Dictionary<string, int> recents = Tools.GetRecent(Tools.RecentType.SelectedProfiles);
            foreach (string fileName in files)
            {
                if (hideProfiles.Contains(Path.GetFileName(fileName)))
                {
                    continue;
                }

                Profile p = new Profile(fileName, "", fileName);
                p.SelectEvent += SelectEvent;

                int order;
                if (recents.TryGetValue(p.FullName, out order))
                {
                    p.SortOrder = order;
                }
                allVisibleProfiles.Add(p);
            }
            // Sorting uses Profile's own ordering, which applies the recent SortOrder values set
            // above.
            allVisibleProfiles.Sort();

            // Integer division. With 14 profiles, 7 go left and 7 go right. With 15, 7 go left and
            // 8 go right. With 7, the result 3 is raised to 5, so 5 go left and 2 go right. With
            // 3, all 3 go left.
            leftMax = allVisibleProfiles.Count / 2;
            if (leftMax < 5)
            {
                leftMax = 5;
            }

            AddProfiles(allVisibleProfiles, ref profilesLeft, true);
            AddProfiles(allVisibleProfiles, ref profilesRight, false);
        }

        private List<string> InitHiddenProfiles()
        {
            List<string> profilesToHide = new List<string>();
            // The hidden list lives in the profile directory itself. A missing file means nothing
            // is hidden.
            string fileName = Path.Combine(FolderManager.get().getLocalProfileDirectory(), FolderManager.hiddenProfilesFileName);
            if (File.Exists(fileName))
            {
                string[] lines = File.ReadAllLines(fileName);
                foreach (var item in lines)
                {
                    if (string.IsNullOrEmpty(item))
                    {
                        continue; // ignore empty lines
                    }
                    // A line holding only spaces is not skipped above; it trims to an empty
                    // string, fails this test and is logged as wrong format.
                    if (item.Trim().EndsWith(FolderManager.profilesExt))
                    {
                        profilesToHide.Add(item.Trim());
                    }
                    else
                    {
                        Log.Warning(string.Format("hiddenProfile has wrong format. {0}", item.Trim()));
                    }
                }
            }
            return profilesToHide;
        }

        public Profile Profile
        {
            get
            {
                return profile;
            }
            set
            {
                // Assigning the same profile again does nothing, so no repeated change
                // notification is raised.
                if (profile == value)
                {
                    return;
                }

                profile = value;
                // Any selected profile makes the step ready to go on.
                IsReadyForNext = true;
                NotifyPropertyChanged(() => Profile);
            }
        }

        public ObservableCollection<Profile> ProfilesLeft
        {
            get
            {
                return profilesLeft;
            }
        }

        public ObservableCollection<Profile> ProfilesRight
        {
            get
            {
                return profilesRight;
            }
        }

        private void AddProfiles(List<Profile> allVisibleProfiles, ref ObservableCollection<Profile> list, bool FirstHalf)
        {
            // The list is cleared first, so calling this again rebuilds the column and does not
            // append duplicates.
            list.Clear();
            int count = 0;
            foreach (Profile p in allVisibleProfiles)
            {
                if (FirstHalf)
                {
                    // First half: profiles are taken in sorted order until the column holds
                    // leftMax entries.
                    if (list.Count < leftMax)
                    {
                        list.Add(p);
                        count++;
                    }
                }
                else
                {
                    // Second half: count counts every profile seen, so the first leftMax are
                    // skipped and everything from index leftMax onward is added.
                    if (count >= leftMax)
                    {
                        list.Add(p);
                        count++;
                    }
                    else
                    {
                        count++;
                    }
                }
            }
        }

        public bool IsAdvancedOptions { get; set; }

        private void AdvancedOptions()
        {
            // Set before Next so the step can tell the advanced options path apart from a plain
            // profile selection, which sets it back to false.
            IsAdvancedOptions = true;
            this.Next();
        }

        public ICommand AdvancedOptionsCommand
        {
            get
            {
                // Each read builds a new RelayCommand.
                return new RelayCommand(o => { AdvancedOptions(); });
            }
        }

        private void SelectEvent(Profile profile)
        {
            // The profile is saved as recent before the columns are reordered, so the order it
            // gets next time comes from this selection.
            Tools.SaveRecent(Tools.RecentType.SelectedProfiles, profile.FullName);
            // A profile already in the left column simply moves to index 0.
            if (profilesLeft.Remove(profile))
            {
                profilesLeft.Insert(0, profile);
            }
            else if (profilesRight.Remove(profile))
            {
                profilesLeft.Insert(0, profile);
                if (profilesLeft.Count > 1)
                {
                    Profile pEnd = profilesLeft[profilesLeft.Count - 1];
                    profilesLeft.RemoveAt(profilesLeft.Count - 1);
                    profilesRight.Insert(0, pEnd);
                }
            }

            this.Profile = profile;
            IsAdvancedOptions = false;
            this.Next();

        }

        public override void Start(CancellationToken cancellationToken)
        {
            IsReadyForNext = true;

            if (Tools.IsAutoLocalConnect)
            {
                // Auto connect takes whichever profile is first in the left column.
                Profile = profilesLeft[0];
                // Lets the wizard move past this step without user input.
                ContinueImmediately = true;
            }
        }

        private void PerformBack()
        {
            Back();
        }

        public ICommand BackCommand
        {
            get
            {
                return new RelayCommand(o => { PerformBack(); });
            }
        }
    }
}
