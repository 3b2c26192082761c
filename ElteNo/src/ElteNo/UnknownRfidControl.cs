/*
 * Popup row that shows one RFID as text, centred in the control, with the control's height fitted
 * to the label.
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

        public void UpdateData(string rfid)
        {
            // The RFID needs at least 24 characters, or Substring throws. It is shown as its first
            // 16 characters, a space, then the next 8; any further characters are left out.
            this.detailsLabel.Text = rfid.Substring(0, 16) + " " + rfid.Substring(16, 8);
            this.updateLayout();
        }

        private void updateLayout()
        {
            this.mainPanel.Width = this.Width;

            // Centres the label: with Width 200 and a label 120 wide, Left is 100 - 60 = 40. A
            // label wider than the control is pinned to 0.
            this.detailsLabel.Left = this.Width / 2 - this.detailsLabel.Width / 2;
            if (this.detailsLabel.Left < 0)
            {
                this.detailsLabel.Left = 0;
            }
            this.detailsLabel.Top = 2;

            // Leaves 2 pixels below the label, matching the 2 above it.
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
}
