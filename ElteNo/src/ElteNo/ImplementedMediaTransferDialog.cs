/*
 * Lists the media files (radiology, multimedia, lab results) already sent or queued with a delay,
 * and sends newly selected ones. For display, CreateMediaList turns server MediaAction records
 * into rows. To send, ApplyCallback copies the selected rows, and SendMedia runs SendMediaWorker
 * on a pool thread. The worker brings each file into the session folder and asks on the UI thread
 * whether a big file may go. It then uploads the file, registers one MediaAction per upload, and
 * finally posts mediaSentDelegate back to the sender form. The size check keeps a static threshold
 * for the session, so once a size is approved, later files up to that size pass without asking.
 */
using ObsaVex;
using NetClientLib;
using NetRpcLib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using NetDataLib;

namespace ElteNo
{
	public class ImplementedMediaTransferDialog : MediaTransferDialog
	{
		public delegate void MediaHasBeenSentDelegate();

		/// <summary>
		/// Largest size, in units of 1,024,000 bytes, that the user has already approved; static,
		/// so it is shared by every dialog instance and starts at 0.
		/// </summary>
		protected static int _maxFileSizeMBThisSession;

		public ImplementedMediaTransferDialog(LleapEventHubHandlerService lleapEventHubHandlerService):base(lleapEventHubHandlerService)
		{
		}

		public static List<MediaDataRadiology> CreateMediaListRadiology()
		{
			// Sent media and delayed media come from two separate calls and are appended, sent
			// ones first.
			MediaAction[] media = NetClientProxy.get().getNetClient().getMedia(MediaAction.MediaType.Radiology);
			MediaAction[] mediaDelayed = NetClientProxy.get().getNetClient().getMediaDelayed(MediaAction.MediaType.Radiology);
			var mediListRadiology = CreateMediaList<MediaDataRadiology>(media);
			var delayedList = CreateMediaList<MediaDataRadiology>(mediaDelayed);
			mediListRadiology.AddRange(delayedList);
			return mediListRadiology;
		}

		public static List<MediaDataMultimedia> CreateMediaListMultimedia()
		{
			MediaAction[] media = NetClientProxy.get().getNetClient().getMedia(MediaAction.MediaType.Multimedia);
			MediaAction[] mediaDelayed = NetClientProxy.get().getNetClient().getMediaDelayed(MediaAction.MediaType.Multimedia);
			var mediaList = CreateMediaList<MediaDataMultimedia>(media);
			var delayedList = CreateMediaList<MediaDataMultimedia>(mediaDelayed);
			mediaList.AddRange(delayedList);
			return mediaList;
		}

		public static List<MediaDataLabresults> CreateMediaListLabresults()
		{
			MediaAction[] media = NetClientProxy.get().getNetClient().getMedia(MediaAction.MediaType.Labresults);
			MediaAction[] mediaDelayed = NetClientProxy.get().getNetClient().getMediaDelayed(MediaAction.MediaType.Labresults);
			var mediaList = CreateMediaList<MediaDataLabresults>(media);
			var delayedList = CreateMediaList<MediaDataLabresults>(mediaDelayed);
			mediaList.AddRange(delayedList);
			return mediaList;
		}

