namespace ElteNo
{
    partial class ParameterLoggerGUI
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolPanel = new System.Windows.Forms.Panel();
            this.paramNameCombo = new System.Windows.Forms.ComboBox();
            this.addLoggingButton = new System.Windows.Forms.Button();
            this.parameterNameLabel = new System.Windows.Forms.Label();
            this.mainSplitter = new System.Windows.Forms.SplitContainer();
            this.loggersList = new System.Windows.Forms.ListBox();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.loggingActionPanel = new System.Windows.Forms.Panel();
            this.exportButton = new System.Windows.Forms.Button();
            this.resetLoggingButton = new System.Windows.Forms.Button();
            this.deleteLoggingButton = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitter)).BeginInit();
            this.mainSplitter.Panel1.SuspendLayout();
            this.mainSplitter.Panel2.SuspendLayout();
            this.mainSplitter.SuspendLayout();
            this.loggingActionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolPanel
            // 
            this.toolPanel.Controls.Add(this.paramNameCombo);
            this.toolPanel.Controls.Add(this.addLoggingButton);
            this.toolPanel.Controls.Add(this.parameterNameLabel);
            this.toolPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolPanel.Location = new System.Drawing.Point(0, 0);
            this.toolPanel.Name = "toolPanel";
            this.toolPanel.Size = new System.Drawing.Size(1006, 44);
            this.toolPanel.TabIndex = 0;
            // 
            // paramNameCombo
            // 
            this.paramNameCombo.FormattingEnabled = true;
            this.paramNameCombo.Location = new System.Drawing.Point(12, 20);
            this.paramNameCombo.Name = "paramNameCombo";
            this.paramNameCombo.Size = new System.Drawing.Size(169, 21);
            this.paramNameCombo.TabIndex = 6;
            this.paramNameCombo.TextChanged += new System.EventHandler(this.paramNameCombo_TextChanged);
            this.paramNameCombo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.parameterNameEdit_KeyDown);
            // 
            // addLoggingButton
            // 
            this.addLoggingButton.Location = new System.Drawing.Point(196, 20);
            this.addLoggingButton.Name = "addLoggingButton";
            this.addLoggingButton.Size = new System.Drawing.Size(75, 23);
            this.addLoggingButton.TabIndex = 4;
            this.addLoggingButton.Text = "Add logging";
            this.addLoggingButton.UseVisualStyleBackColor = true;
            this.addLoggingButton.Click += new System.EventHandler(this.addLoggingButton_Click);
            // 
            // parameterNameLabel
            // 
            this.parameterNameLabel.AutoSize = true;
            this.parameterNameLabel.Location = new System.Drawing.Point(9, 4);
            this.parameterNameLabel.Name = "parameterNameLabel";
            this.parameterNameLabel.Size = new System.Drawing.Size(181, 13);
            this.parameterNameLabel.TabIndex = 1;
            this.parameterNameLabel.Text = "ParameterName (only GUI side in list)";
            // 
            // mainSplitter
            // 
            this.mainSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplitter.Location = new System.Drawing.Point(0, 44);
            this.mainSplitter.Name = "mainSplitter";
            // 
            // mainSplitter.Panel1
            // 
            this.mainSplitter.Panel1.Controls.Add(this.loggersList);
            // 
            // mainSplitter.Panel2
            // 
            this.mainSplitter.Panel2.Controls.Add(this.propertyGrid1);
            this.mainSplitter.Panel2.Controls.Add(this.loggingActionPanel);
            this.mainSplitter.Size = new System.Drawing.Size(1006, 428);
            this.mainSplitter.SplitterDistance = 335;
            this.mainSplitter.TabIndex = 1;
            // 
            // loggersList
            // 
            this.loggersList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loggersList.FormattingEnabled = true;
            this.loggersList.Location = new System.Drawing.Point(0, 0);
            this.loggersList.Name = "loggersList";
            this.loggersList.Size = new System.Drawing.Size(335, 428);
            this.loggersList.TabIndex = 1;
            this.loggersList.SelectedIndexChanged += new System.EventHandler(this.loggersList_SelectedIndexChanged);
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid1.Location = new System.Drawing.Point(0, 30);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(667, 398);
            this.propertyGrid1.TabIndex = 0;
            // 
            // loggingActionPanel
            // 
            this.loggingActionPanel.Controls.Add(this.exportButton);
            this.loggingActionPanel.Controls.Add(this.resetLoggingButton);
            this.loggingActionPanel.Controls.Add(this.deleteLoggingButton);
            this.loggingActionPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.loggingActionPanel.Location = new System.Drawing.Point(0, 0);
            this.loggingActionPanel.Name = "loggingActionPanel";
            this.loggingActionPanel.Size = new System.Drawing.Size(667, 30);
            this.loggingActionPanel.TabIndex = 0;
            // 
            // exportButton
            // 
            this.exportButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.exportButton.Location = new System.Drawing.Point(258, 0);
            this.exportButton.Name = "exportButton";
            this.exportButton.Size = new System.Drawing.Size(132, 30);
            this.exportButton.TabIndex = 7;
            this.exportButton.Text = "Export log";
            this.exportButton.UseVisualStyleBackColor = true;
            this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // resetLoggingButton
            // 
            this.resetLoggingButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.resetLoggingButton.Location = new System.Drawing.Point(126, 0);
            this.resetLoggingButton.Name = "resetLoggingButton";
            this.resetLoggingButton.Size = new System.Drawing.Size(132, 30);
            this.resetLoggingButton.TabIndex = 6;
            this.resetLoggingButton.Text = "Reset selected logging";
            this.resetLoggingButton.UseVisualStyleBackColor = true;
            this.resetLoggingButton.Click += new System.EventHandler(this.resetLoggingButton_Click);
            // 
            // deleteLoggingButton
            // 
            this.deleteLoggingButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.deleteLoggingButton.Location = new System.Drawing.Point(0, 0);
            this.deleteLoggingButton.Name = "deleteLoggingButton";
            this.deleteLoggingButton.Size = new System.Drawing.Size(126, 30);
            this.deleteLoggingButton.TabIndex = 5;
            this.deleteLoggingButton.Text = "Delete selected logging";
            this.deleteLoggingButton.UseVisualStyleBackColor = true;
            this.deleteLoggingButton.Click += new System.EventHandler(this.deleteLoggingButton_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ParameterLoggerGUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1006, 472);
            this.Controls.Add(this.mainSplitter);
            this.Controls.Add(this.toolPanel);
            this.Name = "ParameterLoggerGUI";
            this.Text = "ParameterLoggerGUI";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ParameterLoggerGUI_FormClosed);
            this.Load += new System.EventHandler(this.ParameterLoggerGUI_Load);
            this.toolPanel.ResumeLayout(false);
            this.toolPanel.PerformLayout();
            this.mainSplitter.Panel1.ResumeLayout(false);
            this.mainSplitter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitter)).EndInit();
            this.mainSplitter.ResumeLayout(false);
            this.loggingActionPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel toolPanel;
        private System.Windows.Forms.Label parameterNameLabel;
        private System.Windows.Forms.Button addLoggingButton;
        private System.Windows.Forms.SplitContainer mainSplitter;
        private System.Windows.Forms.Panel loggingActionPanel;
        private System.Windows.Forms.Button deleteLoggingButton;
        private System.Windows.Forms.ListBox loggersList;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private System.Windows.Forms.Button resetLoggingButton;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button exportButton;
        private System.Windows.Forms.ComboBox paramNameCombo;
    }
}
