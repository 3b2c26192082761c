namespace ElteNo
{
    partial class SwfPanel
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SwfPanel));
            this.axSwf = new AxShockwaveFlashObjects.AxShockwaveFlash();
            this.lnkFlash = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.axSwf)).BeginInit();
            this.SuspendLayout();
            // 
            // axSwf
            // 
            this.axSwf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axSwf.Enabled = true;
            this.axSwf.Location = new System.Drawing.Point(0, 0);
            this.axSwf.Name = "axSwf";
            this.axSwf.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axSwf.OcxState")));
            this.axSwf.Size = new System.Drawing.Size(329, 251);
            this.axSwf.TabIndex = 0;
            // 
            // lnkFlash
            // 
            this.lnkFlash.AutoSize = true;
            this.lnkFlash.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lnkFlash.Location = new System.Drawing.Point(138, 119);
            this.lnkFlash.Name = "lnkFlash";
            this.lnkFlash.Size = new System.Drawing.Size(52, 13);
            this.lnkFlash.TabIndex = 3;
            this.lnkFlash.TabStop = true;
            this.lnkFlash.Text = "Get Flash";
            this.lnkFlash.Visible = false;
            // 
            // SwfPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lnkFlash);
            this.Controls.Add(this.axSwf);
            this.Name = "SwfPanel";
            this.Size = new System.Drawing.Size(329, 251);
            ((System.ComponentModel.ISupportInitialize)(this.axSwf)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private AxShockwaveFlashObjects.AxShockwaveFlash axSwf;
        private System.Windows.Forms.LinkLabel lnkFlash;
    }
}
