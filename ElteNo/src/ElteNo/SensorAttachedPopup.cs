/*
 * Popup that lists attached sensors, one SensorInfoControl per distinct tag, and shows itself only
 * while at least one is listed. addSensor and removeSensor both call statusChanged first. They
 * then look the entry up by tag through findInfoControlFromTag and add or remove it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using UnifiedTranslation;
using NetCommonLib;
using NetDataLib;
using System.Resources;
using NetParamLibCS;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Lleap.EventHub.Handler;

namespace ElteNo
{
	/// <summary>
	/// Description of SensorAttachedPopup.
	/// </summary>
	public class SensorAttachedPopup : ResizablePopUp
	{
		private System.ComponentModel.IContainer components;
		
		
		public SensorAttachedPopup()
		{
			InitializeComponent();
		}
		
		public void Init ()
		{
			ChangeHeaderAndImage ("", null);
			this.Manikin_Resize ( null, null);
		}
		
		public void addSensor (string sensorText, string menuText, string tag, EventHandler ev)
		{	
			// This call comes before the duplicate check, so adding a tag that is already listed
			// still signals a status change but adds nothing.
			statusChanged ( true );
			
			SensorInfoControl  sic = findInfoControlFromTag ( tag );
			if (sic != null)
			{
				return;
			}
			
			sic = new SensorInfoControl ( sensorText, menuText, tag, ev );
			this.AddSubControl ( sic );
			sic.Visible = true;
			
			if ( this.subControls.Count > 0 ) 
			{
					this.Visible = true;
			}
			else 
			{
					this.Visible = false;
			}
		}
		
		public void sensorChangedEnable (string tag, bool enable)
		{
			SensorInfoControl  sic = findInfoControlFromTag ( tag );
			if ( sic != null ) 
			{
				sic.changeEnable ( enable );
			}
		}
		
		
		
		/// <summary>
		/// Tags are compared with string equality, so the match is case-sensitive. The foreach
		/// casts each entry, so every item in subControls must be a SensorInfoControl.
		/// </summary>
		private SensorInfoControl findInfoControlFromTag ( string tag )
		{
			foreach ( SensorInfoControl sic in this.subControls )
			{
				if ( sic.MenuTag == tag )
				{
					return sic;
				}
			}
			return null;
		}

		
		public void removeSensor ( string tag )
		{
			statusChanged ( true );			
			
			SensorInfoControl  sic = findInfoControlFromTag ( tag );
			if (sic == null)
			{
				return;
			}
			
			this.RemoveSubControl ( sic );
									
			// Removing the last sensor hides the whole popup, and adding the first one shows it
			// again.
			if ( this.subControls.Count > 0 ) 
			{
					this.Visible = true;
			}
			else 
			{
					this.Visible = false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if ( disposing && ( null != components ) )
			{
				components.Dispose();
			}
			base.Dispose ( disposing );
		}

		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this.mainCurvedPanel)).BeginInit();
			this.mainCurvedPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// SensorAttachedPopup
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "SensorAttachedPopup";
			this.Controls.SetChildIndex(this.mainCurvedPanel, 0);
			((System.ComponentModel.ISupportInitialize)(this.mainCurvedPanel)).EndInit();
			this.mainCurvedPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
