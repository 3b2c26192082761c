namespace ElteNo
{
    partial class RedPrototypeControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RedPrototypeControl));
            this.label1 = new System.Windows.Forms.Label();
            this.mEyeBlinkButton = new System.Windows.Forms.Button();
            this.mRfidTagIdTextBox = new System.Windows.Forms.TextBox();
            this.mLeftEyeBlinkCheckBox = new System.Windows.Forms.CheckBox();
            this.mRightEyeBlinkCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mEyeBlinkButton
            // 
            resources.ApplyResources(this.mEyeBlinkButton, "mEyeBlinkButton");
            this.mEyeBlinkButton.Name = "mEyeBlinkButton";
            this.mEyeBlinkButton.UseVisualStyleBackColor = true;
            this.mEyeBlinkButton.Click += new System.EventHandler(this.mEyeBlinkButton_Click);
            // 
            // mRfidTagIdTextBox
            // 
            resources.ApplyResources(this.mRfidTagIdTextBox, "mRfidTagIdTextBox");
            this.mRfidTagIdTextBox.Name = "mRfidTagIdTextBox";
            this.mRfidTagIdTextBox.ReadOnly = true;
            // 
            // mLeftEyeBlinkCheckBox
            // 
            resources.ApplyResources(this.mLeftEyeBlinkCheckBox, "mLeftEyeBlinkCheckBox");
            this.mLeftEyeBlinkCheckBox.Checked = true;
            this.mLeftEyeBlinkCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mLeftEyeBlinkCheckBox.Name = "mLeftEyeBlinkCheckBox";
            this.mLeftEyeBlinkCheckBox.UseVisualStyleBackColor = true;
            // 
            // mRightEyeBlinkCheckBox
            // 
            resources.ApplyResources(this.mRightEyeBlinkCheckBox, "mRightEyeBlinkCheckBox");
            this.mRightEyeBlinkCheckBox.Checked = true;
            this.mRightEyeBlinkCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mRightEyeBlinkCheckBox.Name = "mRightEyeBlinkCheckBox";
            this.mRightEyeBlinkCheckBox.UseVisualStyleBackColor = true;
            // 
            // RedPrototypeControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mRightEyeBlinkCheckBox);
            this.Controls.Add(this.mLeftEyeBlinkCheckBox);
            this.Controls.Add(this.mRfidTagIdTextBox);
            this.Controls.Add(this.mEyeBlinkButton);
            this.Controls.Add(this.label1);
            this.Name = "RedPrototypeControl";
            this.Controls.SetChildIndex(this.topExtensionPanel, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.mEyeBlinkButton, 0);
            this.Controls.SetChildIndex(this.mRfidTagIdTextBox, 0);
            this.Controls.SetChildIndex(this.mLeftEyeBlinkCheckBox, 0);
            this.Controls.SetChildIndex(this.mRightEyeBlinkCheckBox, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button mEyeBlinkButton;
        private System.Windows.Forms.TextBox mRfidTagIdTextBox;
        private System.Windows.Forms.CheckBox mLeftEyeBlinkCheckBox;
        private System.Windows.Forms.CheckBox mRightEyeBlinkCheckBox;
    }
}
