/*
 * Paints a vertical gradient from red at the top to white at the bottom across the whole control.
 * The Load handler is empty, so all drawing is in OnPaint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ElteNo
{
    public class RedStripeControl : UserControl
    {
        private LinearGradientBrush brush;
        private System.ComponentModel.IContainer components;

        public RedStripeControl()
        {
            InitializeComponent();

        }

        private void RedStripeControl_Load(object sender, EventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // An empty clip rectangle means there is nothing to repaint.
            if (e.ClipRectangle == new System.Drawing.Rectangle(0, 0, 0, 0))
                return;

            // The gradient spans ClientRectangle, not the clip area, so a partial repaint of a
            // strip still lines up with the full-height gradient.
            brush = new LinearGradientBrush(this.ClientRectangle, Color.Red, Color.White, LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(brush, e.ClipRectangle);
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
            this.SuspendLayout();
            // 
            // RedStripeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "RedStripeControl";
            this.Load += new System.EventHandler(this.RedStripeControl_Load);
            this.ResumeLayout(false);

        }
    }

}
