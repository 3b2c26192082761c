/*
 * Registers the status bar as a pane under the fixed ContentId "StatusBar". Its
 * IParameterContainer members are empty, so connection, pause and close calls leave it unchanged.
 */
using NetClientLib;

namespace InstructorApplication
{
	class StatusBarPane:PaneBase, IParameterContainer
	{
		public StatusBarPane()
		{
			ContentId = "StatusBar";
		}

		#region IParameterContainer Members

		public void ConnectionObtained(INetClient con)
		{
			
		}

		public void SetupParameters()
		{
			
		}

		public void SetPaused(bool paused)
		{
			
		}

		public void PrepareToClose()
		{
			
		}

		public void UpdateGUIFromCapabilities()
		{
		}

		#endregion
	}
}
