namespace ElteNo {
    partial class SwfHelpDialog {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SwfHelpDialog));
            this.btnClose = new System.Windows.Forms.Button();
            this.lnkFlash = new System.Windows.Forms.LinkLabel();
            this.lblFileError = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lnkFlash
            // 
            resources.ApplyResources(this.lnkFlash, "lnkFlash");
            this.lnkFlash.Name = "lnkFlash";
            this.lnkFlash.TabStop = true;
            this.lnkFlash.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkFlash_LinkClicked);
            // 
            // lblFileError
            // 
            resources.ApplyResources(this.lblFileError, "lblFileError");
            this.lblFileError.Name = "lblFileError";
            // 
            // SwfHelpDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblFileError);
            this.Controls.Add(this.lnkFlash);
            this.Controls.Add(this.btnClose);
            this.Name = "SwfHelpDialog";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.LinkLabel lnkFlash;
        private System.Windows.Forms.Label lblFileError;

    }
}
