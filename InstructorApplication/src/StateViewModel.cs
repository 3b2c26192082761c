using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Xml.Serialization;
using ObsaVex;
using NetClientLib;
using ElteNoWPF;
using ElteNoWPF.LogView;
using PerformanceManager = ElteNoWPF.PerformanceManager;

namespace InstructorApplication
{
	/// <summary>
	/// Holds the state events loaded from StateViewConfig.xml and keeps their active state, details
	/// and visibility in step with the session log, RFID range changes and CPR averages.
	/// </summary>
	public class StateViewModel : PropertyChangedBase, IStateEventParent
	{
		private const string MedicineInfusionRoute = "MEDICINE_INFUSION";
		private const string FluidInfusionRoute = "FLUID";
		private const string StopDot = "Stop.";

		private const string CompressionsBasedEventId = "Compressions";
		private const string VentilationsBasedEventId = "Ventilations";

		private const double IconicStep = 1.0;
		private const double IconicMin = 45.0;
		private const double IconicMax = 65.0;

		private const double BulletedMinWidth = 70.0;
		private const double BulletedHeight = 14;

		private const double MaxVerticalScrollBarWidth = 20.0;

		private const double ExtraIconicHeight = 22.0;
		private const double ExtraIconicWidth = 22.0;

		private const string DataFileName = "StateViewConfig.xml";

		private double itemWidth = 10;
		private double itemHeight = 10;
		private bool isIconic = true;
		private bool showInactive = true;
		private bool isPaused;

		private string deserializeXml;
		private double lastWidth = -1;
		private double lastHeight = -1;
		private ObservableCollection<StateEvent> stateEvents = new ObservableCollection<StateEvent>();

		#region Constructor
		public StateViewModel()
		{
			// The event list is filled before any handler is subscribed, so no notification can
			// arrive while the list is still empty.
			Deserialize();

			Messenger.Subscribe<LogEventNotification>(LogEventNotify);
			Global.EventLib.OngoingDrugChanged += EventLib_OngoingDrugChanged;
			Global.EventLib.RFIDsInRangeChanged += EventLib_RFIDsInRangeChanged;
			PerformanceManager.Instance.VentAvgChange += PerformanceManager_VentAvgChange;
			PerformanceManager.Instance.CompPerformed += PerformanceManager_CompPerformed;
			PerformanceManager.Instance.CompAvgChange += PerformanceManager_CompAvgChange;
			PerformanceManager.Instance.SessionStarted += Instance_SessionStarted;
			PerformanceManager.Instance.CPRStateChanged += Instance_CPRStateChanged;
		}

		/// <summary>
		/// When CPR stops, a rate left over from the previous run is cleared so it is not shown as
		/// current.
		/// </summary>
		void Instance_CPRStateChanged(object sender, EventArgs e)
		{
			if (!PerformanceManager.Instance.VentilationsStarted)
			{
				ResetVentilationRate();
			}
			if (!PerformanceManager.Instance.CompressionsStarted)
			{
				ResetCompressionRate();
			}
		}

		private void Instance_SessionStarted()
		{
			ResetCompressionRate();
			ResetVentilationRate();
		}

		/// <summary>
		/// Clears the compressions rate text; this only applies when simplified compression
		/// reporting is allowed.
		/// </summary>
		private void ResetCompressionRate()
		{
			if (stateEvents == null)
			{
				return;
			}

			if (!SessionManager.get().allowSimplifiedCompressionReporting())
			{
				return;
			}

			StateEvent stateEvent=null;
			foreach (StateEvent sEvent in stateEvents)
			{
				if (sEvent.Id == CompressionsBasedEventId)
				{
					stateEvent = sEvent;
					break;
				}
			}
			if (stateEvent != null)
			{
				//clear rate info from previous session
				stateEvent.Details = null;
			}
		}
		private void ResetVentilationRate()
		{
			if (stateEvents == null)
			{
				return;
			}

			if (!SessionManager.get().allowSimplifiedVentilationReporting())
			{
				return;
			}

			StateEvent stateEvent = null;
			foreach (StateEvent sEvent in stateEvents)
			{
				if (sEvent.Id == VentilationsBasedEventId)
				{
					stateEvent = sEvent;
					break;
				}
			}
			if (stateEvent != null)
			{
				//clear rate info from previous session
				stateEvent.Details = null;
			}
		}

