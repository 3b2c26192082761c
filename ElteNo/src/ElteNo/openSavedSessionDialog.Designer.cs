namespace ElteNo
{
    partial class openSavedSessionDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(openSavedSessionDialog));
            this.topPanel = new System.Windows.Forms.Panel();
            this.searchLabel = new System.Windows.Forms.Label();
            this.currentFolderLabel = new System.Windows.Forms.Label();
            this.browseButton = new System.Windows.Forms.Button();
            this.currentFolderComboBox = new System.Windows.Forms.ComboBox();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.noFolderInfo = new System.Windows.Forms.Label();
            this.treeView = new System.Windows.Forms.TreeView();
            this.paper = new System.Windows.Forms.Panel();
            this.scenarioInformationControl1 = new ElteNo.LoginManagers.ScenarioInformationControl();
            this.caseTypePictureBox2 = new System.Windows.Forms.PictureBox();
            this.caseDescriptionTextBox = new System.Windows.Forms.RichTextBox();
            this.caseDescriptionLabel = new System.Windows.Forms.Label();
            this.caseTypeLabel = new System.Windows.Forms.Label();
            this.caseTypePictureBox1 = new System.Windows.Forms.PictureBox();
            this.summaryPanel = new System.Windows.Forms.Panel();
            this.commentValue = new System.Windows.Forms.Label();
            this.studentsValue = new System.Windows.Forms.Label();
            this.instructorCrewValue = new System.Windows.Forms.Label();
            this.restorePointValue = new System.Windows.Forms.Label();
            this.timeElapsedValue = new System.Windows.Forms.Label();
            this.sessionStartedValue = new System.Windows.Forms.Label();
            this.startFromRestorePoint = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.sessionSummaryImage = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.summaryLabel = new System.Windows.Forms.Label();
            this.descriptionPanel = new System.Windows.Forms.Panel();
            this.metLearningObjectives = new customProgressBar();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.searchBox = new SearchBox();
            this.topPanel.SuspendLayout();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.paper.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.caseTypePictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.caseTypePictureBox1)).BeginInit();
            this.summaryPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sessionSummaryImage)).BeginInit();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            resources.ApplyResources(this.topPanel, "topPanel");
            this.topPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.topPanel.Controls.Add(this.searchLabel);
            this.topPanel.Controls.Add(this.currentFolderLabel);
            this.topPanel.Controls.Add(this.browseButton);
            this.topPanel.Controls.Add(this.currentFolderComboBox);
            this.topPanel.Name = "topPanel";
            // 
            // searchLabel
            // 
            resources.ApplyResources(this.searchLabel, "searchLabel");
            this.searchLabel.ForeColor = System.Drawing.Color.White;
            this.searchLabel.Name = "searchLabel";
            // 
            // currentFolderLabel
            // 
            resources.ApplyResources(this.currentFolderLabel, "currentFolderLabel");
            this.currentFolderLabel.ForeColor = System.Drawing.Color.White;
            this.currentFolderLabel.Name = "currentFolderLabel";
            // 
            // browseButton
            // 
            resources.ApplyResources(this.browseButton, "browseButton");
            this.browseButton.Name = "browseButton";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // currentFolderComboBox
            // 
            this.currentFolderComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.currentFolderComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.currentFolderComboBox, "currentFolderComboBox");
            this.currentFolderComboBox.Name = "currentFolderComboBox";
            this.currentFolderComboBox.SelectedValueChanged += new System.EventHandler(this.currentFolderComboBox_SelectedValueChanged);
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.splitContainer1);
            this.mainPanel.Name = "mainPanel";
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.noFolderInfo);
            this.splitContainer1.Panel1.Controls.Add(this.treeView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.Gray;
            this.splitContainer1.Panel2.Controls.Add(this.paper);
            this.splitContainer1.Panel2.Controls.Add(this.summaryPanel);
            // 
            // noFolderInfo
            // 
            resources.ApplyResources(this.noFolderInfo, "noFolderInfo");
            this.noFolderInfo.BackColor = System.Drawing.SystemColors.Window;
            this.noFolderInfo.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.noFolderInfo.Name = "noFolderInfo";
            // 
            // treeView
            // 
            resources.ApplyResources(this.treeView, "treeView");
            this.treeView.Name = "treeView";
            this.treeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
            this.treeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseDoubleClick);
            // 
            // paper
            // 
            resources.ApplyResources(this.paper, "paper");
            this.paper.BackColor = System.Drawing.Color.Ivory;
            this.paper.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.paper.Controls.Add(this.scenarioInformationControl1);
            this.paper.Controls.Add(this.caseTypePictureBox2);
            this.paper.Controls.Add(this.caseDescriptionTextBox);
            this.paper.Controls.Add(this.caseDescriptionLabel);
            this.paper.Controls.Add(this.caseTypeLabel);
            this.paper.Controls.Add(this.caseTypePictureBox1);
            this.paper.Name = "paper";
            // 
            // scenarioInformationControl1
            // 
            resources.ApplyResources(this.scenarioInformationControl1, "scenarioInformationControl1");
            this.scenarioInformationControl1.Name = "scenarioInformationControl1";
            // 
            // caseTypePictureBox2
            // 
            resources.ApplyResources(this.caseTypePictureBox2, "caseTypePictureBox2");
            this.caseTypePictureBox2.Name = "caseTypePictureBox2";
            this.caseTypePictureBox2.TabStop = false;
            // 
            // caseDescriptionTextBox
            // 
            resources.ApplyResources(this.caseDescriptionTextBox, "caseDescriptionTextBox");
            this.caseDescriptionTextBox.BackColor = System.Drawing.Color.Ivory;
            this.caseDescriptionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.caseDescriptionTextBox.Name = "caseDescriptionTextBox";
            this.caseDescriptionTextBox.ReadOnly = true;
            // 
            // caseDescriptionLabel
            // 
            resources.ApplyResources(this.caseDescriptionLabel, "caseDescriptionLabel");
            this.caseDescriptionLabel.BackColor = System.Drawing.Color.Ivory;
            this.caseDescriptionLabel.Name = "caseDescriptionLabel";
            // 
            // caseTypeLabel
            // 
            resources.ApplyResources(this.caseTypeLabel, "caseTypeLabel");
            this.caseTypeLabel.ForeColor = System.Drawing.Color.DarkGray;
            this.caseTypeLabel.Name = "caseTypeLabel";
            // 
            // caseTypePictureBox1
            // 
            resources.ApplyResources(this.caseTypePictureBox1, "caseTypePictureBox1");
            this.caseTypePictureBox1.Name = "caseTypePictureBox1";
            this.caseTypePictureBox1.TabStop = false;
            // 
            // summaryPanel
            // 
            resources.ApplyResources(this.summaryPanel, "summaryPanel");
            this.summaryPanel.BackColor = System.Drawing.Color.White;
            this.summaryPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.summaryPanel.Controls.Add(this.commentValue);
            this.summaryPanel.Controls.Add(this.studentsValue);
            this.summaryPanel.Controls.Add(this.instructorCrewValue);
            this.summaryPanel.Controls.Add(this.restorePointValue);
            this.summaryPanel.Controls.Add(this.timeElapsedValue);
            this.summaryPanel.Controls.Add(this.sessionStartedValue);
            this.summaryPanel.Controls.Add(this.startFromRestorePoint);
            this.summaryPanel.Controls.Add(this.label6);
            this.summaryPanel.Controls.Add(this.label5);
            this.summaryPanel.Controls.Add(this.sessionSummaryImage);
            this.summaryPanel.Controls.Add(this.label4);
            this.summaryPanel.Controls.Add(this.label3);
            this.summaryPanel.Controls.Add(this.label2);
            this.summaryPanel.Controls.Add(this.label1);
            this.summaryPanel.Controls.Add(this.summaryLabel);
            this.summaryPanel.Controls.Add(this.descriptionPanel);
            this.summaryPanel.Controls.Add(this.metLearningObjectives);
            this.summaryPanel.Name = "summaryPanel";
            // 
            // commentValue
            // 
            resources.ApplyResources(this.commentValue, "commentValue");
            this.commentValue.Name = "commentValue";
            // 
            // studentsValue
            // 
            resources.ApplyResources(this.studentsValue, "studentsValue");
            this.studentsValue.Name = "studentsValue";
            // 
            // instructorCrewValue
            // 
            resources.ApplyResources(this.instructorCrewValue, "instructorCrewValue");
            this.instructorCrewValue.Name = "instructorCrewValue";
            // 
            // restorePointValue
            // 
            resources.ApplyResources(this.restorePointValue, "restorePointValue");
            this.restorePointValue.Name = "restorePointValue";
            // 
            // timeElapsedValue
            // 
            resources.ApplyResources(this.timeElapsedValue, "timeElapsedValue");
            this.timeElapsedValue.Name = "timeElapsedValue";
            // 
            // sessionStartedValue
            // 
            resources.ApplyResources(this.sessionStartedValue, "sessionStartedValue");
            this.sessionStartedValue.Name = "sessionStartedValue";
            // 
            // startFromRestorePoint
            // 
            resources.ApplyResources(this.startFromRestorePoint, "startFromRestorePoint");
            this.startFromRestorePoint.Name = "startFromRestorePoint";
            this.startFromRestorePoint.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // sessionSummaryImage
            // 
            resources.ApplyResources(this.sessionSummaryImage, "sessionSummaryImage");
            this.sessionSummaryImage.Name = "sessionSummaryImage";
            this.sessionSummaryImage.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // summaryLabel
            // 
            resources.ApplyResources(this.summaryLabel, "summaryLabel");
            this.summaryLabel.Name = "summaryLabel";
            // 
            // descriptionPanel
            // 
            resources.ApplyResources(this.descriptionPanel, "descriptionPanel");
            this.descriptionPanel.Name = "descriptionPanel";
            // 
            // metLearningObjectives
            // 
            this.metLearningObjectives.BackColor = System.Drawing.Color.Black;
            this.metLearningObjectives.Enable = true;
            resources.ApplyResources(this.metLearningObjectives, "metLearningObjectives");
            this.metLearningObjectives.Maximum = 100;
            this.metLearningObjectives.Minimum = 0;
            this.metLearningObjectives.Name = "metLearningObjectives";
            this.metLearningObjectives.Orientation = customProgressBar.OrientationEnum.Horizontal;
            this.metLearningObjectives.progressBarLowerColor = System.Drawing.Color.Chocolate;
            this.metLearningObjectives.progressBarUpperColor = System.Drawing.Color.Orange;
            this.metLearningObjectives.Value = 80;
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            this.bottomPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.bottomPanel.Controls.Add(this.okButton);
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Name = "bottomPanel";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // searchBox
            // 
            resources.ApplyResources(this.searchBox, "searchBox");
            this.searchBox.BackColor = System.Drawing.Color.Transparent;
            this.searchBox.Name = "searchBox";
            this.searchBox.TextChange += new SearchBox.TextChanged(this.searchCombobox_TextChange);
            // 
            // openSavedSessionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.searchBox);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.mainPanel);
            this.Name = "openSavedSessionDialog";
            this.ShowIcon = false;
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.paper.ResumeLayout(false);
            this.paper.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.caseTypePictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.caseTypePictureBox1)).EndInit();
            this.summaryPanel.ResumeLayout(false);
            this.summaryPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sessionSummaryImage)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion




    }
}
