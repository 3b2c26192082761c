namespace ElteNo
{
    partial class DisplayClientWarning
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayClientWarning));
            this.IconBox = new System.Windows.Forms.PictureBox();
            this.DescriptionLabel = new System.Windows.Forms.TextBox();
            this.DismissAll = new System.Windows.Forms.Button();
            this.Dismiss = new System.Windows.Forms.Button();
            this.HideMessage = new System.Windows.Forms.CheckBox();
            this.CountLabel = new System.Windows.Forms.Label();
            this.flashTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.IconBox)).BeginInit();
            this.SuspendLayout();

            resources.ApplyResources(this.IconBox, "IconBox");
            this.IconBox.Name = "IconBox";
            this.IconBox.TabStop = false;

            resources.ApplyResources(this.DescriptionLabel, "DescriptionLabel");
            this.DescriptionLabel.BackColor = System.Drawing.Color.White;
            this.DescriptionLabel.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.ReadOnly = true;
            this.DescriptionLabel.TabStop = false;

            resources.ApplyResources(this.DismissAll, "DismissAll");
            this.DismissAll.Name = "DismissAll";
            this.DismissAll.UseVisualStyleBackColor = true;
            this.DismissAll.Click += new System.EventHandler(this.OnDismissAllClick);

            resources.ApplyResources(this.Dismiss, "Dismiss");
            this.Dismiss.Name = "Dismiss";
            this.Dismiss.UseVisualStyleBackColor = true;
            this.Dismiss.Click += new System.EventHandler(this.OnDismissClick);

            resources.ApplyResources(this.HideMessage, "HideMessage");
            this.HideMessage.AutoEllipsis = true;
            this.HideMessage.Name = "HideMessage";
            this.HideMessage.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.CountLabel, "CountLabel");
            this.CountLabel.AutoEllipsis = true;
            this.CountLabel.Name = "CountLabel";

            this.flashTimer.Enabled = true;
            this.flashTimer.Interval = 1000;
            this.flashTimer.Tick += new System.EventHandler(this.pulseTimer_Tick);

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.CountLabel);
            this.Controls.Add(this.HideMessage);
            this.Controls.Add(this.Dismiss);
            this.Controls.Add(this.DismissAll);
            this.Controls.Add(this.DescriptionLabel);
            this.Controls.Add(this.IconBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DisplayClientWarning";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.IconBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox IconBox;
        private System.Windows.Forms.TextBox DescriptionLabel;
        private System.Windows.Forms.Button DismissAll;
        private System.Windows.Forms.Button Dismiss;
        private System.Windows.Forms.CheckBox HideMessage;
        private System.Windows.Forms.Label CountLabel;
        private System.Windows.Forms.Timer flashTimer;
    }
}
