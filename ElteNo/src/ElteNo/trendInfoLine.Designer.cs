namespace ElteNo
{
    partial class trendInfoLine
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(trendInfoLine));
            this.trendName = new System.Windows.Forms.Label();
            this.removeTrend = new System.Windows.Forms.PictureBox();
            this.restartButton = new System.Windows.Forms.PictureBox();
            this.playPauseButton = new System.Windows.Forms.PictureBox();
            this.runningStatus = new System.Windows.Forms.PictureBox();
            this.customProgressBar1 = new ElteNo.customProgressBar();
            this.toolTipImproved1 = new ElteNo.ToolTipImproved(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.removeTrend)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.restartButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.playPauseButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runningStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // trendName
            // 
            this.trendName.AutoEllipsis = true;
            resources.ApplyResources(this.trendName, "trendName");
            this.trendName.Name = "trendName";
            this.trendName.MouseEnter += new System.EventHandler(this.trendName_MouseEnter);
            this.trendName.MouseLeave += new System.EventHandler(this.trendName_MouseLeave);
            // 
            // removeTrend
            // 
            resources.ApplyResources(this.removeTrend, "removeTrend");
            this.removeTrend.Image = global::ElteNo.Properties.Resources.IconRemove;
            this.removeTrend.Name = "removeTrend";
            this.removeTrend.TabStop = false;
            this.toolTipImproved1.SetToolTip(this.removeTrend, resources.GetString("removeTrend.ToolTip"));
            this.removeTrend.MouseDown += new System.Windows.Forms.MouseEventHandler(this.removeTrend_MouseDown);
            this.removeTrend.MouseEnter += new System.EventHandler(this.removeTrend_MouseEnter);
            this.removeTrend.MouseLeave += new System.EventHandler(this.removeTrend_MouseLeave);
            this.removeTrend.MouseUp += new System.Windows.Forms.MouseEventHandler(this.removeTrend_MouseUp);
            // 
            // restartButton
            // 
            this.restartButton.Image = global::ElteNo.Properties.Resources.ButtonRewind;
            resources.ApplyResources(this.restartButton, "restartButton");
            this.restartButton.Name = "restartButton";
            this.restartButton.TabStop = false;
            this.toolTipImproved1.SetToolTip(this.restartButton, resources.GetString("restartButton.ToolTip"));
            this.restartButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.restartButton_MouseDown);
            this.restartButton.MouseEnter += new System.EventHandler(this.restartButton_MouseEnter);
            this.restartButton.MouseLeave += new System.EventHandler(this.restartButton_MouseLeave);
            this.restartButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.restartButton_MouseUp);
            // 
            // playPauseButton
            // 
            this.playPauseButton.Image = global::ElteNo.Properties.Resources.ButtonPlayActive;
            resources.ApplyResources(this.playPauseButton, "playPauseButton");
            this.playPauseButton.Name = "playPauseButton";
            this.playPauseButton.TabStop = false;
            this.toolTipImproved1.SetToolTip(this.playPauseButton, resources.GetString("playPauseButton.ToolTip"));
            this.playPauseButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.playPauseButton_MouseDown);
            this.playPauseButton.MouseEnter += new System.EventHandler(this.playPauseButton_MouseEnter);
            this.playPauseButton.MouseLeave += new System.EventHandler(this.playPauseButton_MouseLeave);
            this.playPauseButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.playPauseButton_MouseUp);
            // 
            // runningStatus
            // 
            this.runningStatus.Image = global::ElteNo.Properties.Resources.IconTrendActive;
            resources.ApplyResources(this.runningStatus, "runningStatus");
            this.runningStatus.Name = "runningStatus";
            this.runningStatus.TabStop = false;
            this.toolTipImproved1.SetToolTip(this.runningStatus, resources.GetString("runningStatus.ToolTip"));
            // 
            // customProgressBar1
            // 
            resources.ApplyResources(this.customProgressBar1, "customProgressBar1");
            this.customProgressBar1.BackColor = System.Drawing.Color.Black;
            this.customProgressBar1.Enable = true;
            this.customProgressBar1.Maximum = 100;
            this.customProgressBar1.Minimum = 0;
            this.customProgressBar1.Name = "customProgressBar1";
            this.customProgressBar1.Orientation = ElteNo.customProgressBar.OrientationEnum.Horizontal;
            this.customProgressBar1.progressBarLowerColor = System.Drawing.Color.Green;
            this.customProgressBar1.progressBarUpperColor = System.Drawing.Color.Lime;
            this.toolTipImproved1.SetToolTip(this.customProgressBar1, resources.GetString("customProgressBar1.ToolTip"));
            this.customProgressBar1.Value = 0;
            // 
            // trendInfoLine
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.playPauseButton);
            this.Controls.Add(this.runningStatus);
            this.Controls.Add(this.restartButton);
            this.Controls.Add(this.removeTrend);
            this.Controls.Add(this.customProgressBar1);
            this.Controls.Add(this.trendName);
            this.DoubleBuffered = true;
            this.Name = "trendInfoLine";
            ((System.ComponentModel.ISupportInitialize)(this.removeTrend)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.restartButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.playPauseButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runningStatus)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label trendName;
        private customProgressBar customProgressBar1;
        private System.Windows.Forms.PictureBox removeTrend;
        private System.Windows.Forms.PictureBox restartButton;
        private System.Windows.Forms.PictureBox playPauseButton;
        private System.Windows.Forms.PictureBox runningStatus;
        private ToolTipImproved toolTipImproved1;
    }
}
