/*
 * Shows automatically produced lab reports in a single auto-mode dialog and sends the ones the
 * user picks. ReportManager is a lazily created singleton that owns the dialog. SetupParameters
 * subscribes to five server event parameters, each of which reopens the dialog. Update then
 * refills it from the server's unprocessed lab reports. ImplementedAutoModeTransferDialog writes
 * each picked report to a text file in the session folder. It uploads that file, deletes it
 * locally, and registers the media actions for the files that uploaded.
 */
using ObsaVex;
using NetClientLib;
using NetDataLib;
using NetParamLibCS;
using NetRpcLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using SapsCommonResources;
using Translator = SapsCommonResources.Translator;

namespace ElteNo
{
	public sealed class ReportManager
	{
		private ParameterMaker pm = ParameterMaker.sGet();

		private static LleapEventHubHandlerService _lleapEventHubHandlerService;
			
		private static ReportManager instance = null;

		private ParameterDocEvent reportArterialBloodTest;

		private ParameterDocEvent reportVenousBloodTest;

		private ParameterDocEvent reportTroponinTest;

		private ParameterDocEvent reportCSFTest;

		private ParameterDocEvent reportMeasurePeakFlowTest;

		private ImplementedAutoModeTransferDialog dialog;

		/// <summary>
		/// The first call must pass a LleapEventHubHandlerService or it throws; later calls return
		/// the same instance and ignore the argument.
		/// </summary>
		public static ReportManager get(LleapEventHubHandlerService lleapEventHubHandlerService = null)
		{
			if (instance == null && lleapEventHubHandlerService == null)
			{
				throw new Exception("You need to provide LleapEventHubHandlerService when you call get the first time");
			}
			if (instance == null)
			{
				// The service is stored before the instance is built, because the private
				// constructor reads it to create the dialog.
				_lleapEventHubHandlerService = lleapEventHubHandlerService;
				instance = new ReportManager();
			}
			return instance;
		}

		private ReportManager()
		{
			this.dialog = new ImplementedAutoModeTransferDialog(_lleapEventHubHandlerService);
		}

		public void setOwner(Form parent)
		{
			this.dialog.Owner = parent;
		}

		public void ShowDialog()
		{
			// Cleared before Update so that each report appears once, even though events reopen
			// the dialog repeatedly.
			this.dialog.Clear();
			ShowHelper.ShowCenterOwnerFirstTime(this.dialog);
            Update();
        }

		public void HideDialog()
		{
			this.dialog.Hide();
		}

		
		public void Update()
		{
			string[] reports = NetClientManager.sGet().getLabReport("Unprocessed");
			string timestamp = "";
			for (int i = 0; i < reports.Length; i++)
			{
				string[] lines = reports[i].Split('\n');
				string text = "";
				string title = SapsCommonResources.Translator.gettextTranslate("Lab report", false);
				if (lines.Length <= 4)
				{
					text = reports[i];
				}
				else
				{
					title = Translator.gettextTranslate(lines[0], false);
					// For example, "T\n12:00\na\nb\nbody" has lengths 1+5+1+1, plus 4, giving 12,
					// so the text is "body".
					text = reports[i].Substring(lines[0].Length + lines[1].Length + lines[2].Length + lines[3].Length + 4);
					// The timestamp is declared outside the loop, so a short report that follows a
					// long one reuses the earlier timestamp.
					timestamp = lines[1];
				}
				this.dialog.Add(new MediaDataAutoLabReport(text, "", title, timestamp, null));
			}
		}

		public void SetPaused(bool paused)
		{
			this.dialog.Enabled = !paused;
		}

		/// <summary>
		/// Every report event, whichever parameter raised it, goes here and reopens the dialog with
		/// a fresh list.
		/// </summary>
		private void BloodTestArrived(object sender, EventArgs args)
		{
			this.ShowDialog();
		}

		private void ArterialBloodTestArrived(object sender, EventArgs args)
		{
			this.BloodTestArrived(sender, args);
		}

		private void VenousBloodTestArrived(object sender, EventArgs args)
		{
			this.BloodTestArrived(sender, args);
		}
		private void TroponinTestArrived(object sender, EventArgs args)
		{
			this.BloodTestArrived(sender, args);
		}
		private void CSFTestArrived(object sender, EventArgs args)
		{
			this.BloodTestArrived(sender, args);
		}

		private void MeasurePeakFlowTestsArrived(object sender, EventArgs args)
		{
			this.BloodTestArrived(sender, args);
		}

