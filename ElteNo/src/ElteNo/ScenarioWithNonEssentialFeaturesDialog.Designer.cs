namespace ElteNo
{
	partial class ScenarioWithNonEssentialFeaturesDialog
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScenarioWithNonEssentialFeaturesDialog));
			this.warningIcon = new System.Windows.Forms.PictureBox();
			this.featuresInUseListBox = new System.Windows.Forms.ListBox();
			this.OKButton = new System.Windows.Forms.Button();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.myCheckBox = new System.Windows.Forms.CheckBox();
			this.lblHeading = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.warningIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// warningIcon
			// 
			resources.ApplyResources(this.warningIcon, "warningIcon");
			this.warningIcon.Name = "warningIcon";
			this.warningIcon.TabStop = false;
			// 
			// featuresInUseListBox
			// 
			this.featuresInUseListBox.FormattingEnabled = true;
			resources.ApplyResources(this.featuresInUseListBox, "featuresInUseListBox");
			this.featuresInUseListBox.Name = "featuresInUseListBox";
			this.featuresInUseListBox.SelectionMode = System.Windows.Forms.SelectionMode.None;
			// 
			// OKButton
			// 
			resources.ApplyResources(this.OKButton, "OKButton");
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Name = "OKButton";
			this.OKButton.UseVisualStyleBackColor = true;
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// textBox1
			// 
			this.textBox1.BackColor = System.Drawing.SystemColors.Control;
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.Cursor = System.Windows.Forms.Cursors.No;
			resources.ApplyResources(this.textBox1, "textBox1");
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.TabStop = false;
			// 
			// textBox2
			// 
			this.textBox2.BackColor = System.Drawing.SystemColors.Control;
			this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox2.Cursor = System.Windows.Forms.Cursors.No;
			resources.ApplyResources(this.textBox2, "textBox2");
			this.textBox2.Name = "textBox2";
			this.textBox2.ReadOnly = true;
			this.textBox2.TabStop = false;
			this.textBox2.Text = "The state of the above features can be shown in the Instructor Application by selecting '3G features' = Active on the View menu.";
			// 
			// myCheckBox
			// 
			resources.ApplyResources(this.myCheckBox, "myCheckBox");
			this.myCheckBox.Name = "myCheckBox";
			this.myCheckBox.UseVisualStyleBackColor = true;
			// 
			// lblHeading
			// 
			this.lblHeading.BackColor = System.Drawing.SystemColors.Control;
			this.lblHeading.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lblHeading.Cursor = System.Windows.Forms.Cursors.No;
			resources.ApplyResources(this.lblHeading, "lblHeading");
			this.lblHeading.Name = "lblHeading";
			this.lblHeading.ReadOnly = true;
			this.lblHeading.TabStop = false;
			this.lblHeading.Text = "You are about to start a scenario which comprise these features not available on your SimMan Essential manikin:";
			// 
			// ScenarioWithNonEssentialFeaturesDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblHeading);
			this.Controls.Add(this.myCheckBox);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.featuresInUseListBox);
			this.Controls.Add(this.warningIcon);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "ScenarioWithNonEssentialFeaturesDialog";
			((System.ComponentModel.ISupportInitialize)(this.warningIcon)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.PictureBox warningIcon;
		private System.Windows.Forms.ListBox featuresInUseListBox;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.CheckBox myCheckBox;
		private System.Windows.Forms.TextBox lblHeading;
	}
}
