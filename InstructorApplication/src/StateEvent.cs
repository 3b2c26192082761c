/*
 * Holds one patient state item for WPF binding and XML loading: Parent and TimeStamp are marked
 * XmlIgnore, and every setter except IsFadingOut raises a change notification only when the value
 * actually changes. After loading, Initialize must run to record the HideInactive baseline and the
 * parent; ResetChanges later goes back to that baseline. Once StartFadeout is called, two
 * dispatcher timers run. The middle one sets IsFadingOut and calls Parent.Update(false), and the
 * eight-second one clears IsActive, which stops both timers, and calls Parent.Update(false) again.
 * Icons are built from pack URIs, one per image name and state, and kept in a static cache.
 */
using RelayCommand = Zalrevel.Startup.RelayCommand;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml.Serialization;

namespace InstructorApplication
{
    /// <summary>
    /// One patient state shown as an icon; activation starts a fade that marks it fading after
    /// FadeOutStartTime seconds and inactive after 8 seconds.
    /// </summary>
    public class StateEvent : PropertyChangedBase
    {
        /// <summary>
        /// The setter is private and the property is not serialized, so a freshly deserialized
        /// event has no parent until Initialize assigns one; Clone copies it across.
        /// </summary>
        [XmlIgnore]
        public IStateEventParent Parent { get; private set; }

        public StateEvent Clone()
        {
            // Field-wise copy marked as a clone; the fade timers are not copied, so a clone starts
            // with none running.
            var copy = new StateEvent();

            copy.Parent = this.Parent;
            // The copy's backing fields are written directly, so none of its setters run and no
            // change notifications are raised on the new object.
            copy.isClone = true;
            copy.hideInactiveOriginal = this.hideInactiveOriginal;
            copy.hideInactive = this.hideInactive;
            copy.onlyShowIfInScenario = this.onlyShowIfInScenario;
            copy.image = this.image;
            // Because the field is copied rather than assigned through the Id setter, translatedId
            // is copied as well and no translation lookup happens.
            copy.id = this.id;
            copy.translatedId = this.translatedId;
            copy.displayName = this.displayName;
            copy.specificId = this.specificId;
            copy.setEvent = this.setEvent;
            copy.unsetEvent = this.unsetEvent;
            copy.details = this.details;
            copy.val = this.val;
            // The clone keeps isActive and isFadingOut, but it has no timers, so an active clone
            // stays active until StartFadeout is called on it.
            copy.isActive = this.isActive;
            copy.isFadingOut = this.isFadingOut;
            copy.isVisible = this.isVisible;
            copy.timestamp = this.timestamp;

            return copy;
        }

        private bool isClone;
        public bool IsClone
        {
            get
            {
                return this.isClone;
            }
            set
            {
                if (this.isClone == value)
                {
                    return;
                }
                this.isClone = value;
                NotifyPropertyChanged(() => this.IsClone);
            }
        }

        /// <summary>
        /// Holds the HideInactive value captured by Initialize; HideInactive itself can change at
        /// run time, and ResetChanges restores it from this field.
        /// </summary>
        private bool hideInactiveOriginal;
        private bool hideInactive;
        public bool HideInactive
        {
            get
            {
                return this.hideInactive;
            }
            set
            {
                if (this.hideInactive == value)
                {
                    return;
                }
                this.hideInactive = value;
                NotifyPropertyChanged(() => this.HideInactive);
            }
        }

        private bool onlyShowIfInScenario;
        public bool OnlyShowIfInScenario
        {
            get
            {
                return this.onlyShowIfInScenario;
            }
            set
            {
                if (this.onlyShowIfInScenario == value)
                {
                    return;
                }
                this.onlyShowIfInScenario = value;
                NotifyPropertyChanged(() => this.OnlyShowIfInScenario);
            }
        }

        private string image;
        public string Image
        {
            get
            {
                return this.image;
            }
            set
            {
                if (this.image == value)
                {
                    return;
                }
                this.image = value;
                NotifyPropertyChanged(() => this.Image);
                // DisplayName is notified as well so bindings that depend on both values refresh.
                NotifyPropertyChanged(() => this.DisplayName);
            }
        }

        private string id;
        /// <summary>
        /// Caches the translated text of Id, so ResetChanges can restore DisplayName without
        /// translating again.
        /// </summary>
        private string translatedId;
        public string Id
        {
            get
            {
                return this.id;
            }
            set
            {
                if (this.id == value)
                {
                    return;
                }
                this.id = value;
                // Ids already in the "Zalrevel.Event" namespace are translated as they are; others
                // get the "StateEvent_" prefix. Setting a null id throws here.
                if (this.id.StartsWith("Zalrevel.Event"))
                {
                    // For example, id "Zalrevel.Event.Abc" is looked up unchanged, while id "Abc"
                    // is looked up as "StateEvent_Abc".
                    this.translatedId = SapsCommonResources.Translator.gettextTranslate(this.id, false);
                }
                else
                {
                    this.translatedId = SapsCommonResources.Translator.gettextTranslate("StateEvent_" + this.id, false);
                }
                // A new id overwrites any custom display name.
                this.displayName = this.translatedId;
                // DisplayName is notified explicitly because its backing field was written
                // directly rather than through its setter.
                NotifyPropertyChanged(() => this.Id);
                NotifyPropertyChanged(() => this.DisplayName);
            }
        }

