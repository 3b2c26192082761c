namespace ElteNo
{
    partial class WarningBehaviourHeader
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WarningBehaviourHeader));
            this.LayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.SendHeader = new System.Windows.Forms.Label();
            this.ShowHeader = new System.Windows.Forms.Label();
            this.LogEntry = new System.Windows.Forms.Label();
            this.LogHeader = new System.Windows.Forms.Label();
            this.LayoutPanel.SuspendLayout();
            this.SuspendLayout();

            resources.ApplyResources(this.LayoutPanel, "LayoutPanel");
            this.LayoutPanel.Controls.Add(this.SendHeader, 2, 0);
            this.LayoutPanel.Controls.Add(this.ShowHeader, 3, 0);
            this.LayoutPanel.Controls.Add(this.LogEntry, 0, 0);
            this.LayoutPanel.Controls.Add(this.LogHeader, 1, 0);
            this.LayoutPanel.Name = "LayoutPanel";

            resources.ApplyResources(this.SendHeader, "SendHeader");
            this.SendHeader.BackColor = System.Drawing.Color.Transparent;
            this.SendHeader.Name = "SendHeader";

            resources.ApplyResources(this.ShowHeader, "ShowHeader");
            this.ShowHeader.BackColor = System.Drawing.Color.Transparent;
            this.ShowHeader.Name = "ShowHeader";

            resources.ApplyResources(this.LogEntry, "LogEntry");
            this.LogEntry.BackColor = System.Drawing.Color.Transparent;
            this.LogEntry.Name = "LogEntry";

            resources.ApplyResources(this.LogHeader, "LogHeader");
            this.LogHeader.BackColor = System.Drawing.Color.Transparent;
            this.LogHeader.Name = "LogHeader";

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.LayoutPanel);
            this.Name = "WarningBehaviourHeader";
            this.LayoutPanel.ResumeLayout(false);
            this.LayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel LayoutPanel;
        private System.Windows.Forms.Label LogHeader;
        private System.Windows.Forms.Label SendHeader;
        private System.Windows.Forms.Label ShowHeader;
        private System.Windows.Forms.Label LogEntry;
    }
}
