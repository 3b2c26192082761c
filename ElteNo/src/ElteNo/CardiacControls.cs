/*
 * Wraps a heart rhythm controller in a panel that is anchored to the bottom and follows this
 * control's width. When a connection arrives, it starts the controller's parameter setup, but only
 * if the enableInstructorMonitor app setting is exactly "true". The constructor hides the top
 * extension panel, turns off the controller's own tooltip and passes it to this control's ToolTip.
 * It also sizes the panel to the control width minus horizontal padding.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NetClientLib;
using NetParamLibCS;
using ObsaVex;
using Zalrevel.ScenarioFileLib;
using System.Configuration;

namespace ElteNo
{
    public class CardiacControls : GenericUserControl
    {
        private System.ComponentModel.IContainer components;
        private Zalrevel.MfcPatientMonitor.MfcComponentAdapter MFCAdapter;
        private Panel hRCP;
        private readonly heartRhythmController rhythmController = new heartRhythmController();

        public CardiacControls(Form aMainForm)
            :base(aMainForm)
        {
            InitializeComponent();

            rhythmController.ToolTip.Active = false;
            ToolTip.SetToolTip(rhythmController.ToolTip);
            TopExtensionPanel.Visible = false;

            hRCP = new Panel();
            Controls.Add(hRCP);
            hRCP.SizeChanged += new EventHandler(hRCP_SizeChanged);
            hRCP.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // Width minus padding: a control 500 wide with 10 padding on each side gives 480. The
            // height follows the controller.
            hRCP.Size = new Size(Width - Padding.Horizontal, rhythmController.Height);
            hRCP.Controls.Add(rhythmController);
            hRCP.TabStop=false;
            hRCP.Show();
            hRCP.Left = Padding.Left;
        }

        public override void ConnectionObtained(INetClient newConnection)
        {
            // The comparison is exact and case-sensitive, so "True" or a missing key leaves setup
            // skipped.
            if (System.Configuration.ConfigurationManager.AppSettings["enableInstructorMonitor"] == "true")
            {
                rhythmController.SetupParameters();
            }
        }

        public void setMFCAdapter(Zalrevel.MfcPatientMonitor.MfcComponentAdapter _MFCAdapter)
        {
            MFCAdapter = _MFCAdapter;
        }

        private void hRCP_SizeChanged(object sender, EventArgs e)
        {
            // Takes this control's width, not the panel's, with the same padding rule as the
            // constructor.
            rhythmController.Size = new Size(Width - Padding.Horizontal, rhythmController.Height);
        }

        // Places the heart rhythm controller in its panel
        public void initSubControls()
        {
            // Puts the controller back if it was moved out of its panel.
            rhythmController.Parent = hRCP;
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

    }
}
