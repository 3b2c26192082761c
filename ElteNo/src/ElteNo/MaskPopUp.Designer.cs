namespace ElteNo
{
    partial class MaskPopUp
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaskPopUp));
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
            this.mainCurvedPanel.SideArrowOffset = 60;
            this.mainCurvedPanel.SideArrowWidth = 20;
            resources.ApplyResources(this.mainCurvedPanel, "mainCurvedPanel");
            this.mainCurvedPanel.UpperLeftCornerType = Microsoft.Samples.CornerTypes.Cut;
            // 
            // MaskPopUp
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            HeaderString = "MaskPopUp";
            this.Name = "MaskPopUp";
            this.Controls.SetChildIndex(this.mainCurvedPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.mainCurvedPanel)).EndInit();
            this.mainCurvedPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
