namespace ElteNo
{
    partial class MonitorButtonsController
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonitorButtonsController));
            this.buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.AlarmsPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.NBPbutton = new System.Windows.Forms.Button();
            this.AlarmsLabel = new System.Windows.Forms.Label();
            this.SilenceAlarmsbutton = new System.Windows.Forms.Button();
            this.PauseAlarmsbutton = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.defibVolumeUpDown = new System.Windows.Forms.NumericUpDown();
            this.alarmVolumeUpDown = new System.Windows.Forms.NumericUpDown();
            this.VolumeLabel = new System.Windows.Forms.Label();
            this.ClosePMPopups = new System.Windows.Forms.Button();
            this.popupControlPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.PowerButton = new System.Windows.Forms.Button();
            this.EFMToggleButton = new System.Windows.Forms.Button();
            this.MetronomeButton = new System.Windows.Forms.Button();
            this.PMCPRFeedbackButton = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.CTGbutton = new CheckBoxButton();
            this.SPO2button = new CheckBoxButton();
            this.ECGbutton = new CheckBoxButton();
            this.padsButton = new CheckBoxButton();
            this.PAPbutton = new CheckBoxButton();
            this.CVPbutton = new CheckBoxButton();
            this.CO2button = new CheckBoxButton();
            this.ABPbutton = new CheckBoxButton();
            this.ECG2button = new CheckBoxButton();
            this.TperiButton = new CheckBoxButton();
            this.TbloodButton = new CheckBoxButton();
            this.buttonPanel.SuspendLayout();
            this.AlarmsPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.defibVolumeUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmVolumeUpDown)).BeginInit();
            this.popupControlPanel.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonPanel
            // 
            resources.ApplyResources(this.buttonPanel, "buttonPanel");
            this.buttonPanel.BackColor = System.Drawing.Color.Transparent;
            this.buttonPanel.Controls.Add(this.CTGbutton);
            this.buttonPanel.Controls.Add(this.SPO2button);
            this.buttonPanel.Controls.Add(this.ECGbutton);
            this.buttonPanel.Controls.Add(this.padsButton);
            this.buttonPanel.Controls.Add(this.PAPbutton);
            this.buttonPanel.Controls.Add(this.CVPbutton);
            this.buttonPanel.Controls.Add(this.CO2button);
            this.buttonPanel.Controls.Add(this.ABPbutton);
            this.buttonPanel.Controls.Add(this.ECG2button);
            this.buttonPanel.Controls.Add(this.TperiButton);
            this.buttonPanel.Controls.Add(this.TbloodButton);
            this.buttonPanel.Name = "buttonPanel";
            // 
            // AlarmsPanel
            // 
            resources.ApplyResources(this.AlarmsPanel, "AlarmsPanel");
            this.AlarmsPanel.BackColor = System.Drawing.Color.Transparent;
            this.AlarmsPanel.Controls.Add(this.NBPbutton);
            this.AlarmsPanel.Controls.Add(this.AlarmsLabel);
            this.AlarmsPanel.Controls.Add(this.SilenceAlarmsbutton);
            this.AlarmsPanel.Controls.Add(this.PauseAlarmsbutton);
            this.AlarmsPanel.Controls.Add(this.panel1);
            this.AlarmsPanel.Name = "AlarmsPanel";
            // 
            // NBPbutton
            // 
            resources.ApplyResources(this.NBPbutton, "NBPbutton");
            this.NBPbutton.Name = "NBPbutton";
            this.NBPbutton.Tag = "NBP";
            this.NBPbutton.UseCompatibleTextRendering = true;
            this.NBPbutton.UseVisualStyleBackColor = true;
            this.NBPbutton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.nbpButton_MouseClick);
            // 
            // AlarmsLabel
            // 
            resources.ApplyResources(this.AlarmsLabel, "AlarmsLabel");
            this.AlarmsLabel.Name = "AlarmsLabel";
            // 
            // SilenceAlarmsbutton
            // 
            resources.ApplyResources(this.SilenceAlarmsbutton, "SilenceAlarmsbutton");
            this.SilenceAlarmsbutton.Name = "SilenceAlarmsbutton";
            this.SilenceAlarmsbutton.Tag = "SilenceAlarms";
            this.SilenceAlarmsbutton.UseVisualStyleBackColor = true; this.SilenceAlarmsbutton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Button_MouseClick);
            // 
            // PauseAlarmsbutton
            // 
            resources.ApplyResources(this.PauseAlarmsbutton, "PauseAlarmsbutton");
            this.PauseAlarmsbutton.Name = "PauseAlarmsbutton";
            this.PauseAlarmsbutton.Tag = "PauseAlarms";
            this.PauseAlarmsbutton.UseVisualStyleBackColor = true;
            this.PauseAlarmsbutton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.alarmPauseMouseClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.defibVolumeUpDown);
            this.panel1.Controls.Add(this.alarmVolumeUpDown);
            this.panel1.Controls.Add(this.VolumeLabel);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // defibVolumeUpDown
            // 
            resources.ApplyResources(this.defibVolumeUpDown, "defibVolumeUpDown");
            this.defibVolumeUpDown.Maximum = new decimal(new int[] {10,0,0,0});
            this.defibVolumeUpDown.Name = "defibVolumeUpDown";
            this.defibVolumeUpDown.Value = new decimal(new int[] {4,0,0,0});
            this.defibVolumeUpDown.ValueChanged += new System.EventHandler(this.defibVolumeUpDown_ValueChanged);
            // 
            // alarmVolumeUpDown
            // 
            resources.ApplyResources(this.alarmVolumeUpDown, "alarmVolumeUpDown");
            this.alarmVolumeUpDown.Maximum = new decimal(new int[] {10,0,0,0});
            this.alarmVolumeUpDown.Name = "alarmVolumeUpDown";
            this.alarmVolumeUpDown.Value = new decimal(new int[] {4,0,0,0});
            this.alarmVolumeUpDown.ValueChanged += new System.EventHandler(this.alarmVolumeUpDown_ValueChanged);
            // 
            // VolumeLabel
            // 
            resources.ApplyResources(this.VolumeLabel, "VolumeLabel");
            this.VolumeLabel.Name = "VolumeLabel";
            // 
            // ClosePMPopups
            // 
            resources.ApplyResources(this.ClosePMPopups, "ClosePMPopups");
            this.ClosePMPopups.Name = "ClosePMPopups";
            this.ClosePMPopups.Tag = "ClosePMPopups";
            this.toolTip1.SetToolTip(this.ClosePMPopups, resources.GetString("ClosePMPopups.ToolTip"));
            this.ClosePMPopups.UseVisualStyleBackColor = true;
            this.ClosePMPopups.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Button_MouseClick);
            // 
            // popupControlPanel
            // 
            resources.ApplyResources(this.popupControlPanel, "popupControlPanel");
            this.popupControlPanel.BackColor = System.Drawing.Color.Transparent;
            this.popupControlPanel.Controls.Add(this.PowerButton);
            this.popupControlPanel.Controls.Add(this.ClosePMPopups);
            this.popupControlPanel.Controls.Add(this.EFMToggleButton);
            this.popupControlPanel.Controls.Add(this.PMCPRFeedbackButton);
            this.popupControlPanel.Controls.Add(this.MetronomeButton);
            this.popupControlPanel.Name = "popupControlPanel";
            // 
            // PowerButton
            // 
            resources.ApplyResources(this.PowerButton, "PowerButton");
            this.PowerButton.Name = "PowerButton";
            this.PowerButton.Tag = "Power";
            this.toolTip1.SetToolTip(this.PowerButton, resources.GetString("PowerButton.ToolTip"));
            this.PowerButton.UseVisualStyleBackColor = true;
            this.PowerButton.Click += new System.EventHandler(this.PowerButton_Click);
            // 
            // EFMToggleButton
            // 
            resources.ApplyResources(this.EFMToggleButton, "EFMToggleButton");
            this.EFMToggleButton.Name = "EFMToggleButton";
            this.EFMToggleButton.Tag = "EFMToggle";
            this.toolTip1.SetToolTip(this.EFMToggleButton, resources.GetString("EFMToggleButton.ToolTip"));
            this.EFMToggleButton.UseVisualStyleBackColor = true;
            this.EFMToggleButton.Click += new System.EventHandler(this.EFMToggleButton_Click);
            // 
            // MetronomeButton
            // 
            resources.ApplyResources(this.MetronomeButton, "MetronomeButton");
            this.MetronomeButton.Name = "MetronomeButton";
            this.MetronomeButton.Tag = "ToggleMetronome";
            this.toolTip1.SetToolTip(this.MetronomeButton, resources.GetString("MetronomeButton.ToolTip"));
            this.MetronomeButton.UseVisualStyleBackColor = true;
            this.MetronomeButton.Click += new System.EventHandler(this.MetronomeButton_Click);
            // 
            // PMCPRFeedbackButton
            // 
            resources.ApplyResources(this.PMCPRFeedbackButton, "PMCPRFeedbackCheckbox");
            this.PMCPRFeedbackButton.AutoSize = true;
            this.PMCPRFeedbackButton.Name = "PMCPRFeedbackCheckbox";
            this.PMCPRFeedbackButton.Tag = "TogglePMCPRFeedback";
            this.toolTip1.SetToolTip(this.PMCPRFeedbackButton, resources.GetString("PMCPRFeedbackCheckbox.ToolTip"));
            this.PMCPRFeedbackButton.Click += new System.EventHandler(this.PMCPRFeedbackCheckbox_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this.buttonPanel);
            this.flowLayoutPanel1.Controls.Add(this.AlarmsPanel);
            this.flowLayoutPanel1.Controls.Add(this.popupControlPanel);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // CTGbutton
            // 
            resources.ApplyResources(this.CTGbutton, "CTGbutton");
            this.CTGbutton.BackColor = System.Drawing.Color.Transparent;
            this.CTGbutton.Checked = false;
            this.CTGbutton.Name = "CTGbutton";
            this.CTGbutton.Tag = "CTG";
            this.CTGbutton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CheckBoxButton_MouseClick);
            // 
            // SPO2button
            // 
            resources.ApplyResources(this.SPO2button, "SPO2button");
            this.SPO2button.BackColor = System.Drawing.Color.Transparent;
            this.SPO2button.Checked = false;
            this.SPO2button.Name = "SPO2button";
            this.SPO2button.Tag = "SpO2";
            this.SPO2button.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CheckBoxButton_MouseClick);
            // 
            // ECGbutton
            // 
            resources.ApplyResources(this.ECGbutton, "ECGbutton");
            this.ECGbutton.BackColor = System.Drawing.Color.Transparent;
            this.ECGbutton.Checked = false;
            this.ECGbutton.Name = "ECGbutton";
            this.ECGbutton.Tag = "ECG";
            this.ECGbutton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CheckBoxButton_MouseClick);
            // 
            // padsButton
            // 
            resources.ApplyResources(this.padsButton, "padsButton");
            this.padsButton.BackColor = System.Drawing.Color.Transparent;
            this.padsButton.Checked = false;
            this.padsButton.Name = "padsButton";
            this.padsButton.Tag = "Pads";
            this.padsButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CheckBoxButton_MouseClick);
            // 
            // PAPbutton
            // 
            resources.ApplyResources(this.PAPbutton, "PAPbutton");
            this.PAPbutton.BackColor = System.Drawing.Color.Transparent;
            this.PAPbutton.Checked = false;
            this.PAPbutton.Name = "PAPbutton";
            this.PAPbutton.Tag = "PAP";
            this.PAPbutton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CheckBoxButton_MouseClick);
            // 
            // CVPbutton
            // 
            resources.ApplyResources(this.CVPbutton, "CVPbutton");
            this.CVPbutton.BackColor = System.Drawing.Color.Transparent;
            this.CVPbutton.Checked = false;
            this.CVPbutton.Name = "CVPbutton";
            this.CVPbutton.Tag = "CVP";
            this.CVPbutton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CheckBoxButton_MouseClick);
            // 
            // CO2button
            // 
            resources.ApplyResources(this.CO2button, "CO2button");
            this.CO2button.BackColor = System.Drawing.Color.Transparent;
            this.CO2button.Checked = false;
            this.CO2button.Name = "CO2button";
            this.CO2button.Tag = "CO2";
            this.CO2button.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CheckBoxButton_MouseClick);
            // 
            // ABPbutton
            // 
            resources.ApplyResources(this.ABPbutton, "ABPbutton");
            this.ABPbutton.BackColor = System.Drawing.Color.Transparent;
            this.ABPbutton.Checked = false;
            this.ABPbutton.Name = "ABPbutton";
            this.ABPbutton.Tag = "ABP";
            this.ABPbutton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CheckBoxButton_MouseClick);
            // 
            // ECG2button
            // 
            resources.ApplyResources(this.ECG2button, "ECG2button");
            this.ECG2button.BackColor = System.Drawing.Color.Transparent;
            this.ECG2button.Checked = false;
            this.ECG2button.Name = "ECG2button";
            this.ECG2button.Tag = "ECG2";
            this.ECG2button.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CheckBoxButton_MouseClick);
            // 
            // TperiButton
            // 
            resources.ApplyResources(this.TperiButton, "TperiButton");
            this.TperiButton.BackColor = System.Drawing.Color.Transparent;
            this.TperiButton.Checked = false;
            this.TperiButton.Name = "TperiButton";
            this.TperiButton.Tag = "Tperi";
            this.TperiButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CheckBoxButton_MouseClick);
            // 
            // TbloodButton
            // 
            resources.ApplyResources(this.TbloodButton, "TbloodButton");
            this.TbloodButton.BackColor = System.Drawing.Color.Transparent;
            this.TbloodButton.Checked = false;
            this.TbloodButton.Name = "TbloodButton";
            this.TbloodButton.Tag = "Tblood";
            this.TbloodButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CheckBoxButton_MouseClick);
            // 
            // MonitorButtonsController
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "MonitorButtonsController";
            this.VisibleChanged += new System.EventHandler(this.MonitorButtonsController_VisibleChanged);
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            this.AlarmsPanel.ResumeLayout(false);
            this.AlarmsPanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.defibVolumeUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmVolumeUpDown)).EndInit();
            this.popupControlPanel.ResumeLayout(false);
            this.popupControlPanel.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }



        #endregion

        private System.Windows.Forms.FlowLayoutPanel buttonPanel;
        private CheckBoxButton CTGbutton;
        private CheckBoxButton SPO2button;
        private CheckBoxButton ECGbutton;
        private CheckBoxButton PAPbutton;
        private CheckBoxButton CVPbutton;
        private CheckBoxButton CO2button;
        private CheckBoxButton ABPbutton;
        private CheckBoxButton ECG2button;
        private System.Windows.Forms.FlowLayoutPanel AlarmsPanel;
        private System.Windows.Forms.Button NBPbutton;
        private System.Windows.Forms.Label AlarmsLabel;
        private System.Windows.Forms.Button SilenceAlarmsbutton;
        private System.Windows.Forms.Button PauseAlarmsbutton;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.NumericUpDown alarmVolumeUpDown;
        private System.Windows.Forms.Label VolumeLabel;
        private System.Windows.Forms.Timer alarmPauseTimer = new System.Windows.Forms.Timer() { Interval = INITIALTIMERDELAY, Enabled = false };
        private System.Windows.Forms.Button ClosePMPopups;
        private System.Windows.Forms.FlowLayoutPanel popupControlPanel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button EFMToggleButton;
        private CheckBoxButton TperiButton;
        private CheckBoxButton TbloodButton;
        private System.Windows.Forms.Button PowerButton;
        private CheckBoxButton padsButton;
        private System.Windows.Forms.Button MetronomeButton;
        private System.Windows.Forms.Button PMCPRFeedbackButton;
        private System.Windows.Forms.NumericUpDown defibVolumeUpDown;
    }
}
