namespace ElteNo
{
    partial class IVPopUpExpandable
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IVPopUpExpandable));

            ((System.ComponentModel.ISupportInitialize)(this.mainCurvedPanel)).BeginInit();
            this.mainCurvedPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerLabel
            // 
            resources.ApplyResources(this.headerLabel, "headerLabel");
            // 
            // mainCurvedPanel
            // 
            this.mainCurvedPanel.LowerLeftCornerRadius = 10;
            this.mainCurvedPanel.LowerRightCornerRadius = 10;
            this.mainCurvedPanel.LowerRightCornerType = Microsoft.Samples.CornerTypes.Round;
            resources.ApplyResources(this.mainCurvedPanel, "mainCurvedPanel");
            // 
            // IVPopUpExpandable
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "IVPopUpExpandable";
            resources.ApplyResources(this, "$this");
            this.Controls.SetChildIndex(this.mainCurvedPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.mainCurvedPanel)).EndInit();
            this.mainCurvedPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