		public static List<T> CreateMediaList<T>(MediaAction[] actions) where T : MediaDataFileBased, new()
		{
			var mediaList = new List<T>();
			foreach (MediaAction action in actions)
			{
				// Negative introduce times are clamped to 0. For example, 3725 s gives 01:02:05,
				// each part padded to two digits by "0#"; only the Hours component is used, so
				// whole days are not shown.
				var introduceTime = TimeSpan.FromSeconds(Math.Max(0, action.introduceTime));
				int hours = introduceTime.Hours;
				int minutes = introduceTime.Minutes;
				int seconds = introduceTime.Seconds;
				var timeStr = $"{hours.ToString("0#")}:{minutes.ToString("0#")}:{seconds.ToString("0#")}";
				var data = new T();
				// The row always points into the current session folder, where SendMediaWorker
				// puts every file it sends.
				data.Pathname = Path.Combine(FolderManager.get().GetCurrentSessionFolder(), action.fileName);
				if (action.autoreportId.Length > 0)
				{
					data.Filename = "";
				}
				data.Displayname = action.mediaName;
				// Only the Minutes component of the delay is shown, so 90 s gives "1 min" and the
				// stamp "00:00:10 +1 min".
				var span = TimeSpan.FromSeconds(action.delay);
				data.Delay = span.Minutes.ToString() + " min";
				data.TransferTimeStamp = timeStr;
				if (action.delay > 0)
				{
					data.TransferTimeStamp = data.TransferTimeStamp + " +" + span.Minutes.ToString() + " min";
				}
				mediaList.Add(data);
			}
			return mediaList;
		}

		private delegate void SendMediaWorkerDelegate(List<MediaDataFileBased> reports, MediaAction.MediaType type, MediaHasBeenSentDelegate mediaSentDelegate, Form sender);

		private void SendMedia(List<MediaDataFileBased> reports, MediaAction.MediaType type, MediaHasBeenSentDelegate mediaSentDelegate, Form sender)
		{
			// The delegate's BeginInvoke runs the worker off the UI thread; any exception it
			// throws surfaces only from EndInvoke in the completion callback.
			var sendMediaWorkerDelegate = new SendMediaWorkerDelegate(this.SendMediaWorker);
			sendMediaWorkerDelegate.BeginInvoke(reports, type, mediaSentDelegate, sender, ar =>
			{
				try
				{
					sendMediaWorkerDelegate.EndInvoke(ar);
				}
				catch (Exception ex)
				{
					NetDataLib.ClientWarningManager.get().reportException(ex,
						"MediaTransferManager.SendMediaWorker: Sending media failed");
					// The dialog may have closed meanwhile (that is what failed): nothing to refresh then.
					if (sender.IsHandleCreated && !sender.IsDisposed)
						sender.BeginInvoke(mediaSentDelegate);
				}
			}, null);
		}

		public delegate bool WillUserAllowTransferIfFileIsBigDelegate(string path);

