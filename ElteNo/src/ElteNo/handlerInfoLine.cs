/*
 * One row of the trend window for a handler: a name label with its own tooltip, a remove button
 * and two status pictures. Entering the remove button highlights the whole row and swaps its icon.
 * Releasing the mouse inside the button sends STOP to the owning handler, which forwards it to the
 * controller. On disposal the row unregisters its controls from the shared tooltip supplied by the
 * owner.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Lleap.Ui.Base.Bases.UserControls;
using ElteNo.Properties;

namespace ElteNo
{
	/// <summary>
	/// This class handles the GUI for each row of the trend window
	/// </summary>
	public class handlerInfoLine : LleapBaseWinFormsUserControl
	{
		private handler caller;
		
		private bool isRunning;

		#region Actions to start/pause/stop it
		private const int PLAY = 0;
		private const int PAUSE = 1;
		private const int STOP = 2;
		#endregion

		private Color textColorEnabled;
		private Color textColorDisabled;
		private ToolTipImproved dynamicToolTip = null;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label handlerName;
		private System.Windows.Forms.PictureBox removeButton;
		private System.Windows.Forms.PictureBox playPauseButton;
		private ToolTipImproved toolTipImproved1;
		private System.Windows.Forms.PictureBox runningStatus;

		/// <summary>
		/// Makes the first setRunningStatus call store its value even when it equals the current
		/// isRunning.
		/// </summary>
		private bool firstTimeAlwaysUpdate = true;

		public handlerInfoLine(handler _caller, ToolTipImproved toolTip)
		{
			this.caller = _caller;
			this.dynamicToolTip = toolTip;

			InitializeComponent();
			InitializeUserDefinedComponent();

			// The shared tooltip outlives this row, so its entries for this row's controls are
			// removed when the row is disposed.
			this.Disposed += new EventHandler(handlerInfoLine_Disposed);

			//explicitly set the basecolor of the mouse generic definitions
			base.GenericEventRegister(removeButton, new System.Windows.Forms.Control[] {playPauseButton, this.runningStatus }); 
		}

		private void InitializeUserDefinedComponent()
		{
			handlerName.Font = CommonStyles.generalFont;
			textColorEnabled = Color.Black;
			textColorDisabled = Color.DimGray;
		}

		private void handlerInfoLine_Disposed(object sender, EventArgs e)
		{
			// The owner may pass null, in which case there is nothing to unregister.
			if(dynamicToolTip != null)
			{
				dynamicToolTip.Remove(this.playPauseButton);
				dynamicToolTip.Remove(this.runningStatus);
				dynamicToolTip.Remove(this.removeButton);
			}
		}

		public ToolTipImproved ToolTip
		{
			get{return this.toolTipImproved1;}
		}

		public void setName(string name)
		{
			// The tooltip is rebuilt only when the text changes. It carries the full name, which
			// the AutoEllipsis label may cut short.
			if(name != handlerName.Text)
			{
				this.handlerName.Text = name;
				// The old entry is removed before the new text is set.
				this.toolTipImproved1.Remove(this.handlerName);
				this.toolTipImproved1.SetToolTip(this.handlerName, this.handlerName.Text);
			}
		}

		public void setRunningStatus(bool status)
		{
			if(status != isRunning || firstTimeAlwaysUpdate)
			{
				isRunning = status;				
				if(firstTimeAlwaysUpdate)
					firstTimeAlwaysUpdate = false;
			}
		}

		public void setPauseMode(bool _isRunning)
		{
			// Black marks a running row and dim gray a paused one.
			if(_isRunning)
				handlerName.ForeColor = textColorEnabled;
			else
				handlerName.ForeColor = textColorDisabled;
		}

		public void updateGUI()
		{
			// Pins the remove button 3 px from the right edge and keeps its Y: with width 300 and
			// a 16 px button, X is 281.
			int possibleRightSpace = 3;

			removeButton.Location = new Point(this.Width - removeButton.Width - possibleRightSpace, removeButton.Location.Y);
		}


		private void highLightMe(bool enable)
		{
			// Transparent restores the designer's default background.
			if(enable)
				this.BackColor = Color.LightGray;
			else
				this.BackColor = Color.Transparent;
		}


		private void removeButton_MouseEnter(object sender, System.EventArgs e)
		{
			removeButton.Image = Resources.IconRemoveOver;
			this.highLightMe(true);
		}

		private void removeButton_MouseLeave(object sender, System.EventArgs e)
		{
			removeButton.Image = Resources.IconRemove;
			this.highLightMe(false);
		}

		private void removeButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			removeButton.Image = Resources.IconRemoveDown;
		}

		/// <summary>
		/// The stop request is sent on mouse release over the button, and the normal icon is restored afterwards.
		/// </summary>
		private void removeButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// e.Location is relative to the button, so pressing and then dragging off before
			// release cancels the stop.
			if(removeButton.ClientRectangle.Contains(e.Location))
				caller.guiCall(STOP);
			// The normal icon is restored whether or not the stop was sent.
			removeButton.Image = Resources.IconRemove;
		}


		private void handlerName_MouseEnter(object sender, System.EventArgs e)
		{
			// Shows the full name on hover; MouseLeave deactivates the tooltip again.
			this.toolTipImproved1.Active = true;
			toolTipImproved1.Show(handlerName.Text, this);
		}

		private void handlerName_MouseLeave(object sender, System.EventArgs e)
		{
			this.toolTipImproved1.Active = false;
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(handlerInfoLine));
			this.handlerName = new System.Windows.Forms.Label();
			this.removeButton = new System.Windows.Forms.PictureBox();
			this.playPauseButton = new System.Windows.Forms.PictureBox();
			this.runningStatus = new System.Windows.Forms.PictureBox();
			this.toolTipImproved1 = new ToolTipImproved(this.components);
			((System.ComponentModel.ISupportInitialize)(this.removeButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.playPauseButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.runningStatus)).BeginInit();
			this.SuspendLayout();
			// 
			// handlerName
			// 
			resources.ApplyResources(this.handlerName, "handlerName");
			this.handlerName.AutoEllipsis = true;
			this.handlerName.Name = "handlerName";
			this.handlerName.MouseEnter += new System.EventHandler(this.handlerName_MouseEnter);
			this.handlerName.MouseLeave += new System.EventHandler(this.handlerName_MouseLeave);
			// 
			// removeButton
			// 
			resources.ApplyResources(this.removeButton, "removeButton");
			this.removeButton.Image = global::ElteNo.Properties.Resources.IconRemove;
			this.removeButton.Name = "removeButton";
			this.removeButton.TabStop = false;
			this.toolTipImproved1.SetToolTip(this.removeButton, resources.GetString("removeButton.ToolTip"));
			this.removeButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.removeButton_MouseDown);
			this.removeButton.MouseEnter += new System.EventHandler(this.removeButton_MouseEnter);
			this.removeButton.MouseLeave += new System.EventHandler(this.removeButton_MouseLeave);
			this.removeButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.removeButton_MouseUp);
			// 
			// playPauseButton
			// 
			this.playPauseButton.Image = global::ElteNo.Properties.Resources.ButtonPlayActive;
			resources.ApplyResources(this.playPauseButton, "playPauseButton");
			this.playPauseButton.Name = "playPauseButton";
			this.playPauseButton.TabStop = false;
			this.toolTipImproved1.SetToolTip(this.playPauseButton, resources.GetString("playPauseButton.ToolTip"));
			// 
			// runningStatus
			// 
			this.runningStatus.Image = global::ElteNo.Properties.Resources.IconHandlerActive;
			resources.ApplyResources(this.runningStatus, "runningStatus");
			this.runningStatus.Name = "runningStatus";
			this.runningStatus.TabStop = false;
			this.toolTipImproved1.SetToolTip(this.runningStatus, resources.GetString("runningStatus.ToolTip"));
			// 
			// handlerInfoLine
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.playPauseButton);
			this.Controls.Add(this.runningStatus);
			this.Controls.Add(this.removeButton);
			this.Controls.Add(this.handlerName);
			this.Name = "handlerInfoLine";
			((System.ComponentModel.ISupportInitialize)(this.removeButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.playPauseButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.runningStatus)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


	}
}
