/*
 * Client-side record of one handler reported by the server, holding its id and display name. It
 * creates its row control lazily, and the row's remove button comes back through guiCall, which
 * asks trendHandlerController to stop the handler by id. Destroy disposes the row and drops the
 * controller reference once the handler is gone.
 */
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace ElteNo
{
	/// <summary>
	/// This class handles the GUI and the sever calls related to a handler
	/// </summary>
	public class handler
	{
        private readonly LleapEventHubHandlerService _lleapEventHubHandlerService;
        private int id;
		private string name; 
		private bool placedInGui;

		#region Actions to start/pause/stop a handler
		/// <summary>
		/// These action codes match the ones the row sends; only STOP triggers a server call.
		/// </summary>
		private const int PLAY = 0;
		private const int PAUSE = 1;
		private const int STOP = 2;
		#endregion

		private trendHandlerController caller;

		private handlerInfoLine myHandlerInfoLine;

		public handler(int _id, string _name, trendHandlerController _caller, LleapEventHubHandlerService lleapEventHubHandlerService)
		{
			id   = _id;
			name = _name;
			caller = _caller;

			placedInGui = false;

            _lleapEventHubHandlerService = lleapEventHubHandlerService;
        }

		/// <summary>
		/// Disposes the row if getHandlerInfoLine has created it.
		/// </summary>
		public void Destroy()
		{
			if(this.myHandlerInfoLine != null)
				this.myHandlerInfoLine.Dispose();
			myHandlerInfoLine = null;
			this.placedInGui = false;			
			// Because caller is cleared, guiCall(STOP) must not be reached after Destroy.
			this.caller = null;
		}

		public bool positioned
		{
			get{return this.placedInGui;}
			set{this.placedInGui = value;}
		}

		public void updateGui()
		{
			if(myHandlerInfoLine == null)
				return;


			myHandlerInfoLine.setName(name);
			
			myHandlerInfoLine.updateGUI();

		}

		public void guiCall(int ACTION)
		{
			switch(ACTION)
			{
				case PLAY:
				// Play and pause are accepted but ignored for handlers.
				case PAUSE:	
					break;
				case STOP:
						caller.stopHandler(this);
					break;
			}
		}

		/// <summary>
		/// The first call creates the row with this tool tip; later calls return the same row and
		/// ignore the argument.
		/// </summary>
		public handlerInfoLine getHandlerInfoLine(ToolTipImproved toolTip)
		{
			if(myHandlerInfoLine == null)
			{
				myHandlerInfoLine = new handlerInfoLine(this, toolTip);
				myHandlerInfoLine.setName(name);
			}
			return myHandlerInfoLine;
		}

		public int getId()
		{
			return id;
		}

		public string getName()
		{
			return name;
		}

		/// <summary>
		/// The row must already exist, so getHandlerInfoLine has to be called first.
		/// </summary>
		public void togglePauseMode(bool _isThisRunning)
		{
			myHandlerInfoLine.setPauseMode(_isThisRunning);
		}
	}
}
