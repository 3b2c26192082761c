/*
 * Wraps a single CheckBox in a small user control and exposes the box's Text and Checked state as
 * the control's own. Clicks on the inner box are raised again as the wrapper's own Click and
 * MouseClick, so owners subscribe to the wrapper rather than to the box.
 */
using System;
using System.ComponentModel;
using Lleap.Ui.Base.Bases.UserControls;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Lleap.EventHub.Handler;
using System.Windows.Forms;

namespace ElteNo
{
	/// <summary>
	/// Description of CheckBoxButton.
	/// </summary>
	public class CheckBoxButton : LleapBaseWinFormsUserControl
	{
		System.ComponentModel.IContainer components;
    	private CheckBox checkBox;

		public CheckBoxButton()
		{
			InitializeComponent();
			
			// This runs after InitializeComponent has set Name to "CheckBoxButton", so the inner
			// box is named "CheckBoxButton_checkBox".
			checkBox.Name = this.Name + "_checkBox"; 
			checkBox.Font = CommonStyles.generalFontSmalBold;
			GenericEventRegister(this, checkBox);
		}
		
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text {
			get {
				return checkBox.Text;
			}
			set {
				checkBox.Text = value;
			}
		}
		
		/// <summary>
		/// AutoCheck is false on the inner box, so a click never toggles it; Checked changes only
		/// through this property or buttonCheck.
		/// </summary>
		public bool Checked {
			get { 
				return checkBox.Checked; 
			}
			set {
				checkBox.Checked = value;
			}
		}
		
		public void buttonCheck ( bool check )
		{
			checkBox.Checked = check;
		}
		
		void checkBox_MouseClick(object sender, MouseEventArgs e)
		{
			OnMouseClick(e);
		}
		
		void checkBox_Click(object sender, EventArgs e)
		{
			OnClick(e);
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
			this.checkBox = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// checkBox
			// 
			this.checkBox.AutoCheck = false;
			this.checkBox.AutoSize = true;
			this.checkBox.Dock = System.Windows.Forms.DockStyle.Left;
			this.checkBox.Location = new System.Drawing.Point(2, 0);
			this.checkBox.Margin = new System.Windows.Forms.Padding(0);
			this.checkBox.Name = "checkBox";
			this.checkBox.Size = new System.Drawing.Size(80, 22);
			this.checkBox.TabIndex = 0;
			this.checkBox.Text = "checkBox1";
			this.checkBox.UseVisualStyleBackColor = true;
			this.checkBox.Click += new System.EventHandler(this.checkBox_Click);
			this.checkBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBox_MouseClick);
			// 
			// CheckBoxButton
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			this.Controls.Add(this.checkBox);
			this.Margin = new System.Windows.Forms.Padding(1);
			this.MaximumSize = new System.Drawing.Size(62, 22);
			this.Name = "CheckBoxButton";
			this.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.Size = new System.Drawing.Size(62, 22);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
