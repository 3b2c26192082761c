#pragma warning disable 1591

namespace ElteNo
{
    partial class StartAutoModePatientCaseForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartAutoModePatientCaseForm));
			((System.ComponentModel.ISupportInitialize)(this.caseTypePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bleedingPicture)).BeginInit();
			this.SuspendLayout();
			// 
			// caseTypeLabel
			// 
			resources.ApplyResources(this.caseTypeLabel, "caseTypeLabel");
			// 
			// caseTypePictureBox
			// 
			resources.ApplyResources(this.caseTypePictureBox, "caseTypePictureBox");
			// 
			// treeView
			// 
			this.treeView.LineColor = System.Drawing.Color.Black;
			// 
			// caseDescriptionTextBox
			// 
			resources.ApplyResources(this.caseDescriptionTextBox, "caseDescriptionTextBox");
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "StartAutoModePatientCaseForm";
			((System.ComponentModel.ISupportInitialize)(this.caseTypePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bleedingPicture)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion
    }
}
#pragma warning restore 1591
