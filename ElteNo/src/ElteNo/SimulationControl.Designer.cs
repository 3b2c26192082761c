namespace ElteNo {
    partial class SimulationControl {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimulationControl));
            this.simulationControlBaseContainer = new LayoutAwareSplitContainer();
            this.parameterPredictionPanel = new System.Windows.Forms.Panel();
            this.simulationControlMiddleBottomContainer = new LayoutAwareSplitContainer();
            this.containerPanel = new System.Windows.Forms.Panel();
            this.unifiedLogViewControl = new ElteNo.UnifiedLogViewControl();
            this.logViewControl = new ElteNo.LogViewControl();
            this.debriefButton = new System.Windows.Forms.Button();
            this.addCommentButton = new System.Windows.Forms.Button();
            this.startPauseButton = new System.Windows.Forms.Button();
            this.oneMinbutton = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.topExtensionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.simulationControlBaseContainer)).BeginInit();
            this.simulationControlBaseContainer.Panel1.SuspendLayout();
            this.simulationControlBaseContainer.Panel2.SuspendLayout();
            this.simulationControlBaseContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.simulationControlMiddleBottomContainer)).BeginInit();
            this.simulationControlMiddleBottomContainer.Panel1.SuspendLayout();
            this.simulationControlMiddleBottomContainer.Panel2.SuspendLayout();
            this.simulationControlMiddleBottomContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // topExtensionPanel
            // 
            this.topExtensionPanel.Controls.Add(this.simulationControlBaseContainer);
            this.topExtensionPanel.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.topExtensionPanel, "topExtensionPanel");
            // 
            // simulationControlBaseContainer
            // 
            resources.ApplyResources(this.simulationControlBaseContainer, "simulationControlBaseContainer");
            this.simulationControlBaseContainer.Name = "simulationControlBaseContainer";
            // 
            // simulationControlBaseContainer.Panel1
            // 
            this.simulationControlBaseContainer.Panel1.Controls.Add(this.parameterPredictionPanel);
            // 
            // simulationControlBaseContainer.Panel2
            // 
            this.simulationControlBaseContainer.Panel2.Controls.Add(this.simulationControlMiddleBottomContainer);
            resources.ApplyResources(this.simulationControlBaseContainer.Panel2, "simulationControlBaseContainer.Panel2");
            // 
            // parameterPredictionPanel
            // 
            resources.ApplyResources(this.parameterPredictionPanel, "parameterPredictionPanel");
            this.parameterPredictionPanel.MinimumSize = new System.Drawing.Size(300, 50);
            this.parameterPredictionPanel.Name = "parameterPredictionPanel";
            // 
            // simulationControlMiddleBottomContainer
            // 
            resources.ApplyResources(this.simulationControlMiddleBottomContainer, "simulationControlMiddleBottomContainer");
            this.simulationControlMiddleBottomContainer.Name = "simulationControlMiddleBottomContainer";
            // 
            // simulationControlMiddleBottomContainer.Panel1
            // 
            this.simulationControlMiddleBottomContainer.Panel1.Controls.Add(this.containerPanel);
            // 
            // simulationControlMiddleBottomContainer.Panel2
            // 
            this.simulationControlMiddleBottomContainer.Panel2.Controls.Add(this.unifiedLogViewControl);
            this.simulationControlMiddleBottomContainer.Panel2.Controls.Add(this.logViewControl);
            // 
            // containerPanel
            // 
            resources.ApplyResources(this.containerPanel, "containerPanel");
            this.containerPanel.MinimumSize = new System.Drawing.Size(300, 50);
            this.containerPanel.Name = "containerPanel";
            // 
            // unifiedLogViewControl
            // 
            this.unifiedLogViewControl.AllowUndock = false;
            resources.ApplyResources(this.unifiedLogViewControl, "unifiedLogViewControl");
            this.unifiedLogViewControl.BackColor = System.Drawing.Color.Transparent;
            this.unifiedLogViewControl.BaseColor = System.Drawing.Color.Transparent;
            this.unifiedLogViewControl.CornerRadius = 6;
            this.unifiedLogViewControl.DisplayName = null;
            this.unifiedLogViewControl.DisplayStyle = ElteNo.GenericUserControl.DisplayStyleEnum.FillStyle;
            this.unifiedLogViewControl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.unifiedLogViewControl.GradientColorEnd = System.Drawing.Color.Empty;
            this.unifiedLogViewControl.GradientColorStart = System.Drawing.Color.Empty;
            this.unifiedLogViewControl.Hidden = false;
            this.unifiedLogViewControl.IsActiveTab = false;
            this.unifiedLogViewControl.IsTabbed = false;
            this.unifiedLogViewControl.Name = "unifiedLogViewControl";
            this.unifiedLogViewControl.OriginalControl = null;
            this.unifiedLogViewControl.PaintBevel = false;
            this.unifiedLogViewControl.PaintGradient = false;
            this.unifiedLogViewControl.Paused = false;
            this.unifiedLogViewControl.ShowCaptionBarButtons = false;
            this.unifiedLogViewControl.TabLeft = 0;
            this.unifiedLogViewControl.ToolStripEnable = false;
            this.unifiedLogViewControl.Undocked = false;
            // 
            // logViewControl
            // 
            this.logViewControl.AllowUndock = false;
            resources.ApplyResources(this.logViewControl, "logViewControl");
            this.logViewControl.BackColor = System.Drawing.Color.Transparent;
            this.logViewControl.BaseColor = System.Drawing.SystemColors.Control;
            this.logViewControl.CornerRadius = 6;
            this.logViewControl.DisplayName = null;
            this.logViewControl.DisplayStyle = ElteNo.GenericUserControl.DisplayStyleEnum.FillStyle;
            this.logViewControl.ForeColor = System.Drawing.Color.Black;
            this.logViewControl.GradientColorEnd = System.Drawing.Color.Empty;
            this.logViewControl.GradientColorStart = System.Drawing.Color.Empty;
            this.logViewControl.Hidden = false;
            this.logViewControl.IsActiveTab = false;
            this.logViewControl.IsTabbed = false;
            this.logViewControl.MinimumSize = new System.Drawing.Size(300, 36);
            this.logViewControl.Name = "logViewControl";
            this.logViewControl.OriginalControl = null;
            this.logViewControl.PaintBevel = false;
            this.logViewControl.PaintGradient = false;
            this.logViewControl.Paused = false;
            this.logViewControl.ShowCaptionBarButtons = false;
            this.logViewControl.TabLeft = 12;
            this.logViewControl.ToolStripEnable = false;
            this.logViewControl.Undocked = false;
            // 
            // debriefButton
            // 
            resources.ApplyResources(this.debriefButton, "debriefButton");
            this.debriefButton.Name = "debriefButton";
            this.toolTipImproved1.SetToolTip(this.debriefButton, resources.GetString("debriefButton.ToolTip"));
            this.debriefButton.UseCompatibleTextRendering = true;
            this.debriefButton.UseVisualStyleBackColor = true;
            // 
            // addCommentButton
            // 
            resources.ApplyResources(this.addCommentButton, "addCommentButton");
            this.addCommentButton.Name = "addCommentButton";
            this.toolTipImproved1.SetToolTip(this.addCommentButton, resources.GetString("addCommentButton.ToolTip"));
            this.addCommentButton.UseCompatibleTextRendering = true;
            this.addCommentButton.UseVisualStyleBackColor = true;
            // 
            // startPauseButton
            // 
            resources.ApplyResources(this.startPauseButton, "startPauseButton");
            this.startPauseButton.Name = "startPauseButton";
            this.toolTipImproved1.SetToolTip(this.startPauseButton, resources.GetString("startPauseButton.ToolTip"));
            this.startPauseButton.UseCompatibleTextRendering = true;
            this.startPauseButton.UseVisualStyleBackColor = true;
            // 
            // oneMinbutton
            // 
            resources.ApplyResources(this.oneMinbutton, "oneMinbutton");
            this.oneMinbutton.Image = global::ElteNo.Properties.Resources.FFpil;
            this.oneMinbutton.Name = "oneMinbutton";
            this.toolTipImproved1.SetToolTip(this.oneMinbutton, resources.GetString("oneMinbutton.ToolTip"));
            this.oneMinbutton.UseCompatibleTextRendering = true;
            this.oneMinbutton.UseVisualStyleBackColor = true;
            this.oneMinbutton.Click += new System.EventHandler(this.oneMinbutton_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.oneMinbutton, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.startPauseButton, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.debriefButton, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.addCommentButton, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // SimulationControl
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.Transparent;
            this.DisplayName = "Simulation control";
            this.GradientColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(151)))));
            this.GradientColorStart = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(177)))), ((int)(((byte)(177)))));
            this.Name = "SimulationControl";
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.SimulationControl_MouseDoubleClick);
            this.topExtensionPanel.ResumeLayout(false);
            this.simulationControlBaseContainer.Panel1.ResumeLayout(false);
            this.simulationControlBaseContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.simulationControlBaseContainer)).EndInit();
            this.simulationControlBaseContainer.ResumeLayout(false);
            this.simulationControlMiddleBottomContainer.Panel1.ResumeLayout(false);
            this.simulationControlMiddleBottomContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.simulationControlMiddleBottomContainer)).EndInit();
            this.simulationControlMiddleBottomContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        protected internal System.Windows.Forms.Panel parameterPredictionPanel;
        protected internal System.Windows.Forms.Panel containerPanel;
        protected System.Windows.Forms.Button debriefButton;
        protected System.Windows.Forms.Button addCommentButton;
        protected System.Windows.Forms.Button startPauseButton;
        private LogViewControl logViewControl;
        private System.Windows.Forms.Button oneMinbutton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private LayoutAwareSplitContainer simulationControlMiddleBottomContainer;
        private LayoutAwareSplitContainer simulationControlBaseContainer;
        private UnifiedLogViewControl unifiedLogViewControl;

    }
}