		#endregion Constructor

		public void UpdateGUIFromCapabilities()
		{
			
		}

		public void ReloadEvents()
		{
		}

		#region IsPaused, SetPaused
		public bool IsNotPaused
		{
			get { return !isPaused; }
		}

		public bool IsPaused
		{
			get
			{
				return isPaused;
			}
			set
			{
				if (isPaused == value)
					return;

				isPaused = value;
				NotifyPropertyChanged(() => IsPaused);
				NotifyPropertyChanged(() => IsNotPaused);
			}
		}
		#endregion IsPaused, SetPaused

		public void SetupParameters()
		{
		}

		public void PrepareToClose()
		{
		}

		public void LanguageUpdated()
		{
		}


	    private void PerformanceManager_CompAvgChange(object handler, CompressionsAverageEventArgs args)
		{
			if (stateEvents == null)
			{
				return;
			}
			if (!SessionManager.get().allowSimplifiedCompressionReporting())
			{
				return;
			}

			// Averages that arrive while compressions are paused are dropped, so the last shown
			// rate stays until a reset clears it.
			if (!PerformanceManager.Instance.CompressionsStarted)
			{
				//rate not shown during pauses in compressions
				return;
			}

			StateEvent stateEvent = null;
			foreach (StateEvent sEvent in stateEvents)
			{
				if (sEvent.Id == CompressionsBasedEventId)
				{
					stateEvent = sEvent;
					break;
				}
			}
			if (stateEvent == null)
			{
				return;
			}
			// A rate of zero or less clears the text instead of showing "0 /min".
			if (args.rate > 0)
			{
				stateEvent.Details = args.rate + " /min";
			}
			else
			{
				stateEvent.Details = null;
			}
		}

		private void PerformanceManager_CompPerformed(object sender, EventArgs args)
		{
			
		}
		private void PerformanceManager_VentAvgChange(object handler, VentilationsAverageEventArgs args)
		{
			if (stateEvents == null)
			{
				return;
			}
			if (!SessionManager.get().allowSimplifiedVentilationReporting())
			{
				return;
			}

			//does not show until ventilations started
			if(args.rate < 0 || !PerformanceManager.Instance.VentilationsStarted)
			{
				return;
			}

			StateEvent stateEvent = null;
			foreach (StateEvent sEvent in stateEvents)
			{
				if (sEvent.Id == VentilationsBasedEventId)
				{
					stateEvent = sEvent;
					break;
				}
			}
			if (stateEvent == null)
			{
				return;
			}
			if (args.rate > 0)
			{
				stateEvent.Details = args.rate + " /min";

				//setup fade out again. 
				stateEvent.FadeOutStartTime = 0.5;

				//to update gui
				stateEvent.IsActive = false;
				stateEvent.IsActive = true;
				
				//start--stop fade out to remove possible previous fade out
				stateEvent.StopFadeout();
				stateEvent.StartFadeout();
			}
			else
			{
				stateEvent.Details = null;
			}

		}

		private void EventLib_OngoingDrugChanged(IDrugChanged drugChanged)
		{
			if (stateEvents == null)
			{
				return;
			}
			//with medicine based infusion we dont have list of all possible infusion events. We have to update them in realtime
			//so that we can update their text on gui
			string detailsString;
			string timeString;
			foreach (StateEvent se in stateEvents)
			{
				// Only events for the same drug and the same route get the running dose text.
				if (se.SpecificId != drugChanged.DrugId || se.Value != drugChanged.RouteId)
				{
					continue;
				}

				detailsString = drugChanged.DoseAndUnitSoFar;

				// -1 means there is no remaining time, so only the dose is shown.
				if (drugChanged.SecondsRemaining != -1)
				{
					TimeSpan t = TimeSpan.FromSeconds(drugChanged.SecondsRemaining);
					// Extract hours (when present), minutes and seconds
					timeString = t.TotalHours >= 1 ? (int)t.TotalHours + t.ToString(@"\:mm\:ss") : t.ToString(@"m\:ss");
					detailsString = detailsString + ", " + timeString + " " + Properties.Resources.StateViewModel_TimeRemaining;
				}
				se.Details = detailsString;
			}
		}

