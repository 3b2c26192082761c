using System;
using System.Drawing;
using System.Windows.Forms;
using ImageComboBox;
using System.ComponentModel;

namespace ElteNo
{
    partial class ManualModeEyeControl
    {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManualModeEyeControl));
			this.pupilImages = new System.Windows.Forms.ImageList(this.components);
			this.eyesSizeFrequencyContainer = new System.Windows.Forms.TableLayoutPanel();
			this.sizeFrequencyContainer = new System.Windows.Forms.TableLayoutPanel();
			this.sizePanel = new System.Windows.Forms.Panel();
			this.LinkPictureBox = new ElteNo.OverlayPictureBox();
			this.leftPupilSizeComboBox = new ImageComboBox.ImageComboBox();
			this.EyesComboBox = new System.Windows.Forms.ComboBox();
			this.rightPupilSizeComboBox = new ImageComboBox.ImageComboBox();
			this.frequencyPanel = new System.Windows.Forms.Panel();
			this.ResponsePictureBox = new ElteNo.OverlayPictureBox();
			this.responseComboBox = new System.Windows.Forms.ComboBox();
			this.BlinkingPictureBox = new ElteNo.OverlayPictureBox();
			this.blinkingFrequency = new System.Windows.Forms.ComboBox();
			this.BlinkButton = new System.Windows.Forms.Button();
			this.LayoutTableHolderPanel.SuspendLayout();
			this.topExtensionPanel.SuspendLayout();
			this.eyesSizeFrequencyContainer.SuspendLayout();
			this.sizeFrequencyContainer.SuspendLayout();
			this.sizePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.LinkPictureBox)).BeginInit();
			this.frequencyPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ResponsePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BlinkingPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// leftEyeExamineLabel
			// 
			resources.ApplyResources(this.leftEyeExamineLabel, "leftEyeExamineLabel");
			this.leftEyeExamineLabel.UseCompatibleTextRendering = true;
			// 
			// rightEyeExamineLabel
			// 
			resources.ApplyResources(this.rightEyeExamineLabel, "rightEyeExamineLabel");
			// 
			// LayoutTableHolderPanel
			// 
			resources.ApplyResources(this.LayoutTableHolderPanel, "LayoutTableHolderPanel");
			// 
			// roundedBackgroundPanel
			// 
			resources.ApplyResources(this.roundedBackgroundPanel, "roundedBackgroundPanel");
			this.roundedBackgroundPanel.BackColor = System.Drawing.Color.Transparent;
			// 
			// resetButton
			// 
			resources.ApplyResources(this.resetButton, "resetButton");
			// 
			// stopLabel
			// 
			resources.ApplyResources(this.stopLabel, "stopLabel");
			// 
			// tableLayoutHolderPanel
			// 
			resources.ApplyResources(this.tableLayoutHolderPanel, "tableLayoutHolderPanel");
			// 
			// topExtensionPanel
			// 
			this.topExtensionPanel.Controls.Add(this.eyesSizeFrequencyContainer);
			resources.ApplyResources(this.topExtensionPanel, "topExtensionPanel");
			this.topExtensionPanel.Controls.SetChildIndex(this.eyesSizeFrequencyContainer, 0);
			this.topExtensionPanel.Controls.SetChildIndex(this.roundedBackgroundPanel, 0);
			this.topExtensionPanel.Controls.SetChildIndex(this.tableLayoutHolderPanel, 0);
			this.topExtensionPanel.Controls.SetChildIndex(this.LayoutTableHolderPanel, 0);
			// 
			// pupilImages
			// 
			this.pupilImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("pupilImages.ImageStream")));
			this.pupilImages.TransparentColor = System.Drawing.Color.Transparent;
			this.pupilImages.Images.SetKeyName(0, "pupil_small.jpg");
			this.pupilImages.Images.SetKeyName(1, "pupil_medium.jpg");
			this.pupilImages.Images.SetKeyName(2, "pupil_large.jpg");
			// 
			// eyesSizeFrequencyContainer
			// 
			resources.ApplyResources(this.eyesSizeFrequencyContainer, "eyesSizeFrequencyContainer");
			this.eyesSizeFrequencyContainer.Controls.Add(this.sizeFrequencyContainer, 0, 1);
			this.eyesSizeFrequencyContainer.Name = "eyesSizeFrequencyContainer";
			this.eyesSizeFrequencyContainer.Resize += new System.EventHandler(this.tableLayoutPanel2_Resize);
			// 
			// sizeFrequencyContainer
			// 
			resources.ApplyResources(this.sizeFrequencyContainer, "sizeFrequencyContainer");
			this.sizeFrequencyContainer.Controls.Add(this.sizePanel, 0, 0);
			this.sizeFrequencyContainer.Controls.Add(this.frequencyPanel, 1, 0);
			this.sizeFrequencyContainer.Name = "sizeFrequencyContainer";
			// 
			// sizePanel
			// 
			resources.ApplyResources(this.sizePanel, "sizePanel");
			this.sizePanel.Controls.Add(this.LinkPictureBox);
			this.sizePanel.Controls.Add(this.leftPupilSizeComboBox);
			this.sizePanel.Controls.Add(this.EyesComboBox);
			this.sizePanel.Controls.Add(this.rightPupilSizeComboBox);
			this.sizePanel.Name = "sizePanel";
			// 
			// LinkPictureBox
			// 
			resources.ApplyResources(this.LinkPictureBox, "LinkPictureBox");
			this.LinkPictureBox.Name = "LinkPictureBox";
			this.LinkPictureBox.TabStop = false;
			this.LinkPictureBox.Click += new System.EventHandler(LinkPictureBox_Click);
			// 
			// leftPupilSizeComboBox
			// 
			resources.ApplyResources(this.leftPupilSizeComboBox, "leftPupilSizeComboBox");
			this.leftPupilSizeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.leftPupilSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.leftPupilSizeComboBox.FormattingEnabled = true;
			this.leftPupilSizeComboBox.ImageList = null;
			this.leftPupilSizeComboBox.Indent = 0;
			this.leftPupilSizeComboBox.Name = "leftPupilSizeComboBox";
			this.toolTipImproved1.SetToolTip(this.leftPupilSizeComboBox, resources.GetString("leftPupilSizeComboBox.ToolTip"));
			this.leftPupilSizeComboBox.SelectionChangeCommitted += new System.EventHandler(this.LeftPupilSizeComboBox_SelectionChangeCommitted);
			// 
			// EyesComboBox
			// 
			resources.ApplyResources(this.EyesComboBox, "EyesComboBox");
			this.EyesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.EyesComboBox.FormattingEnabled = true;
			this.EyesComboBox.Name = "EyesComboBox";
			this.toolTipImproved1.SetToolTip(this.EyesComboBox, resources.GetString("EyesComboBox.ToolTip"));
			this.EyesComboBox.SelectionChangeCommitted += new System.EventHandler(this.EyesComboBox_SelectionChangeCommitted);
			// 
			// rightPupilSizeComboBox
			// 
			resources.ApplyResources(this.rightPupilSizeComboBox, "rightPupilSizeComboBox");
			this.rightPupilSizeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.rightPupilSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.rightPupilSizeComboBox.FormattingEnabled = true;
			this.rightPupilSizeComboBox.ImageList = null;
			this.rightPupilSizeComboBox.Indent = 0;
			this.rightPupilSizeComboBox.Name = "rightPupilSizeComboBox";
			this.toolTipImproved1.SetToolTip(this.rightPupilSizeComboBox, resources.GetString("rightPupilSizeComboBox.ToolTip"));
			this.rightPupilSizeComboBox.SelectionChangeCommitted += new System.EventHandler(this.RightPupilSizeComboBox_SelectionChangeCommitted);
			// 
			// frequencyPanel
			// 
			this.frequencyPanel.BackColor = System.Drawing.Color.Transparent;
			this.frequencyPanel.Controls.Add(this.ResponsePictureBox);
			this.frequencyPanel.Controls.Add(this.responseComboBox);
			this.frequencyPanel.Controls.Add(this.BlinkingPictureBox);
			this.frequencyPanel.Controls.Add(this.blinkingFrequency);
			this.frequencyPanel.Controls.Add(this.BlinkButton);
			resources.ApplyResources(this.frequencyPanel, "frequencyPanel");
			this.frequencyPanel.Name = "frequencyPanel";
			// 
			// ResponsePictureBox
			// 
			resources.ApplyResources(this.ResponsePictureBox, "ResponsePictureBox");
			this.ResponsePictureBox.Image = global::ElteNo.Properties.Resources.pupil_response3;
			this.ResponsePictureBox.Name = "ResponsePictureBox";
			this.ResponsePictureBox.TabStop = false;
			// 
			// responseComboBox
			// 
			resources.ApplyResources(this.responseComboBox, "responseComboBox");
			this.responseComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.responseComboBox.DropDownWidth = 110;
			this.responseComboBox.FormattingEnabled = true;
			this.responseComboBox.Name = "responseComboBox";
			this.toolTipImproved1.SetToolTip(this.responseComboBox, resources.GetString("responseComboBox.ToolTip"));
			this.responseComboBox.SelectionChangeCommitted += new System.EventHandler(this.responseComboBox_SelectionChangeCommitted);
			// 
			// BlinkingPictureBox
			// 
			resources.ApplyResources(this.BlinkingPictureBox, "BlinkingPictureBox");
			this.BlinkingPictureBox.Image = global::ElteNo.Properties.Resources.blinking3;
			this.BlinkingPictureBox.Name = "BlinkingPictureBox";
			this.BlinkingPictureBox.TabStop = false;
			// 
			// blinkingFrequency
			// 
			resources.ApplyResources(this.blinkingFrequency, "blinkingFrequency");
			this.blinkingFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.blinkingFrequency.FormattingEnabled = true;
			this.blinkingFrequency.Name = "blinkingFrequency";
			this.toolTipImproved1.SetToolTip(this.blinkingFrequency, resources.GetString("blinkingFrequency.ToolTip"));
			this.blinkingFrequency.SelectionChangeCommitted += new System.EventHandler(this.blinkingFrequency_SelectionChangeCommitted);
			// 
			// BlinkButton
			// 
			resources.ApplyResources(this.BlinkButton, "BlinkButton");
			this.BlinkButton.ForeColor = System.Drawing.Color.Black;
			this.BlinkButton.Name = "BlinkButton";
			this.BlinkButton.UseVisualStyleBackColor = true;
			this.BlinkButton.Click += new System.EventHandler(this.BlinkButton_Click);
			// 
			// ManualModeEyeControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.GradientColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(126)))), ((int)(((byte)(103)))));
			this.GradientColorStart = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(174)))), ((int)(((byte)(143)))));
			this.Name = "ManualModeEyeControl";
			this.TabLeft = 0;
			this.Load += new System.EventHandler(this.ManualModeEyeControl_Load);
			this.LayoutTableHolderPanel.ResumeLayout(false);
			this.topExtensionPanel.ResumeLayout(false);
			this.topExtensionPanel.PerformLayout();
			this.eyesSizeFrequencyContainer.ResumeLayout(false);
			this.eyesSizeFrequencyContainer.PerformLayout();
			this.sizeFrequencyContainer.ResumeLayout(false);
			this.sizePanel.ResumeLayout(false);
			this.sizePanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.LinkPictureBox)).EndInit();
			this.frequencyPanel.ResumeLayout(false);
			this.frequencyPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ResponsePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BlinkingPictureBox)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion

        private static readonly Color DisabledBackgroundColor = Color.FromArgb(255, 252, 252, 252);

        private static readonly Color EnabledBackgroundColor = Color.FromArgb(255, 244, 244, 244);

        private ImageList pupilImages;

        private TableLayoutPanel eyesSizeFrequencyContainer;

        private Panel frequencyPanel;

        private OverlayPictureBox ResponsePictureBox;

        protected internal ComboBox responseComboBox;

        private OverlayPictureBox BlinkingPictureBox;

        protected internal ComboBox blinkingFrequency;

        private Button BlinkButton;

        private Panel sizePanel;

        private OverlayPictureBox LinkPictureBox;

        private ImageComboBox.ImageComboBox leftPupilSizeComboBox;

        protected internal ComboBox EyesComboBox;

        private ImageComboBox.ImageComboBox rightPupilSizeComboBox;

        private TableLayoutPanel sizeFrequencyContainer;
    }
}
