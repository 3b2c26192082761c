namespace ElteNo {
    partial class PatientStatus {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TreeView PatientStatus_treeView;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.PatientStatus_treeView = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // PatientStatus_treeView
            // 
            this.PatientStatus_treeView.BackColor = System.Drawing.Color.Black;
            this.PatientStatus_treeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PatientStatus_treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PatientStatus_treeView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PatientStatus_treeView.ForeColor = System.Drawing.SystemColors.Info;
            this.PatientStatus_treeView.Location = new System.Drawing.Point(0, 0);
            this.PatientStatus_treeView.Margin = new System.Windows.Forms.Padding(40);
            this.PatientStatus_treeView.Name = "PatientStatus_treeView";
            this.PatientStatus_treeView.ShowLines = false;
            this.PatientStatus_treeView.ShowNodeToolTips = true;
            this.PatientStatus_treeView.ShowPlusMinus = false;
            this.PatientStatus_treeView.ShowRootLines = false;
            this.PatientStatus_treeView.Size = new System.Drawing.Size(658, 463);
            this.PatientStatus_treeView.TabIndex = 4;
            this.PatientStatus_treeView.TabStop = false;
            this.PatientStatus_treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.AfterSelect);
            // 
            // PatientStatus
            // 
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.PatientStatus_treeView);
            this.Name = "PatientStatus";
            this.Size = new System.Drawing.Size(658, 463);
            this.Load += new System.EventHandler(this.PatientStatus_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