		private void SendMediaWorker(List<MediaDataFileBased> reports, MediaAction.MediaType type, MediaHasBeenSentDelegate mediaSentDelegate, Form sender)
		{
			var actionsToSend = new List<MediaAction>();
			foreach (MediaDataFileBased currReport in reports)
			{
				var mediaAction = new MediaAction();
				// The introduce time is taken when the action is built; the delay is kept
				// separately, in seconds.
				mediaAction.introduceTime = MediaTransferManager.get().CurrentSimulationTime;
                mediaAction.introduceTimeReal = MasterManager.get().getMastersNow();
                // Only PlayWhenLearnerWants leaves the media unshown; only PlayWhenFree makes it
                // wait for whatever is ongoing.
                mediaAction.showed = (currReport.PlayWhen != MediaData.PlayWhenEnum.PlayWhenLearnerWants);
				mediaAction.index = -1;
				mediaAction.mediaName = currReport.Displayname;
				mediaAction.delay = currReport.DelayAsInt * 60;
				mediaAction.mediaSize = (int)currReport.MediaSize;
				mediaAction.waitForOngoing = (currReport.PlayWhen == MediaData.PlayWhenEnum.PlayWhenFree);
				mediaAction.autoCloseSeconds = currReport.AutoCloseSeconds;
				mediaAction.manualCloseSeconds = currReport.ManualCloseSeconds;
				mediaAction.autoreportId = "";
				string sourcePath;
				// A file already inside the session folder is sent under its own name; any other
				// file is first copied into that folder.
				if (currReport.Pathname.StartsWith(FolderManager.get().GetCurrentSessionFolder()))
				{
					mediaAction.fileName = Path.GetFileName(currReport.Pathname);
					sourcePath = currReport.Pathname;
				}
				else
				{
					// The name is the Base64 MD5 of the full source path, with '/', '=' and '+'
					// replaced so it is a valid file name. The same path therefore always maps to
					// the same name, and the copy overwrites it.
					var hash = Convert.ToBase64String(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(currReport.Pathname)))
						.Replace("/", "_0").Replace("=", "_1").Replace("+", "_2");
					var fileName =  hash + Path.GetExtension(currReport.Pathname);
					mediaAction.fileName = fileName;

					sourcePath = Path.Combine(FolderManager.get().GetCurrentSessionFolder(), fileName);
					try
					{
						File.Copy(currReport.Pathname, sourcePath, true);
					}
					catch (Exception ex)
					{
						NetDataLib.ClientWarningManager.get().reportException(ex,
							"MediaTransferManager.SendMediaWorker: File copy failed");
						// If the copy fails the report is skipped, so no action is registered for
						// it.
						continue;
					}
					try
					{
						var oldFileInfo = new FileInfo(currReport.Pathname);
						// Only the last-write time is carried over; failing to set it does not
						// stop the send.
						File.SetLastWriteTime(sourcePath, oldFileInfo.LastWriteTime);
					}
					catch (Exception ex)
					{
						Console.WriteLine(ex.ToString());
						// ignored
					}
				}

				// This worker runs off the UI thread, so the question is marshalled through Invoke
				// onto the dialog's thread, and the worker blocks until the user answers.
				var userAnswer = (bool)Invoke(new WillUserAllowTransferIfFileIsBigDelegate(WillUserAllowTransferIfFileIsBig), sourcePath);
				if (!userAnswer)
				{
					continue;
				}
				// An empty return from SendFileToServer means the upload failed; that report is
				// dropped with a warning.
				if (FolderManager.get().SendFileToServer(sourcePath) == "")
				{
					NetDataLib.ClientWarningManager.get().reportException(new Exception(),
						"MediaTransferManager.SendMediaWorker: File transfer failed");
				}
				else
				{
					actionsToSend.Add(mediaAction);
				}
			}

			// Actions are registered only after every file has been handled, and only for files
			// that uploaded.
			foreach (MediaAction mediaAction2 in actionsToSend)
			{
				NetClientManager.sGet().addMediaAction(mediaAction2, type);
			}

			// Posted to the sender's UI thread so the caller can refresh after the send finishes,
			// even when nothing was sent.
			sender.BeginInvoke(mediaSentDelegate);
		}

		/// <summary>
		/// Each index in selectedRows must be a valid index into reports; the chosen rows are
		/// copied so the worker never touches the UI's list.
		/// </summary>
		public override void ApplyCallback(List<MediaDataRadiology> reports, List<int> selectedRows, MediaHasBeenSentDelegate mediaSentDelegate, Form sender)
		{
			var arrayList = new List<MediaDataFileBased>();
			foreach (int selectedRow in selectedRows)
			{
				var newReport = new MediaDataFileBased(reports[selectedRow].Pathname, reports[selectedRow].Displayname, reports[selectedRow].Reciepients);
				newReport.Delay = reports[selectedRow].Delay;
				newReport.MediaSize = reports[selectedRow].MediaSize;
				newReport.AutoCloseSeconds = reports[selectedRow].AutoCloseSeconds;
				newReport.PlayWhen = reports[selectedRow].PlayWhen;
				newReport.AutoClose = reports[selectedRow].AutoClose;
				newReport.ManualCloseSeconds = reports[selectedRow].ManualCloseSeconds;
				arrayList.Add(newReport);
			}

			SendMedia(arrayList, MediaAction.MediaType.Radiology, mediaSentDelegate, sender);
		}


