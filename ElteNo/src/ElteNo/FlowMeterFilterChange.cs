/*
 * Modal dialog that asks the operator to change an IV filter and, on confirmation, writes 1 to a
 * server-mirrored reset parameter. The constructor binds two integer parameters from the list
 * named by ParameterListName. CheckIVFilter shows the prompt only when the change flag reads 1,
 * while ChangeIVFilter shows a manual variant every time it is called. Both fill the labels and
 * buttons from resources and then block in ShowDialog, where the ResetCounter button returns OK
 * and RemindMeLater returns Cancel.
 */
using System.Drawing;
using System.Windows.Forms;
using NetDataLib;
using NetParamLibCS;
using System.ComponentModel;
using Lleap.Ui.Base.Bases.Forms;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Lleap.EventHub.Handler;
using NetCommonLib;
using NetClientLib;
using ElteNo.Properties;
using Lleap.Ui.Base;

namespace ElteNo
{
	/// <summary>
	/// Description of FlowMeterFilterChange.
	/// </summary>
	public class FlowMeterFilterChange : LleapBaseForm 
	{
		public static string ParameterListName = ObsaVex.SessionManager.GetApplicationParameterListName ("CL");
		private	ParameterDocValue<int> filterChangeDoc;
		private	ParameterDocValue<int> filterChangeResetDoc;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictBox;
		private System.Windows.Forms.Button ResetCounter;
		private System.Windows.Forms.Button RemindMeLater;
		private System.Windows.Forms.PictureBox WarningIcon;
		private System.Windows.Forms.Label DescriptionLabel;
		private System.Windows.Forms.Label Warning;
		
		public FlowMeterFilterChange (LleapEventHubHandlerService lleapEventHubHandlerService) : base (lleapEventHubHandlerService)
		{
			InitializeComponent();

			// In design mode the parameters are never bound and both doc fields stay null, so
			// CheckIVFilter needs SetupParameters to have run.
			if ( Global.IsDesignMode ) 
			{
				return;
			}
			
			SetupParameters();
			GenericEventRegister ( ResetCounter, RemindMeLater );
		}
		
		protected void SetupParameters ()
		{
			ParameterMaker parameterMaker = ParameterMaker.sGet();
			
			filterChangeDoc = (ParameterDocValue<int>) parameterMaker.createServerMirrorParameter( ParameterListName, "SAPS_UserFlowFilterChange", ParameterType.DOC);
			filterChangeResetDoc = (ParameterDocValue<int>) parameterMaker.createServerMirrorParameter( ParameterListName, "SAPS_UserFlowFilterChangeClear", ParameterType.DOC);			
		}
		
		public void CheckIVFilter ()
		{
			// Any other value, such as 0 or 2, leaves the dialog hidden and the reset parameter
			// untouched.
			if ( filterChangeDoc.paramValue == 1 )
			{
				this.Text = Resources.FilterChangeHeader;
				this.Warning.Text = Resources.FilterChangeWarning;
				this.DescriptionLabel.Text = Resources.FilterChangeDescription;
				this.ResetCounter.Text = Resources.FilterChangeResetCounterString;
				this.RemindMeLater.Text = Resources.FilterChangeRemindMeLaterString;
				this.Warning.Visible = true;
				this.DescriptionLabel.Visible = true;
				this.ResetCounter.Visible = true;
				this.RemindMeLater.Visible = true;

				Bitmap warningBmp = Bitmap.FromHicon (SystemIcons.Warning.Handle);
				this.WarningIcon.Image = warningBmp;

				// ResetCounter is the AcceptButton with DialogResult OK, so Enter or that button
				// writes the reset. RemindMeLater is the CancelButton, so Escape or that button
				// closes with Cancel and writes nothing.
				if ( this.ShowDialog () == System.Windows.Forms.DialogResult.OK )
				{
					filterChangeResetDoc.paramValue = 1;
				}
			}
		}
		
		/// <summary>
		/// Unlike CheckIVFilter, this ignores the change flag, shows an asterisk icon and labels
		/// the second button as a cancel.
		/// </summary>
		public void ChangeIVFilter ()
		{
			this.Text = Resources.FilterChangeHeader;
			this.Warning.Text = Resources.FilterChangeManualWarning;
			this.DescriptionLabel.Text = Resources.FilterChangeManualDescription;
			this.ResetCounter.Text = Resources.FilterChangeResetCounterString;
			this.RemindMeLater.Text = Resources.CancelString;
			this.Warning.Visible = true;
			this.DescriptionLabel.Visible = true;
			this.ResetCounter.Visible = true;
			this.RemindMeLater.Visible = true;

			Bitmap warningBmp = Bitmap.FromHicon (SystemIcons.Asterisk.Handle);
			this.WarningIcon.Image = warningBmp;

			if ( this.ShowDialog () == System.Windows.Forms.DialogResult.OK )
			{
				filterChangeResetDoc.paramValue = 1;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlowMeterFilterChange));
			this.pictBox = new System.Windows.Forms.PictureBox();
			this.ResetCounter = new System.Windows.Forms.Button();
			this.RemindMeLater = new System.Windows.Forms.Button();
			this.WarningIcon = new System.Windows.Forms.PictureBox();
			this.DescriptionLabel = new System.Windows.Forms.Label();
			this.Warning = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WarningIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// pictBox
			// 
			resources.ApplyResources(this.pictBox, "pictBox");
			this.pictBox.Name = "pictBox";
			this.pictBox.TabStop = false;
			// 
			// ResetCounter
			// 
			this.ResetCounter.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.ResetCounter, "ResetCounter");
			this.ResetCounter.Name = "ResetCounter";
			this.ResetCounter.UseCompatibleTextRendering = true;
			this.ResetCounter.UseVisualStyleBackColor = true;
			// 
			// RemindMeLater
			// 
			this.RemindMeLater.Cursor = System.Windows.Forms.Cursors.Default;
			this.RemindMeLater.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.RemindMeLater, "RemindMeLater");
			this.RemindMeLater.Name = "RemindMeLater";
			this.RemindMeLater.UseCompatibleTextRendering = true;
			this.RemindMeLater.UseVisualStyleBackColor = true;
			// 
			// WarningIcon
			// 
			resources.ApplyResources(this.WarningIcon, "WarningIcon");
			this.WarningIcon.Name = "WarningIcon";
			this.WarningIcon.TabStop = false;
			// 
			// DescriptionLabel
			// 
			resources.ApplyResources(this.DescriptionLabel, "DescriptionLabel");
			this.DescriptionLabel.Name = "DescriptionLabel";
			// 
			// Warning
			// 
			resources.ApplyResources(this.Warning, "Warning");
			this.Warning.Name = "Warning";
			// 
			// FlowMeterFilterChange
			// 
			this.AcceptButton = this.ResetCounter;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.RemindMeLater;
			this.ControlBox = false;
			this.Controls.Add(this.Warning);
			this.Controls.Add(this.DescriptionLabel);
			this.Controls.Add(this.WarningIcon);
			this.Controls.Add(this.pictBox);
			this.Controls.Add(this.ResetCounter);
			this.Controls.Add(this.RemindMeLater);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FlowMeterFilterChange";
			this.ShowIcon = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			((System.ComponentModel.ISupportInitialize)(this.pictBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WarningIcon)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
