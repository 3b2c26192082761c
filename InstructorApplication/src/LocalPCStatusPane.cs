/*
 * Hosts a new LocalPCStatus view as a pane with the fixed ContentId "LocalPCStatus". Parameter
 * setup and closing go to the shared Manikin_PC_StatusManager instance rather than to the view,
 * while pausing only disables the view.
 */
using ElteNoWPF.Manikin_PC_Status;
using NetClientLib;

namespace InstructorApplication
{
	class LocalPCStatusPane : PaneBase, IParameterContainer, IPaneContent
	{
		LocalPCStatus content;
		public object Content
		{
			get 
			{
				return this.content;
			}
			
		}
		public LocalPCStatusPane()
		{
			this.content = new LocalPCStatus();
			this.ContentId = "LocalPCStatus";
		}
		
		#region IParameterContainer Members

		public void ConnectionObtained(INetClient con)
		{
		}

		public void SetupParameters()
		{
			Manikin_PC_StatusManager.Instance.SetupParameters();
		}

		public void SetPaused(bool paused)
		{
			this.content.IsEnabled = !paused;
		}

		public void PrepareToClose()
		{
			// Closing the pane stops the shared manager's client info polling.
			Manikin_PC_StatusManager.Instance.StopClientInfoPoll();
		}

		#endregion

		#region IParameterContainer Members


		public void UpdateGUIFromCapabilities()
		{
			
		}

		#endregion
	}
}
