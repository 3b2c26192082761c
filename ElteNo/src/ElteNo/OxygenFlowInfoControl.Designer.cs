namespace ElteNo
{
    partial class OxygenFlowInfoControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox dividingLinePictureBox;
        protected System.Windows.Forms.Label flowValueLabel;
        private System.Windows.Forms.PictureBox dividingLineNormalPictureBox;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OxygenFlowInfoControl));
            this.popUpMenubutton = new System.Windows.Forms.Button();
            this.dividingLineNormalPictureBox = new System.Windows.Forms.PictureBox();
            this.flowValueLabel = new System.Windows.Forms.Label();
            this.dividingLinePictureBox = new System.Windows.Forms.PictureBox();
            this.flowUnitLabel = new System.Windows.Forms.Label();
            this.flowLabel = new System.Windows.Forms.Label();
            this.popUpEventsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dividingLineNormalPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dividingLinePictureBox)).BeginInit();
            this.popUpEventsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // popUpMenubutton
            // 
            resources.ApplyResources(this.popUpMenubutton, "popUpMenubutton");
            this.popUpMenubutton.Name = "popUpMenubutton";
            this.popUpMenubutton.UseVisualStyleBackColor = true;
            this.popUpMenubutton.Click += new System.EventHandler(this.popUpMenubutton_Click);
            // 
            // dividingLineNormalPictureBox
            // 
            resources.ApplyResources(this.dividingLineNormalPictureBox, "dividingLineNormalPictureBox");
            this.dividingLineNormalPictureBox.InitialImage = null;
            this.dividingLineNormalPictureBox.Name = "dividingLineNormalPictureBox";
            this.dividingLineNormalPictureBox.TabStop = false;
            // 
            // flowValueLabel
            // 
            resources.ApplyResources(this.flowValueLabel, "flowValueLabel");
            this.flowValueLabel.ForeColor = System.Drawing.Color.Black;
            this.flowValueLabel.Name = "flowValueLabel";
            // 
            // dividingLinePictureBox
            // 
            resources.ApplyResources(this.dividingLinePictureBox, "dividingLinePictureBox");
            this.dividingLinePictureBox.Name = "dividingLinePictureBox";
            this.dividingLinePictureBox.TabStop = false;
            // 
            // flowUnitLabel
            // 
            resources.ApplyResources(this.flowUnitLabel, "flowUnitLabel");
            this.flowUnitLabel.ForeColor = System.Drawing.Color.Black;
            this.flowUnitLabel.Name = "flowUnitLabel";
            // 
            // flowLabel
            // 
            resources.ApplyResources(this.flowLabel, "flowLabel");
            this.flowLabel.ForeColor = System.Drawing.Color.Black;
            this.flowLabel.Name = "flowLabel";
            // 
            // popUpEventsMenu
            // 
            this.popUpEventsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem,
            this.removeToolStripMenuItem});
            this.popUpEventsMenu.Name = "MiscellaneousMenu";
            resources.ApplyResources(this.popUpEventsMenu, "popUpEventsMenu");
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            this.editToolStripMenuItem.Tag = "EditOxygenTherapy";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            resources.ApplyResources(this.removeToolStripMenuItem, "removeToolStripMenuItem");
            this.removeToolStripMenuItem.Tag = "StopOxygenTherapy";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // OxygenFlowInfoControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.popUpMenubutton);
            this.Controls.Add(this.dividingLineNormalPictureBox);
            this.Controls.Add(this.flowValueLabel);
            this.Controls.Add(this.dividingLinePictureBox);
            this.Controls.Add(this.flowUnitLabel);
            this.Controls.Add(this.flowLabel);
            this.Name = "OxygenFlowInfoControl";
            ((System.ComponentModel.ISupportInitialize)(this.dividingLineNormalPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dividingLinePictureBox)).EndInit();
            this.popUpEventsMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
