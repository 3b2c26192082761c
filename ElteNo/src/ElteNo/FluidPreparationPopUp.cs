/*
 * Shows a fixed dialog before a scenario or patient case with fluids starts, letting the user
 * choose to refill (DialogResult OK) or not (Cancel, also given by Escape). A single instance is
 * kept in a static field: sGet creates it on first use, which needs an event hub service, and
 * FormClosed clears the field so the next call builds a new form. Callers must call init after
 * sGet to set the heading and apply bold formatting to parts of the instruction text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Lleap.Ui.Base.Bases.Forms;
using NetParamLibCS;

// ReSharper disable InconsistentNaming

namespace ElteNo
{
    public class FluidPreparationPopUp : LleapBaseForm
    {
        /// <summary>
        /// Only instance handed out by sGet; reset to null when the form closes.
        /// </summary>
        private static FluidPreparationPopUp instance;

        private System.ComponentModel.IContainer components;
        private Button btnRefill;
        private Button btnNoRefill;
        private TextBox txtBloodDrain;
        private TextBox boxHeading;
        private RichTextBox richTextBox_1;
        private RichTextBox richTextBox_2_1;
        private RichTextBox richTextBox2_21;
        private RichTextBox richTextBox2_22;
        private RichTextBox richTextBox2_31;
        private RichTextBox richTextBox2_32;
        private RichTextBox richTextBox2_4;
        private RichTextBox richTextBox2_5;

        public static FluidPreparationPopUp sGet(LleapEventHubHandlerService lleapEventHubHandlerService)
        {
            // Only the first call, while no instance exists, must pass a service; later calls may
            // pass null and get the existing form.
            if (instance == null && lleapEventHubHandlerService == null)
            {
                throw new Exception("You need to provide LleapEventHubHandlerService object on first call");
            }
            return instance ?? (instance = new FluidPreparationPopUp(lleapEventHubHandlerService));
        }

        private FluidPreparationPopUp(LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService)
        {
            InitializeComponent();
            // Both read-only boxes hand focus straight to their parent so they never keep a caret
            // or receive typing.
            boxHeading.GotFocus += textBox1_GotFocus;
            txtBloodDrain.GotFocus += textBox1_GotFocus;
            GenericEventRegister(btnRefill, btnNoRefill);
        }

        private void textBox1_GotFocus(object sender, EventArgs e)
        {
            ((Control)sender).Parent.Focus();
        }

        public void init(bool autoPatient)
        {
            // The heading text depends on whether the start is an automatic patient case or a
            // scenario, and is translated before display.
            boxHeading.Text = autoPatient
                                  ? CultureConverter.translate("You are about to start a patient case with Fluids")
                                  : CultureConverter.translate("You are about to start a scenario with Fluids");
            // Run on every init, because the dialog text must be reformatted each time it is set
            // up.
            ChangeTextFont();
        }
        private void btnRefill_Click(object sender, EventArgs e)
        {
            // OK means refill; the caller reads DialogResult after the dialog closes.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnNoRefill_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void FluidPreparationPopUp_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the field makes the next sGet build a fresh form rather than return the
            // closed one.
            instance = null;
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }

            // The key is still passed to the base after closing, so its normal dialog-key handling
            // runs as well.
            return base.ProcessDialogKey(keyData);
        }

        private void ChangeTextFont()
        {
            // Bolds a fixed 12-character span starting at offset 98, so it depends on the resource
            // text in that box staying unchanged.
            richTextBox_1.Select(98, 12);
            richTextBox_1.SelectionFont = new Font(new FontFamily("Tahoma"), 8.8f, FontStyle.Bold);
            richTextBox_2_1.Select(0,2);
            // The later boxes reuse the font just set on richTextBox_1, so the first two
            // characters of five boxes all get the same bold Tahoma 8.8 face.
            richTextBox_2_1.SelectionFont = new Font(richTextBox_1.SelectionFont, FontStyle.Bold);
            richTextBox2_21.Select(0, 2);
            richTextBox2_21.SelectionFont = new Font(richTextBox_1.SelectionFont,FontStyle.Bold);
            richTextBox2_31.Select(0, 2);
            richTextBox2_31.SelectionFont = new Font(richTextBox_1.SelectionFont, FontStyle.Bold);
            richTextBox2_4.Select(0, 2);
            richTextBox2_4.SelectionFont = new Font(richTextBox_1.SelectionFont, FontStyle.Bold);
            richTextBox2_5.Select(0, 2);
            richTextBox2_5.SelectionFont = new Font(richTextBox_1.SelectionFont, FontStyle.Bold);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FluidPreparationPopUp));
            btnRefill = new Button();
            btnNoRefill = new Button();
            txtBloodDrain = new TextBox();
            boxHeading = new TextBox();
            richTextBox_1 = new RichTextBox();
            richTextBox_2_1 = new RichTextBox();
            richTextBox2_21 = new RichTextBox();
            richTextBox2_22 = new RichTextBox();
            richTextBox2_31 = new RichTextBox();
            richTextBox2_32 = new RichTextBox();
            richTextBox2_4 = new RichTextBox();
            richTextBox2_5 = new RichTextBox();
            SuspendLayout();
            // 
            // btnRefill
            // 
            resources.ApplyResources(btnRefill, "btnRefill");
            btnRefill.Name = "btnRefill";
            btnRefill.UseVisualStyleBackColor = true;
            btnRefill.Click += btnRefill_Click;
            // 
            // btnNoRefill
            // 
            resources.ApplyResources(btnNoRefill, "btnNoRefill");
            btnNoRefill.Name = "btnNoRefill";
            btnNoRefill.UseVisualStyleBackColor = true;
            btnNoRefill.Click += btnNoRefill_Click;
            // 
            // txtBloodDrain
            // 
            txtBloodDrain.BackColor = SystemColors.Control;
            txtBloodDrain.BorderStyle = BorderStyle.None;
            txtBloodDrain.Cursor = Cursors.No;
            resources.ApplyResources(txtBloodDrain, "txtBloodDrain");
            txtBloodDrain.Name = "txtBloodDrain";
            txtBloodDrain.ReadOnly = true;
            txtBloodDrain.TabStop = false;
            // 
            // boxHeading
            // 
            boxHeading.BorderStyle = BorderStyle.None;
            resources.ApplyResources(boxHeading, "boxHeading");
            boxHeading.Name = "boxHeading";
            boxHeading.ReadOnly = true;
            // 
            // richTextBox_1
            // 
            richTextBox_1.BackColor = SystemColors.Control;
            richTextBox_1.BorderStyle = BorderStyle.None;
            richTextBox_1.Cursor = Cursors.No;
            resources.ApplyResources(richTextBox_1, "richTextBox_1");
            richTextBox_1.Name = "richTextBox_1";
            // 
            // richTextBox_2_1
            // 
            richTextBox_2_1.BackColor = SystemColors.Control;
            richTextBox_2_1.BorderStyle = BorderStyle.None;
            richTextBox_2_1.Cursor = Cursors.No;
            resources.ApplyResources(richTextBox_2_1, "richTextBox_2_1");
            richTextBox_2_1.Name = "richTextBox_2_1";
            // 
            // richTextBox2_21
            // 
            richTextBox2_21.BackColor = SystemColors.Control;
            richTextBox2_21.BorderStyle = BorderStyle.None;
            richTextBox2_21.Cursor = Cursors.No;
            resources.ApplyResources(richTextBox2_21, "richTextBox2_21");
            richTextBox2_21.Name = "richTextBox2_21";
            // 
            // richTextBox2_22
            // 
            richTextBox2_22.BackColor = SystemColors.Control;
            richTextBox2_22.BorderStyle = BorderStyle.None;
            richTextBox2_22.Cursor = Cursors.No;
            resources.ApplyResources(richTextBox2_22, "richTextBox2_22");
            richTextBox2_22.Name = "richTextBox2_22";
            // 
            // richTextBox2_31
            // 
            richTextBox2_31.BackColor = SystemColors.Control;
            richTextBox2_31.BorderStyle = BorderStyle.None;
            richTextBox2_31.Cursor = Cursors.No;
            resources.ApplyResources(richTextBox2_31, "richTextBox2_31");
            richTextBox2_31.Name = "richTextBox2_31";
            // 
            // richTextBox2_32
            // 
            richTextBox2_32.BackColor = SystemColors.Control;
            richTextBox2_32.BorderStyle = BorderStyle.None;
            richTextBox2_32.Cursor = Cursors.No;
            resources.ApplyResources(richTextBox2_32, "richTextBox2_32");
            richTextBox2_32.Name = "richTextBox2_32";
            // 
            // richTextBox2_4
            // 
            richTextBox2_4.BackColor = SystemColors.Control;
            richTextBox2_4.BorderStyle = BorderStyle.None;
            richTextBox2_4.Cursor = Cursors.No;
            resources.ApplyResources(richTextBox2_4, "richTextBox2_4");
            richTextBox2_4.Name = "richTextBox2_4";
            // 
            // richTextBox2_5
            // 
            richTextBox2_5.BackColor = SystemColors.Control;
            richTextBox2_5.BorderStyle = BorderStyle.None;
            richTextBox2_5.Cursor = Cursors.No;
            resources.ApplyResources(richTextBox2_5, "richTextBox2_5");
            richTextBox2_5.Name = "richTextBox2_5";
            // 
            // FluidPreparationPopUp
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(richTextBox2_5);
            Controls.Add(richTextBox2_4);
            Controls.Add(richTextBox2_32);
            Controls.Add(richTextBox2_31);
            Controls.Add(richTextBox2_22);
            Controls.Add(richTextBox2_21);
            Controls.Add(richTextBox_2_1);
            Controls.Add(richTextBox_1);
            Controls.Add(boxHeading);
            Controls.Add(txtBloodDrain);
            Controls.Add(btnNoRefill);
            Controls.Add(btnRefill);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "FluidPreparationPopUp";
            FormClosed += FluidPreparationPopUp_FormClosed;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
