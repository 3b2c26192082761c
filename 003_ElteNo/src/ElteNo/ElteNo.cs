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

    public class TrendsControl : GenericUserControl
    {
        private System.ComponentModel.IContainer components;
        protected internal Panel containerPanel;

        private Form parent;
        private TrendHandlerControllerGUI trendHandlerControl;
        public trendHandlerController TrendHandlerControler { get { return this.trendHandlerControl.TrendHandlerController; } }

        public TrendsControl(Form parent)
            : base(parent)
        {
            InitializeComponent();
            this.parent = parent;

            // The trend view is hosted in the top extension panel and fills it. It shares this
            // control's tooltip, so its tips follow the same tooltip instance.
            this.trendHandlerControl = TrendHandlerControllerGUI.get(_lleapEventHubHandlerService);
            this.trendHandlerControl.setDynamicToolTip(this.ToolTip);
            this.trendHandlerControl.Dock = DockStyle.Fill;
            this.topExtensionPanel.Controls.Add(this.trendHandlerControl);
        }

        /// <summary>
        /// The trends view is disabled while the session is paused and enabled again when it
        /// resumes.
        /// </summary>
        protected override void OnPausedChanged(bool paused)
        {
            this.trendHandlerControl.Enabled = !paused;
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrendsControl));
            this.containerPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // topExtensionPanel
            // 
            resources.ApplyResources(this.topExtensionPanel, "topExtensionPanel");
            // 
            // containerPanel
            // 
            resources.ApplyResources(this.containerPanel, "containerPanel");
            this.containerPanel.MinimumSize = new System.Drawing.Size(300, 50);
            this.containerPanel.Name = "containerPanel";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.Transparent;
            this.DisplayName = "Simulation control";
            this.GradientColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(151)))));
            this.GradientColorStart = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(177)))), ((int)(((byte)(177)))));
            this.Name = "TrendsControl";
            this.ResumeLayout(false);

        }
        #endregion
    }

    public class UnknownRfidControl : ResizablePopupInfoControl
    {
        private const int spaceWidth = 2;
        private System.ComponentModel.IContainer components;
        private Panel mainPanel;
        protected Label detailsLabel;

        public UnknownRfidControl()
        {
            InitializeComponent();

            this.updateLayout();
        }

        /// <summary>
        /// The tag must be at least 24 characters long, or Substring throws. It is shown as the
        /// first 16 characters, a space, then the next 8.
        /// </summary>
        public void UpdateData(string rfid)
        {
            this.detailsLabel.Text = rfid.Substring(0, 16) + " " + rfid.Substring(16, 8);
            this.updateLayout();
        }

        /// <summary>
        /// Centres the label horizontally, but never lets it start left of 0. The control's height
        /// follows the label plus a 2-pixel margin.
        /// </summary>
        private void updateLayout()
        {
            this.mainPanel.Width = this.Width;

            this.detailsLabel.Left = this.Width / 2 - this.detailsLabel.Width / 2;
            if (this.detailsLabel.Left < 0)
            {
                this.detailsLabel.Left = 0;
            }
            this.detailsLabel.Top = 2;

            this.Height = this.detailsLabel.Bottom + 2;
        }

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UnknownRfidControl));
            this.mainPanel = new Panel();
            this.detailsLabel = new Label();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.BackColor = Color.Transparent;
            this.mainPanel.Controls.Add(this.detailsLabel);
            this.mainPanel.Name = "mainPanel";
            // 
            // detailsLabel
            // 
            resources.ApplyResources(this.detailsLabel, "detailsLabel");
            this.detailsLabel.BackColor = Color.Transparent;
            this.detailsLabel.ForeColor = Color.Black;
            this.detailsLabel.Name = "detailsLabel";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.mainPanel);
            this.Name = "UnknownRfidControl";
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    public class UnknownRfidPopUp : ResizablePopUp
    {
        private RfidInRangeControl infoControl;
        private RfidDrugActionControl actionControl;
        private System.ComponentModel.IContainer components;
        public event EventHandler MenuClick;

        public UnknownRfidPopUp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fixes the order of the sub-controls: the count line first, then five tag rows, then the
        /// action buttons. UpdateRfids relies on this order.
        /// </summary>
        public void Init()
        {
            // Add the info control
            infoControl = new RfidInRangeControl();
            infoControl.Visible = true;
            this.AddSubControl(infoControl);

            // Add the Rfid controls
            for (int i = 0; i < 5; ++i)
            {
                UnknownRfidControl rfidControl = new UnknownRfidControl();
                this.mainCurvedPanel.Controls.Add(rfidControl);
                this.AddSubControl(rfidControl);
            }

            // Add the action control
            actionControl = new RfidDrugActionControl();
            this.AddSubControl(actionControl);
            actionControl.ViewAsSingleButton(Translator.gettextTranslate("Hide", false), "HideUnknownRfid");

            this.ChangeHeaderAndImage(Properties.Resources.UnknownRfidsLabelString, null);

            // Lays the popup out once, now that all the sub-controls exist.
            this.Manikin_Resize(this, null);
        }

        /// <summary>
        /// Takes one string of tags packed back to back, 24 characters each. For example, a
        /// 48-character string gives two tags, and any trailing part shorter than 24 characters is
        /// ignored. An empty string hides the popup.
        /// </summary>
        public void UpdateRfids(string rfids)
        {
            // Removing the handler before adding it keeps repeated calls from subscribing the same
            // handler twice. Without this, one click would raise it several times.
            if (MenuClick != null)
            {
                actionControl.MenuClick -= MenuClick;
                actionControl.MenuClick += MenuClick;
            }
            int controlCounter = 0;
            List<string> rfidList = new List<string>();
            while (rfids.Length >= 24)
            {
                rfidList.Add(rfids.Substring(0, 24));
                rfids = rfids.Substring(24);
            }
            #region hide all Rfid Controls
            // Every tag row is hidden first, so rows left over from a longer earlier list do not
            // stay visible.
            foreach (ResizablePopupInfoControl control in this.subControls)
            {
                UnknownRfidControl rfidControl = control as UnknownRfidControl;
                if (rfidControl != null)
                {
                    rfidControl.Visible = false;
                }
            }
            #endregion

            if (rfidList.Count > 0)
            {
                infoControl.UpdateRFIDCount(rfidList.Count);

                foreach (string s in rfidList)
                {
                    // The counter starts at 1 for the first tag. This skips slot 0, which holds
                    // the count line that Init added first.
                    controlCounter++;
                    UnknownRfidControl rfidControl;
                    if (controlCounter >= this.SubControlCount)
                    {
                        // Create a new label
                        rfidControl = new UnknownRfidControl();
                        // New rows are inserted before the last slot, so the action buttons that
                        // Init added last stay at the bottom.
                        this.InsertSubControl(this.subControls.Count - 1, rfidControl);
                    }
                    else
                    {
                        rfidControl = this.subControls[controlCounter] as UnknownRfidControl;
                    }
                    rfidControl.Visible = true;
                    rfidControl.UpdateData(s);
                }
                base.Visible = true;
                Manikin_Resize(this, null);
            }
            else
            {
                base.Visible = false;
            }

            // This runs on both paths, so the popup's status is refreshed whether the list is
            // empty or not.
            this.statusChanged(true);
        }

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
            ((ISupportInitialize)(this.mainCurvedPanel)).BeginInit();
            this.mainCurvedPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainCurvedPanel
            // 
            this.mainCurvedPanel.SideArrowOffset = 40;
            this.mainCurvedPanel.Size = new System.Drawing.Size(241, 84);
            // 
            // UnknownRfidPopUp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.HeaderString = "UnknownRfidPopUp";
            this.Name = "UnknownRfidPopUp";
            this.Size = new System.Drawing.Size(241, 84);
            this.Controls.SetChildIndex(this.mainCurvedPanel, 0);
            ((ISupportInitialize)(this.mainCurvedPanel)).EndInit();
            this.mainCurvedPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }

    public class RfidInRangeControl : ResizablePopupInfoControl
    {
        private const int spaceWidth = 2;
        private System.ComponentModel.IContainer components;
        private Panel mainPanel;
        protected Label detailsLabel;

        public RfidInRangeControl()
        {
            InitializeComponent();

            this.updateLayout();
        }

        public void UpdateRFIDCount(int count)
        {
            this.detailsLabel.Text = count.ToString() + " " + Properties.Resources.RfidInRangePostCount;
            this.updateLayout();
        }

        /// <summary>
        /// The label takes the full width. When its text is measured wider than the control, the
        /// label gets two font lines of height so the text can wrap.
        /// </summary>
        private void updateLayout()
        {
            this.mainPanel.Width = this.Width;

            this.detailsLabel.Width = this.Width;

            this.detailsLabel.Top = 2;

            // Check if wrapping is needed
            if (TextRenderer.MeasureText(this.detailsLabel.Text, this.detailsLabel.Font).Width > this.Width)
            {
                this.detailsLabel.Height = this.detailsLabel.Font.Height * 2;
            }

            // The control's height is derived from the label every time, so it follows the wrapped
            // height.
            this.Height = this.detailsLabel.Height + 2;
            this.mainPanel.Height = this.Height;
        }

        private void OnResize(object sender, EventArgs e)
        {
            // Adapt the control to any size
            this.updateLayout();
        }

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
            this.mainPanel = new System.Windows.Forms.Panel();
            this.detailsLabel = new System.Windows.Forms.Label();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.mainPanel.AutoSize = true;
            this.mainPanel.BackColor = System.Drawing.Color.Transparent;
            this.mainPanel.Controls.Add(this.detailsLabel);
            this.mainPanel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(142, 37);
            this.mainPanel.TabIndex = 2;
            // 
            // detailsLabel
            // 
            this.detailsLabel.AutoEllipsis = true;
            this.detailsLabel.BackColor = System.Drawing.Color.Transparent;
            this.detailsLabel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.detailsLabel.ForeColor = System.Drawing.Color.Black;
            this.detailsLabel.Location = new System.Drawing.Point(0, 0);
            this.detailsLabel.Name = "detailsLabel";
            this.detailsLabel.Size = new System.Drawing.Size(98, 14);
            this.detailsLabel.TabIndex = 28;
            this.detailsLabel.Text = "3 RFIDS in range";
            this.detailsLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // RfidInRangeControl
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.mainPanel);
            this.Name = "RfidInRangeControl";
            this.Size = new Size(164, 40);
            this.Resize += new EventHandler(OnResize);
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    public class RfidDrugCountDownControl : ResizablePopupInfoControl
    {
        private const int spaceWidth = 2;
        private System.ComponentModel.IContainer components;
        private Panel mainPanel;
        protected Label detailsLabel;
        protected Label unitAndRouteLabel;
        protected Label doseValueLabel;

        public RfidDrugCountDownControl()
        {
            InitializeComponent();
            this.detailsLabel.Text = Properties.Resources.RfidPreCountDownString;
            this.unitAndRouteLabel.Text = Properties.Resources.RfidPostCountDownString;
            this.updateLayout();
        }

        public void UpdateTimeout(int timeout)
        {
            this.doseValueLabel.Text = timeout.ToString();
            this.updateLayout();
        }

        /// <summary>
        /// Centres the three labels as one group, each placed right after the one before. For
        /// example, on a width of 200 with labels 50, 20 and 30 wide (100 in total), the first
        /// label starts at 50.
        /// </summary>
        private void updateLayout()
        {
            this.mainPanel.Width = this.Width;

            int totalLabelWidth = 0;

            totalLabelWidth = this.detailsLabel.Width + this.doseValueLabel.Width + this.unitAndRouteLabel.Width;

            this.detailsLabel.Left = this.Width / 2 - totalLabelWidth / 2;
            this.doseValueLabel.Left = this.detailsLabel.Right;
            this.unitAndRouteLabel.Left = this.doseValueLabel.Right;

            this.detailsLabel.Top = 0;
            this.doseValueLabel.Top = 0;
            this.unitAndRouteLabel.Top = 0;

            this.Height = this.detailsLabel.Bottom + 2;
            this.mainPanel.Height = this.Height;
        }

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RfidDrugCountDownControl));
            this.mainPanel = new System.Windows.Forms.Panel();
            this.doseValueLabel = new System.Windows.Forms.Label();
            this.detailsLabel = new System.Windows.Forms.Label();
            this.unitAndRouteLabel = new System.Windows.Forms.Label();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.BackColor = Color.Transparent;
            this.mainPanel.Controls.Add(this.doseValueLabel);
            this.mainPanel.Controls.Add(this.detailsLabel);
            this.mainPanel.Controls.Add(this.unitAndRouteLabel);
            this.mainPanel.Name = "mainPanel";
            // 
            // doseValueLabel
            // 
            resources.ApplyResources(this.doseValueLabel, "doseValueLabel");
            this.doseValueLabel.ForeColor = Color.Black;
            this.doseValueLabel.Name = "doseValueLabel";
            // 
            // detailsLabel
            // 
            resources.ApplyResources(this.detailsLabel, "detailsLabel");
            this.detailsLabel.BackColor = Color.Transparent;
            this.detailsLabel.ForeColor = Color.Black;
            this.detailsLabel.Name = "detailsLabel";
            // 
            // unitAndRouteLabel
            // 
            resources.ApplyResources(this.unitAndRouteLabel, "unitAndRouteLabel");
            this.unitAndRouteLabel.BackColor = Color.Transparent;
            this.unitAndRouteLabel.ForeColor = Color.Black;
            this.unitAndRouteLabel.Name = "unitAndRouteLabel";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.mainPanel);
            this.Name = "RfidDrugCountDownControl";
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    public class RfidDrugActionControl : ResizablePopupInfoControl
    {
        private enum ViewMode { SINGLE, DOUBLE, TRIPLE, QUADRUPLE };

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
            this.UpdateButtonSizes();
            int padding = 0;

            switch (this.viewMode)
            {
                default:
                    break;
                case ViewMode.QUADRUPLE:
                    if (this.Width < (this.btn1.Width + this.btn2.Width + this.btn3.Width + this.btn4.Width))
                    {
                        this.Width = this.btn1.Width + this.btn2.Width + this.btn3.Width + this.btn4.Width;
                    }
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
            if (MenuClick != null)
            {
                MenuClick.Invoke(sender, new EventArgs());
            }
        }

        /// <summary>
        /// Focus moves to the first button only when the control switches from inactive to active.
        /// The activeMode flag is read before the base call changes it.
        /// </summary>
        public override void setActiveMode(bool active, Color color)
        {
            bool activate = false;
            if (active && !this.activeMode)
            {
                activate = true;
            }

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