        public void ResetChanges()
        {
            // Restores the state captured by Initialize and clears per-occurrence data; setting
            // IsActive false also stops any running fade.
            this.HideInactive = this.hideInactiveOriginal;
            // If Id has never been set, translatedId is null, so DisplayName becomes null here.
            this.DisplayName = this.translatedId;
            this.SpecificId = null;
            this.Details = null;
            // The IsActive setter returns early when the value is already false, so clearing
            // IsFadingOut and stopping the timers only happen when the event was active.
            this.IsActive = false;
            // This is DateTime.MinValue, the same value a new instance starts with.
            this.TimeStamp = default(DateTime);
        }

        public void Initialize(IStateEventParent parent)
        {
            // Must run after deserialization so the loaded HideInactive value becomes the one
            // ResetChanges returns to.
            this.hideInactiveOriginal = this.HideInactive;
            this.Parent = parent;
        }

        private DateTime timestamp = default(DateTime);
        [XmlIgnore]
        public DateTime TimeStamp
        {
            get
            {
                return this.timestamp;
            }
            set
            {
                if (this.timestamp == value)
                {
                    return;
                }
                this.timestamp = value;
                NotifyPropertyChanged(() => this.TimeStamp);
            }
        }

        private string displayName;
        /// <summary>
        /// A custom name assigned here stays only until the next Id change or ResetChanges, both of
        /// which overwrite it with the translated id.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return this.displayName;
            }
            set
            {
                if (this.displayName == value)
                {
                    return;
                }
                this.displayName = value;
                NotifyPropertyChanged(() => this.DisplayName);
            }
        }

        private string specificId;
        public string SpecificId
        {
            get
            {
                return this.specificId;
            }
            set
            {
                if (this.specificId == value)
                {
                    return;
                }
                this.specificId = value;
                NotifyPropertyChanged(() => this.SpecificId);
            }
        }

        private string setEvent;
        public string SetEvent
        {
            get
            {
                return this.setEvent;
            }
            set
            {
                if (this.setEvent == value)
                {
                    return;
                }
                this.setEvent = value;
                NotifyPropertyChanged(() => this.SetEvent);
            }
        }

        private string unsetEvent;
        public string UnsetEvent
        {
            get
            {
                return this.unsetEvent;
            }
            set
            {
                if (this.unsetEvent == value)
                {
                    return;
                }
                this.unsetEvent = value;
                NotifyPropertyChanged(() => this.UnsetEvent);
            }
        }

        private string details;
        public string Details
        {
            get
            {
                return this.details;
            }
            set
            {
                if (this.details == value)
                {
                    return;
                }
                this.details = value;
                NotifyPropertyChanged(() => this.Details);
            }
        }

        private string val;
        public string Value
        {
            get
            {
                return this.val;
            }
            set
            {
                if (this.val == value)
                {
                    return;
                }
                this.val = value;
                NotifyPropertyChanged(() => this.Value);
            }
        }

        /// <summary>
        /// Static cache shared by all events, keyed by full pack URI; a failed load returns null
        /// and is not cached, so it is retried on every call.
        /// </summary>
        private static Dictionary<string, BitmapImage> list = new Dictionary<string, BitmapImage>();
        /// <summary>
        /// The enum member names become part of the file name after lowercasing, for example
        /// Inactive becomes "inactive".
        /// </summary>
        private enum ImageState { Starting, Active, Inactive };
        /// <summary>
        /// String concatenation treats a null iconName as empty, so an event with no Image asks for
        /// "state__active.png" in the Active state.
        /// </summary>
        private static BitmapImage LoadImage(string iconName, ImageState imageState)
        {
            string name = null;
            try
            {
                // For example image "pulse" in the Active state gives
                // ".../state_pulse_active.png".
                name = "pack://application:,,,/Resources/Images/state_" + iconName + "_" + imageState.ToString().ToLower() + ".png";

                BitmapImage bitmapImage;

                // Each URI is created and loaded at most once; later calls with the same name and
                // state return the same BitmapImage instance.
                if (list.TryGetValue(name, out bitmapImage))
                {
                    return bitmapImage;
                }

                bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.UriSource = new Uri(name, UriKind.Absolute);
                bitmapImage.EndInit();

                list.Add(name, bitmapImage);

                return bitmapImage;
            }
            catch (Exception e)
            {
                ElteNoPublic.Tools.Log.Error(e, String.Format("Unable to load image named: {0}", name));
                return null;
            }
        }

        /// <summary>
        /// Each read goes through LoadImage. The Image setter notifies Image and DisplayName but
        /// not these three properties, so a binding to them picks up a new Image only when it reads
        /// them again.
        /// </summary>
        public BitmapImage ImageStarting
        {
            get
            {
                return LoadImage(this.image, ImageState.Starting);
            }
        }

        public BitmapImage ImageActive
        {
            get
            {
                return LoadImage(this.image, ImageState.Active);
            }
        }

        public BitmapImage ImageInactive
        {
            get
            {
                return LoadImage(this.image, ImageState.Inactive);
            }
        }

        /// <summary>
        /// This is set true only by the middle timer tick, and any change of IsActive sets it back
        /// to false.
        /// </summary>
        private bool isFadingOut;
        public bool IsFadingOut
        {
            get
            {
                return this.isFadingOut;
            }
            set
            {
                // Always notifies, even when the value is unchanged.
                this.isFadingOut = value;
                NotifyPropertyChanged(() => this.IsFadingOut);
            }
        }

        private bool isActive;
        public bool IsActive
        {
            get
            {
                return this.isActive;
            }
            set
            {
                if (this.isActive == value)
                {
                    return;
                }
                this.isActive = value;
                // Any change of activity clears the fading flag, so a reactivated event shows
                // fully again.
                this.IsFadingOut = false;
                // Deactivation stops the fade timers, but activation does not start them;
                // StartFadeout has to be called separately.
                if (!this.isActive)
                {
                    StopFadeout();
                }
                NotifyPropertyChanged(() => this.IsActive);
            }
        }

        private bool isVisible;
        public bool IsVisible
        {
            get
            {
                return this.isVisible;
            }
            set
            {
                if (this.isVisible == value)
                {
                    return;
                }
                this.isVisible = value;
                NotifyPropertyChanged(() => this.IsVisible);
            }
        }

        private void Trigger()
        {
        }
        public System.Windows.Input.ICommand TriggerCommand
        {
            get
            {
                // Every read builds a new command object, so each binding gets its own instance.
                return new RelayCommand((o) => Trigger());
            }
        }
        
        /// <summary>
        /// Must be set before the first StartFadeout, since the middle timer reads it only when it
        /// is created.
        /// </summary>
        public double FadeOutStartTime = 4.0;
        /// <summary>
        /// Both timers are created lazily by StartFadeout and then reused for the lifetime of the
        /// event; they run at Render priority on the dispatcher of the thread that creates them.
        /// </summary>
        DispatcherTimer fadeoutTimer = null;
        DispatcherTimer fadeoutMiddleTimer = null;
        /// <summary>
        /// The timers are stopped but kept, so a later StartFadeout starts both again with the
        /// intervals they were created with.
        /// </summary>
        public void StopFadeout()
        {
            if (this.fadeoutTimer != null)
            {
                this.fadeoutTimer.Stop();
            }
            if (this.fadeoutMiddleTimer != null)
            {
                this.fadeoutMiddleTimer.Stop();
            }
        }
        /// <summary>
        /// Timers already running are not restarted, so repeated calls do not extend the fade; a
        /// fresh start needs StopFadeout first.
        /// </summary>
        public void StartFadeout()
        {
            // With the default FadeOutStartTime of 4.0, the middle tick marks the event as fading
            // at 4 s and the main tick deactivates it at 8 s. If FadeOutStartTime is 8 or more,
            // the main tick deactivates the event first, which stops the middle timer, so
            // IsFadingOut never becomes true.
            if (fadeoutTimer == null)
            {
                fadeoutTimer = new DispatcherTimer(DispatcherPriority.Render);
                fadeoutTimer.Interval = TimeSpan.FromSeconds(8.0);
                fadeoutTimer.Tick += TickFadeout;
            }
            if (fadeoutMiddleTimer == null)
            {
                fadeoutMiddleTimer = new DispatcherTimer(DispatcherPriority.Render);
                fadeoutMiddleTimer.Interval = TimeSpan.FromSeconds(FadeOutStartTime);
                fadeoutMiddleTimer.Tick += TickMiddleFadeout;
            }

            // A timer that is already running keeps its original schedule instead of being started
            // again.
            if (!this.fadeoutTimer.IsEnabled)
            {
                this.fadeoutTimer.Start();
            }
            if (!this.fadeoutMiddleTimer.IsEnabled)
            {
                this.fadeoutMiddleTimer.Start();
            }
        }
        /// <summary>
        /// The timer stops itself, so it fires only once for each StartFadeout.
        /// </summary>
        private void TickMiddleFadeout(object sender, EventArgs e)
        {
            this.fadeoutMiddleTimer.Stop();
            this.IsFadingOut = true;
            // Parent must have been set through Initialize or Clone, otherwise the tick throws.
            this.Parent.Update(false);
        }
        private void TickFadeout(object sender, EventArgs e)
        {
            // Reports a "StateFadeout" entry to the profiler each time an event fades out
            // completely.
            ObsaVex.Profiler.Report("StateFadeout");
            this.fadeoutTimer.Stop();
            // Deactivation also stops the middle timer in case it has not fired yet.
            this.IsActive = false;
            // The parent is notified only after IsActive has been cleared, so it sees the event as
            // inactive when it updates.
            this.Parent.Update(false);
        }
    }
}
