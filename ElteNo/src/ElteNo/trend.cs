/*
 * Client-side model of one server trend, holding its server id, name, length, played length, a
 * running flag and two pause flags. updateGui pushes these values into a lazily created
 * trendInfoLine. Row actions come back through guiCall and are forwarded to
 * trendHandlerController, which sends the server call with the trend id. The controller refreshes
 * played length and status through the setters whenever it rebuilds its list, and it calls Destroy
 * when the trend disappears from the server.
 */
using System;
using NetDataLib;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace ElteNo
{
	/// <summary>
	/// This class handles the GUI and the sever calls related to a trend
	/// </summary>
	public class trend
	{
        private readonly LleapEventHubHandlerService _lleapEventHubHandlerService;
        private int trendID;	//CountID on the server		
		private bool isThisRunning;
		/// <summary>
		/// When set, this flag wins over every other state in updateGui.
		/// </summary>
		private bool scenarioPaused = false;
		private string name;
		private int length;
		private int playedLength;
		/// <summary>
		/// Set from outside through pausedCollective and cleared by a RESUME action.
		/// </summary>
		private bool collectivelyPaused = false;
		private bool placedInGui = false;

		private trendInfoLine myTrendInfoLine;
		private trendHandlerController caller;

		#region Actions to start/pause/stop/restart/resume it
		private const int PLAY = 0;
		private const int PAUSE = 1;
		private const int STOP = 2;
		private const int RESTART = 3;
		private const int RESUME = 4;
		#endregion

		public trend(string _name, int _trendID, int _length, int _playedLength, bool _isThisRunning, trendHandlerController _caller, LleapEventHubHandlerService lleapEventHubHandlerService)
		{
			trendID   = _trendID;
			name      = _name;
			length    = _length;
			playedLength  = _playedLength;
			isThisRunning = _isThisRunning;
			caller    = _caller;

			this.placedInGui = false;

			scenarioPaused = false;

            _lleapEventHubHandlerService = lleapEventHubHandlerService;
		}

		/// <summary>
		/// Disposes the row if getTrendInfoLine has created it.
		/// </summary>
		public void Destroy()
		{
			if(this.myTrendInfoLine != null)
				this.myTrendInfoLine.Dispose();
			myTrendInfoLine = null;
			this.placedInGui = false;			
			this.caller = null;
		}

		public bool pausedCollective
		{
			get{return this.collectivelyPaused;}
			set{this.collectivelyPaused = value;}
		}

		public bool positioned
		{
			get{return this.placedInGui;}
			set{this.placedInGui = value;}
		}

		public void updateGui()
		{
			if(myTrendInfoLine == null)
				return;


			// Layout is suspended so the several row updates below cause a single relayout.
			myTrendInfoLine.SuspendLayout();

			myTrendInfoLine.setName(name);
			myTrendInfoLine.setCompletion(getCompletionPrecent());
			myTrendInfoLine.setRunningStatus(isThisRunning);

			// The state is chosen in priority order: scenario pause, then running, then collective
			// pause (FROZEN), then paused by user. A running trend with scenarioPaused true shows
			// PAUSEDBYSCENARIO.
			if(scenarioPaused)
				myTrendInfoLine.setGuiState(trendHandlerController.runningStates.PAUSEDBYSCENARIO);
			else if(isThisRunning)
				myTrendInfoLine.setGuiState(trendHandlerController.runningStates.RUNNING);
			else if(collectivelyPaused)
				myTrendInfoLine.setGuiState(trendHandlerController.runningStates.FROZEN);
			else
				myTrendInfoLine.setGuiState(trendHandlerController.runningStates.PAUSEDBYUSER);
		
			myTrendInfoLine.ResumeLayout();
		}

		public void guiCall(int ACTION)
		{
			switch(ACTION)
			{
				case PLAY:
					caller.startTrend(this);
					break;
				case PAUSE:
					caller.pauseTrend(this);
					break;
				case STOP:
					caller.stopTrend(this);
					break;
				case RESTART:
					caller.restartTrend(this);
					break;
				case RESUME:
					// Cleared first so that, while the trend still reads as not running, the row
					// falls back to PAUSEDBYUSER rather than FROZEN.
					collectivelyPaused = false;
					caller.resumeTrend(this);
					break;
			}
		}

		public trendInfoLine getTrendInfoLine(ToolTipImproved toolTip)
		{
			// Created on first use; later calls ignore the tool tip argument.
			if(myTrendInfoLine == null)
				myTrendInfoLine = new trendInfoLine(this, toolTip);

			return myTrendInfoLine;
		}

		public void setTrendID(int _trendID)
		{
			this.trendID = _trendID;
		}

		public void setLength(int _length)
		{
			length = _length;
		}

		public int getLength()
		{
			return length;
		}

		/// <summary>
		/// The local flag changes at once without waiting for the server, and the controller's next
		/// setStatus overwrites it.
		/// </summary>
		public void pause()
		{
			caller.pauseTrend(this);
			isThisRunning = false;
		}

		public void resume()
		{
			caller.resumeTrend(this);
			isThisRunning = true;
		}

		public string getName()
		{
			return name;
		}

		public int getTrendID()
		{
			return trendID;
		}

		public bool isRunning()
		{
			return isThisRunning;
		}

		//this method return the percent completed of a trend
		private int getCompletionPrecent()
		{
			try
			{
				// A zero length returns 0 instead of dividing by zero.
				if( length == 0 )
				{
					return 0;
				}

				// Convert.ToInt32 rounds half to even: 45 of 120 is 37.5, which becomes 38. An
				// overrun such as 130 of 120 gives 108, which is capped at 100.
				int xCompletionPrecent = Convert.ToInt32( (float)playedLength / (float)length * 100 );

				if ( xCompletionPrecent < 100 )
				{
					return xCompletionPrecent;
				}
				else
				{
					return 100;
				}

			}
			catch (Exception e)
			{
				// The result -1 marks a failure, for example an OverflowException when the
				// percentage falls outside the Int32 range.
				ClientWarningManager.get().reportException(e, "trendHandlerController.getCompletionPrecent " + e.Message);
				return -1;
			}			
		}

		public void tick()
		{
			// Advances the played length by one unit between server refreshes.
			this.playedLength++;
		}

		public void setPlayedLength(int newValue)
		{
			playedLength = newValue;
		}	

		public int getPlayedLength()
		{
			return playedLength;
		}	
		
		public void setScenarioPaused(bool _scenarioPaused)
		{
			this.scenarioPaused = _scenarioPaused;
		}

		/// <summary>
		/// Only the flag changes; the row reflects it at the next updateGui.
		/// </summary>
		public void setStatus(bool _isThisRunning)
		{
			this.isThisRunning = _isThisRunning;
		}
	}
}
