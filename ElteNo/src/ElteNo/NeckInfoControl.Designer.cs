namespace ElteNo
{
    partial class NeckInfoControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NeckInfoControl));
            this.popUpMenubutton = new System.Windows.Forms.Button();
            this.actionLabel = new System.Windows.Forms.Label();
            this.popUpEventsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.actionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.popUpEventsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // popUpMenubutton
            // 
            resources.ApplyResources(this.popUpMenubutton, "popUpMenubutton");
            this.popUpMenubutton.Name = "popUpMenubutton";
            this.popUpMenubutton.UseVisualStyleBackColor = true;
            this.popUpMenubutton.Click += new System.EventHandler(this.OpenPopup);
            // 
            // actionLabel
            // 
            resources.ApplyResources(this.actionLabel, "actionLabel");
            this.actionLabel.AutoEllipsis = true;
            this.actionLabel.ForeColor = System.Drawing.Color.Black;
            this.actionLabel.Name = "actionLabel";
            // 
            // popUpEventsMenu
            // 
            this.popUpEventsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.actionToolStripMenuItem});
            this.popUpEventsMenu.Name = "MiscellaneousMenu";
            resources.ApplyResources(this.popUpEventsMenu, "popUpEventsMenu");
            // 
            // actionToolStripMenuItem
            // 
            this.actionToolStripMenuItem.Name = "actionToolStripMenuItem";
            resources.ApplyResources(this.actionToolStripMenuItem, "actionToolStripMenuItem");
            this.actionToolStripMenuItem.Tag = "RemoveBandage";
            this.actionToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem_Click);
            // 
            // NeckInfoControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.popUpMenubutton);
            this.Controls.Add(this.actionLabel);
            this.Name = "NeckInfoControl";
            this.popUpEventsMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.Label actionLabel;
        protected System.Windows.Forms.ContextMenuStrip popUpEventsMenu;
        private System.Windows.Forms.ToolStripMenuItem actionToolStripMenuItem;
        protected System.Windows.Forms.Button popUpMenubutton;
    }
}
