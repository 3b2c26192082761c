namespace ElteNo
{
    partial class LungCalibrationDialog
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.infoText = new System.Windows.Forms.TextBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.leftPanel = new System.Windows.Forms.Panel();
            this.leftProgress = new System.Windows.Forms.ProgressBar();
            this.addLeftButton = new System.Windows.Forms.Button();
            this.leftValue = new System.Windows.Forms.TextBox();
            this.subtractLeftButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rightProgress = new System.Windows.Forms.ProgressBar();
            this.addRightButton = new System.Windows.Forms.Button();
            this.rightValue = new System.Windows.Forms.TextBox();
            this.subtractRightButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.Cancel = new System.Windows.Forms.Button();
            this.leftPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // infoText
            // 
            this.infoText.Dock = System.Windows.Forms.DockStyle.Top;
            this.infoText.Location = new System.Drawing.Point(0, 0);
            this.infoText.Multiline = true;
            this.infoText.Name = "infoText";
            this.infoText.ReadOnly = true;
            this.infoText.Size = new System.Drawing.Size(333, 38);
            this.infoText.TabIndex = 0;
            this.infoText.TabStop = false;
            this.infoText.Text = "Adjust the valve positions up or down until no chestrise can be seen when bagging" +
                " the manikin.";
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.OKButton.Location = new System.Drawing.Point(86, 104);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // leftPanel
            // 
            this.leftPanel.Controls.Add(this.leftProgress);
            this.leftPanel.Controls.Add(this.addLeftButton);
            this.leftPanel.Controls.Add(this.leftValue);
            this.leftPanel.Controls.Add(this.subtractLeftButton);
            this.leftPanel.Controls.Add(this.label1);
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.leftPanel.Location = new System.Drawing.Point(0, 38);
            this.leftPanel.Name = "leftPanel";
            this.leftPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.leftPanel.Size = new System.Drawing.Size(333, 28);
            this.leftPanel.TabIndex = 3;
            // 
            // leftProgress
            // 
            this.leftProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leftProgress.Location = new System.Drawing.Point(83, 5);
            this.leftProgress.Maximum = 200;
            this.leftProgress.Minimum = 100;
            this.leftProgress.Name = "leftProgress";
            this.leftProgress.Size = new System.Drawing.Size(173, 23);
            this.leftProgress.TabIndex = 5;
            this.leftProgress.Value = 100;
            // 
            // addLeftButton
            // 
            this.addLeftButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.addLeftButton.Location = new System.Drawing.Point(256, 5);
            this.addLeftButton.Name = "addLeftButton";
            this.addLeftButton.Size = new System.Drawing.Size(27, 23);
            this.addLeftButton.TabIndex = 4;
            this.addLeftButton.Text = ">";
            this.addLeftButton.UseVisualStyleBackColor = true;
            this.addLeftButton.Click += new System.EventHandler(this.addLeftButton_Click);
            // 
            // leftValue
            // 
            this.leftValue.Dock = System.Windows.Forms.DockStyle.Right;
            this.leftValue.Location = new System.Drawing.Point(283, 5);
            this.leftValue.Name = "leftValue";
            this.leftValue.ReadOnly = true;
            this.leftValue.Size = new System.Drawing.Size(50, 20);
            this.leftValue.TabIndex = 3;
            // 
            // subtractLeftButton
            // 
            this.subtractLeftButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.subtractLeftButton.Location = new System.Drawing.Point(56, 5);
            this.subtractLeftButton.Name = "subtractLeftButton";
            this.subtractLeftButton.Size = new System.Drawing.Size(27, 23);
            this.subtractLeftButton.TabIndex = 2;
            this.subtractLeftButton.Text = "<";
            this.subtractLeftButton.UseVisualStyleBackColor = true;
            this.subtractLeftButton.Click += new System.EventHandler(this.subtractLeftButton_Click);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Location = new System.Drawing.Point(0, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 23);
            this.label1.TabIndex = 5;
            this.label1.Text = "Left lung";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rightProgress);
            this.panel1.Controls.Add(this.addRightButton);
            this.panel1.Controls.Add(this.rightValue);
            this.panel1.Controls.Add(this.subtractRightButton);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 66);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.panel1.Size = new System.Drawing.Size(333, 28);
            this.panel1.TabIndex = 4;
            // 
            // rightProgress
            // 
            this.rightProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightProgress.Location = new System.Drawing.Point(83, 5);
            this.rightProgress.Maximum = 200;
            this.rightProgress.Minimum = 100;
            this.rightProgress.Name = "rightProgress";
            this.rightProgress.Size = new System.Drawing.Size(173, 23);
            this.rightProgress.TabIndex = 5;
            this.rightProgress.Value = 100;
            // 
            // addRightButton
            // 
            this.addRightButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.addRightButton.Location = new System.Drawing.Point(256, 5);
            this.addRightButton.Name = "addRightButton";
            this.addRightButton.Size = new System.Drawing.Size(27, 23);
            this.addRightButton.TabIndex = 4;
            this.addRightButton.Text = ">";
            this.addRightButton.UseVisualStyleBackColor = true;
            this.addRightButton.Click += new System.EventHandler(this.addRightButton_Click);
            // 
            // rightValue
            // 
            this.rightValue.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightValue.Location = new System.Drawing.Point(283, 5);
            this.rightValue.Name = "rightValue";
            this.rightValue.ReadOnly = true;
            this.rightValue.Size = new System.Drawing.Size(50, 20);
            this.rightValue.TabIndex = 3;
            // 
            // subtractRightButton
            // 
            this.subtractRightButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.subtractRightButton.Location = new System.Drawing.Point(56, 5);
            this.subtractRightButton.Name = "subtractRightButton";
            this.subtractRightButton.Size = new System.Drawing.Size(27, 23);
            this.subtractRightButton.TabIndex = 2;
            this.subtractRightButton.Text = "<";
            this.subtractRightButton.UseVisualStyleBackColor = true;
            this.subtractRightButton.Click += new System.EventHandler(this.subtractRightButton_Click);
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Left;
            this.label2.Location = new System.Drawing.Point(0, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 23);
            this.label2.TabIndex = 6;
            this.label2.Text = "Right lung";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Cancel
            // 
            this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Cancel.Location = new System.Drawing.Point(167, 104);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 23);
            this.Cancel.TabIndex = 5;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // LungCalibrationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(333, 139);
            this.ControlBox = false;
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.leftPanel);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.infoText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "LungCalibrationDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Lung Valve Calibration";
            this.leftPanel.ResumeLayout(false);
            this.leftPanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox infoText;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Panel leftPanel;
        private System.Windows.Forms.ProgressBar leftProgress;
        private System.Windows.Forms.Button addLeftButton;
        private System.Windows.Forms.TextBox leftValue;
        private System.Windows.Forms.Button subtractLeftButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ProgressBar rightProgress;
        private System.Windows.Forms.Button addRightButton;
        private System.Windows.Forms.TextBox rightValue;
        private System.Windows.Forms.Button subtractRightButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button Cancel;
    }
}
