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
}
