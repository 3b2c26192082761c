using System;
using System.Drawing;
using System.Windows.Forms;
using NetClientLib;
using Zalrevel.Panels;
using Zalrevel.Widgets;
using NetParamLibCS;
using ObsaVex;
using Zalrevel.ScenarioFileLib;
using Zalrevel.ScenarioFileLib.DrugInfo;
using System.Configuration;

namespace ElteNo
{
    /// <summary>
    /// Instructor panel that hosts the shared heart rhythm controller inside its own
    /// bottom-anchored panel.
    /// </summary>
    public class CardiacControls : GenericUserControl
    {
        private System.ComponentModel.IContainer components;
        private Zalrevel.MfcPatientMonitor.MfcComponentAdapter MFCAdapter;
        private Panel hRCP;

        public CardiacControls(Form aMainForm)
            :base(aMainForm)
        {
            InitializeComponent();

            // The controller's own tooltip is switched off and handed to this control's tooltip,
            // so only one tooltip shows hints.
            heartRhythmController.get().ToolTip.Active = false;
            ToolTip.SetToolTip(heartRhythmController.get().ToolTip);
            TopExtensionPanel.Visible = false;

            hRCP = new Panel();
            Controls.Add(hRCP);
            hRCP.SizeChanged += new EventHandler(hRCP_SizeChanged);
            hRCP.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // The panel spans the control's width minus padding and keeps the controller's height,
            // so it only stretches sideways.
            hRCP.Size = new Size(Width - Padding.Horizontal, heartRhythmController.get().Height);
            hRCP.Controls.Add(heartRhythmController.get());
            hRCP.TabStop=false;
            hRCP.Show();
            hRCP.Left = Padding.Left;
        }

        public override void ConnectionObtained(INetClient newConnection)
        {
            // The monitor parameters and adapter are wired only when the app setting is exactly
            // "true"; any other value or a missing key leaves the controller unconnected.
            if (System.Configuration.ConfigurationManager.AppSettings["enableInstructorMonitor"] == "true")
            {
                heartRhythmController.get().SetupParameters();
                // Passes whatever adapter setMFCAdapter stored, so setMFCAdapter has to be called
                // before a connection arrives or null is passed on.
                heartRhythmController.get().setMFCAdapter(MFCAdapter);
            }
        }

        public void setMFCAdapter(Zalrevel.MfcPatientMonitor.MfcComponentAdapter _MFCAdapter)
        {
            MFCAdapter = _MFCAdapter;
        }

        private void hRCP_SizeChanged(object sender, EventArgs e)
        {
            // Resizes the controller to the control's width, not the panel's, keeping its height
            // unchanged.
            heartRhythmController.get().Size = new Size(Width - Padding.Horizontal, heartRhythmController.get().Height);
        }

        // Places the heart rhythm controller in its panel
        public void initSubControls()
        {
            // The controller is a shared instance, so re-parenting it moves it out of any control
            // that held it before.
            heartRhythmController.get().Parent = hRCP;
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
