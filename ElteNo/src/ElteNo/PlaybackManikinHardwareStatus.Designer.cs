namespace ElteNo
{
    partial class PlaybackManikinHardwareStatus
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlaybackManikinHardwareStatus));
            this.statusPollTimer = new System.Windows.Forms.Timer(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.resumeButton = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.restoreProgress = new System.Windows.Forms.ProgressBar();
            this.statusListBox = new System.Windows.Forms.ListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.statusLabel = new System.Windows.Forms.Label();
            this.helpLabel = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusPollTimer
            // 
            this.statusPollTimer.Interval = 500;
            this.statusPollTimer.Tick += new System.EventHandler(this.statusPollTimer_Tick);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.resumeButton);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // resumeButton
            // 
            resources.ApplyResources(this.resumeButton, "resumeButton");
            this.resumeButton.Name = "resumeButton";
            this.resumeButton.UseVisualStyleBackColor = true;
            this.resumeButton.Click += new System.EventHandler(this.resumeButton_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.restoreProgress);
            this.panel3.Controls.Add(this.statusListBox);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // restoreProgress
            // 
            resources.ApplyResources(this.restoreProgress, "restoreProgress");
            this.restoreProgress.Name = "restoreProgress";
            // 
            // statusListBox
            // 
            resources.ApplyResources(this.statusListBox, "statusListBox");
            this.statusListBox.FormattingEnabled = true;
            this.statusListBox.Name = "statusListBox";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.statusLabel);
            this.panel1.Controls.Add(this.helpLabel);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // statusLabel
            // 
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.BackColor = System.Drawing.Color.Transparent;
            this.statusLabel.Name = "statusLabel";
            // 
            // helpLabel
            // 
            resources.ApplyResources(this.helpLabel, "helpLabel");
            this.helpLabel.BackColor = System.Drawing.Color.Transparent;
            this.helpLabel.Name = "helpLabel";
            // 
            // PlaybackManikinHardwareStatus
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "PlaybackManikinHardwareStatus";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PlaybackManikinHardwareStatus_Paint);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Timer statusPollTimer;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button resumeButton;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ListBox statusListBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Label helpLabel;
        private System.Windows.Forms.ProgressBar restoreProgress;
    }
}
