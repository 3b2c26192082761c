/*
 * Wraps a GenericUserControl as a dockable pane. The pane takes its ContentId from the control's
 * Name and hands each IParameterContainer call (connection, parameter setup, pause, close,
 * capability refresh) directly to that control.
 */
using System.Windows.Forms;
using ElteNo;
using NetClientLib;

namespace InstructorApplication
{
	class GenericUserControlPane : PaneBase, IParameterContainer, IWinFormsPane
	{
		private readonly GenericUserControl content;
		public GenericUserControl GUC
		{
			get
			{
				return content;
			}

		}

		public Control Control
		{
			get { return content; }
		}

		public GenericUserControlPane(GenericUserControl content)
		{
			this.content = content;
			// ContentId comes from the control's Name, so two controls with the same Name give two
			// panes with the same id.
			ContentId = content.Name;
		}

		#region IParameterContainer Members

		public void ConnectionObtained(INetClient con)
		{
			content.ConnectionObtained(con);
		}

		public void SetupParameters()
		{
			content.SetupParameters();
		}

		public void SetPaused(bool paused)
		{
			// Pausing is passed on by setting the control's Paused property.
			content.Paused = paused;
		}

		public void PrepareToClose()
		{
			content.PrepareToClose();
		}

		#endregion

		#region IParameterContainer Members


		public void UpdateGUIFromCapabilities()
		{
			content.UpdateGUIFromCapabilities();
		}

		#endregion
	}
}
