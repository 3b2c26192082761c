/*
 * Hosts an RFID_VM view model in the top extension panel of a user control and passes parameter
 * setup through to it. The view model receives SelectTab as its callback, and SelectTab forwards a
 * fixed tab name to the delegate supplied by the creator. While paused, the control paints pause
 * text over its content, and every change of the pause state forces a repaint.
 */
using NetParamLibCS;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElteNo;

namespace ElteNo {
    public class AutomaticActionsGenericControl : GenericUserControl {
        private ElteNoWPF.EventViews.RFID_VM vm;

        /// <summary>
        /// May be null; SelectTab then does nothing.
        /// </summary>
        protected Action<string> selectTabCallback;

        public AutomaticActionsGenericControl(Form mainForm, Action<string> aSelectTabCallback) : base(mainForm) {
            InitializeComponent();
            
            this.selectTabCallback = aSelectTabCallback;
            // The callback field is assigned before the view model is built, so SelectTab already
            // has its delegate whenever the view model calls it.
            this.vm = new ElteNoWPF.EventViews.RFID_VM(SelectTab);
            TopExtensionPanel.Controls.Add(ElteNoWPF.WindowManager.CreateElementHost(vm));
        }

        public override void SetupParameters() {
            vm.SetupParameters();
        }

        public void SelectTab() {
            if(selectTabCallback != null) {
                selectTabCallback("Auto Learner Events");
            }
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);

            if(Paused) {
                // Drawn after base.OnPaint so the text lies on top of the normal content.
                ManikinEventMenu.DrawPauseText(e.Graphics, -10F, this.Width, this.Height, this.Height / 3, -10, this.Width / 4);
            }
        }

        protected override void OnPausedChanged(bool paused) {
            base.OnPausedChanged(paused);
            // Refresh repaints at once, so the pause text appears or disappears as soon as the
            // state flips.
            this.Refresh();
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElteNo.AutomaticActionsGenericControl));
            this.SuspendLayout();
            // 
            // topExtensionPanel
            // 
            resources.ApplyResources(this.topExtensionPanel, "topExtensionPanel");
            // 
            // AutomaticActionsGenericControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "AutomaticActionsGenericControl";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
