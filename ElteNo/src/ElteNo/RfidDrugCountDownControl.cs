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
}
