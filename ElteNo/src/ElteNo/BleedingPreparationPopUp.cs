/*
 * Shows a confirmation dialog before a case with bleeding starts and estimates how much blood is
 * left in the tank. sGet creates the form lazily and returns the same instance until FormClosed
 * clears the static field, after which the next sGet builds a new form. The caller fills the text
 * through init. The Refill button closes the form with OK, while the No Refill button and Escape
 * close it with Cancel. The read-only text boxes pass focus on to their parent so they never hold
 * it.
 */
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Lleap.Ui.Base.Bases.Forms;
using NetParamLibCS;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElteNo
{
    public class BleedingPreparationPopUp : LleapBaseForm
    {
        /// <summary>
        /// Null before the first sGet call and again after the form closes.
        /// </summary>
        private static BleedingPreparationPopUp instance;
        
        /// <summary>
        /// The service argument is used only when a new form is created; while an instance exists
        /// it is ignored.
        /// </summary>
        public static BleedingPreparationPopUp sGet(LleapEventHubHandlerService lleapEventHubHandlerService)
        {
            if (instance == null)
            {
                instance = new BleedingPreparationPopUp(lleapEventHubHandlerService);
            }
            
            return instance;
        }

        private BleedingPreparationPopUp(LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService)
        {
            InitializeComponent();

            System.Drawing.Bitmap bmap = System.Drawing.Bitmap.FromHicon(System.Drawing.SystemIcons.Warning.Handle);
            warningIcon.Image = bmap;

            // All four read-only boxes share one handler that moves focus to the parent, so none
            // of them keeps a caret or selection.
            boxHeading.GotFocus += textBox1_GotFocus;
            textBox2.GotFocus += textBox1_GotFocus;
            txtBloodDrain.GotFocus += textBox1_GotFocus;
            textBox1.GotFocus += textBox1_GotFocus;

            base.GenericEventRegister(btnNoRefill, new Control[] { btnRefill });
        }

        private void textBox1_GotFocus(object sender, EventArgs e)
        {
            (sender as System.Windows.Forms.TextBox).Parent.Focus();
        }

        public void init(bool autoPatient, int accBloodLoss)
        {
            if (autoPatient)
            {
                boxHeading.Text = CultureConverter.translate("You are about to start a patient case with bleeding");
            }
            else
            {
                boxHeading.Text = CultureConverter.translate("You are about to start a scenario with bleeding");
            }

            // A negative accumulated loss means there is no usable measurement: the box shows the
            // not-reset message and returns before any estimate.
            if (accBloodLoss < 0)
            {
                txtBloodDrain.Text = CultureConverter.translate("The blood drain measurement has not been reset yet - the system can not estimate blood tank level.");
                return;
            }

            int bloodLeft, bloodPercentage;

            // The tank is treated as 400 ml and the result uses integer division, e.g. 150 gives
            // 250 ml and 25000/400 = 62%; a loss of 400 or more clamps both values to 0.
            if (accBloodLoss < 400)
            {
                bloodLeft       = 400 - accBloodLoss;
                bloodPercentage = 100 * bloodLeft / 400;
            }
            else
            {
                bloodLeft       = 0;
                bloodPercentage = 0;
            }

            // The embedded \r\n splits the message over two lines in the multiline box.
            txtBloodDrain.Text = string.Format(
                "Based on measured blood drain, the system estimates\r\nthat {0}% ({1}ml) blood remains in the tank.",
                bloodPercentage.ToString(),
                bloodLeft.ToString());
        }

        private void btnRefill_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnNoRefill_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void BleedingPreparationPopUp_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the shared field lets the next sGet build a fresh form instead of returning
            // this closed one.
            instance = null;
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Escape closes the form with Cancel, just like the No Refill button, and the key
            // still goes on to base handling.
            if (keyData == Keys.Escape) {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            return base.ProcessDialogKey(keyData);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox warningIcon;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button btnRefill;
        private System.Windows.Forms.Button btnNoRefill;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox txtBloodDrain;
        private System.Windows.Forms.TextBox boxHeading;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BleedingPreparationPopUp));
            this.warningIcon = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.btnRefill = new System.Windows.Forms.Button();
            this.btnNoRefill = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.txtBloodDrain = new System.Windows.Forms.TextBox();
            this.boxHeading = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.warningIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // warningIcon
            // 
            resources.ApplyResources(this.warningIcon, "warningIcon");
            this.warningIcon.Name = "warningIcon";
            this.warningIcon.TabStop = false;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // btnRefill
            // 
            resources.ApplyResources(this.btnRefill, "btnRefill");
            this.btnRefill.Name = "btnRefill";
            this.btnRefill.UseVisualStyleBackColor = true;
            this.btnRefill.Click += new System.EventHandler(this.btnRefill_Click);
            // 
            // btnNoRefill
            // 
            resources.ApplyResources(this.btnNoRefill, "btnNoRefill");
            this.btnNoRefill.Name = "btnNoRefill";
            this.btnNoRefill.UseVisualStyleBackColor = true;
            this.btnNoRefill.Click += new System.EventHandler(this.btnNoRefill_Click);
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
            // 
            // txtBloodDrain
            // 
            this.txtBloodDrain.BackColor = System.Drawing.SystemColors.Control;
            this.txtBloodDrain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBloodDrain.Cursor = System.Windows.Forms.Cursors.No;
            resources.ApplyResources(this.txtBloodDrain, "txtBloodDrain");
            this.txtBloodDrain.Name = "txtBloodDrain";
            this.txtBloodDrain.ReadOnly = true;
            this.txtBloodDrain.TabStop = false;
            // 
            // boxHeading
            // 
            this.boxHeading.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.boxHeading, "boxHeading");
            this.boxHeading.Name = "boxHeading";
            this.boxHeading.ReadOnly = true;
            // 
            // BleedingPreparationPopUp
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.boxHeading);
            this.Controls.Add(this.txtBloodDrain);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.btnNoRefill);
            this.Controls.Add(this.btnRefill);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.warningIcon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "BleedingPreparationPopUp";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BleedingPreparationPopUp_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.warningIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
