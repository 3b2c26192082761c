namespace ElteNo
{
    partial class SelectManikinForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectManikinForm));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.manikinListBox = new System.Windows.Forms.ListBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SkipCheckBox = new System.Windows.Forms.CheckBox();
            this.advancedButton = new System.Windows.Forms.Button();
            this.sourceNetworkDropdown = new System.Windows.Forms.ComboBox();
            this.manikinConnectionListbox = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.manikinAddressTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.manikinDataAddressTextBox = new System.Windows.Forms.TextBox();
            this.AdvancedConnectButton = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.manualAddress = new System.Windows.Forms.TextBox();
            this.helpButton = new System.Windows.Forms.Button();
            this.networkTestButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // manikinListBox
            // 
            resources.ApplyResources(this.manikinListBox, "manikinListBox");
            this.manikinListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.manikinListBox.FormattingEnabled = true;
            this.manikinListBox.Name = "manikinListBox";
            this.manikinListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.manikinListBox_DrawItem);
            this.manikinListBox.SelectedValueChanged += new System.EventHandler(this.manikinListBox_SelectedValueChanged);
            this.manikinListBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.manikinListBox_KeyUp);
            this.manikinListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.manikinListBox_MouseDoubleClick);
            this.manikinListBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.manikinListBox_MouseMove);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.BackColor = System.Drawing.Color.White;
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // OKButton
            // 
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.BackColor = System.Drawing.Color.White;
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.ForeColor = System.Drawing.Color.Black;
            this.OKButton.Name = "OKButton";
            this.OKButton.UseVisualStyleBackColor = false;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            // 
            // SkipCheckBox
            // 
            resources.ApplyResources(this.SkipCheckBox, "SkipCheckBox");
            this.SkipCheckBox.ForeColor = System.Drawing.Color.White;
            this.SkipCheckBox.Name = "SkipCheckBox";
            this.SkipCheckBox.UseVisualStyleBackColor = true;
            this.SkipCheckBox.CheckedChanged += new System.EventHandler(this.SkipCheckBox_CheckedChanged);
            // 
            // advancedButton
            // 
            this.advancedButton.BackColor = System.Drawing.Color.White;
            this.advancedButton.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.advancedButton, "advancedButton");
            this.advancedButton.Name = "advancedButton";
            this.advancedButton.UseVisualStyleBackColor = false;
            this.advancedButton.Click += new System.EventHandler(this.advancedButton_Click);
            // 
            // sourceNetworkDropdown
            // 
            this.sourceNetworkDropdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.sourceNetworkDropdown, "sourceNetworkDropdown");
            this.sourceNetworkDropdown.FormattingEnabled = true;
            this.sourceNetworkDropdown.Name = "sourceNetworkDropdown";
            this.sourceNetworkDropdown.SelectedIndexChanged += new System.EventHandler(this.sourceNetworkDropdown_SelectedIndexChanged);
            // 
            // manikinConnectionListbox
            // 
            resources.ApplyResources(this.manikinConnectionListbox, "manikinConnectionListbox");
            this.manikinConnectionListbox.FormattingEnabled = true;
            this.manikinConnectionListbox.Name = "manikinConnectionListbox";
            this.manikinConnectionListbox.SelectedIndexChanged += new System.EventHandler(this.manikinConnectionListbox_SelectedIndexChanged);
            this.manikinConnectionListbox.DoubleClick += new System.EventHandler(this.manikinConnectionListbox_DoubleClick);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Name = "label3";
            // 
            // manikinAddressTextBox
            // 
            resources.ApplyResources(this.manikinAddressTextBox, "manikinAddressTextBox");
            this.manikinAddressTextBox.Name = "manikinAddressTextBox";
            this.manikinAddressTextBox.TextChanged += new System.EventHandler(this.AdvancedSetting_Changed);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Name = "label5";
            // 
            // manikinDataAddressTextBox
            // 
            resources.ApplyResources(this.manikinDataAddressTextBox, "manikinDataAddressTextBox");
            this.manikinDataAddressTextBox.Name = "manikinDataAddressTextBox";
            this.manikinDataAddressTextBox.TextChanged += new System.EventHandler(this.AdvancedSetting_Changed);
            // 
            // AdvancedConnectButton
            // 
            this.AdvancedConnectButton.BackColor = System.Drawing.Color.White;
            this.AdvancedConnectButton.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.AdvancedConnectButton, "AdvancedConnectButton");
            this.AdvancedConnectButton.Name = "AdvancedConnectButton";
            this.AdvancedConnectButton.UseVisualStyleBackColor = false;
            this.AdvancedConnectButton.Click += new System.EventHandler(this.AdvancedConnectButton_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Name = "label6";
            // 
            // manualAddress
            // 
            resources.ApplyResources(this.manualAddress, "manualAddress");
            this.manualAddress.Name = "manualAddress";
            // 
            // helpButton
            // 
            this.helpButton.BackColor = System.Drawing.Color.White;
            this.helpButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.HelpButton_Click);
            // 
            // networkTestButton
            // 
            resources.ApplyResources(this.networkTestButton, "networkTestButton");
            this.networkTestButton.Name = "networkTestButton";
            this.networkTestButton.UseVisualStyleBackColor = true;
            this.networkTestButton.Click += new System.EventHandler(this.networkTestButton_Click);
            // 
            // SelectManikinForm
            // 
            this.AcceptButton = this.OKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ControlBox = false;
            this.Controls.Add(this.networkTestButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.manualAddress);
            this.Controls.Add(this.AdvancedConnectButton);
            this.Controls.Add(this.manikinDataAddressTextBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.manikinAddressTextBox);
            this.Controls.Add(this.manikinConnectionListbox);
            this.Controls.Add(this.sourceNetworkDropdown);
            this.Controls.Add(this.advancedButton);
            this.Controls.Add(this.SkipCheckBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.manikinListBox);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SelectManikinForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectManikinForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SelectManikinForm_FormClosed);
            this.Load += new System.EventHandler(this.SelectManikinForm_Load);
            this.Shown += new System.EventHandler(this.SelectManikinForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ListBox manikinListBox;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox SkipCheckBox;
        private System.Windows.Forms.Button advancedButton;
        private System.Windows.Forms.ComboBox sourceNetworkDropdown;
        private System.Windows.Forms.ListBox manikinConnectionListbox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox manikinAddressTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox manikinDataAddressTextBox;
        private System.Windows.Forms.Button AdvancedConnectButton;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox manualAddress;
        private System.Windows.Forms.Button helpButton;
        private System.Windows.Forms.Button networkTestButton;
    }
}
