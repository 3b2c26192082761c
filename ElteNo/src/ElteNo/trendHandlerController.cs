using System;
using System.Collections;
using System.IO;
using NetClientLib;
using NetRpcLib;
using NetParamLibCS;
using NetDataLib;
using ObsaVex;
using ElteNo.Properties;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace ElteNo
{
	/// <summary>
	/// This class takes care of all the calls from the GUI to the Server
	/// </summary>
	public class trendHandlerController
	{
		/// <summary>
		/// All server-mirrored parameters below are created in this parameter list.
		/// </summary>
		private static string ParameterListName = SessionManager.GetApplicationParameterListName("CL");
        
        private readonly LleapEventHubHandlerService _lleapEventHubHandlerService;
        private bool scenarioIsRunning = false;
		private ParameterDocEventBool pauseEvent;

		private TrendHandlerControllerGUI caller;
		
		private INetClient ncm;
		private ParameterDocEvent docEventTrendStatusChanged;
		private ParameterDocValue<string> docEventHandlerStarted;
		private ParameterDocValue<string> docEventHandlerStopped;

		private ArrayList trendList;
		private ArrayList handlerList;

		private bool updateGUI = true;

		public enum runningStates
		{
			RUNNING,
			PAUSEDBYUSER,
			PAUSEDBYSCENARIO,
			FROZEN
		}

		/// <summary>
		/// Parameters are not wired here; SetupParameters must run before any other call, since ncm
		/// and pauseEvent are only assigned there.
		/// </summary>
		public trendHandlerController(TrendHandlerControllerGUI _caller, LleapEventHubHandlerService lleapEventHubHandlerService)
		{
			caller = _caller;
			
			trendList = new ArrayList();
			handlerList = new ArrayList();

            _lleapEventHubHandlerService = lleapEventHubHandlerService;
		}

		/// <summary>
		/// Registers listeners on four server-mirrored parameters, then calls each listener once so
		/// the lists and running mode match the server before the first change arrives. ncm is
		/// assigned first because the listeners go through IsConnected.
		/// </summary>
		public void SetupParameters()
		{
			ParameterMaker mMaker = ParameterMaker.sGet();
			ncm = NetClientManager.sGet();

			docEventTrendStatusChanged = (ParameterDocEvent) mMaker.createServerMirrorParameter(ParameterListName, "Trend Status Changed", ParameterType.DIRECTED);
			docEventTrendStatusChanged.AddEventListener(trendStatusChangedEvent); 

			// Started and stopped share one listener, because either way the handler list is
			// rebuilt from the server's run list.
			docEventHandlerStarted = (ParameterDocValue<string>) mMaker.createServerMirrorParameter(ParameterListName, "Handler Started", ParameterType.DIRECTED);
			docEventHandlerStarted.AddValueListener(handlerStatusChangedEvent);

			docEventHandlerStopped = (ParameterDocValue<string>) mMaker.createServerMirrorParameter(ParameterListName, "Handler Stopped", ParameterType.DIRECTED);
			docEventHandlerStopped.AddValueListener(handlerStatusChangedEvent);

			pauseEvent = (ParameterDocEventBool) mMaker.createServerMirrorParameter(ParameterListName, "Pause Simulation", ParameterType.DIRECTED);
			pauseEvent.AddValueListener(runningStatusChangedEvent);

			trendStatusChangedEvent(null, null);
			handlerStatusChangedEvent(null, null);

			runningStatusChangedEvent(null, null);
		}

		public void startTrend(trend trendToStart)
		{
			ncm.startTrend(trendToStart.getTrendID());
		}

		public void stopTrend(trend trendToStop)
		{
			ncm.stopTrend(trendToStop.getTrendID());
		}

		public void pauseTrend(trend trendToPause)
		{
			ncm.pauseTrend(trendToPause.getTrendID());
		}

		public void resumeTrend(trend trendToResume)
		{
			ncm.resumeTrend(trendToResume.getTrendID());
		}

		public void pauseAllTrends()
		{
            ncm.pauseAllTrends();
		}

		public void resumeAllTrends()
		{
            ncm.resumeAllTrends();
		}

		public void restartTrend(trend trendToRestart)
		{
			ncm.restartTrend(trendToRestart.getTrendID());
		}

		public void stopHandler(handler handlerToStop)
		{
			ncm.stopHandler(handlerToStop.getId());
		}

		/// <summary>
		/// The file is uploaded before the trend is added, because the server is given only its
		/// relative path. An index of -1 means the server did not add it, and nothing is started.
		/// </summary>
		public void addAndStartTrendToServer(string localFileName)
		{
			if (ImplementedMediaTransferDialog.WillUserAllowTransferIfFileIsBig(localFileName))
				if(copyFileToServer(localFileName))
				{
					string relativeServerPath = FolderManager.get().makeRelativeServerPath(localFileName);
					int index = addTrendToserver(relativeServerPath);

					if(index != -1)
					{
                        ncm.startTrend(index);

                        // The trend is started and then paused straight away, so it is registered
                        // on the server but does not advance until the scenario runs.
                        if (!scenarioIsRunning)
                        {
                            ncm.pauseTrend(index);
                        }							
					}	
				}
		}

		/// <summary>
		/// The server is told only the file name, not the local path.
		/// </summary>
		public void addAndStartHandler(FileInfo newHandler)
		{
			if(ImplementedMediaTransferDialog.WillUserAllowTransferIfFileIsBig(newHandler.FullName))
				if(copyFileToServer(newHandler.FullName))
					ncm.startHandler(newHandler.Name);
		}

		/// <summary>
		/// While false, the lists are still refreshed from the server but the GUI is not asked to
		/// redraw.
		/// </summary>
		public void enableUpdate(bool updateStatus)
		{
			updateGUI = updateStatus;
		}

		public ArrayList getTrendArrayList()
		{
			return trendList;
		}

		public ArrayList getHandlerArrayList()
		{
			return handlerList;
		}

		public bool getScenarioIsRunning()
		{
			return scenarioIsRunning;
		}

		public bool IsConnected { get { return ncm.IsConnected(); } }

		/// <summary>
		/// The handler list is refreshed here too, so a single trend notification also updates
		/// handler rows.
		/// </summary>
		public void trendStatusChangedEvent(object sender, EventArgs args)
		{
			//This event handles paramer changes and it is executed
			//everytime Trend Status Changed parameter is changed. We update our trend list.

			fillTrendList();
			fillHandlerList();

			updateCallerGUI();
		}

		public void handlerStatusChangedEvent(object sender, EventArgs args)
		{
			//This event handles paramer changes and it is executed
			//everytime Handler Status Changed parameter is changed. We update our handler list.

			fillHandlerList();
			
			updateCallerGUI();
		}

		public void runningStatusChangedEvent(object sender, EventArgs args)
		{
			// "Pause Simulation" true means paused, so the running flag is its inverse.
			scenarioIsRunning = !pauseEvent.paramValue;

			caller.setGuiRunningMode(scenarioIsRunning);
		}
		
		private void updateCallerGUI()
		{
			if(updateGUI == false)
				return;

			caller.updateMe();
		}

		//this method gets informations of all the trends which have been added
		//on the server so we can see if any has been removed and update our 
		//trend list accordingly
		private void fillTrendList()
		{			
			// Maps trend id to its index in tmp, so a new trend's display name can be found later.
			// A duplicate id makes Hashtable.Add throw.
			Hashtable serverTrends = new Hashtable();
			NamedId[] tmp = new NamedId[0];

			// When not connected, the current list is left as it is.
			if( this.IsConnected )
			{
				tmp = getRunningTrends();
			}
			else
			{
				ClientWarningManager.get().reportTrace("Unable to call trendHandlerController.fillTrendList() because a connection to the server was not obtained yet");
				return;
			}

			for (int i = 0; i < tmp.Length; i++)
			{				
				serverTrends.Add(tmp[i].id,i);												
			}	

			ArrayList tmpRemovedArrayList = new ArrayList();

			int trendID;
			int lastPlayedLength;
			bool trendIsRunning;

			//check to see if we have any trends left which
			//has been removed from the server
			foreach (trend tmpTrend in trendList)
			{
				trendID = tmpTrend.getTrendID();

				if (serverTrends.Contains(trendID))
				{
					//remove this trend from our list
					serverTrends.Remove(trendID);
					
					//update the info
					tmpTrend.setPlayedLength(getTrendPlayedLength(trendID));
					tmpTrend.setStatus(isTrendRunning(trendID));

				}
				else
				{
					//this trend has been removed from the server
					//so we remove it our list as well
					tmpRemovedArrayList.Add(tmpTrend);										
				}				
			}

			//now remove the trend we don't need
			foreach (trend tmpTrend in tmpRemovedArrayList)
			{
				trendList.Remove(tmpTrend);				
				// Destroy disposes the trend's row control.
				tmpTrend.Destroy();
			}
			
			//add any new trend on the server
			foreach (int key in serverTrends.Keys)
			{
				// Each new trend needs three more server calls for its length, played length and
				// running state.
				trend tmpTrend = new trend(tmp[(int)serverTrends[key]].displayName, key, getTrendLength(key), getTrendPlayedLength(key), isTrendRunning(key), this,_lleapEventHubHandlerService);
				trendList.Add(tmpTrend);
			}
		}			

		/// <summary>
		/// Same reconciliation as fillTrendList, but keyed by an id list. Rows are destroyed for
		/// handlers the server no longer runs.
		/// </summary>
		private void fillHandlerList()
		{
			NamedId[] tmp = new NamedId[0];

			if( this.IsConnected )
			{
				tmp = getRunningHandlers();
			}
			else
			{
				ClientWarningManager.get().reportTrace("Unable to call trendHandlerController.fillHandlerList() because a connection to the server was not obtained yet");
				return;
			}
			

			ArrayList serverHandlerIdList = new ArrayList();
			ArrayList stillPresentIdList = new ArrayList();
			ArrayList tmpRemovedHandlerList = new ArrayList();

			for (int i = 0; i < tmp.Length; i++)
			{
				serverHandlerIdList.Add(tmp[i].id);
			}

			//find out which handlers still exists and which we need to remove
			foreach (handler tmpHandler in handlerList)
			{
				if (serverHandlerIdList.Contains(tmpHandler.getId()))
				{
					stillPresentIdList.Add(tmpHandler.getId());
				}
				else
				{
					tmpRemovedHandlerList.Add(tmpHandler);					
				}
			}

			//remove the ones we don't need
			foreach (handler tmpHandler in tmpRemovedHandlerList)
			{
				handlerList.Remove(tmpHandler);
				tmpHandler.Destroy();
			}

			//speed up next loop
			foreach (int stillPresentId in stillPresentIdList)
			{
				// After this, serverHandlerIdList holds only ids that have no row yet.
				serverHandlerIdList.Remove(stillPresentId);
			}

			//problem is that you don't receive the handler name with the handler run list therefore
			//we have to go through this extra step to find the handler we need
			foreach (int newHandlerId in serverHandlerIdList)
			{
				for(int i = 0; i< tmp.Length; i++)
					if(newHandlerId == tmp[i].id)
					{
						handlerList.Add(new handler(newHandlerId, tmp[i].displayName, this,_lleapEventHubHandlerService));
						break;
					}
			}

		}
		
		private int addTrendToserver(string relativePath)
		{
			return ncm.addTrendFromClient(relativePath);
		}

		private bool isTrendRunning(int trendID)
		{
			return ncm.isTrendRunning(trendID);
		}

		private int getTrendLength(int trendID)
		{
			return ncm.getTrendLength(trendID);
		}

		private int getTrendPlayedLength(int trendID)
		{
			return ncm.getTrendPlayedLength(trendID);
		}

		private NamedId[] getRunningTrends()
		{
			return ncm.getRunningTrends();
		}

		private NamedId[] getRunningHandlers()
		{
			return ncm.getRunningHandlers();
		}

        /// <summary>
        /// Any upload failure is reported and turned into false, so callers skip adding or
        /// starting.
        /// </summary>
        private bool copyFileToServer(string file)
        {
            try
            {
                string relativePath = FolderManager.get().makeRelativeServerPath(file);
                NetClientManager.sGet().uploadFileAndWait(file, relativePath);
                return true;
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "trendHandlerController.copyFileToServer " + e.Message);
                return false;
            }
        }
	}
}