		//Check if there is state event that the rfids match with.
		private bool CheckRfidsInRange(string rfids)
		{
			if (stateEvents == null)
			{
				return false;
			}

			bool change = false;
			foreach (StateEvent sEvent in stateEvents)
			{
				// An RFID string can match either the set or the unset event of a state event. A
				// set match wins if both are equal.
				if (rfids == sEvent.SetEvent)
				{
					//this is the match we are desperately looking for. 
					if (!sEvent.IsActive)
					{
						sEvent.IsActive = true;
						change = true;
					}
				}
				else if (rfids == sEvent.UnsetEvent)
				{
					if (sEvent.IsActive)
					{
						sEvent.IsActive = false;
						change = true;
					}
				}
			}

			return change;
		}

		private void EventLib_RFIDsInRangeChanged(string rfids)
		{
			if (CheckRfidsInRange(rfids))
			{
			    Update(true);
			}
		}

		//  changed id = e.g. log element id. (hazard.fever)
		//  library id = state event library id.
		//  A library id ending with a dot (e.g. drug stop) matches a changed id up to and including its last dot.
		private static bool Match(string changedId, string libraryId)
		{
			if (libraryId == null)
			{
				return false;
			}

			if (changedId == libraryId) //perfect match
			{
				return true;
			}

			//drug administration does not have overdose in log, only stop.
			if (libraryId.EndsWith("."))
			{
				//drug stop configured -> should match special log messages
				int dotIndx = changedId.LastIndexOf(".");
				if (dotIndx <= 0)
				{
					//no dot in log, can not match
					return false;
				}
				string tempChangedId = changedId.Substring(0, dotIndx + 1);
				return libraryId == tempChangedId;
			}

			return false;
		}

		//e.g. while resizing we do not want state events to blink like crazy. thats a waste of time and annoys the user
		public void Update(bool attention)
		{
			Resize(attention);
		}

