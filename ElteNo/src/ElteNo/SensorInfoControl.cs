/*
 * One row of the sensor popup: a label with the sensor name and a button that opens a one-item
 * context menu, whose Click runs the handler passed to the constructor. A click on the row, on the
 * label or on the button opens that menu. The tag given at construction identifies the row and is
 * also stored on the menu item.
 */
using System;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using NetCommonLib;
using NetDataLib;
using NetParamLibCS;

namespace ElteNo
{
	/// <summary>
	/// Description of SensorInfoControl.
	/// </summary>
	public class SensorInfoControl : ResizablePopupInfoControl
	{
		private string menuTag;
		private System.ComponentModel.IContainer components;
		protected System.Windows.Forms.Label sensorNameLabel;
		protected System.Windows.Forms.Button popUpMenubutton;
		protected System.Windows.Forms.ContextMenuStrip popUpEventsMenu;

		public SensorInfoControl(string sensorText, string menuText, string tag, EventHandler ev )
		{
			InitializeComponent();
			menuTag = tag;
			
			ToolStripMenuItem mnuItem = new ToolStripMenuItem ( menuText );
			mnuItem.Tag = tag;
			mnuItem.Click += ev;
			mnuItem.Checked = false;
			this.popUpEventsMenu.Items.Add ( mnuItem );
			
			this.popUpMenubutton.Visible = true;
			this.sensorNameLabel.Text = sensorText;
			
			// Field initializers run before the constructor body, so spacing is already 2 when
			// this layout runs.
			this.updateLayout();

			//Let any click on this control start the popupMenu
			this.Click += new EventHandler ( popUpMenubutton_Click );
			this.sensorNameLabel.Click += new EventHandler ( popUpMenubutton_Click );
			defaultClickHandler += new EventHandler ( popUpMenubutton_Click );

			//Ensure that no component of this control passes around this control dead-end event-chain
			GenericEventRegister ( this, sensorNameLabel, popUpMenubutton, popUpEventsMenu);
		}
		
		public void changeEnable ( bool enable ) {
			this.popUpEventsMenu.Enabled = enable;
		}

		/// <summary>
		/// Pins the button to the top-right and lets the label fill the rest. With Width 200, a
		/// button 30 wide and 24 high, a label 13 high and spacing 2, the button sits at Left 170.
		/// The label sits at Top 2 + (24 - 13) / 2 = 7 with Width 168, and Height becomes 26.
		/// </summary>
		private void updateLayout ()
		{
			this.popUpMenubutton.Top = 0;
			this.popUpMenubutton.Left = this.Width - this.popUpMenubutton.Width;
			this.sensorNameLabel.Top = this.spacing + (popUpMenubutton.Height - sensorNameLabel.Height )/2;
			this.sensorNameLabel.Left = 0;
			this.sensorNameLabel.Width = this.popUpMenubutton.Left - this.spacing;
			this.Height = this.popUpMenubutton.Bottom + this.spacing;
		}
		
		private int spacing = 2;

		void popUpMenubutton_Click(object sender, System.EventArgs e)
		{
			// The menu opens at the button's top-right corner, converted to screen coordinates.
			this.popUpEventsMenu.Show( this.popUpMenubutton.PointToScreen ( new Point ( this.popUpMenubutton.Bounds.Width, 0)));
		}
		
		
		public string MenuTag { 
			get { 
				return menuTag; 
			}
		} 
		
		void SensorInfoControl_Resize(object sender, EventArgs e)
		{
			updateLayout ();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SensorInfoControl));
			this.sensorNameLabel = new System.Windows.Forms.Label();
			this.popUpMenubutton = new System.Windows.Forms.Button();
			this.popUpEventsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.SuspendLayout();
			// 
			// sensorNameLabel
			// 
			this.sensorNameLabel.AutoEllipsis = true;
			resources.ApplyResources(this.sensorNameLabel, "sensorNameLabel");
			this.sensorNameLabel.ForeColor = System.Drawing.Color.Black;
			this.sensorNameLabel.Name = "sensorNameLabel";
			// 
			// popUpMenubutton
			// 
			resources.ApplyResources(this.popUpMenubutton, "popUpMenubutton");
			this.popUpMenubutton.Name = "popUpMenubutton";
			this.popUpMenubutton.UseVisualStyleBackColor = true;
			this.popUpMenubutton.Click += new System.EventHandler(this.popUpMenubutton_Click);
			// 
			// popUpEventsMenu
			// 
			this.popUpEventsMenu.Name = "MiscellaneousMenu";
			resources.ApplyResources(this.popUpEventsMenu, "popUpEventsMenu");
			// 
			// SensorInfoControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.sensorNameLabel);
			this.Controls.Add(this.popUpMenubutton);
			this.Name = "SensorInfoControl";
			this.Resize += new System.EventHandler(this.SensorInfoControl_Resize);
			this.ResumeLayout(false);
		}
	}
}
