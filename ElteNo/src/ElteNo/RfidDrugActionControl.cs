/*
 * Shows a strip of one to four buttons and passes their clicks on through MenuClick, with the
 * clicked button as sender so its Tag tells listeners which action was chosen. A caller picks how
 * many buttons appear by calling one of the ViewAs methods. That call, and every later Resize of
 * the control, runs the same layout, which measures each button's text and spreads the visible
 * buttons across the width. The viewMode field is the only state the layout reads to decide how
 * many buttons to place. The setActiveMode override moves keyboard focus to the first button when
 * the row turns active.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Lleap.Ui;
using Lleap.Ui.Base;
using System.ComponentModel;
using SapsCommonResources;
using avs2_lib;
using System.Linq;
using System.Drawing.Drawing2D;
using System.Web;

namespace ElteNo
{
    public class RfidDrugActionControl : ResizablePopupInfoControl
    {
        /// <summary>
        /// SINGLE is the first value, so it is also the default of any field of this type.
        /// </summary>
        private enum ViewMode { SINGLE, DOUBLE, TRIPLE, QUADRUPLE };

        /// <summary>
        /// Until a ViewAs method runs, this stays SINGLE, so a resize before then lays out btn1
        /// alone, centred.
        /// </summary>
        private ViewMode viewMode;
        private System.ComponentModel.IContainer components;
        private Button btn1;
        private Button btn2;
        private Button btn3;
        private Button btn4;
        public event EventHandler MenuClick;

        public RfidDrugActionControl()
        {
            InitializeComponent();


            // Runs after InitializeComponent because the button fields are null until it creates
            // them.
            this.GenericEventRegister(btn1, btn2, btn3, btn4);
        }

        /// <summary>
        /// Each ViewAs method sets the text, tag and visibility of the buttons, stores the mode,
        /// then lays them out at once. The tag is what lets MenuClick handlers tell the buttons
        /// apart.
        /// </summary>
        public void ViewAsSingleButton(string text1, string tag1)
        {
            this.btn1.Text = text1;
            this.btn1.Tag = tag1;
            this.btn1.Visible = true;
            this.btn2.Visible = false;
            this.btn3.Visible = false;
            this.btn4.Visible = false;

            this.viewMode = ViewMode.SINGLE;

            // Passing null for sender and event args works because the layout method reads
            // neither.
            RfidDrugActionControl_Resize(null, null);
        }

        public void ViewAsDoubleButton(string text1, string tag1, string text2, string tag2)
        {
            this.btn1.Text = text1;
            this.btn1.Tag = tag1;
            this.btn1.Visible = true;
            this.btn2.Text = text2;
            this.btn2.Tag = tag2;
            this.btn2.Visible = true;
            this.btn3.Visible = false;
            this.btn4.Visible = false;

            this.viewMode = ViewMode.DOUBLE;

            RfidDrugActionControl_Resize(null, null);
        }

        public void ViewAsTripleButton(string text1, string tag1, string text2, string tag2, string text3, string tag3)
        {
            this.btn1.Text = text1;
            this.btn1.Tag = tag1;
            this.btn1.Visible = true;
            this.btn2.Text = text2;
            this.btn2.Tag = tag2;
            this.btn2.Visible = true;
            this.btn3.Text = text3;
            this.btn3.Tag = tag3;
            this.btn3.Visible = true;
            this.btn4.Visible = false;

            this.viewMode = ViewMode.TRIPLE;

            RfidDrugActionControl_Resize(null, null);
        }

        public void ViewAsQuadrupleButton(string text1, string tag1, string text2, string tag2, string text3, string tag3, string text4, string tag4)
        {
            this.btn1.Text = text1;
            this.btn1.Tag = tag1;
            this.btn1.Visible = true;
            this.btn2.Text = text2;
            this.btn2.Tag = tag2;
            this.btn2.Visible = true;
            this.btn3.Text = text3;
            this.btn3.Tag = tag3;
            this.btn3.Visible = true;
            this.btn4.Text = text4;
            this.btn4.Tag = tag4;
            this.btn4.Visible = true;

            this.viewMode = ViewMode.QUADRUPLE;

            RfidDrugActionControl_Resize(null, null);
        }

        /// <summary>
        /// Each button is sized to its measured text plus 10 pixels. All four buttons are sized,
        /// including hidden ones.
        /// </summary>
        private void UpdateButtonSizes()
        {
            Graphics g = base.CreateGraphics();
            // The measured width is cut to an int before the 10 pixels are added, so a measured
            // 57.8 gives 57 + 10 = 67.
            this.btn1.Width = (int)g.MeasureString(this.btn1.Text, this.btn1.Font).Width + 10;
            this.btn2.Width = (int)g.MeasureString(this.btn2.Text, this.btn2.Font).Width + 10;
            this.btn3.Width = (int)g.MeasureString(this.btn3.Text, this.btn3.Font).Width + 10;
            this.btn4.Width = (int)g.MeasureString(this.btn4.Text, this.btn4.Font).Width + 10;
        }

        /// <summary>
        /// The control is widened to fit the visible buttons if needed. The spare width is then
        /// split evenly into the gaps before, between and after the buttons. For example, a width
        /// of 200 with two buttons 40 and 60 wide gives (200 - 100) / 3 = 33 pixels per gap.
        /// </summary>
        private void RfidDrugActionControl_Resize(object sender, EventArgs e)
        {
            // Widths are measured again on every layout, so a new Text or Font on a button only
            // takes effect at the next resize or ViewAs call.
            this.UpdateButtonSizes();
            int padding = 0;

            switch (this.viewMode)
            {
                default:
                    break;
                case ViewMode.QUADRUPLE:
                    // Widening to exactly the sum of the button widths leaves no spare width, so
                    // the padding becomes zero and the buttons touch.
                    if (this.Width < (this.btn1.Width + this.btn2.Width + this.btn3.Width + this.btn4.Width))
                    {
                        this.Width = this.btn1.Width + this.btn2.Width + this.btn3.Width + this.btn4.Width;
                    }
                    // Integer division leaves up to four spare pixels at the right end. For
                    // example, a width of 300 with buttons totalling 203 gives 97 / 5 = 19 per
                    // gap, and the last button ends at 19 * 4 + 203 = 279, leaving 21 pixels after
                    // it.
                    padding = (this.Width - (this.btn1.Width + this.btn2.Width + this.btn3.Width + this.btn4.Width)) / 5;
                    this.btn1.Left = padding;
                    this.btn2.Left = this.btn1.Right + padding;
                    this.btn3.Left = this.btn2.Right + padding;
                    this.btn4.Left = this.btn3.Right + padding;
                    break;
                case ViewMode.TRIPLE:
                    if (this.Width < (this.btn1.Width + this.btn2.Width + this.btn3.Width))
                    {
                        this.Width = this.btn1.Width + this.btn2.Width + this.btn3.Width;
                    }
                    // Four gaps for three buttons: one before, two between and one after.
                    padding = (this.Width - (this.btn1.Width + this.btn2.Width + this.btn3.Width)) / 4;
                    this.btn1.Left = padding;
                    this.btn2.Left = this.btn1.Right + padding;
                    this.btn3.Left = this.btn2.Right + padding;
                    break;
                case ViewMode.DOUBLE:
                    if (this.Width < (this.btn1.Width + this.btn2.Width))
                    {
                        this.Width = this.btn1.Width + this.btn2.Width;
                    }
                    padding = (this.Width - (this.btn1.Width + this.btn2.Width)) / 3;
                    this.btn1.Left = padding;
                    this.btn2.Left = this.btn1.Right + padding;
                    break;
                case ViewMode.SINGLE:
                    if (this.Width < (this.btn1.Width))
                    {
                        this.Width = this.btn1.Width;
                    }
                    // A single button is centred rather than padded.
                    this.btn1.Left = (this.Width - this.btn1.Width) / 2;
                    break;
            }
        }

        /// <summary>
        /// Raises MenuClick with the clicked button as sender, so its Tag can be read.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            // Without subscribers the click is dropped.
            if (MenuClick != null)
            {
                // Listeners get the button rather than this control, and new empty EventArgs, so
                // the mouse details of the original click are not passed on.
                MenuClick.Invoke(sender, new EventArgs());
            }
        }

        /// <summary>
        /// Focus moves to the first button only when the control switches from inactive to active.
        /// The activeMode flag is read before the base call changes it.
        /// </summary>
        public override void setActiveMode(bool active, Color color)
        {
            // For example, the first call with active true sees activeMode false and sets
            // activate. A repeat call with active true finds activeMode already true, so focus is
            // left alone.
            bool activate = false;
            if (active && !this.activeMode)
            {
                activate = true;
            }

            // This must come after the check above, since the base call writes activeMode and sets
            // BackColor.
            base.setActiveMode(active, color);
            if (active)
            {
                // If any button are in focus, don't focus on the accept button
                if (!btn1.Focused && !btn2.Focused && !btn3.Focused)
                {
                    if (activate)
                    {
                        btn1.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// The components container is released only on an explicit dispose. The buttons sit in
        /// Controls and are disposed by the base class along with the other child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the four buttons with properties read from the class's resources, black text and
        /// DialogResult.OK. On a form shown with ShowDialog, that DialogResult means a click also
        /// closes the form with OK. Each button gets a default Tag, which any ViewAs call replaces.
        /// All four Click events go to btn_Click, and the control's Resize is hooked to the layout
        /// method.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RfidDrugActionControl));
            this.btn3 = new System.Windows.Forms.Button();
            this.btn2 = new System.Windows.Forms.Button();
            this.btn1 = new System.Windows.Forms.Button();
            this.btn4 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn3
            // 
            resources.ApplyResources(this.btn3, "btn3");
            this.btn3.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn3.ForeColor = System.Drawing.Color.Black;
            this.btn3.Name = "btn3";
            this.btn3.Tag = "HideRfidDrug";
            this.btn3.UseCompatibleTextRendering = true;
            this.btn3.UseVisualStyleBackColor = true;
            this.btn3.Click += new System.EventHandler(btn_Click);
            // 
            // btn2
            // 
            resources.ApplyResources(this.btn2, "btn2");
            this.btn2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn2.ForeColor = System.Drawing.Color.Black;
            this.btn2.Name = "btn2";
            this.btn2.Tag = "EditRfidDrug";
            this.btn2.UseCompatibleTextRendering = true;
            this.btn2.UseVisualStyleBackColor = true;
            this.btn2.Click += new System.EventHandler(btn_Click);
            // 
            // btn1
            // 
            resources.ApplyResources(this.btn1, "btn1");
            this.btn1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn1.ForeColor = System.Drawing.Color.Black;
            this.btn1.Name = "btn1";
            this.btn1.Tag = "AcceptRFID";
            this.btn1.UseCompatibleTextRendering = true;
            this.btn1.UseVisualStyleBackColor = true;
            this.btn1.Click += new System.EventHandler(btn_Click);
            // 
            // btn4
            // 
            resources.ApplyResources(this.btn4, "btn4");
            this.btn4.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn4.ForeColor = System.Drawing.Color.Black;
            this.btn4.Name = "btn4";
            this.btn4.Tag = "HideSessionRfidDrug";
            this.btn4.UseCompatibleTextRendering = true;
            this.btn4.UseVisualStyleBackColor = true;
            this.btn4.Click += new System.EventHandler(btn_Click);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.btn4);
            this.Controls.Add(this.btn3);
            this.Controls.Add(this.btn2);
            this.Controls.Add(this.btn1);
            this.Name = "RfidDrugActionControl";
            this.Resize += new EventHandler(RfidDrugActionControl_Resize);
            this.ResumeLayout(false);
        }
    }
}
