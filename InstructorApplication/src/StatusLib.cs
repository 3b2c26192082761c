/*
 * Tracks the debriefing and recording state and gathers warnings for display. Input arrives from
 * three sources: parameter-document callbacks bound in SetupParameters, status updates from
 * SessionManager, and warning events from ClientWarningManager subscribed in the constructor.
 * These update private flags whose setters also raise notifications for the computed IsRecording
 * and DebriefingAvailable. Warnings are kept in three stores: DebriefingWarnings, the Alerts list,
 * and the AlertItems collection of list box items that the UI shows, with most changes marshalled
 * to the UI dispatcher. Client warnings that arrive before SetupParameters are buffered and
 * replayed there.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using System.Xml.Serialization;
using AVS2;
using InstructorApplication.Properties;
using Zalrevel.ManikinCapabilitiesHelper;
using Zalrevel.Startup;
using ObsaVex;
using NetCommonLib;
using NetDataLib;
using NetParamLibCS;
using SapsCommonResources;
using Log = ElteNoPublic.Tools.Log;
using Translator = SapsCommonResources.Translator;

namespace InstructorApplication
{
	class StatusLib : PropertyChangedBase
	{
		/// <summary>
		/// Becomes true on the first connection and then stays true; it gates DebriefingSystemLost
		/// warnings in AddWarning and the warning removal on reconnect.
		/// </summary>
		bool hasBeenConnected = false;
		/// <summary>
		/// Decides whether client warning events are buffered or shown directly.
		/// </summary>
		bool setupParametersInitialized = false;
		private bool isConnected = false;
		public bool IsConnected
		{
			get
			{
				return isConnected;
			}
			// IsRecording and DebriefingAvailable have no backing fields and are computed from
			// this flag, so they are announced as well.
			private set
			{
				if (isConnected == value)
					return;

				isConnected = value;
				NotifyPropertyChanged(() => IsConnected);
				NotifyPropertyChanged(() => IsRecording);
				NotifyPropertyChanged(() => DebriefingAvailable);
				return;
			}
		}

		private bool hasError = false;
		public bool HasError
		{
			get
			{
				return hasError;
			}
			private set
			{
				if (hasError == value)
					return;

				hasError = value;
				NotifyPropertyChanged(() => HasError);
				NotifyPropertyChanged(() => IsRecording);
				NotifyPropertyChanged(() => DebriefingAvailable);
				return;
			}
		}

		private bool isInitialized = false;
		public bool IsInitialized
		{
			get
			{
				return isInitialized;
			}
			private set
			{
				if (isInitialized == value)
					return;

				isInitialized = value;
				NotifyPropertyChanged(() => IsInitialized);
				NotifyPropertyChanged(() => IsRecording);
				return;
			}
		}

		private bool recording = false;
		public bool Recording
		{
			get
			{
				return recording;
			}
			// Starting a recording re-enables debriefing; only IsRecording is announced here.
			private set
			{
				if (recording == value)
					return;

				recording = value;
				if (recording && !debriefingEnabled)
					DebriefingEnabled = true;

				NotifyPropertyChanged(() => IsRecording);
				return;
			}
		}
		public bool IsRecording
		{
			// For example, after an INIT recording event IsInitialized is true, so this stays
			// false even while recording, connected and error-free.
			get
			{
				return recording && isConnected && !HasError && !IsInitialized;
			}
		}
		ParameterDocValue<bool> recordingDoc;
		bool RecordingDoc
		{
			get
			{
				return recordingDoc.paramValue;
			}
		}
		void OnRecordingDocChanged()
		{
			Recording = recordingDoc.paramValue;
			return;
		}

		private bool debriefingEnabled = true;
		public bool DebriefingEnabled
		{
			get
			{
				return debriefingEnabled;
			}
			set
			{
				if (debriefingEnabled == value)
					return;

				debriefingEnabled = value;
				NotifyPropertyChanged(() => DebriefingEnabled);
				NotifyPropertyChanged(() => DebriefingAvailable);
				return;
			}
		}
		public bool DebriefingAvailable
		{
			get
			{
				return debriefingEnabled && isConnected && !hasError;
			}
		}

		ParameterDocValue<int> debriefingSystem_ConnectedDoc;
		void OndebriefingSystem_ConnectedChanged()
		{
			// A parameter value of 1 means connected; any other value means disconnected.
			IsConnected = debriefingSystem_ConnectedDoc.paramValue == 1;
			// The lost warning is removed only on a reconnect, not on the first connection.
			if (IsConnected && hasBeenConnected)
			{
				RemoveWarning(new Warning { Id = NotificationType.DebriefingSystemLost, Message = string.Format("{0}", Resources.SessionViewerWarning_DeviceOnline) });
			}

			hasBeenConnected = hasBeenConnected || IsConnected;

			return;
		}

		ParameterDocValue<int> debriefingSystem_MissingOrLostDoc;
		void OndebriefingSystem_MissingOrLostChanged()
		{
			// A value of 1 means the debriefing system is missing or lost; any other value clears
			// the error.
			HasError = debriefingSystem_MissingOrLostDoc.paramValue == 1;
			return;
		}
		// Get the recording status from the debriefing system.
		static bool DebriefingGetStatusFeatureSupported = false;
		private void DebriefingSystemStatus_Updated(SimViewStatus status)
		{
			if (status == null) return;

			// An ongoing session with no recording, empty caller and simulation ids, and a system
			// that is connected and not lost is treated as an interrupted recording.
			if(SessionManager.get().ongoingSessionExist()
				&& !status.IsRecording 
				&& status.CallerId == Guid.Empty 
				&& status.SimulationId == Guid.Empty
				&& debriefingSystem_ConnectedDoc.paramValue == 1
				&& debriefingSystem_MissingOrLostDoc.paramValue == 0
				)
			{
				HasError = true;
				AddWarning(new Warning { Id = NotificationType.DebriefingSystemInterrupted , Message = Resources.SessionViewerWarning_RecordingInterrupted });
			}

			try
			{
				// Sets the calling thread's UI culture so that Resources strings read below
				// resolve in the translator's locale.
				System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(SapsCommonResources.Translator.SpecificLocale);

				if (status != null)
				{
					// not supported
					if (status.Warnings.Count == 1 && status.Warnings[0].Id == NotificationType.FeatureNotSupported)
					{
						DebriefingGetStatusFeatureSupported = false;
					}
					else if (status.Warnings.Count == 1 && status.Warnings[0].Id == NotificationType.DebriefingSystemLost)
					{
						HasError = true;
					}
					else
					{
						DebriefingGetStatusFeatureSupported = true;
					}

					// Update debriefing devices
					if (status.Devices != null && status.Devices.Count > 0)
					{
						// Devices no longer reported are dropped before the loop, so DeviceExist
						// matches devices known from earlier updates and UpdateDebriefingDevice
						// sees their changed messages.
						DebriefingDevices.RemoveAll(d => !status.Devices.Any(s => s.Id == d.Id && s.Name == d.Name));
						lock (lockObject)
						{
							foreach (var item in status.Devices)
							{
								if (!DeviceExist(item))
								{
									DebriefingDevices.Add(item);
									// The field is written directly without a notification; the
									// batch of notifications after this block announces the
									// change.
									isInitialized = false;
								}
								else
								{
									UpdateDebriefingDevice(item);
								}
							}
						}
					}
					else if (status.Devices != null && status.Devices.Count != DebriefingDevices.Count && DebriefingDevices.Count > status.Devices.Count && !HasError)
					{
						AddWarning(new Warning { Id = NotificationType.DeviceError, Message = Resources.SessionViewerWarning_ConfigChanged });
					}

				
					// Both branches leave debriefing enabled; only a difference in recording state
					// updates Recording.
					if (status.IsRecording == Recording)
					{
						if (!DebriefingEnabled)
							DebriefingEnabled = true;
					}
					else
					{
						Recording = status.IsRecording;

						// Make sure recording event device is enabled.
						if (!DebriefingEnabled)
							DebriefingEnabled = true;
					}

					// Raised without condition because fields such as isInitialized may have
					// changed without going through their setters.
					NotifyPropertyChanged(() => DebriefingEnabled);
					NotifyPropertyChanged(() => HasError);
					NotifyPropertyChanged(() => IsInitialized);
					NotifyPropertyChanged(() => IsConnected);
					NotifyPropertyChanged(() => IsRecording);

					if (status.Warnings.Count > 0)
					{
						foreach (var item in status.Warnings)
						{
							// Every reported warning goes through AddWarning, which drops
							// duplicates.
							AddWarning(item);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Log.Info("DebriefingStatus Updated: {0}; {1}", ex.Message, ex.StackTrace);
			}
		}
		/// <summary>
		/// A device is identified by its Id together with its Name.
		/// </summary>
		private bool DeviceExist(DeviceStatus _device)
		{
			foreach (var item in DebriefingDevices)
			{
				if (item.Id == _device.Id && item.Name == _device.Name)
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// When a known device's message changes, a non-empty new message becomes a DeviceError
		/// warning that names the device, and "Initializing worker process" (matched
		/// case-insensitively) is shown as the device-online text. The stored message is updated
		/// even when the new one is empty, so clearing a message raises no warning.
		/// </summary>
		private void UpdateDebriefingDevice(DeviceStatus _device)
		{
			foreach (var item in DebriefingDevices)
			{
				if (item.Id == _device.Id && item.Name == _device.Name)
				{
					if (item.Message != _device.Message)
					{
						if (!string.IsNullOrEmpty(_device.Message))
						{
							var message = Translator.gettextTranslate(_device.Message.ToLowerInvariant() == "Initializing worker process".ToLowerInvariant() ? Resources.SessionViewerWarning_DeviceOnline : _device.Message);
							AddWarning(new Warning { Id = NotificationType.DeviceError, Message = string.Format("{0} - ({1})", message, item.Name) });
						}
							
						item.Message = _device.Message;
					}
					break;
				}
			}
		}
		/// <summary>
		/// Two warnings count as the same when both Id and Message match; a null warning is never
		/// found.
		/// </summary>
		private bool WarningExists(Warning warning)
		{
			if (warning == null) return false;

			lock (DebriefingWarnings)
			{
				foreach (var item in DebriefingWarnings)
				{
					if (CompareWarning(item, warning))
					{
						return true;
					}

				}
			}
			return false;
		}
		private bool CompareWarning(Warning l, Warning r)
		{
			if (l.Id == r.Id && l.Message == r.Message)
				return true;

			return false;
		}

		List<Warning> DebriefingWarnings = new List<Warning>();
		List<DeviceStatus> DebriefingDevices = new List<DeviceStatus>();
		object lockObject = new object();
		private static bool ActiveDevices(DeviceStatus device)
		{
			if (device.Id != Guid.Empty)
				return true;

			return false;
		}
		//RecordingState
		ParameterDocValue<int>	recordingState;

		ParameterDocEventBool started;
		ParameterDocEventBool paused;

		void OnRecordingStateChanged()
		{
			// The integer parameter is cast to RecordingEvent; a value outside the listed cases
			// changes no flags but still sends the notifications below.
			var recordingEvent = (RecordingEvent)recordingState.paramValue;
			switch (recordingEvent)
			{
				case RecordingEvent.INIT:
					IsInitialized = true;
					HasError = false;
					// Only INIT resets the feature flag from the startup setting.
					DebriefingGetStatusFeatureSupported = StartupLib.DebriefingEnabled;
					break;
				case RecordingEvent.RESTART:
					IsInitialized = true;
					HasError = false;
					break;
				case RecordingEvent.RECORD:
					IsInitialized = false;
					break;
				case RecordingEvent.RESUME:
					IsInitialized = false;
					break;
				case RecordingEvent.DEBRIEF:
					IsInitialized = false;
					break;
				case RecordingEvent.PAUSE:
					IsInitialized = false;
					break;
				case RecordingEvent.STOP:
					IsInitialized = false;
					break;
				case RecordingEvent.STOP_IGNORE:
					IsInitialized = false;
					break;
			}

			if (DebriefingGetStatusFeatureSupported)
				DebriefingEnabled = true;

			NotifyPropertyChanged(() => HasError);
			NotifyPropertyChanged(() => IsInitialized);
			NotifyPropertyChanged(() => IsRecording);
			return;
		}

		/// <summary>
		/// Bound to both the started and the paused documents.
		/// </summary>
		void StartPauseChanged()
		{
			NotifyPropertyChanged(() => CanAddBookmark);
		}

		public bool CanAddBookmark
		{
			get
			{
				return
					Global.SessionLib.IsStarted &&
					Global.SessionLib.CanPause;
			}
		}

		//ALERTS
		private const string MsgPrefix = "%msg=";

		private List<TCAlert> Alerts = new List<TCAlert>();
		private List<NetDataLib.ClientWarningManager.WarningEventArgs> LLEAPWarnings = new List<NetDataLib.ClientWarningManager.WarningEventArgs>();

		#region alert list operations
		private Warning FindLastWarningById(Guid Id)
		{
			return DebriefingWarnings.FindLast(x => x.Id == Id);
		}

		/// <summary>
		/// Duplicates are checked on the calling thread, and each store is then updated through a
		/// blocking Dispatcher.Invoke. A lost warning received before any connection is dropped.
		/// </summary>
		void AddWarning(Warning warning)
		{
			if (WarningExists(warning))
				return;

			if (warning.Id == NotificationType.DebriefingSystemLost && !hasBeenConnected)
				return;

			Application.Current.Dispatcher.Invoke((Action)(() => DebriefingWarnings.Add(warning)));
			Application.Current.Dispatcher.Invoke((Action)(() => AddAlert(warning)));
			Application.Current.Dispatcher.Invoke((Action)(() => AddAVS2Warning(warning)));
		}

		void RemoveWarning(Warning warning)
		{
			// DebriefingWarnings loses its first entry with the same Id whatever its message,
			// while the Alerts removal needs both Id and Message to match.
			Application.Current.Dispatcher.Invoke((Action)(() => {
				var item = DebriefingWarnings.Find(x => x.Id == warning.Id);
				if (item != null)
				{
					DebriefingWarnings.Remove(item);
				}
			}));

			Application.Current.Dispatcher.Invoke((Action)(() => RemoveAlert(warning)));
			// The list item is searched by Id first, and if that fails its Content is compared
			// with the warning's message.
			Application.Current.Dispatcher.Invoke((Action)(() => RemoveAlertItem(warning)));
		}		

		/// <summary>
		/// Clears DebriefingWarnings and the displayed items; the Alerts list is left as it is.
		/// </summary>
		internal void ResetWarnings()
		{
			Application.Current.Dispatcher.Invoke((Action)(() => DebriefingWarnings.Clear()));
			Application.Current.Dispatcher.Invoke((Action)(AVS2WarningsHistoryCleared));
		}

		private void AVS2WarningsHistoryCleared()
		{
			AlertItems.Clear();
			NotifyPropertyChanged(() => HasAlertItems);
		}

		private void StatusLib_WarningEvent(object sender, NetDataLib.ClientWarningManager.WarningEventArgs e)
		{
			// Before SetupParameters the event is buffered under a lock; afterwards it is shown
			// through the dispatcher.
			if (!setupParametersInitialized)
			{
				lock (LLEAPWarnings)
				{
					LLEAPWarnings.Add(e);
				}
			}
			else
			{
				Application.Current.Dispatcher.Invoke((Action)(() =>
				{
					AddLLEAPWarning(e);
				}));
			}
		}

		private void StatusLib_ClearWarningsEvent(object sender)
		{ 
			// Clears all three warning stores at once.
			AlertItems.Clear();
			Alerts.Clear();
			DebriefingWarnings.Clear();
			NotifyAll();
		}

		/// <summary>
		/// The list item's title comes from the translated key "AVS2_" plus the notification type's
		/// name, with the translated message as its tooltip. The item is tagged with the warning Id
		/// so that RemoveAlertItemByID can find it, and the same text is also sent to the main view
		/// model's technical alerts with Error priority.
		/// </summary>
		private void AddAVS2Warning(Warning warning)
		{
			var message = Translator.gettextTranslate("AVS2_" + NotificationType.GetNameFromId(warning.Id));
			var title = Translator.gettextTranslate(warning.Message);
			AddAlert(message, false, title, warning.Id);

			MainViewModel.AddTechnicalAlertDirect(new NetDataLib.ClientWarningManager.WarningEventArgs(DateTime.Now.ToString(), message, title, ExceptionData.prio_enum.Error) { Source = "Session Viewer", Target = "-", Stack = "-" });
		}

		private void AddLLEAPWarning(NetDataLib.ClientWarningManager.WarningEventArgs warning)
		{
			// Tagged with Guid.Empty, so AddAlert's Id check is skipped and repeated warnings each
			// get their own item.
			AddAlert(warning.Title, false, warning.Text, Guid.Empty);
		}

		private void AddAlert(Warning warning)
		{
			if (AlertExists(warning))
				return;

			// The ID is one more than the current count, so with two alerts stored the new one
			// gets ID 3.
			TCAlert alert = new TCAlert
			{
				ID = Alerts.Count + 1,
				Severity = AlertSeverity.Error,
				Type = AlertType.Error,
				Warning = warning
			};

			Alerts.Add(alert);
		}

		void RemoveAlert(Warning warning)
		{
			TCAlert alert;
			lock (Alerts)
			{
				alert = AlertFind(warning);
				if (alert != null)
				{
					Alerts.Remove(alert);
				}
			}
		}

		private void RemoveAlertItem(Warning warning)
		{
			if (!RemoveAlertItemByID(warning.Id))
			{
				RemoveAlertItem(warning.Message);
			}
		}
		/// <summary>
		/// Keeps the index of the last item whose tag matches, and removes it after the lock is
		/// released.
		/// </summary>
		private bool RemoveAlertItemByID(Guid Id)
		{
			int idx = -1;
			lock (alertItems)
			{
				if (alertItems.Count > 0)
				{
					foreach (ListBoxItem item in alertItems)
					{
						if (Id == (Guid)item.Tag)
						{
							idx = AlertItems.IndexOf(item);
						}
					}
				}
			}

			if (idx != -1)
			{
				RemoveAlertItem(idx);
				return true;
			}
			return false;
		}
		private void RemoveAlertItem(string message)
		{
			int idx = -1;
			lock (alertItems)
			{
				if (alertItems.Count > 0)
				{
					foreach (ListBoxItem item in alertItems)
					{
						if (message == (string)item.Content)
						{
							idx = AlertItems.IndexOf(item);
						}
					}
				}
			}

			if (idx != -1)
				RemoveAlertItem(idx);
		}

		/// <summary>
		/// The title becomes the item's Content and the message its ToolTip. Duplicates are checked
		/// by Id only when the Id is non-empty and the list already holds items.
		/// </summary>
		private void AddAlert(string title, bool isSelected, string message, Guid Id)
		{
			lock (alertItems)
			{
				if (alertItems.Count > 0)
				{
					if (Id != Guid.Empty)
					{
						foreach (ListBoxItem item in alertItems)
						{
							if (Id == (Guid)item.Tag)
							{
								return;
							}
						}
					}
					alertItems.Add(new ListBoxItem() { Content = title, IsSelected = isSelected, ToolTip = message, Tag = Id });

					NotifyAll();
				}
				else
				{
					alertItems.Add(new ListBoxItem() { Content = title, IsSelected = isSelected, ToolTip = message, Tag = Id });
					NotifyAll();
				}
			}
		}

		private bool AlertExists(Warning warning)
		{
			foreach (var alert in Alerts)
			{
				if (CompareWarning(alert.Warning, warning))
					return true;
			}
			return false;
		}
		TCAlert AlertFind(Warning warning)
		{
			foreach (var alert in Alerts)
			{
				if (CompareWarning(alert.Warning, warning))
				{
					return alert;
				}
			}
			return null;
		}
		#endregion
		
		#region alert item methods

		private void DisplayAndRemoveAlert(int idx)
		{
			MainViewModel.ShowTechnicalAlertsHistory();
			alertItems.Clear();
			SelectedIndex = -1;
			NotifyAll();
		}

		ObservableCollection<ListBoxItem> alertItems = new ObservableCollection<ListBoxItem>();

		void NotifyAll()
		{
			NotifyPropertyChanged(() => HasAlertItems);
			NotifyPropertyChanged(() => AlertItems);
		}

		public bool HasAlertItems
		{
			get
			{
				return alertItems.Count > 0;
			}
		}

		public ObservableCollection<ListBoxItem> AlertItems
		{
			get
			{
				return alertItems;
			}
		}

		public string SelectedAlert
		{
			get;
			set;
		}

		/// <summary>
		/// Duplicates are detected by comparing the title string with each item's Content.
		/// </summary>
		private void AddAlertItem(ExceptionData netData)
		{
			lock (alertItems)
			{
				if (alertItems.Count > 0)
				{
					foreach (ListBoxItem item in alertItems)
					{
						if (NetDataLib.ClientWarningManager.GetTitleString(netData) == (string)item.Content)
						{
							return;
						}
					}
					alertItems.Add(new ListBoxItem() { Content = NetDataLib.ClientWarningManager.GetTitleString(netData), Tag = netData, IsSelected = false });

					NotifyAll();
				}
				else
				{
					alertItems.Add(new ListBoxItem() { Content = NetDataLib.ClientWarningManager.GetTitleString(netData), Tag = netData, IsSelected = false });

					NotifyAll();
				}
			}
		}

		private void RemoveAlertItem(int idx)
		{
			// The index is reset to -1 afterwards, which the SelectedIndex setter ignores, so no
			// second removal follows.
			alertItems.RemoveAt(idx);
			SelectedIndex = -1;
			NotifyAll();
		}

		private int selectedIndex = -1;
		public int SelectedIndex
		{
			get
			{
				return selectedIndex;
			}
			set
			{
				// Selecting any non-negative index removes that item: for example, selecting 2
				// removes item 2 and the index returns to -1.
				selectedIndex = value;

				if (selectedIndex >= 0)
				{
					Application.Current.Dispatcher.Invoke((Action)(() => RemoveAlertItem(selectedIndex)));
				}
				return;
			}
		}
		#endregion
		#region general methods
		/// <summary>
		/// Subscribes to singleton events at construction, so events can arrive before
		/// SetupParameters; warning events are buffered until then, but status updates are not.
		/// </summary>
		public StatusLib()
		{
			NetDataLib.ClientWarningManager.get().WarningEvent += new NetDataLib.ClientWarningManager.WarrningEventHandler(StatusLib_WarningEvent);
			NetDataLib.ClientWarningManager.get().ClearWarningsEvent += new NetDataLib.ClientWarningManager.WarrningsClearHandler(StatusLib_ClearWarningsEvent);
			SessionManager.get().DebriefingStatusUpdated += DebriefingSystemStatus_Updated;

		}
		public void SetupParameters()
		{
			// Each document is bound by its parameter name, with the callback that runs when its
			// value changes.
			ParameterLib.Assign(out recordingState, "SAPS Video Recording Event", OnRecordingStateChanged);
			ParameterLib.Assign(out recordingDoc, "Video Recording started", OnRecordingDocChanged);

			ParameterLib.Assign(out debriefingSystem_MissingOrLostDoc, "SAPS_debriefingSystem_MissingOrLost", OndebriefingSystem_MissingOrLostChanged);
			ParameterLib.Assign(out debriefingSystem_ConnectedDoc, "SAPS_debriefingSystem_Connected", OndebriefingSystem_ConnectedChanged);

			ParameterLib.Assign(out started, "Started Simulation", StartPauseChanged);
			ParameterLib.Assign(out paused, "Pause Simulation", StartPauseChanged);

			// Set before the replay below, so warnings arriving from here on go straight to the
			// dispatcher instead of into the buffer.
			setupParametersInitialized = true;

			// Both handlers are called once to load the current values, since the bindings only
			// report later changes.
			OndebriefingSystem_MissingOrLostChanged();
			OndebriefingSystem_ConnectedChanged();

			lock (LLEAPWarnings)
			{
				// The buffered warnings are replayed on the calling thread, not through the
				// dispatcher, and the buffer is then emptied.
				foreach (var warning in LLEAPWarnings)
				{
					AddLLEAPWarning(warning);
				}

				LLEAPWarnings.Clear();
			}
		}
		#endregion
	}
}
