/*
 * Hosts a trend handler control in the top extension panel of a GenericUserControl, and enables or
 * disables it as the control is paused or resumed. The constructor builds the designer layout
 * first. It then gets the trend control from the base class's event hub service, gives it the
 * shared tooltip and docks it to fill the panel.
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

    public class TrendsControl : GenericUserControl
    {
        private System.ComponentModel.IContainer components;
        protected internal Panel containerPanel;

        private Form parent;
        private TrendHandlerControllerGUI trendHandlerControl;
        /// <summary>
        /// Reads through the hosted GUI control, so it works only after the constructor has
        /// assigned trendHandlerControl.
        /// </summary>
        public trendHandlerController TrendHandlerControler { get { return this.trendHandlerControl.TrendHandlerController; } }

        public TrendsControl(Form parent)
            : base(parent)
        {
            InitializeComponent();
            this.parent = parent;

            this.trendHandlerControl = TrendHandlerControllerGUI.get(_lleapEventHubHandlerService);
            this.trendHandlerControl.setDynamicToolTip(this.ToolTip);
            this.trendHandlerControl.Dock = DockStyle.Fill;
            this.topExtensionPanel.Controls.Add(this.trendHandlerControl);
        }

        protected override void OnPausedChanged(bool paused)
        {
            // While paused, the trend controls take no input; resuming enables them again.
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

}
