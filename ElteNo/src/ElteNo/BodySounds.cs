/*
 * Keeps the body sound window's popups in step with the simulator's auscultation sounds in both
 * directions. The single instance subscribes to every auscultation location on the sound service
 * and to the session's start and pause events. Server changes are written into the matching popup
 * with its events switched off. User changes in a popup go back to the sound service, and scheme
 * changes are also raised as SoundSchemeChanged with the popup's area. SetupWindow fills each
 * popup from the manikin's choices and current values and wires its handlers. Window is cleared
 * when the window closes or the simulation stops, after which server updates are dropped.
 */
using System;
using System.Windows;
using ElteNoWPF;
using ObsaVex;
using Zalrevel.ManikinCapabilitiesHelper;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using static Zalrevel.ScenarioFileLib.Enumerations;
using SapsCommonResources;
using SimulatorApi;
using SimulatorService;
using Sound = SimulatorService.Sound;

namespace ElteNo
{
	public class BodySoundsManager
	{
		/// <summary>
		/// Backing field for Instance; stays null until Instance is first read.
		/// </summary>
		private static BodySoundsManager instance;

		/// <summary>The one manager, set up with the simulator on first use.</summary>
		public static BodySoundsManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new BodySoundsManager();
					// SetupParameters runs right after construction, so the subscriptions and
					// session handlers exist before any caller gets the instance.
					instance.SetupParameters();
				}
				return instance;
			}
		}

		/// <summary>Opens the body sound window (again, when it is open); enabled: its sounds can be changed.</summary>
		public void Show(bool enabled)
		{
			// Only one window at a time: an open window is just brought to the front, and the
			// enabled argument is not applied to it.
			if (Window != null)
			{
				Window.Activate();
				return;
			}
			BodySoundWindow window = new BodySoundWindow();
			SetupWindow(window, enabled);
			window.Show();
		}

	    private readonly SessionService sessionService = new SessionService(null);
        private readonly SoundService soundService = new SoundService(null);

		public delegate void SoundChangedHandler(Sound.AuscultationLocation location, Sound.AuscultationArea area);

		public event SoundChangedHandler SoundSchemeChanged;

	    public BodySoundWindow Window { get; private set; }

		/// <summary>
		/// Registers one scheme callback and one volume callback for each auscultation location,
		/// then attaches the session handlers. TriggerEventsWithInitialState comes last so the
		/// initial start and pause state reaches the handlers just attached.
		/// </summary>
		public void SetupParameters()
		{
            foreach (Sound.AuscultationLocation location in Enum.GetValues(typeof(Sound.AuscultationLocation)))
            {
                soundService.SubscribeToAuscultationLocation(
                    location,
                    SoundSchemeChangedFromServer,
                    SoundVolumeChangedFromServer);
            }

            sessionService.Initialize();
            sessionService.SimulationStartChanged += OnSessionChanged;
            sessionService.SimulationPauseChanged += OnPauseChanged;
            sessionService.TriggerEventsWithInitialState();
		}

        private void SoundSchemeChangedFromServer(Sound.AuscultationLocation location, string sound)
        {
            SoundChangedFromServer(location, popup => popup.SoundScheme = sound);
        }

        private void SoundVolumeChangedFromServer(Sound.AuscultationLocation location, int volume)
        {
            SoundChangedFromServer(location, popup => popup.SoundVolume = volume);
        }

	    /// <summary>
	    /// Applies a server value to the popup for location and does nothing when no window is open
	    /// or no popup is found. Events are switched off around the write so the popup does not
	    /// report it as a user change that the dialog handlers would send back to the server. The
	    /// finally block restores them even if the setter throws.
	    /// </summary>
	    private void SoundChangedFromServer(Sound.AuscultationLocation location, Action<BodySoundPopup> action)
	    {
	        var popup = Window?.GetBodySoundPopup(location);

	        if (popup == null)
	        {
	            return;
	        }

	        popup.IsEventsEnabled = false;

	        try
	        {
	            action(popup);
	        }
	        finally
	        {
	            popup.IsEventsEnabled = true;
	        }
        }

        private void OnSessionChanged(bool sessionStart)
		{
			// Close window if simulation was stopped. Do not automatically open window when session is started. Use the Body button for that.
			if (!sessionStart && Window != null)
			{
				Window.Close();
				// Clearing Window here, as well as in WindowClosed, makes later server updates and
				// pause changes skip the closed window.
				Window = null;
			}
		}

		public bool IsPatientCaseMode
		{
			get
			{
				return sessionService.IsPatientCase;
			}
		}

		private void OnPauseChanged(bool paused)
		{
			if (Window != null)
			{
				//When paused, disable all controls in the window except when PatientCase
                if (!sessionService.IsPatientCase)
				{
					foreach (Sound.AuscultationLocation location in Enum.GetValues(typeof (Sound.AuscultationLocation)))
					{
						// Outside a patient case each popup follows the pause flag; for example, a
						// paused simulation gives IsEnabled false for every location.
						Window.GetBodySoundPopup(location).IsEnabled = !sessionService.IsSimulationPaused;
					}
				}
			}
		}

		//set up parameters to window
		public void SetupWindow(BodySoundWindow window, bool enabled)
		{
			// Stored first so server updates reach this window's popups from now on; WindowClosed
			// sets it back to null.
			Window = window;

			Window.Closed += WindowClosed;

			//Setup parameters
			foreach (Sound.AuscultationLocation lung_id in Enum.GetValues(typeof (Sound.AuscultationLocation)))
			{
			    var popup = window.GetBodySoundPopup(lung_id);
			    
				// Each location maps to a response id, whose choices for the current manikin type
				// fill the popup's list.
				AllResponsesEnum response_id = SoundService.GetResponseForLocation(lung_id);
                popup.ClearSoundSchemeItems();
                var sounds = ManikinCapabilitiesModel.get().GetChoices(response_id, SessionManager.get().ManikinType);
				// Null choices mean the manikin offers no sound here. The popup and any extra
				// elements listed for the location in visibilityElements are hidden, and no
				// handlers are wired for it.
				if (sounds == null)
				{
					popup.Visibility = Visibility.Hidden;

					// These are already hidden in SetManikinVisibility in this case since there are no sounds to choose from (M40 has no BS)
					if (BodySoundWindow.visibilityElements.ContainsKey(lung_id) && BodySoundWindow.visibilityElements[lung_id] != null)
						foreach (var uiElement in BodySoundWindow.visibilityElements[lung_id])
							uiElement.Visibility = Visibility.Hidden;
				}
				else
				{
                    foreach (var sound in sounds)
                    {
                        // Each item keeps the raw value for the server and a translated label for
                        // display.
                        var soundTranslated = Translator.responseValueTranslate(response_id.ToString(), sound);
						popup.AddSoundSchemeItem(sound, soundTranslated);
                    }
					
					// The current values are read only after the items are added, so the scheme
					// can be matched to one of them.
					popup.SoundScheme = soundService.GetAuscultationSound(lung_id);
					popup.SoundVolume = soundService.GetAuscultationVolume(lung_id);
					// In a patient case only IsPartlyEnabled is set; otherwise enabled switches
					// the whole popup.
					if (sessionService.IsPatientCase)
						popup.IsPartlyEnabled = enabled;
					else
						popup.IsEnabled = enabled;

					// Removing before adding keeps a single subscription per handler when
					// SetupWindow runs again on the same popup.
					popup.SoundVolumeChanged -= SoundVolumeChangedFromDialog;
					popup.SoundVolumeChanged += SoundVolumeChangedFromDialog;
					popup.SoundSchemeChanged -= SoundSchemeChangedFromDialog;
					popup.SoundSchemeChanged += SoundSchemeChangedFromDialog;
					// The Tag lets the dialog handlers map a popup back to its location.
					popup.Tag = lung_id;

					window.SetManikinVisibility(SessionManager.get().ManikinType == ManikinNameEnum.SimBaby, SessionManager.get().ManikinType == ManikinNameEnum.SimMan3GAllVariantTypes);
				}
			}
		}

		void WindowClosed(object sender, EventArgs e)
		{
			Window = null;
		}

		// Set sound scheme
		private void SoundSchemeChangedFromDialog(object sender, String val)
		{
			// The sender must be a popup wired in SetupWindow whose Tag holds a location, or the
			// cast fails.
			var popup = sender as BodySoundPopup;
			var id = (Sound.AuscultationLocation)((FrameworkElement)popup).Tag;

			soundService.SetAuscultationSound(id, val);

			// Only scheme changes raise SoundSchemeChanged, with the area found by
			// Window.GetSoundArea for this popup.
			if (SoundSchemeChanged != null)
				SoundSchemeChanged(id, Window.GetSoundArea(popup));
		}

		// Set sound level
		private void SoundVolumeChangedFromDialog(object sender, Int32 val)
		{
			var id = (Sound.AuscultationLocation)((FrameworkElement)(sender as BodySoundPopup)).Tag;

			// Volume changes go only to the sound service; no event is raised.
			soundService.SetAuscultationVolume(id, val);
		}
	}
}