		private void LogEventNotify(LogEventNotification list)
		{
			bool change = false;

			//remove previously added clones to state event list.
			List<StateEvent> itemsToRemove;
			// On reset, clones are removed and every event's changes are reset, so the session
			// replays from its log without stale state.
			if (list.Reset)
			{
				itemsToRemove = new List<StateEvent>();
				//cloned events should not fade after session ends
				foreach (StateEvent se in stateEvents)
				{
					se.ResetChanges();
					if (se.IsClone)
					{
						itemsToRemove.Add(se);
					}
				}
				foreach (StateEvent se in itemsToRemove)
				{
					stateEvents.Remove(se);
				}

				//set rfids for current settings, if there are rfids in range
				CheckRfidsInRange(Global.EventLib.CurrentRfidsInRange);
			}

			//only care about log events
			List<LogElementBase_VM> eventsToCheck = new List<LogElementBase_VM>();
			foreach (LogElementBase_VM element in list.Events)
			{
				if (element==null)
				{
					continue;
				}

				LogElementEvent_VM eventLog = element as LogElementEvent_VM;
				LogElementDrug_VM drugLog = element as LogElementDrug_VM;
				LogElementComposite_VM compositeLog = element as LogElementComposite_VM;

				if (compositeLog != null)
				{
					foreach (LogElementBase_VM sub in compositeLog.SubItems)
					{
						eventsToCheck.Add(sub);
					}
					// The composite itself is checked after its sub items. Its timestamp updates
					// matching events, but it never activates them.
					eventsToCheck.Add(element);
					change = true;
				}
				else if (eventLog != null || drugLog != null)
				{
					eventsToCheck.Add(element);
					change = true;
				}
			}

			foreach (LogElementBase_VM checkElement in eventsToCheck)
			{
				LogElementEvent_VM eventLog = checkElement as LogElementEvent_VM;
				LogElementDrug_VM drugLog = checkElement as LogElementDrug_VM;
				LogElementComposite_VM compositeLog = checkElement as LogElementComposite_VM;

				if (eventLog != null || drugLog != null || compositeLog != null)
				{
					bool drug = drugLog != null;
					string id = drug ? drugLog.DrugId : eventLog != null ? eventLog.EventId : compositeLog.EventId;
					bool isNotInScenario = drug ? drugLog.IsNotInScenario : eventLog != null ? eventLog.IsNotInScenario : compositeLog.IsNotInScenario;
					DateTime timeStamp = DateTime.Now;
					string logTimeStamp = drug ? drugLog.Timestamp : eventLog != null ? eventLog.Timestamp : compositeLog.Timestamp;
					// If the timestamp cannot be parsed, timeStamp is left as DateTime.MinValue,
					// so the entry is ignored as old by every event that already has a time.
					if (!DateTime.TryParse(logTimeStamp, out timeStamp))
					{
						Console.WriteLine("Error parsing timestamp");
					}
					List<string> drugsSet = new List<string>();
					List<StateEvent> newEvents = new List<StateEvent>();
					// Collects the drug ids that already have an infusion event, so each drug is
					// cloned only once.
					if (drug) //im medicine infusion based
					{
						foreach (StateEvent sEvent in stateEvents)
						{
							// Collect specific ids of infusion state events already in use
							if (string.IsNullOrEmpty(sEvent.SpecificId))
							{
								continue;
							}
							if ((sEvent.Value != MedicineInfusionRoute) && (sEvent.Value != FluidInfusionRoute))
							{
								continue;
							}
							drugsSet.Add(sEvent.SpecificId);
							change = true;
						}
					}

					foreach (StateEvent sEvent in stateEvents)
					{
						if (sEvent.SetEvent == null)
						{
							continue;
						}
						if (drug && drugLog.RouteId != sEvent.Value)
						{
							continue;
						}
						if (Match(id, sEvent.SetEvent))
						{
							// Entries that are not newer than the last one applied are skipped.
							// This lets a replayed log be fed again without side effects.
							if (timeStamp <= sEvent.TimeStamp)
							{
								continue; // Ignore old messages
							}
							sEvent.TimeStamp = timeStamp;

							if (compositeLog != null)
							{
								//composite messages do not show state events of their own
								continue;
							}
							if (isNotInScenario && sEvent.OnlyShowIfInScenario)
							{
								continue;
							}
							bool active = true;
							if (drug) //med infusion
							{
								bool infusion = (sEvent.Value == MedicineInfusionRoute) || (sEvent.Value == FluidInfusionRoute);
								string newId = drugLog.DrugId;
								// The first time a new drug uses a template that is bound to
								// another drug, the template is cloned. The template is then
								// unbound, and the code below binds it to this drug.
								if (sEvent.SpecificId != null && sEvent.SpecificId != id && infusion && sEvent.Value == drugLog.RouteId && !drugsSet.Contains(newId)) //cloning state event config per medicine. so making 100 clones out of a type.
								{
									StateEvent copy = sEvent.Clone();
									newEvents.Add(copy);
									drugsSet.Add(newId);
									//med infusion can occur multiple times. since we cant define in configuration them configuration is made using clones.
									//still we shouldnt let the generic state event configuration to be updated, and should not let it be the one to fade out, thus this.
									sEvent.SpecificId = null;
									sEvent.Details = null; //This is set to null when id gets cloned
									change = true;
								}
								if (sEvent.SpecificId != null && id != sEvent.SpecificId)
								{
									continue;
								}

								//set display name and details from the log text
								string drugLogText = drugLog.Text;
								if (!string.IsNullOrEmpty(drugLogText))
								{
									// The text is split into at most three parts, "drug, rate,
									// rest", so any commas after the second stay in the details.
									string[] splittedText = drugLogText.Split(new[] { ", " }, 3, StringSplitOptions.None);
									string newDisplayName = splittedText[0].Trim();
									if (splittedText.Length > 1)
									{
										newDisplayName = newDisplayName + "\n" + splittedText[1].Trim(); //Drug, Rate, Amount
									}

									sEvent.DisplayName = newDisplayName;
									if (splittedText.Length > 2)
									{
										sEvent.Details = splittedText[2].Trim();
									}
								}

								sEvent.SpecificId = newId; //in preparation for fade out logic. in case of e.g. medicine or rfids cloning state event etc.
							}
							else
							{
								active = sEvent.Value == null || eventLog.Value == sEvent.Value;
							}
							sEvent.IsActive = active;

							//Only need to enable StateEvent fade if it's not an infusion
							if (string.IsNullOrEmpty(sEvent.UnsetEvent) && sEvent.IsActive)
							{
								if (list.Reset)
								{
									//if previously active but should not be active...
									sEvent.IsActive = false;
								}
								else
								{
									sEvent.StartFadeout();
								}
							}
						}
						else if (Match(id, sEvent.UnsetEvent))
						{
							if (timeStamp > sEvent.TimeStamp)
							{
								sEvent.TimeStamp = timeStamp;
								if (drug) //med stop
								{
									//ignore all but relevant drug. (1 drug stop, 1-2 infusion stopped only for double infusions)
									string relevantDrug = id.Replace(StopDot, "");
									if (string.IsNullOrEmpty(sEvent.SpecificId) || relevantDrug == sEvent.SpecificId)
									{
										sEvent.IsActive = false;
									}
								}
								else
								{
									sEvent.IsActive = false;
								}
							}
						}
					}
					foreach (StateEvent newEvent in newEvents)
					{
						stateEvents.Add(newEvent);
						change = true;
					}
				}
			}

			// No attention is raised on reset, because the replayed entries are old.
			bool attention = list. Reset ? false : change; //dont attention when it should not be visible. resetting list at this stage
			Resize(attention);
		}
		#region Size
		public double ItemWidth
		{
			get { return itemWidth; }
			set
			{
				if (itemWidth == value)
					return;
				itemWidth = value;
				NotifyPropertyChanged(() => ItemWidth);
			}
		}

