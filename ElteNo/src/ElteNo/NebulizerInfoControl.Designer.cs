namespace ElteNo
{
    partial class NebulizerInfoControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected System.Windows.Forms.Label doseLabel;
        protected System.Windows.Forms.Label drugNameLabel;
        protected System.Windows.Forms.Button popUpMenubutton;
        protected System.Windows.Forms.ContextMenuStrip popUpEventsMenu;
        protected System.Windows.Forms.ToolStripMenuItem stopToolStripMenuItem;
        private System.Windows.Forms.PictureBox dividingLinePictureBox;
        protected System.Windows.Forms.Label doseValueLabel;
        private System.Windows.Forms.PictureBox dividingLineNormalPictureBox;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NebulizerInfoControl));
            this.dividingLineNormalPictureBox = new System.Windows.Forms.PictureBox();
            this.doseValueLabel = new System.Windows.Forms.Label();
            this.dividingLinePictureBox = new System.Windows.Forms.PictureBox();
            this.doseLabel = new System.Windows.Forms.Label();
            this.drugNameLabel = new System.Windows.Forms.Label();
            this.popUpMenubutton = new System.Windows.Forms.Button();
            this.popUpEventsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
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
            // doseValueLabel
            // 
            resources.ApplyResources(this.doseValueLabel, "doseValueLabel");
            this.doseValueLabel.ForeColor = System.Drawing.Color.Black;
            this.doseValueLabel.Name = "doseValueLabel";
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
            // drugNameLabel
            // 
            this.drugNameLabel.AutoEllipsis = true;
            this.drugNameLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.drugNameLabel, "drugNameLabel");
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
            // stopToolStripMenuItem
            // 
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            resources.ApplyResources(this.stopToolStripMenuItem, "stopToolStripMenuItem");
            this.stopToolStripMenuItem.Tag = "StopDrug";
            this.stopToolStripMenuItem.Click += new System.EventHandler(this.stopToolStripMenuItem_Click);
            // 
            // NebulizerInfoControl
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.popUpMenubutton);
            this.Controls.Add(this.doseValueLabel);
            this.Controls.Add(this.doseLabel);
            this.Controls.Add(this.dividingLineNormalPictureBox);
            this.Controls.Add(this.drugNameLabel);
            this.Controls.Add(this.dividingLinePictureBox);
            this.Name = "NebulizerInfoControl";
            this.Resize += new System.EventHandler(this.NebulizerInfoControl_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dividingLineNormalPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dividingLinePictureBox)).EndInit();
            this.popUpEventsMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion

        
	}
}
