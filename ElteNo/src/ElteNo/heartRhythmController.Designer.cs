namespace ElteNo
{
    partial class heartRhythmController
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(heartRhythmController));
            this.extraSystoleLabel = new System.Windows.Forms.Label();
            this.extraSystoleButton = new System.Windows.Forms.Button();
            this.swapECGButton = new System.Windows.Forms.Button();
            this.pacingThresholdLabel = new System.Windows.Forms.Label();
            this.shocksToConvLabel = new System.Windows.Forms.Label();
            this.thresholdLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.shocksToConvUpDown = new System.Windows.Forms.DomainUpDown();
            this.shocksToConvPanel = new System.Windows.Forms.Panel();
            this.energyTresholdValue = new System.Windows.Forms.Label();
            this.energyTresholdSlider = new SAPSslider();
            this.pacingTresholdPanel = new System.Windows.Forms.Panel();
            this.pacingThresholdValue = new System.Windows.Forms.Label();
            this.pacingThresholdSlider = new SAPSslider();
            this.waitingRhythm = new System.Windows.Forms.Label();
            this.runningRhythm = new System.Windows.Forms.Label();
            this.setWaitingRhythmButton = new System.Windows.Forms.Button();
            this.setRunningRhythmButton = new System.Windows.Forms.Button();
            this.shocksToConvImage = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipImproved1 = new ToolTipImproved(this.components);
            this.panel1.SuspendLayout();
            this.shocksToConvPanel.SuspendLayout();
            this.pacingTresholdPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shocksToConvImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // extraSystoleLabel
            // 
            resources.ApplyResources(this.extraSystoleLabel, "extraSystoleLabel");
            this.extraSystoleLabel.BackColor = System.Drawing.Color.Transparent;
            this.extraSystoleLabel.Name = "extraSystoleLabel";
            // 
            // extraSystoleButton
            // 
            resources.ApplyResources(this.extraSystoleButton, "extraSystoleButton");
            this.extraSystoleButton.Name = "extraSystoleButton";
            this.toolTipImproved1.SetToolTip(this.extraSystoleButton, resources.GetString("extraSystoleButton.ToolTip"));
            this.extraSystoleButton.UseVisualStyleBackColor = true;
            this.extraSystoleButton.Click += new System.EventHandler(this.extraSystoleButton_Click);
            // 
            // swapECGButton
            // 
            resources.ApplyResources(this.swapECGButton, "swapECGButton");
            this.swapECGButton.Name = "swapECGButton";
            this.toolTipImproved1.SetToolTip(this.swapECGButton, resources.GetString("swapECGButton.ToolTip"));
            this.swapECGButton.UseVisualStyleBackColor = true;
            this.swapECGButton.Click += new System.EventHandler(this.swapECGButton_Click);
            // 
            // pacingThresholdLabel
            // 
            this.pacingThresholdLabel.AutoEllipsis = true;
            this.pacingThresholdLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pacingThresholdLabel, "pacingThresholdLabel");
            this.pacingThresholdLabel.Name = "pacingThresholdLabel";
            this.toolTipImproved1.SetToolTip(this.pacingThresholdLabel, resources.GetString("pacingThresholdLabel.ToolTip"));
            this.pacingThresholdLabel.UseCompatibleTextRendering = true;
            // 
            // shocksToConvLabel
            // 
            this.shocksToConvLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.shocksToConvLabel, "shocksToConvLabel");
            this.shocksToConvLabel.Name = "shocksToConvLabel";
            // 
            // thresholdLabel
            // 
            this.thresholdLabel.AutoEllipsis = true;
            this.thresholdLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.thresholdLabel, "thresholdLabel");
            this.thresholdLabel.Name = "thresholdLabel";
            this.toolTipImproved1.SetToolTip(this.thresholdLabel, resources.GetString("thresholdLabel.ToolTip"));
            this.thresholdLabel.UseCompatibleTextRendering = true;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.DarkGray;
            this.panel1.Controls.Add(this.shocksToConvUpDown);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // shocksToConvUpDown
            // 
            this.shocksToConvUpDown.BackColor = System.Drawing.Color.White;
            this.shocksToConvUpDown.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.shocksToConvUpDown, "shocksToConvUpDown");
            this.shocksToConvUpDown.Name = "shocksToConvUpDown";
            this.shocksToConvUpDown.ReadOnly = true;
            this.toolTipImproved1.SetToolTip(this.shocksToConvUpDown, resources.GetString("shocksToConvUpDown.ToolTip"));
            this.shocksToConvUpDown.TextChanged += new System.EventHandler(this.shocksToConvUpDown_TextChanged);
            // 
            // shocksToConvPanel
            // 
            this.shocksToConvPanel.BackColor = System.Drawing.Color.Transparent;
            this.shocksToConvPanel.Controls.Add(this.energyTresholdValue);
            this.shocksToConvPanel.Controls.Add(this.energyTresholdSlider);
            resources.ApplyResources(this.shocksToConvPanel, "shocksToConvPanel");
            this.shocksToConvPanel.Name = "shocksToConvPanel";
            // 
            // energyTresholdValue
            // 
            this.energyTresholdValue.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.energyTresholdValue, "energyTresholdValue");
            this.energyTresholdValue.Name = "energyTresholdValue";
            // 
            // energyTresholdSlider
            // 
            this.energyTresholdSlider.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.energyTresholdSlider, "energyTresholdSlider");
            this.energyTresholdSlider.BarInnerColor = System.Drawing.Color.FromArgb(171, 41, 41);
            this.energyTresholdSlider.BarPenColor = System.Drawing.Color.Black;
            this.energyTresholdSlider.LargeChange = 20;
            this.energyTresholdSlider.MouseEffects = false;
            this.energyTresholdSlider.Name = "energyTresholdSlider";
            this.energyTresholdSlider.SmallChange = 20;
            this.energyTresholdSlider.ThumbPenColor = System.Drawing.Color.Black;
            this.energyTresholdSlider.ThumbSize = 10;
            this.toolTipImproved1.SetToolTip(this.energyTresholdSlider, resources.GetString("energyTresholdSlider.ToolTip"));
            this.energyTresholdSlider.ValueCommit += new System.EventHandler(this.energyTresholdSlider_ValueCommit);
            this.energyTresholdSlider.ValueChanged += new System.Windows.Forms.ScrollEventHandler(this.energyTresholdSlider_ValueChanged);
            // 
            // pacingTresholdPanel
            // 
            resources.ApplyResources(this.pacingTresholdPanel, "pacingTresholdPanel");
            this.pacingTresholdPanel.BackColor = System.Drawing.Color.Transparent;
            this.pacingTresholdPanel.Controls.Add(this.pacingThresholdValue);
            this.pacingTresholdPanel.Controls.Add(this.pacingThresholdSlider);
            this.pacingTresholdPanel.Name = "pacingTresholdPanel";
            // 
            // pacingThresholdValue
            // 
            this.pacingThresholdValue.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pacingThresholdValue, "pacingThresholdValue");
            this.pacingThresholdValue.Name = "pacingThresholdValue";
            // 
            // pacingThresholdSlider
            // 
            this.pacingThresholdSlider.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pacingThresholdSlider, "pacingThresholdSlider");
            this.pacingThresholdSlider.BarInnerColor = System.Drawing.Color.FromArgb(171, 41, 41);
            this.pacingThresholdSlider.BarPenColor = System.Drawing.Color.Black;
            this.pacingThresholdSlider.LargeChange = 5;
            this.pacingThresholdSlider.MouseEffects = false;
            this.pacingThresholdSlider.Name = "pacingThresholdSlider";
            this.pacingThresholdSlider.SmallChange = 1;
            this.pacingThresholdSlider.ThumbInnerColor = System.Drawing.Color.GhostWhite;
            this.pacingThresholdSlider.ThumbPenColor = System.Drawing.Color.Black;
            this.pacingThresholdSlider.ThumbSize = 10;
            this.toolTipImproved1.SetToolTip(this.pacingThresholdSlider, resources.GetString("pacingThresholdSlider.ToolTip"));
            this.pacingThresholdSlider.ValueCommit += new System.EventHandler(this.pacingThresholdSlider_ValueCommit);
            this.pacingThresholdSlider.ValueChanged += new System.Windows.Forms.ScrollEventHandler(this.pacingThresholdSlider_ValueChanged);
            // 
            // waitingRhythm
            // 
            resources.ApplyResources(this.waitingRhythm, "waitingRhythm");
            this.waitingRhythm.AutoEllipsis = true;
            this.waitingRhythm.BackColor = System.Drawing.Color.White;
            this.waitingRhythm.Name = "waitingRhythm";
            this.waitingRhythm.UseCompatibleTextRendering = true;
            // 
            // runningRhythm
            // 
            resources.ApplyResources(this.runningRhythm, "runningRhythm");
            this.runningRhythm.AutoEllipsis = true;
            this.runningRhythm.BackColor = System.Drawing.Color.White;
            this.runningRhythm.Name = "runningRhythm";
            this.runningRhythm.UseCompatibleTextRendering = true;
            // 
            // setWaitingRhythmButton
            // 
            resources.ApplyResources(this.setWaitingRhythmButton, "setWaitingRhythmButton");
            this.setWaitingRhythmButton.Name = "setWaitingRhythmButton";
            this.toolTipImproved1.SetToolTip(this.setWaitingRhythmButton, resources.GetString("setWaitingRhythmButton.ToolTip"));
            this.setWaitingRhythmButton.UseCompatibleTextRendering = true;
            this.setWaitingRhythmButton.UseVisualStyleBackColor = true;
            this.setWaitingRhythmButton.Click += new System.EventHandler(this.setWaitingRhythm_Click);
            // 
            // setRunningRhythmButton
            // 
            resources.ApplyResources(this.setRunningRhythmButton, "setRunningRhythmButton");
            this.setRunningRhythmButton.Name = "setRunningRhythmButton";
            this.toolTipImproved1.SetToolTip(this.setRunningRhythmButton, resources.GetString("setRunningRhythmButton.ToolTip"));
            this.setRunningRhythmButton.UseCompatibleTextRendering = true;
            this.setRunningRhythmButton.UseVisualStyleBackColor = true;
            this.setRunningRhythmButton.Click += new System.EventHandler(this.setRunningRhythmButton_Click);
            // 
            // shocksToConvImage
            // 
            this.shocksToConvImage.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.shocksToConvImage, "shocksToConvImage");
            this.shocksToConvImage.Name = "shocksToConvImage";
            this.shocksToConvImage.TabStop = false;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // heartRhythmController
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.extraSystoleLabel);
            this.Controls.Add(this.extraSystoleButton);
            this.Controls.Add(this.swapECGButton);
            this.Controls.Add(this.shocksToConvLabel);
            this.Controls.Add(this.shocksToConvPanel);
            this.Controls.Add(this.pacingTresholdPanel);
            this.Controls.Add(this.waitingRhythm);
            this.Controls.Add(this.runningRhythm);
            this.Controls.Add(this.setWaitingRhythmButton);
            this.Controls.Add(this.setRunningRhythmButton);
            this.Controls.Add(this.shocksToConvImage);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pacingThresholdLabel);
            this.Controls.Add(this.thresholdLabel);
            this.Name = "heartRhythmController";
            this.SizeChanged += new System.EventHandler(this.heartRhythmController_SizeChanged);
            this.VisibleChanged += new System.EventHandler(this.heartRhythmController_VisibleChanged);
            this.panel1.ResumeLayout(false);
            this.shocksToConvPanel.ResumeLayout(false);
            this.pacingTresholdPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.shocksToConvImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button setWaitingRhythmButton;
        private System.Windows.Forms.Button setRunningRhythmButton;
        private System.Windows.Forms.Label waitingRhythm;
        private System.Windows.Forms.Label runningRhythm;
        private SAPSslider pacingThresholdSlider;
        private System.Windows.Forms.Panel pacingTresholdPanel;
        private System.Windows.Forms.Label pacingThresholdValue;
        private System.Windows.Forms.Panel shocksToConvPanel;
        private System.Windows.Forms.Label energyTresholdValue;
        private SAPSslider energyTresholdSlider;
        private System.Windows.Forms.Label thresholdLabel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox shocksToConvImage;
        private System.Windows.Forms.Label pacingThresholdLabel;
        private System.Windows.Forms.Button swapECGButton;
        private System.Windows.Forms.Button extraSystoleButton;
        private System.Windows.Forms.Label extraSystoleLabel;
        private System.Windows.Forms.Label shocksToConvLabel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DomainUpDown shocksToConvUpDown;
        private ToolTipImproved toolTipImproved1;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