		public double ItemHeight
		{
			get { return itemHeight; }
			set
			{
				if (itemHeight == value)
					return;
				itemHeight = value;
				NotifyPropertyChanged(() => ItemHeight);
			}
		}

		public bool IsIconic
		{
			get { return isIconic; }
			private set
			{
				if (isIconic == value)
					return;
				isIconic = value;
				NotifyPropertyChanged(() => IsIconic);
			}
		}

		public bool ShowInactive
		{
			get { return showInactive; }
			set
			{
				if (showInactive == value)
					return;
				showInactive = value;
				NotifyPropertyChanged(() => ShowInactive);
			}
		}

		/// <summary>
		/// The number of square icons of the given size, with their borders, that fit in the area.
		/// For example, 300×200 at 45 gives floor(300/67)=4 times floor(200/67)=2, which is 8.
		/// </summary>
		private static int IconicCount(double width, double height, double iconicWidthHeight)
		{
			int normWidth = (int)Math.Floor(width / (iconicWidthHeight + ExtraIconicWidth));
			int normHeigth = (int)Math.Floor(height / (iconicWidthHeight + ExtraIconicHeight));
			int count = normWidth * normHeigth;

			return count;
		}
		/// <summary>
		/// A negative width or height reuses the last known size. Before any size is known, the
		/// only effect is that every event is hidden.
		/// </summary>
		public void Resize(bool attention, double width = -1, double height = -1)
		{
			if (stateEvents==null)
			{
				return;
			}
			
			foreach (StateEvent se in stateEvents)
			{
				se.IsVisible = false;
			}

			if (attention && Attention != null)
			{
				Attention();
			}

			if (width < 0 || height < 0)
			{
				if (lastWidth < 0 || lastHeight < 0)
				{
					return;
				}
				width = lastWidth;
				height = lastHeight;
			}
			else
			{
				lastWidth = width;
				lastHeight = height;
			}

			double iconicWidthHeight = IconicMin;

			int possiblePerMaxSize = IconicCount(width, height, iconicWidthHeight);

			int fitsInHeight = (int)Math.Floor(height / BulletedHeight);

			int activeCount = stateEvents.Count(e => e.IsActive);
			int inactiveCound = stateEvents.Count(e => !e.IsActive && !e.HideInactive);

			int totalCount = activeCount + inactiveCound;

			bool bulleted = true;
			bool active = activeCount > 0;
			bool scroll = true;

			// Picks the layout in order of preference: icons if all events fit, else a list of all
			// events, else a list of active events only. Scrolling is needed unless the active
			// events fit.
			if (activeCount > 0 && activeCount <= fitsInHeight)
			{
				bulleted = true;
				active = true;
				scroll = false;
			}
			
			if (totalCount <= fitsInHeight)
			{
				bulleted = true;
				active = false;
			}

			if (totalCount <= possiblePerMaxSize)
			{
				bulleted = false;//iconic
				active = false;
			}

			if (bulleted)
			{
				double cWidth = width;

				if (scroll)
				{
					cWidth -= MaxVerticalScrollBarWidth;
				}

				if (cWidth < BulletedMinWidth)
				{
					cWidth = BulletedMinWidth;
				}

				ItemWidth = cWidth;
				ItemHeight = BulletedHeight;
			}
			else
			{
				if (!active)
				{
					// The icon grows one step at a time while every event still fits, and stops at
					// IconicMax.
					while (true)
					{
						double cWidthHeight = iconicWidthHeight + IconicStep;
						int count = IconicCount(width, height, cWidthHeight);
						if (count < totalCount)
						{
							break;
						}
						iconicWidthHeight = cWidthHeight;
						possiblePerMaxSize = count;
						if (iconicWidthHeight >= IconicMax)
						{
							break;
						}
					}
				}
				ItemWidth = iconicWidthHeight + ExtraIconicWidth;
				ItemHeight = iconicWidthHeight + ExtraIconicHeight;

			}

			ShowInactive = !active;
			IsIconic = !bulleted;

			foreach (StateEvent se in stateEvents)
			{
				if (se.IsActive)
				{
					se.IsVisible = true;
				}
				else
				{
					if (active)
					{
						se.IsVisible = false;
					}
					else
					{
						se.IsVisible = !se.HideInactive;
					}
				}
			}
		}
		#endregion Size

		public event Action Attention;

		public ObservableCollection<StateEvent> ShownEvents
		{
			get { return stateEvents; }
		}

		public void Deserialize()
		{
			// The file text is cached, so a later call rebuilds the events from XML without
			// reading the disk again.
			if (deserializeXml == null)
			{
				string dllDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
				string dataFile = dllDir + Path.DirectorySeparatorChar + DataFileName;
				if (!File.Exists(dataFile))
				{
					// The configuration file is required next to the assembly, so the pane cannot
					// be built without it.
					throw new ApplicationException("Unable to load state view configuration file");
				}
				using (StreamReader sr = new StreamReader(dataFile))
				{
					deserializeXml = sr.ReadToEnd();
				}
			}

			stateEvents.Clear();
			foreach (StateEvent se in FromXml(deserializeXml))
			{
				stateEvents.Add(se);
				se.Initialize(this);
			}
		}

		private static List<StateEvent> FromXml(string xml)
		{
			object obj = null;
			XmlSerializer serializer = new XmlSerializer(typeof(List<StateEvent>));
			StringReader reader = new StringReader(xml);

			using (System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(reader))
			{
				obj = serializer.Deserialize(xmlReader);
			}

			return obj as List<StateEvent>;
		}
	}
}
