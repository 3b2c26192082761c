namespace ElteNo
{
    partial class WarningBehaviourCtrl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WarningBehaviourCtrl));
            this.EntryName = new System.Windows.Forms.Label();
            this.ShowSelect = new System.Windows.Forms.CheckBox();
            this.SendSelect = new System.Windows.Forms.CheckBox();
            this.LogSelect = new System.Windows.Forms.CheckBox();
            this.LayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.LayoutPanel.SuspendLayout();
            this.SuspendLayout();

            resources.ApplyResources(this.EntryName, "EntryName");
            this.EntryName.Name = "EntryName";

            resources.ApplyResources(this.ShowSelect, "ShowSelect");
            this.ShowSelect.Checked = true;
            this.ShowSelect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ShowSelect.Name = "ShowSelect";
            this.ShowSelect.UseVisualStyleBackColor = true;
            this.ShowSelect.CheckedChanged += new System.EventHandler(this.ShowSelect_CheckedChanged);

            resources.ApplyResources(this.SendSelect, "SendSelect");
            this.SendSelect.Checked = true;
            this.SendSelect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.SendSelect.Name = "SendSelect";
            this.SendSelect.UseVisualStyleBackColor = true;
            this.SendSelect.CheckedChanged += new System.EventHandler(this.SendSelect_CheckedChanged);

            resources.ApplyResources(this.LogSelect, "LogSelect");
            this.LogSelect.Checked = true;
            this.LogSelect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.LogSelect.Name = "LogSelect";
            this.LogSelect.UseVisualStyleBackColor = true;
            this.LogSelect.CheckedChanged += new System.EventHandler(this.LogSelect_CheckedChanged);

            resources.ApplyResources(this.LayoutPanel, "LayoutPanel");
            this.LayoutPanel.Controls.Add(this.LogSelect, 1, 0);
            this.LayoutPanel.Controls.Add(this.ShowSelect, 3, 0);
            this.LayoutPanel.Controls.Add(this.SendSelect, 2, 0);
            this.LayoutPanel.Controls.Add(this.EntryName, 0, 0);
            this.LayoutPanel.Name = "LayoutPanel";

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LayoutPanel);
            this.Name = "WarningBehaviourCtrl";
            this.LayoutPanel.ResumeLayout(false);
            this.LayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label EntryName;
        public System.Windows.Forms.CheckBox ShowSelect;
        public System.Windows.Forms.CheckBox SendSelect;
        public System.Windows.Forms.CheckBox LogSelect;
        private System.Windows.Forms.TableLayoutPanel LayoutPanel;
    }
}