		public override void ApplyCallback(List<MediaDataMultimedia> reports, List<int> selectedRows, MediaHasBeenSentDelegate mediaSentDelegate, Form sender)
		{
			var arrayList = new List<MediaDataFileBased>();
			foreach (int selectedRow in selectedRows)
			{
				var newReport = new MediaDataFileBased(reports[selectedRow].Pathname, reports[selectedRow].Displayname, reports[selectedRow].Reciepients);
				newReport.Delay = reports[selectedRow].Delay;
				newReport.MediaSize = reports[selectedRow].MediaSize;
				// For multimedia, AutoCloseSeconds is not copied: it becomes -1 when AutoClose is
				// set and 0 otherwise.
				newReport.AutoCloseSeconds = reports[selectedRow].AutoClose ? -1 : 0;
				newReport.PlayWhen = reports[selectedRow].PlayWhen;
				newReport.AutoClose = reports[selectedRow].AutoClose;
				newReport.ManualCloseSeconds = reports[selectedRow].ManualCloseSeconds;
				arrayList.Add(newReport);
			}

			SendMedia(arrayList, MediaAction.MediaType.Multimedia, mediaSentDelegate, sender);
		}

		public override void ApplyCallback(List<MediaDataLabresults> reports, List<int> selectedRows, MediaHasBeenSentDelegate mediaSentDelegate, Form sender)
		{
			var arrayList = new List<MediaDataFileBased>();
			foreach (int selectedRow in selectedRows)
			{
				var newReport = new MediaDataFileBased(reports[selectedRow].Pathname, reports[selectedRow].Displayname, reports[selectedRow].Reciepients);
				newReport.Delay = reports[selectedRow].Delay;
				newReport.MediaSize = reports[selectedRow].MediaSize;
				newReport.AutoCloseSeconds = reports[selectedRow].AutoCloseSeconds;
				newReport.PlayWhen = reports[selectedRow].PlayWhen;
				newReport.AutoClose = reports[selectedRow].AutoClose;
				newReport.ManualCloseSeconds = reports[selectedRow].ManualCloseSeconds;
				arrayList.Add(newReport);
			}

			SendMedia(arrayList, MediaAction.MediaType.Labresults, mediaSentDelegate, sender);
		}


        public static bool WillUserAllowTransferIfFileIsBig(string path)
		{
			// When the server host name equals the name from
			// HostNameInfo.GetBonjourAndAliveDataName, compared without regard to case, no size
			// check is made.
			if (NetClientManager.sGet().getServerHostName()
				.Equals(HostNameInfo.GetBonjourAndAliveDataName(), StringComparison.InvariantCultureIgnoreCase))
			{
				return true;
			}

			if (path.EndsWith(".scx", StringComparison.InvariantCultureIgnoreCase))
			{
				// A .scx file resets the approved threshold, so one of 10 units or more always
				// asks again.
				_maxFileSizeMBThisSession = 0;
			}

			var fileInfo = new FileInfo(path);
			// The divisor is 1,024,000 and the result is truncated: 15,000,000 bytes gives 14.
			// Anything under 10, or not above the approved threshold, passes without a prompt.
			var localSizeMB = (int)(fileInfo.Length / (1024L * 1000L));
			if (localSizeMB <= _maxFileSizeMBThisSession || localSizeMB < 10) return true;

			var disableableMessage = DisableableMessage.Create("WillUserAllowTransferIfFileIsBig");
			disableableMessage.Message = Properties.Resources.WillUserAllowTransferIfFileIsBig_Message;
			disableableMessage.Title = Properties.Resources.WillUserAllowTransferIfFileIsBig_Title;

			// If the user has turned this message off, the saved choice answers without showing
			// the dialog.
			var okay = (disableableMessage.IsDisabled ? disableableMessage.LastChoice : disableableMessage.ShowDialog()).GetValueOrDefault();
			// An approval raises the threshold to this size, so later files up to 14 in the
			// example pass silently. A null result from the message counts as a refusal.
			if (okay) _maxFileSizeMBThisSession = localSizeMB;

			return okay;
		}
    }
}
