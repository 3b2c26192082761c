namespace ElteNo
{
    partial class SearchBox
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchBox));
            this.keywordBox = new System.Windows.Forms.ComboBox();
            this.resultBox = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // keywordBox
            // 
            resources.ApplyResources(this.keywordBox, "keywordBox");
            this.keywordBox.FormattingEnabled = true;
            this.keywordBox.Name = "keywordBox";
            this.keywordBox.TextUpdate += new System.EventHandler(this.keywordBox_TextUpdate);
            this.keywordBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.keywordBox_KeyDown);
            // 
            // resultBox
            // 
            resources.ApplyResources(this.resultBox, "resultBox");
            this.resultBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.resultBox.FormattingEnabled = true;
            this.resultBox.Name = "resultBox";
            this.resultBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.resultBox_MouseClick);
            this.resultBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.resultBox_DrawItem);
            this.resultBox.SelectedValueChanged += new System.EventHandler(this.resultBox_SelectedValueChanged);
            this.resultBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.resultBox_KeyDown);
            // 
            // SearchBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.resultBox);
            this.Controls.Add(this.keywordBox);
            this.Name = "SearchBox";
            this.Load += new System.EventHandler(this.SearchBox_Load);
            this.Leave += new System.EventHandler(this.SearchBox_Leave);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox keywordBox;
        private System.Windows.Forms.ListBox resultBox;
    }
}
