/*
 * Shows the active chest actions inside a resizable popup, one row per action with a menu entry.
 * Init adds six rows, and three parallel lists hold each row's control, image and ignore flag. The
 * lists are indexed by (int)ChestAction, so the order of the Init calls must match that enum.
 * updateAction shows or hides one row and then refits the popup. Clicks on any row's menu are
 * forwarded through MenuClick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElteNo
{
	/// <summary>
	/// Popup showing the active chest actions.
	/// </summary>
	public class ChestPopUp : ResizablePopUp
	{
		private System.ComponentModel.IContainer components = null;

		

		public event EventHandler MenuClick;
		/// <summary>
		/// Each AddControl call adds one entry to all three lists, keeping their indexes aligned.
		/// </summary>
		private List<NeckInfoControl> theActionControls = new List<NeckInfoControl>();
		private List<Image> images = new List<Image>();
		private List<bool> ignoreActions = new List<bool>();

		public ChestPopUp()
		{
			InitializeComponent();
			GenericEventRegister(popUpEventsMenu);
		}

		public void Init()
		{
			AddControl(Properties.Resources.ChestTubeLeftSideString, Properties.Resources.StopLeftSidedChestTube, "StopChestTubeLeft", Properties.Resources.ChestTube);
			AddControl(Properties.Resources.ChestTubeRightSideString, Properties.Resources.StopRightSidedChestTube, "StopChestTubeRight", Properties.Resources.ChestTube);
			AddControl(Properties.Resources.NeedleDecompressionLeftSideString, Properties.Resources.RemoveNeedleLeftSide, "RemoveNeedleLeftSide", Properties.Resources.ChestTube);
			AddControl(Properties.Resources.NeedleDecompressionRightSideString, Properties.Resources.RemoveNeedleRightSide, "RemoveNeedleRightSide", Properties.Resources.ChestTube);
			AddControl(Properties.Resources.PacerString, Properties.Resources.IgnoreString, "IgnorePacing", Properties.Resources.Pacer);
			AddControl(Properties.Resources.CprString, Properties.Resources.IgnoreString, "IgnoreCPR", Properties.Resources.CPR);
			// The header starts with empty text and the bandage image until updateAction switches
			// to a row's image.
			ChangeHeaderAndImage("", Properties.Resources.Bandage);
		}

		private void AddControl(string ActionText, string MenuText, string TagText, Image image)
		{
			NeckInfoControl newNeckCtrl = new NeckInfoControl(ActionText,MenuText,TagText);
			newNeckCtrl.MenuClick += new EventHandler(local_MenuClick);
			AddSubControl(newNeckCtrl);
			theActionControls.Add(newNeckCtrl);
			images.Add(image);
			ignoreActions.Add(false);
		}

		void local_MenuClick(object sender, EventArgs e)
		{
			// The sender is the clicked row, not the popup, so listeners can tell which action was
			// chosen.
			MenuClick(sender, e);
		}

		public void ignoreAction(ChestAction action)
		{
			// Once set, the flag keeps the row hidden in every later updateAction; nothing here
			// clears it.
			ignoreActions[(int) action] = true;
		}

		public void updateAction(ChestAction action, bool active)
		{
			SuspendLayout();
			// Set first because a WinForms child's Visible reads false while its parent is hidden,
			// and the checks below read the rows' Visible.
			Visible = true;
			theActionControls[(int)action].Visible = active && !ignoreActions[(int)action];
			// The image shows only when at most one row is active, and the popup hides itself when
			// no row is active.
			ShowImage = SubControlCount <= 1;
			Visible = SubControlCount > 0;

			// For example, if only the pacing row is visible, the loop stops on its entry and the
			// header shows the pacer image.
			if(SubControlCount == 1)
			{
				for (int i = 0; i < images.Count; i++)
				{
					if (theActionControls[i].Visible)
					{
						ChangeHeaderAndImage("", images[i]);
					}
				}
			}

			statusChanged(true);
			ResumeLayout(false);
			// Runs after layout resumes so the popup is resized for the new set of visible rows.
			Manikin_Resize(null, null);
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			this.AutoScaleMode = AutoScaleMode.Font;
		}
		#endregion

	}
}
