namespace ElteNo
{
    partial class InfusionInfoControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InfusionInfoControl));
            this.dividingLineNormalPictureBox = new System.Windows.Forms.PictureBox();
            this.concentrationLabel = new System.Windows.Forms.Label();
            this.concentrationValueLabel = new System.Windows.Forms.Label();
            this.expandButton = new System.Windows.Forms.Button();
            this.doseValueLabel = new System.Windows.Forms.Label();
            this.rateValueLabel = new System.Windows.Forms.Label();
            this.dividingLinePictureBox = new System.Windows.Forms.PictureBox();
            this.doseLabel = new System.Windows.Forms.Label();
            this.rateLabel = new System.Windows.Forms.Label();
            this.drugNameLabel = new System.Windows.Forms.Label();
            this.popUpMenubutton = new System.Windows.Forms.Button();
            this.popUpEventsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.stopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dividingLineNormalPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dividingLinePictureBox)).BeginInit();
            this.popUpEventsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // dividingLineNormalPictureBox
            // 
            resources.ApplyResources(this.dividingLineNormalPictureBox, "dividingLineNormalPictureBox");
            this.dividingLineNormalPictureBox.Name = "dividingLineNormalPictureBox";
            this.dividingLineNormalPictureBox.TabStop = false;
            // 
            // concentrationLabel
            // 
            resources.ApplyResources(this.concentrationLabel, "concentrationLabel");
            this.concentrationLabel.ForeColor = System.Drawing.Color.Black;
            this.concentrationLabel.Name = "concentrationLabel";
            // 
            // concentrationValueLabel
            // 
            resources.ApplyResources(this.concentrationValueLabel, "concentrationValueLabel");
            this.concentrationValueLabel.ForeColor = System.Drawing.Color.Black;
            this.concentrationValueLabel.Name = "concentrationValueLabel";
            // 
            // expandButton
            // 
            resources.ApplyResources(this.expandButton, "expandButton");
            this.expandButton.Name = "expandButton";
            this.toolTip1.SetToolTip(this.expandButton, resources.GetString("expandButton.ToolTip"));
            this.expandButton.UseVisualStyleBackColor = true;
            this.expandButton.Click += new System.EventHandler(this.expandButton_Click);
            // 
            // doseValueLabel
            // 
            resources.ApplyResources(this.doseValueLabel, "doseValueLabel");
            this.doseValueLabel.ForeColor = System.Drawing.Color.Black;
            this.doseValueLabel.Name = "doseValueLabel";
            // 
            // rateValueLabel
            // 
            resources.ApplyResources(this.rateValueLabel, "rateValueLabel");
            this.rateValueLabel.ForeColor = System.Drawing.Color.Black;
            this.rateValueLabel.Name = "rateValueLabel";
            // 
            // dividingLinePictureBox
            // 
            resources.ApplyResources(this.dividingLinePictureBox, "dividingLinePictureBox");
            this.dividingLinePictureBox.Name = "dividingLinePictureBox";
            this.dividingLinePictureBox.TabStop = false;
            // 
            // doseLabel
            // 
            resources.ApplyResources(this.doseLabel, "doseLabel");
            this.doseLabel.ForeColor = System.Drawing.Color.Black;
            this.doseLabel.Name = "doseLabel";
            // 
            // rateLabel
            // 
            resources.ApplyResources(this.rateLabel, "rateLabel");
            this.rateLabel.ForeColor = System.Drawing.Color.Black;
            this.rateLabel.Name = "rateLabel";
            // 
            // drugNameLabel
            // 
            resources.ApplyResources(this.drugNameLabel, "drugNameLabel");
            this.drugNameLabel.AutoEllipsis = true;
            this.drugNameLabel.ForeColor = System.Drawing.Color.Black;
            this.drugNameLabel.Name = "drugNameLabel";
            // 
            // popUpMenubutton
            // 
            resources.ApplyResources(this.popUpMenubutton, "popUpMenubutton");
            this.popUpMenubutton.Name = "popUpMenubutton";
            this.popUpMenubutton.UseVisualStyleBackColor = true;
            this.popUpMenubutton.Click += new System.EventHandler(this.popUpMenubutton_Click);
            // 
            // popUpEventsMenu
            // 
            this.popUpEventsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem,
            this.toolStripSeparator1,
            this.stopToolStripMenuItem});
            this.popUpEventsMenu.Name = "MiscellaneousMenu";
            resources.ApplyResources(this.popUpEventsMenu, "popUpEventsMenu");
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            this.editToolStripMenuItem.Tag = "EditDrug";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // stopToolStripMenuItem
            // 
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            resources.ApplyResources(this.stopToolStripMenuItem, "stopToolStripMenuItem");
            this.stopToolStripMenuItem.Tag = "StopDrug";
            this.stopToolStripMenuItem.Click += new System.EventHandler(this.stopToolStripMenuItem_Click);
            // 
            // InfusionInfoControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.doseValueLabel);
            this.Controls.Add(this.doseLabel);
            this.Controls.Add(this.rateLabel);
            this.Controls.Add(this.rateValueLabel);
            this.Controls.Add(this.drugNameLabel);
            this.Controls.Add(this.dividingLineNormalPictureBox);
            this.Controls.Add(this.expandButton);
            this.Controls.Add(this.dividingLinePictureBox);
            this.Controls.Add(this.popUpMenubutton);
            this.Controls.Add(this.concentrationValueLabel);
            this.Controls.Add(this.concentrationLabel);
            this.Name = "InfusionInfoControl";
            this.Click += new System.EventHandler(this.InfusionInfoControl_Click);
            ((System.ComponentModel.ISupportInitialize)(this.dividingLineNormalPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dividingLinePictureBox)).EndInit();
            this.popUpEventsMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected System.Windows.Forms.Button expandButton;
        protected System.Windows.Forms.Label doseLabel;
        protected System.Windows.Forms.Label rateLabel;
        protected System.Windows.Forms.Label drugNameLabel;
        protected System.Windows.Forms.Button popUpMenubutton;
        protected System.Windows.Forms.ContextMenuStrip popUpEventsMenu;
        protected System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        protected System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        protected System.Windows.Forms.ToolStripMenuItem stopToolStripMenuItem;
        private System.Windows.Forms.PictureBox dividingLinePictureBox;
        protected System.Windows.Forms.Label rateValueLabel;
        protected System.Windows.Forms.Label concentrationValueLabel;
        protected System.Windows.Forms.Label doseValueLabel;
        protected System.Windows.Forms.Label concentrationLabel;
        private System.Windows.Forms.PictureBox dividingLineNormalPictureBox;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