		/// <summary>
		/// Must run before report events can reach this class. Each parameter mirrors a server
		/// event on the manikin parameter list, and the dialog starts hidden.
		/// </summary>
		public void SetupParameters()
		{
			string paramListName = ManikinEventRegistration.ParameterListName;
			this.reportArterialBloodTest = (ParameterDocEvent)this.pm.createServerMirrorParameter(paramListName, "Arterial blood tests", ParameterType.Event);
			this.reportArterialBloodTest.AddEventListener(new PropertyChangedEventHandler(this.ArterialBloodTestArrived));
			this.reportVenousBloodTest = (ParameterDocEvent)this.pm.createServerMirrorParameter(paramListName, "Venous blood tests", ParameterType.Event);
			this.reportVenousBloodTest.AddEventListener(new PropertyChangedEventHandler(this.VenousBloodTestArrived));
			this.reportTroponinTest = (ParameterDocEvent)this.pm.createServerMirrorParameter(paramListName, "Troponin tests", ParameterType.Event);
			this.reportTroponinTest.AddEventListener(new PropertyChangedEventHandler(this.TroponinTestArrived));
			this.reportCSFTest = (ParameterDocEvent)this.pm.createServerMirrorParameter(paramListName, "CSF", ParameterType.Event);
			this.reportCSFTest.AddEventListener(new PropertyChangedEventHandler(this.CSFTestArrived));
			this.reportMeasurePeakFlowTest = (ParameterDocEvent)this.pm.createServerMirrorParameter(paramListName, "Measure peak flow tests", ParameterType.Event);
			this.reportMeasurePeakFlowTest.AddEventListener(new PropertyChangedEventHandler(this.MeasurePeakFlowTestsArrived));
			this.dialog.Hide();
			this.dialog.SetupParameters();
		}
	}

	public class ImplementedAutoModeTransferDialog : AutoModeTransferDialog
	{
		public ImplementedAutoModeTransferDialog(LleapEventHubHandlerService lleapEventHubHandlerService):base(lleapEventHubHandlerService)
		{
		}

		/// <summary>
		/// The local file is deleted whether or not its upload succeeded, and a failed delete only
		/// produces a warning. The file name is set only for uploaded reports, and only those are
		/// registered afterwards.
		/// </summary>
		private void SendMediaAndRemoveFiles(List<MediaDataAutoLabReport> reports, bool instantDisplay, MediaAction.MediaType type)
		{
			List<MediaAction> arrayList = new List<MediaAction>();
			foreach (MediaDataAutoLabReport current in reports)
			{
				MediaAction mediaAction = new MediaAction();
				mediaAction.introduceTime = MediaTransferManager.get(null).CurrentSimulationTime;
				mediaAction.introduceTimeReal = MasterManager.get().getMastersNow();
				mediaAction.showed = instantDisplay;
				mediaAction.index = -1;
				mediaAction.mediaName = current.Displayname;
				// DelayAsInt is in minutes; the action stores seconds, so 2 becomes 120.
				mediaAction.delay = current.DelayAsInt * 60;
				mediaAction.waitForOngoing = false;
				mediaAction.autoCloseSeconds = current.AutoCloseSeconds;
				mediaAction.manualCloseSeconds = current.ManualCloseSeconds;
				mediaAction.autoreportId = current.AutoreportId;
				mediaAction.mediaSize = (int)current.MediaSize;
				if (FolderManager.get().SendFileToServer(current.Pathname) == "")
				{
					ClientWarningManager.get().reportException(new Exception(), "ReportManager.SendMediaAndRemoveFiles: File transfer failed");
				}
				else
				{
					mediaAction.fileName = current.Filename;
					arrayList.Add(mediaAction);
				}
				try
				{
					File.Delete(current.Pathname);
				}
				catch (Exception ex)
				{
					ClientWarningManager.get().reportException(ex, "ReportManager.SendMediaAndRemoveFiles: File delete failed");
				}
			}
			foreach (MediaAction action in arrayList)
			{
				NetClientManager.sGet().addMediaAction(action, type);
			}
		}

		public override void ApplyCallback(List<MediaDataAutoLabReport> reports, List<int> selectedRows, bool instantDisplay)
		{
			List<MediaDataAutoLabReport> list = new List<MediaDataAutoLabReport>();
			foreach (int current in selectedRows)
			{
				// The file is named after the report's AutoreportId, so a report sent twice
				// overwrites its earlier file.
				string text = Path.Combine(FolderManager.get().GetCurrentSessionFolder(), reports[current].AutoreportId + ".txt");
				try
				{
					using (StreamWriter streamWriter = new StreamWriter(text, false, DataSerialization.DefaultEncoding))
					{
						streamWriter.Write(reports[current].ReportText);
					}
					// The new entry is built with the written file's path and no text, keeping the
					// display name, recipients and delay; a row whose file cannot be written is
					// skipped with a warning.
					list.Add(new MediaDataAutoLabReport("", text, reports[current].Displayname, reports[current].AutoreportId, reports[current].Reciepients)
					{
						Delay = reports[current].Delay
					});
				}
				catch (Exception ex)
				{
					ClientWarningManager.get().reportException(ex, "ReportManager.ApplyCallback " + ex.Message);
				}
			}
			this.SendMediaAndRemoveFiles(list, instantDisplay, MediaAction.MediaType.Labresults);
		}
	}
}
